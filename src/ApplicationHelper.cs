/*
 * Holds one shared NavigationService, set by App on Page navigation and read by
 * PageNavigationService.
 */
using System.Windows.Navigation;

namespace ProjectWPF
{
    public static class ApplicationHelper
    {
        private static NavigationService navigator;
        public static NavigationService NavigationService
        {
            set { navigator = value; }
            get { return navigator; }
        }
    }

}
