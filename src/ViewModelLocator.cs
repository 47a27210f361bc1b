/*
 * Keeps one instance of each view model in static fields, so every read of a property returns the
 * same object even though PageNavigationService builds a new page on each navigation. The
 * instances are created once, when the class is first used, and live for the rest of the process.
 */
namespace ProjectWPF
{
    class ViewModelLocator
    {
        /// <summary>
        /// Static initializers run once, in declaration order, on first access to any member; if
        /// one constructor throws, the type fails with TypeInitializationException on every later
        /// access.
        /// </summary>
        private static ViewModel.MainViewModel mainViewModel = new ViewModel.MainViewModel();
        public static ViewModel.MainViewModel MainViewModel { get { return mainViewModel; } }


        private static ViewModel.AddScoreViewModel addScoreViewModel = new ViewModel.AddScoreViewModel();
        public static ViewModel.AddScoreViewModel AddScoreViewModel { get { return addScoreViewModel; } }


        private static ViewModel.SettingsViewModel settingsViewModel = new ViewModel.SettingsViewModel();
        public static ViewModel.SettingsViewModel SettingsViewModel { get { return settingsViewModel; } }


        private static ViewModel.UpdateScoreViewModel updateScoreViewModel = new ViewModel.UpdateScoreViewModel();
        public static ViewModel.UpdateScoreViewModel UpdateScoreViewModel { get { return updateScoreViewModel; } }

        private static ViewModel.PlayerSettingsViewModel playerSettingsViewModel = new ViewModel.PlayerSettingsViewModel();
        public static ViewModel.PlayerSettingsViewModel PlayerSettingsViewModel { get { return playerSettingsViewModel; } }


        private static ViewModel.AboutViewModel aboutViewModel = new ViewModel.AboutViewModel();
        public static ViewModel.AboutViewModel AboutViewModel { get { return aboutViewModel; } }

        private static ViewModel.GameViewModel gameViewModel = new ViewModel.GameViewModel();
        public static ViewModel.GameViewModel GameViewModel { get { return gameViewModel; } }


        private static ViewModel.ResultScreenViewModel resultScreenViewModel = new ViewModel.ResultScreenViewModel();
        public static ViewModel.ResultScreenViewModel ResultScreenViewModel { get { return resultScreenViewModel; } }


        /// <summary>
        /// Constructing AddPlayerViewModel here reads the countries and registers it with
        /// Messenger.Default, and both the static field and the static messenger dictionary keep it
        /// alive.
        /// </summary>
        private static ViewModel.AddPlayerViewModel addPlayerViewModel = new ViewModel.AddPlayerViewModel();
        public static ViewModel.AddPlayerViewModel AddPlayerViewModel { get { return addPlayerViewModel; } }
        
    }
}
