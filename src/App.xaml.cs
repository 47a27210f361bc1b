/*
 * Stores the navigation service of each Page the application navigates to, so view models can
 * navigate through ApplicationHelper.
 */
using ProjectWPF.ViewModel;
using System.Windows;
using System.Windows.Navigation;


namespace ProjectWPF
{
    /// <summary>
    /// Interaction logic for App.xaml
    /// </summary>
    public partial class App : Application
    {
        private void App_Navigated(object sender, NavigationEventArgs e)
        {
            if (e.Content is System.Windows.Controls.Page p)
                ApplicationHelper.NavigationService = p.NavigationService;
        }
    }
}
