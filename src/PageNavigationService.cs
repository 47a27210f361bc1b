/*
 * Maps a page name to a newly built page and navigates to it with the navigation service that App
 * stored in ApplicationHelper. Each call constructs a fresh page, so no page state is reused. For
 * example, navigating to "Game" starts its countdown again from 600 seconds. The name must match a
 * case label exactly, including case, and any other string does nothing.
 */
using ProjectWPF.View;

namespace ProjectWPF
{
    public class PageNavigationService
    {
        // pages

        private PlayerSettings playerSettings = null;
        private Settings settings = null;
        private About about = null;
        private Main main = null;
        private AddScorePage addScorePage = null;
        private UpdateScore updateScore = null;
        private Game game = null;
        private ResultScreen resultScreen = null;
        private AddPlayer addPlayer = null;
        /// <summary>
        /// Requires ApplicationHelper.NavigationService to be set, as App does when a Page is
        /// navigated to; while it is null, a matching name throws NullReferenceException.
        /// </summary>
        public void Navigate(string page)
        {
            switch (page)
            {
                case "PlayerSettings":
                    playerSettings = new PlayerSettings();
                    ApplicationHelper.NavigationService.Navigate(playerSettings);

                    break;

                case "Settings":
                    settings = new Settings();
                    ApplicationHelper.NavigationService.Navigate(settings);
                    
                    break;
                case "About":
                    about = new About();
                    ApplicationHelper.NavigationService.Navigate(about);
                    
                    break;
                case "Main":
                    main = new Main();
                    ApplicationHelper.NavigationService.Navigate(main);
                    
                    break;
                case "AddScorePage":
                    addScorePage = new AddScorePage();
                    ApplicationHelper.NavigationService.Navigate(addScorePage);
                    
                    break;
                case "UpdateScore":
                    updateScore = new UpdateScore();
                    ApplicationHelper.NavigationService.Navigate(updateScore);
                    
                    break;
                case "Game":
                    // Each Game is a new instance with its own timer, so the round started here is
                    // independent of any earlier Game page.
                    game = new Game();
                    ApplicationHelper.NavigationService.Navigate(game);
                    
                    break;
                case "ResultScreen":
                    resultScreen = new ResultScreen();
                    ApplicationHelper.NavigationService.Navigate(resultScreen);
                    break;
                case "AddPlayer":
                    addPlayer = new AddPlayer();
                    ApplicationHelper.NavigationService.Navigate(addPlayer);
                    break;

            }
        }
    }
}
