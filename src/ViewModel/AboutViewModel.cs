/*
 * Gives the About page a command that returns to the Main page through PageNavigationService.
 */
using ProjectWPF;
using System.Windows.Input;

namespace ProjectWPF.ViewModel
{
    class AboutViewModel : BaseViewModel
    {
        public ICommand ToMainPageCommand { get; set; }

        public AboutViewModel()
        {
            KoppelenCommands();
        }

        public void KoppelenCommands()
        {
            ToMainPageCommand = new BaseCommand(ToMain);
        }
        private void ToMain()
        {
            // A fresh PageNavigationService works here because it navigates through the shared
            // service kept in ApplicationHelper.
            PageNavigationService pageNavigationService = new PageNavigationService();
            pageNavigationService.Navigate("Main");
        }
    }
}
