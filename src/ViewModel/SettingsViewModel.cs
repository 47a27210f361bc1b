/*
 * Backs the settings page. It shows every player from GetPlayers as a ranking list and the date of
 * the last stored game. It deletes the selected player through PlayerDataService and sends
 * "ScoreChanged" so registered view models reload. SaveSettings sends the chosen block colour as a
 * string message and returns to the main page. The other commands only navigate to the add-score,
 * update-score and main pages. Data is reloaded on construction, after a delete, and whenever the
 * registered string handler fires.
 */
using System;
using System.Collections.ObjectModel;
using System.Windows.Input;
using CymeLor.Extensions;
using ProjectWPF.Model;

namespace ProjectWPF.ViewModel
{
    class SettingsViewModel : BaseViewModel
    {
        //eigenschappen
        Player selectedPlayer;
        /// <summary>
        /// Sent as a plain string by SaveSettings; it is null if no colour was chosen.
        /// </summary>
        string selectedBlockColor;
        string checkMessage;
        Game lastGame;
        /// <summary>
        /// Holds default(DateTime) until a stored game is found.
        /// </summary>
        DateTime gameDate;

        ObservableCollection<Player> players;

        //properties
        public ICommand DeleteScoreCommand { get; set; }
        public ICommand ToAddScorePageCommand { get; set; }
        public ICommand ToUpdateScoreCommand { get; set; }
        public ICommand ToMainPageCommand { get; set; }
        public ICommand SaveSettingsCommand { get; set; }

        //constructor
        public SettingsViewModel()
        {
            // Set before LeesGegevens so the message binding starts empty; the commands are bound
            // after loading.
            CheckMessage = "";
            LeesGegevens();
            KoppelenCommands();
            // Any string sent with a null context reaches this handler, not only "ScoreChanged"
            // messages, because Send ignores the local key.
            Messenger.Default.Register<string>(this, OnScoreChangedReceived, "ScoreChanged");
        }

        /// <summary>
        /// The received text is ignored; each delivery reloads players and the last game.
        /// </summary>
        private void OnScoreChangedReceived(string scoreChanged)
        {
            LeesGegevens();
        }

        #region Public Properties
        public Player SelectedPlayer
        {
            get { return selectedPlayer; }
            set
            {
                selectedPlayer = value;
                NotifyPropertyChanged("SelectedPlayer");
            }
        }

        public string SelectedBlockColor
        {
            get { return selectedBlockColor; }
            set
            {
                selectedBlockColor = value;
                NotifyPropertyChanged("SelectedBlockColor");
            }
        }

        public string CheckMessage
        {
            get { return checkMessage; }
            set
            {
                checkMessage = value;
                NotifyPropertyChanged("CheckMessage");
            }
        }

        #endregion
        #region Laatst Gespeelde Spel
        public Game LastGame
        {
            get { return lastGame; }
            set
            {
                lastGame = value;
                NotifyPropertyChanged("LastGame");
            }
        }

        public DateTime GameDate
        {
            get { return gameDate; }
            set
            {
                gameDate = value;
                NotifyPropertyChanged("GameDate");
            }
        }
        #endregion
        #region Ranking List
        public ObservableCollection<Player> Players
        {
            get { return players; }
            set
            {
                players = value;
                NotifyPropertyChanged("Players");
            }
        }

        #endregion

        #region Commando's
        private void KoppelenCommands()
        {
            // DeleteScoreCommand is bound to DeletePlayer, so the command removes whatever
            // DeletePlayer removes, not only a score.
            DeleteScoreCommand = new BaseCommand(DeletePlayer);
            ToAddScorePageCommand = new BaseCommand(ToAddScore);
            ToUpdateScoreCommand = new BaseCommand(ToUpdateScore);
            ToMainPageCommand = new BaseCommand(ToMain);
            SaveSettingsCommand = new BaseCommand(SaveSettings);
        }
        #endregion
        #region Navigation
        private void ToAddScore()
        {
            PageNavigationService page = new PageNavigationService();
            // The add-score page sends "ScoreChanged" after saving, which reloads this page's
            // ranking list.
            page.Navigate("AddScorePage");
        }

        private void ToUpdateScore()
        {
            PageNavigationService page = new PageNavigationService();
            page.Navigate("UpdateScore");
        }
        #endregion
        #region Data lezen
        private void LeesGegevens()
        {
            PlayerDataService playerdata = new PlayerDataService();
            // Replaced as a new collection, so SelectedPlayer may refer to an object outside the
            // new list after a reload.
            Players = new ObservableCollection<Player>(playerdata.GetPlayers());

            GameDataService gameData = new GameDataService();
            LastGame = gameData.GetLastGame();
            // With no stored game, GameDate keeps its previous value rather than being reset.
            if(LastGame != null)
            {
                GameDate = LastGame.DatePlayed;
            }
        }

        #endregion
        #region Methods
        private void ToMain()
        {
            PageNavigationService page = new PageNavigationService();
            page.Navigate("Main");
        }

        private void SaveSettings()
        {
            // Only the string is sent; nothing here saves it, and the page goes to Main either
            // way.
            Messenger.Default.Send(SelectedBlockColor);
            PageNavigationService page = new PageNavigationService();
            page.Navigate("Main");
        }

        /// <summary>
        /// methode om highscore van speler te verwijderen
        /// </summary>
        private void DeletePlayer()
        {
            // With nothing selected, the page stays and only the message changes.
            if(SelectedPlayer == null)
            {
                CheckMessage = "Select a player to delete the score from.";
            }
            else
            {
                PlayerDataService playerdata = new PlayerDataService();
                // The selected player object is passed to the data service's DeletePlayer.
                playerdata.DeletePlayer(SelectedPlayer);
                // Sent after the delete so listeners reload data without the removed player; this
                // page then reloads itself directly.
                Messenger.Default.Send("ScoreChanged");

                LeesGegevens();
            }
        }
        #endregion
    }
}
