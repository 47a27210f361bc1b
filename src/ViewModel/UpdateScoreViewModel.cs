/*
 * Backs the page that changes a player's country and stored high score. It loads all players
 * through GetPlayers and all countries. UpdateScore copies the selected country's Id onto the
 * selected player. It then saves the country and the player's current HighScore through
 * PlayerDataService, sends "ScoreChanged" so registered view models reload, and returns to the
 * settings page. Without both a player and a country nothing is saved.
 */
using CymeLor.Extensions;
using ProjectWPF.Model;
using System.Collections.ObjectModel;
using System.Windows.Input;

namespace ProjectWPF.ViewModel
{
    class UpdateScoreViewModel : BaseViewModel
    {
        //variable
        string scoreAmount;
        /// <summary>
        /// Replaced on every reload, so the selected country may not be an item of the new list.
        /// </summary>
        ObservableCollection<Country> countries;
        Country selectedCountry;
        ObservableCollection<Player> players;

        public ICommand UpdateScoreCommand { get; set; }
        public ICommand ToSettingsCommand { get; set; }

        public UpdateScoreViewModel()
        {
            KoppelenCommands();
            LeesGegevens();
            // Any string sent with a null context reaches this handler, not only "ScoreChanged"
            // messages, because Send ignores the local key.
            Messenger.Default.Register<string>(this, OnScoreChangedReceived, "ScoreChanged");
        }

        private void OnScoreChangedReceived(string scoreChanged)
        {
            LeesGegevens();
        }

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
        public Country SelectedCountry
        {
            get { return selectedCountry; }
            set
            {
                selectedCountry = value;
                NotifyPropertyChanged("SelectedCountry");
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

        /// <summary>
        /// Private auto-property used as the backing store for SelectedPlayer.
        /// </summary>
        Player selectedPlayer { get; set; }

        /// <summary>
        /// Bound objects come from Players, so edits to HighScore made through the UI sit on this
        /// same object until UpdateScore saves them.
        /// </summary>
        public Player SelectedPlayer
        {
            get { return selectedPlayer; }
            set
            {
                selectedPlayer = value;
                NotifyPropertyChanged("SelectedPlayer");
            }
        }

        //commando koppelen
        private void KoppelenCommands()
        {
            UpdateScoreCommand = new BaseCommand(UpdateScore);
            ToSettingsCommand = new BaseCommand(ToSettings);
        }

        /// <summary>
        /// Runs at construction and on every registered string message, including the
        /// "ScoreChanged" this page sends itself.
        /// </summary>
        private void LeesGegevens()
        {
            PlayerDataService playerdata = new PlayerDataService();
            Players = new ObservableCollection<Player>(playerdata.GetPlayers());

            CountryDataService countrydata = new CountryDataService();
            Countries = new ObservableCollection<Country>(countrydata.GetCountries());

        }

        /// <summary>
        /// methode om nieuwe score toe te voegen
        /// </summary>
        private void UpdateScore()
        {
            //zonder gekozen speler of land wordt niets opgeslagen
            if (SelectedPlayer == null || SelectedCountry == null)
            {
                // Returns silently; no message is shown to the user.
                return;
            }

            //instellen country id van seleceted country in selectedplayer country
            selectedPlayer.CountryId = selectedCountry.Id;
            // CountryId is set on the object too, so the in-memory player matches what is saved
            // before listeners reload.
            PlayerDataService playerdata = new PlayerDataService();
            //updaten player country
            playerdata.UpdatePlayerCountry(SelectedPlayer, SelectedCountry.Id);
            //updaten highscore in database
            playerdata.ChangeHighScore(SelectedPlayer, SelectedPlayer.HighScore);
            // The high score written is whatever SelectedPlayer.HighScore holds now; ScoreAmount
            // is not read by this method.
            Messenger.Default.Send("ScoreChanged");

            // Navigating after the send means the settings page reloads its list before it is
            // shown again.
            ToSettings();
        }

        #region Navigation
        private void ToSettings()
        {
            // The key "Settings" must match the key PageNavigationService uses for the settings
            // page.
            PageNavigationService page = new PageNavigationService();
            page.Navigate("Settings");
        }

        #endregion
    }
}
