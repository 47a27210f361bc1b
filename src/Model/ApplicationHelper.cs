/*
 * Holds one shared NavigationService in a static field, so any code can read it or replace it.
 */
using System.Windows.Navigation;

namespace ProjectWPF.Model
{
    public static class ApplicationHelper
    {
        static NavigationService navigator;

        public static NavigationService NavigationService
        {
            get { return navigator; }
            set { navigator = value; }
        }
    }
}
