/*
 * Drives the view models handed out by ViewModelLocator's static properties against the database
 * served by stubs/sqlserver.py. Each test checks what its command stored, through
 * PlayerDataService and GameDataService, and whether other view models reloaded their player
 * lists. Because the view models come from the locator, each test first sets the fields it relies
 * on. Every test uses its own player names, so a lookup by name finds one row. Commands that end
 * by navigating go through RunUntilNavigation, and their stored effects are checked after the
 * expected exception.
 */
using CymeLor.Extensions;
using ProjectWPF.Model;
using ProjectWPF.ViewModel;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using System.Windows.Input;
using Xunit;

namespace ProjectWPF.Tests
{
    /// <summary>
    /// Each page's job through the view model that ViewModelLocator gives the page, against
    /// stubs/sqlserver.py.
    /// </summary>
    [Collection("Database")]
    public class ViewModelTests
    {
        /// <summary>
        /// These data services are used directly to set up rows and to read back what the view
        /// models stored.
        /// </summary>
        private readonly PlayerDataService playerData = new PlayerDataService();
        private readonly GameDataService gameData = new GameDataService();

        /// <summary>
        /// Runs a command that ends in a navigation method of its own: the command's work is done
        /// when that method needs PageNavigationService, whose pages cannot load without WPF.
        /// </summary>
        private static void RunUntilNavigation(ICommand command)
        {
            // Passes only if Execute throws TypeLoadException, so a command that returns early or
            // fails some other way fails the test.
            Assert.Throws<TypeLoadException>(() => command.Execute(null));
        }

        private Player StoredPlayer(string name)
        {
            // Returns null when no stored player has the name, which tests use to show nothing was
            // saved; a name stored twice makes SingleOrDefault throw.
            return playerData.GetNewPlayers().SingleOrDefault(p => p.Name == name);
        }

        private Player CreateStoredPlayer(string name, int countryId, int highScore)
        {
            // The player is read back after creation so that the returned object is the stored
            // one.
            playerData.CreatePlayer(new Player { Name = name, CountryId = countryId });
            Player player = StoredPlayer(name);
            playerData.ChangeHighScore(player, highScore);
            // The score is also set on the returned object, so callers see it without reloading.
            player.HighScore = highScore;
            return player;
        }

        [Fact]
        public void MainRanksPlayersByHighScoreWithTheirCountry()
        {
            CreateStoredPlayer("Mia", 2, 40);
            CreateStoredPlayer("Max", 3, 90);

            var players = new MainViewModel().Players;

            // Compares the list with a descending sort of its own scores, so it passes only if the
            // view model already ranks the highest score first.
            Assert.Equal(players.Select(p => p.HighScore).OrderByDescending(s => s), players.Select(p => p.HighScore));
            Assert.Equal("Netherlands", players.Single(p => p.Name == "Mia").Country.Name);
        }

        [Fact]
        public void AddPlayerSavesThePlayerWithTheChosenCountry()
        {
            var vm = ViewModelLocator.AddPlayerViewModel;
            vm.NewPlayer.Name = "Ada";
            // With no country chosen, SavePlayer must store nothing.
            vm.SelectedCountry = null;
            vm.SavePlayer.Execute(null);
            Assert.Null(StoredPlayer("Ada"));
            vm.SelectedCountry = vm.Countries.Single(c => c.Id == 2);

            RunUntilNavigation(vm.SavePlayer);

            Assert.Equal("Netherlands", StoredPlayer("Ada").Country.Name);
            // After a successful save, NewPlayer has no name.
            Assert.Null(vm.NewPlayer.Name);
            // The player settings list must already contain Ada, showing that the save reaches
            // another view model.
            Assert.Contains(ViewModelLocator.PlayerSettingsViewModel.Players, p => p.Name == "Ada");
        }

