/*
 * Backs the main page. It shows every player returned by GetPlayers and reloads that list whenever
 * its registered string handler fires, for example after a score is saved or deleted elsewhere.
 * Its three commands only navigate, to the player settings, settings and about pages. Each command
 * creates a fresh PageNavigationService and passes a page key.
 */
using CymeLor.Extensions;
using ProjectWPF.Model;
using System.Collections.ObjectModel;
using System.Windows.Input;

namespace ProjectWPF.ViewModel
{
    class MainViewModel : BaseViewModel
    {
        public ICommand ToPlayerSettingsPageCommand { get; set; }
        public ICommand ToSettingsPageCommand { get; set; }
        public ICommand ToAboutPageCommand { get; set; }

        //variables
        Player selectedPlayer;

        /// <summary>
        /// Replaced as a whole on each reload instead of being edited in place.
        /// </summary>
        ObservableCollection<Player> players;



        //properties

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
        /// Commands are bound and data is loaded before registering, so the list is filled even if
        /// no message ever arrives.
        /// </summary>
        public MainViewModel()
        {
            KoppelenCommands();
            LeesGegevens();
            // Any string sent with a null context reaches this handler, not only "ScoreChanged"
            // messages, because Send ignores the local key.
            Messenger.Default.Register<string>(this, OnScoreChangedReceived, "ScoreChanged");
        }

        /// <summary>
        /// The message text is ignored; any delivery triggers a full reload.
        /// </summary>
        private void OnScoreChangedReceived(string scoreChanged)
        {
            LeesGegevens();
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

        #region Gegevens lezen
        private void LeesGegevens()
        {
            PlayerDataService playerdata = new PlayerDataService();
            // The list is loaded when the view model is built and again on every string message.
            Players = new ObservableCollection<Player>(playerdata.GetPlayers());
        }

        #endregion
        #region Commando's
        /// <summary>
        /// methode die alle commands aan
        /// hun methode koppelt
        /// </summary>
        private void KoppelenCommands()
        {
            // Each command wraps a parameterless method through BaseCommand, so it can always
            // execute and ignores its command parameter.
            ToPlayerSettingsPageCommand = new BaseCommand(ToPlayerSettings);
            ToSettingsPageCommand = new BaseCommand(ToSettings);
            ToAboutPageCommand = new BaseCommand(ToAbout);
        }
        #endregion
        #region Navigation
        /// <summary>
        /// Navigation keys must match the names PageNavigationService knows; a mistyped key is not
        /// caught here.
        /// </summary>
        private void ToPlayerSettings()
        {
            PageNavigationService page = new PageNavigationService();
            page.Navigate("PlayerSettings");
        }

        private void ToSettings()
        {
            PageNavigationService page = new PageNavigationService();
            page.Navigate("Settings");
        }

        private void ToAbout()
        {
            PageNavigationService page = new PageNavigationService();
            page.Navigate("About");
        }
        #endregion
    }
}
