/*
 * Shows the players of the finished game, received as a player collection under the "GamePlayers"
 * key. Both commands send "PlayAgain", which makes the player settings page zero scores and clear
 * its choices, and then the user leaves for the main page or the player settings page.
 */
using CymeLor.Extensions;
using ProjectWPF.Model;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace ProjectWPF.ViewModel
{
    class ResultScreenViewModel : BaseViewModel
    {
        public ICommand ToMainPageCommand { get; set; }
        public ICommand ToPlayerSettings { get; set; }
        public ICommand ToGame { get; set; }


        //variable
        ObservableCollection<Player> gamePlayers;


        //properties
        public ObservableCollection<Player> GamePlayers
        {
            get { return gamePlayers; }
            set
            {
                gamePlayers = value;
                NotifyPropertyChanged("GamePlayers");
            }
        }

        //constructor
        public ResultScreenViewModel()
        {
            KoppelenCommands();
            // GamePlayers stays null until a collection arrives, so the page shows nothing before
            // that.
            Messenger.Default.Register<ObservableCollection<Player>>(this, OnPlayerReceived, "GamePlayers");
        }

        #region data lezen
        /// <summary>
        /// Keeps the received collection itself, so the list shown holds the same player objects
        /// the game scored.
        /// </summary>
        public void OnPlayerReceived(ObservableCollection<Player> players)
        {
            GamePlayers = players;
        }
        #endregion

        #region Commando's
        private void KoppelenCommands()
        {
            ToMainPageCommand = new BaseCommand(ToMain);
            ToPlayerSettings = new BaseCommand(ToPlayerSettingsPage);
        }
        #endregion

        #region Navigation
        private void ToMain()
        {
            PageNavigationService page = new PageNavigationService();
            page.Navigate("Main");

            // Sent after navigation here, while ToPlayerSettingsPage sends it before; in both
            // cases the reset happens whichever page is shown.
            Messenger.Default.Send("PlayAgain");

        }

        private void ToPlayerSettingsPage()
        {
            Messenger.Default.Send("PlayAgain");
            PageNavigationService page = new PageNavigationService();
            page.Navigate("PlayerSettings");
        }

        #endregion
    }
}
