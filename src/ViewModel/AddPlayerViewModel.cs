/*
 * Backs the add-player form. It loads the country list and a blank Player, and on save stores the
 * player with the chosen country's Id. It then sends a message through Messenger, resets the form
 * and navigates to PlayerSettings. It also listens on Messenger, so the form reloads whenever a
 * string message with no context is sent.
 */
using ProjectWPF.Model;
using CymeLor.Extensions;
using System.Collections.ObjectModel;
using System.Windows.Input;


namespace ProjectWPF.ViewModel
{
    class AddPlayerViewModel : BaseModel
    {
        public ICommand SavePlayer { get; set; }
        public ICommand ToPlayerSettings { get; set; }

        public AddPlayerViewModel()
        {
            KoppelenCommands();
            LeesGegevens();
            // Registered with no context, so any Send of a string without context calls
            // OnNewPlayerReceived, including the one this class sends in CreatePlayer.
            Messenger.Default.Register<string>(this, OnNewPlayerReceived, "NewPlayer");
        }

        private void OnNewPlayerReceived(string newPlayer)
        {
            LeesGegevens();
        }

        private void KoppelenCommands()
        {
            SavePlayer = new BaseCommand(CreatePlayer);
            ToPlayerSettings = new BaseCommand(ToPlayerSettingsPage);
        }

        /// <summary>
        /// Replaces Countries with a new list and assigns a blank Player to the field directly, so
        /// no NewPlayer change notification is raised here; SelectedCountry is left as it was.
        /// </summary>
        private void LeesGegevens()
        {
            CountryDataService cds = new CountryDataService();
            Countries = new ObservableCollection<Country>(cds.GetCountries());
            newPlayer = new Player();
        }

        private ObservableCollection<Country> countries;
        public ObservableCollection<Country> Countries
        {
            get { return countries; }
            set { countries = value; NotifyPropertyChanged("Countries"); }
        }

        private Country selectedCountry;
        public Country SelectedCountry
        {
            get { return selectedCountry; }
            set { selectedCountry = value; NotifyPropertyChanged("SelectedCountry"); }
        }

        private Player newPlayer;
        public Player NewPlayer
        {
            get { return newPlayer; }
            set { newPlayer = value; NotifyPropertyChanged("NewPlayer"); }
        }

        private void CreatePlayer()
        {
            PlayerDataService pds = new PlayerDataService();
            // Requires a country to be selected; with none, nothing is saved.
            if (SelectedCountry == null)
            {
                return;
            }
            // CountryId must be set before the save so the stored player carries the chosen
            // country.
            NewPlayer.CountryId = SelectedCountry.Id;
            pds.CreatePlayer(NewPlayer);
            // Send also runs this object's own handler, so LeesGegevens runs here and again on the
            // next line.
            Messenger.Default.Send("NewPlayer");
            LeesGegevens();
            ToPlayerSettingsPage();
        }

        private void ToPlayerSettingsPage()
        {
            PageNavigationService pageNavigationService = new PageNavigationService();
            pageNavigationService.Navigate("PlayerSettings");
        }
    }
}
