/*
 * Backs the page for adding a score. It loads players from GetNewPlayers and all countries.
 * CreateScore parses the typed score and writes the selected player's country and high score
 * through PlayerDataService. It then sends "ScoreChanged" so registered view models reload, and
 * returns to the main page. CreatePlayer inserts NewPlayer under the selected country, sends
 * "NewPlayer" and reloads the lists. The lists are also reloaded whenever the registered string
 * handler fires.
 */
using CymeLor.Extensions;
using ProjectWPF.Model;
using System.Collections.ObjectModel;
using System.Windows.Input;

namespace ProjectWPF.ViewModel
{
    class AddScoreViewModel : BaseViewModel
    {
        // variabelen
        string scoreAmount;
        /// <summary>
        /// Rebuilt on every LeesGegevens call, so a previously selected object may not be an item
        /// of the new list.
        /// </summary>
        ObservableCollection<Country> countries;
        ObservableCollection<Player> players;
        Country selectedCountry;
        Player selectedPlayer;
        /// <summary>
        /// Object the new-player form binds to; it is replaced with an empty Player after every
        /// reload, which clears the form.
        /// </summary>
        Player newPlayer;

        public ICommand SaveScoreCommand { get; set; }
        public ICommand ToSettingsCommand { get; set; }
        public ICommand CreatePlayerCommand { get; set; }

        //properties
        public string ScoreAmount
        {
            get { return scoreAmount; }
            set
            {
                scoreAmount = value;
                NotifyPropertyChanged("ScoreAmount");
            }
        }



        public ObservableCollection<Country> Countries
        {
            get { return countries; }
            set
            {
                countries = value;
                NotifyPropertyChanged("Countries");
            }
        }

        public ObservableCollection<Player> Players
        {
            get { return players; }
            set
            {
                players = value;
                NotifyPropertyChanged("Players");
            }
        }

        // constructor
        public AddScoreViewModel()
        {
            KoppelenCommandos();
            LeesGegevens();
            // Any string sent with a null context reaches this handler, not only "ScoreChanged"
            // messages, because Send ignores the local key.
            Messenger.Default.Register<string>(this, OnScoreChangedReceived, "ScoreChanged");
        }

        private void OnScoreChangedReceived(string scoreChanged)
        {
            LeesGegevens();
        }

        //commando koppelen
        private void KoppelenCommandos()
        {
            SaveScoreCommand = new BaseCommand(CreateScore);
            ToSettingsCommand = new BaseCommand(ToSettings);
            CreatePlayerCommand = new BaseCommand(CreatePlayer);

        }

        public Country SelectedCountry
        {
            get { return selectedCountry; }
            set
            {
                selectedCountry = value;
                NotifyPropertyChanged("SelectedCountry");
            }
        }

        public Player SelectedPlayer
        {
            get { return selectedPlayer; }
            set
            {
                selectedPlayer = value;
                NotifyPropertyChanged("SelectedPlayer");
            }
        }



        /// <summary>
        /// Replaces Players and Countries with new collections rather than editing them, so
        /// bindings see a new list. It runs at construction, after a player is created, and on each
        /// registered string message.
        /// </summary>
        private void LeesGegevens()
        {
            PlayerDataService playerdata = new PlayerDataService();
            Players = new ObservableCollection<Player>(playerdata.GetNewPlayers());

            CountryDataService countrydata = new CountryDataService();
            Countries = new ObservableCollection<Country>(countrydata.GetCountries());

            // Resetting here is what leaves the form empty after CreatePlayer, because
            // CreatePlayer ends by calling this method.
            NewPlayer = new Player();
        }


        /// <summary>
        /// methode die score opslaat naar speler en database
        /// </summary>
        private void CreateScore()
        {
            //zonder gekozen speler, land of geldige score wordt niets opgeslagen
            if (SelectedPlayer == null || SelectedCountry == null || !int.TryParse(ScoreAmount, out int score))
            {
                // Nothing is saved and the page stays open. For example, a ScoreAmount of "abc",
                // "" or null fails TryParse.
                return;
            }
            //resetten high score
            selectedPlayer.HighScore = 0;
            //instellen nieuwe high score
            selectedPlayer.HighScore = score;
            // The parsed score overwrites HighScore whatever its old value. For example, "100"
            // over a stored 300 saves 100.
            PlayerDataService playerdata = new PlayerDataService();
            //updaten country
            playerdata.UpdatePlayerCountry(SelectedPlayer, SelectedCountry.Id);
            //updaten highscore
            playerdata.ChangeHighScore(SelectedPlayer, SelectedPlayer.HighScore);
            // Sent after both writes, so listeners that reload read the updated data.
            Messenger.Default.Send("ScoreChanged");

            ToMain();
        }

        public Player NewPlayer
        {
            get { return newPlayer; }
            set
            {
                newPlayer = value;
                NotifyPropertyChanged("NewPlayer");
            }
        }
        /// <summary>
        /// Only the country is checked; NewPlayer's other fields go to CreatePlayer as the form
        /// left them.
        /// </summary>
        private void CreatePlayer()
        {
            PlayerDataService playerdata = new PlayerDataService();

            if (SelectedCountry == null)
            {
                return;
            }
            NewPlayer.CountryId = SelectedCountry.Id;
            playerdata.CreatePlayer(NewPlayer);
            // PlayerSettingsViewModel listens for this string and reloads its player list.
            Messenger.Default.Send("NewPlayer");

            // Also swaps in a fresh NewPlayer, so the same object is not inserted twice.
            LeesGegevens();
        }

        #region Navigation
        /// <summary>
        /// Each navigation makes its own PageNavigationService and names the target page by a
        /// string key.
        /// </summary>
        private void ToMain()
        {
            PageNavigationService page = new PageNavigationService();
            page.Navigate("Main");
        }

        private void ToSettings()
        {
            PageNavigationService page = new PageNavigationService();
            page.Navigate("Settings");
        }
        #endregion
    }
}