        /// <summary>
        /// ToGame cannot run here: its own body creates the PageNavigationService, so Mono refuses
        /// the whole method. CheckSpelers is the rule it starts a game by.
        /// </summary>
        [Fact]
        public void PlayerSettingsCountsOnlyTwoOrMoreDifferentPlayers()
        {
            var vm = ViewModelLocator.PlayerSettingsViewModel;
            Player ann = new Player(), bob = new Player();
            // CheckSpelers is private, so reflection calls it on the shared view model.
            Action checkSpelers = () => typeof(PlayerSettingsViewModel)
                .GetMethod("CheckSpelers", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(vm, null);

            vm.Player1 = ann;
            // With one of four slots filled, the count is 1 and the message asks for two players.
            vm.Player2 = vm.Player3 = vm.Player4 = null;
            checkSpelers();
            Assert.Equal("At least 2 players need to be selected in order to play the game.", vm.CheckMessage);
            Assert.Equal(1, vm.AantalSpelers);

            // A gap at Player2 is allowed, and GamePlayers holds ann and then bob.
            vm.Player3 = bob;
            checkSpelers();
            Assert.Equal(2, vm.AantalSpelers);
            Assert.Equal(new[] { ann, bob }, vm.GamePlayers);

            vm.Player2 = bob;
            // The same new Player fills slots 3 and 4, so the message names player 3 and the count
            // stays at 1 or less.
            vm.Player3 = vm.Player4 = new Player();
            checkSpelers();
            Assert.Equal("Player 3 is already chosen multiple times. You can't chose the same player multiple times.", vm.CheckMessage);
            Assert.True(vm.AantalSpelers <= 1);
        }

        [Fact]
        public void PlayAgainFromTheResultScreenClearsTheChoiceAndScores()
        {
            var settings = ViewModelLocator.PlayerSettingsViewModel;
            Player pia = new Player { Score = 12 }, tom = new Player { Score = 7 };
            settings.Player1 = pia;
            settings.Player2 = tom;
            // GamePlayers is filled here so that its emptying can be seen.
            settings.GamePlayers.Add(pia);
            // What GameViewModel.ToResultScreen writes for a new high score.
            Player winner = CreateStoredPlayer("Wim", 1, 10);
            winner.HighScore = 60;
            // Writes the higher score, so both refreshed lists must show 60.
            playerData.UpdateHighScore(winner);

            // What ResultScreenViewModel sends when it is left; its own body navigates first.
            Messenger.Default.Send("PlayAgain");

            // Both scores, 12 and 7, are expected to be reset.
            Assert.Equal(0, pia.Score + tom.Score);
            Assert.Null(settings.Player1);
            Assert.Null(settings.Player2);
            Assert.Empty(settings.GamePlayers);
            // The main list and the settings list must reload from the database after PlayAgain.
            Assert.Equal(60, ViewModelLocator.MainViewModel.Players.Single(p => p.Name == "Wim").HighScore);
            Assert.Equal(60, ViewModelLocator.SettingsViewModel.Players.Single(p => p.Name == "Wim").HighScore);
        }

        [Fact]
        public void SettingsShowsTheLastGameAndDeletesOnlyASelectedPlayer()
        {
            var vm = ViewModelLocator.SettingsViewModel;
            var addScore = ViewModelLocator.AddScoreViewModel;
            addScore.SelectedCountry = addScore.Countries.Single(c => c.Id == 5);
            addScore.NewPlayer.Name = "Dirk";
            // Creating Dirk through the add-score page must also refresh the main list.
            addScore.CreatePlayerCommand.Execute(null);
            Assert.Contains(ViewModelLocator.MainViewModel.Players, p => p.Name == "Dirk");
            gameData.DeleteGame();
            // The date checked at the end is the one of the game inserted here.
            gameData.InsertGame(new Game(new DateTime(2026, 11, 30, 20, 0, 0)));

            vm.SelectedPlayer = null;
            int before = playerData.GetNewPlayers().Count;
            // With no player selected, delete only sets the message, and the stored player count
            // is unchanged.
            vm.DeleteScoreCommand.Execute(null);
            Assert.Equal("Select a player to delete the score from.", vm.CheckMessage);
            Assert.Equal(before, playerData.GetNewPlayers().Count);

            vm.SelectedPlayer = StoredPlayer("Dirk");
            // Deleting Dirk removes the stored row and his entry on this page and on the main
            // page.
            vm.DeleteScoreCommand.Execute(null);
            Assert.Null(StoredPlayer("Dirk"));
            Assert.DoesNotContain(vm.Players, p => p.Name == "Dirk");
            Assert.DoesNotContain(ViewModelLocator.MainViewModel.Players, p => p.Name == "Dirk");
            Assert.Equal(new DateTime(2026, 11, 30, 20, 0, 0), vm.GameDate);
        }

        [Fact]
        public void AddScorePageCreatesPlayersWithTheChosenCountry()
        {
            var vm = ViewModelLocator.AddScoreViewModel;
            var changed = new List<string>();
            // Records the name of each property change raised while the handler is attached.
            PropertyChangedEventHandler handler = (sender, e) => changed.Add(e.PropertyName);
            vm.NewPlayer.Name = "Eva";
            vm.SelectedCountry = null;
            // With no country chosen, nothing may be stored.
            vm.CreatePlayerCommand.Execute(null);
            Assert.Null(StoredPlayer("Eva"));
            vm.SelectedCountry = vm.Countries.Single(c => c.Id == 3);
            // Attached only for the successful create, so changed lists only what that call
            // raises.
            vm.PropertyChanged += handler;

            vm.CreatePlayerCommand.Execute(null);
            vm.PropertyChanged -= handler;

            Assert.Equal(3, StoredPlayer("Eva").CountryId);
            Assert.Contains(vm.Players, p => p.Name == "Eva");
            // The update page's list must also pick up Eva.
            Assert.Contains(ViewModelLocator.UpdateScoreViewModel.Players, p => p.Name == "Eva");
            // The page's name box rebinds to the new blank player.
            Assert.Contains("NewPlayer", changed);
            Assert.Null(vm.NewPlayer.Name);
        }

        [Fact]
        public void AddScorePageSavesTheScoreAndCountry()
        {
            CreateStoredPlayer("Sam", 1, 0);
            var vm = ViewModelLocator.AddScoreViewModel;
            vm.SelectedPlayer = null;
            // With no player selected, the command must return without throwing.
            vm.SaveScoreCommand.Execute(null);
            vm.SelectedPlayer = StoredPlayer("Sam");
            vm.SelectedCountry = vm.Countries.Single(c => c.Id == 5);
            vm.ScoreAmount = "";
            // An empty score string must stop the save, so Sam's country stays 1.
            vm.SaveScoreCommand.Execute(null);
            Assert.Equal(1, StoredPlayer("Sam").CountryId);
            vm.ScoreAmount = "77";

            RunUntilNavigation(vm.SaveScoreCommand);

            // The score string "77" is stored as the number 77, together with country 5, and the
            // settings list shows the new score.
            Assert.Equal(77, StoredPlayer("Sam").HighScore);
            Assert.Equal(5, StoredPlayer("Sam").CountryId);
            Assert.Equal(77, ViewModelLocator.SettingsViewModel.Players.Single(p => p.Name == "Sam").HighScore);
        }

        [Fact]
        public void UpdateScoreSavesThePlayersHighScoreAndCountry()
        {
            var vm = ViewModelLocator.UpdateScoreViewModel;
            vm.SelectedPlayer = null;
            // With no player selected, the command must return without throwing.
            vm.UpdateScoreCommand.Execute(null);
            vm.SelectedPlayer = CreateStoredPlayer("Uma", 1, 5);
            // The score is changed only on the object, so the command must save SelectedPlayer's
            // own value.
            vm.SelectedPlayer.HighScore = 123;
            vm.SelectedCountry = vm.Countries.Single(c => c.Id == 4);

            RunUntilNavigation(vm.UpdateScoreCommand);

            // Both the new score and country 4 must be stored, and the main list must show 123.
            Assert.Equal(123, StoredPlayer("Uma").HighScore);
            Assert.Equal(4, StoredPlayer("Uma").CountryId);
            Assert.Equal(123, ViewModelLocator.MainViewModel.Players.Single(p => p.Name == "Uma").HighScore);
        }
    }
}
