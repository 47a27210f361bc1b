/*
 * Backs the page where up to four players are picked for a game. The Player1 to Player4 slots bind
 * to choices from Players, which is loaded through GetNewPlayers. ToGame calls CheckSpelers, which
 * copies the filled slots in slot order into GamePlayers and counts them in AantalSpelers. A
 * duplicate choice or fewer than two players stops the start with a message. On success it stamps
 * LastPlayed, sends GamePlayers through the messenger, replaces the stored game record and opens
 * the Game page. A "PlayAgain" message zeroes scores and clears the choices, and "NewPlayer"
 * reloads the list.
 */
using CymeLor.Extensions;
using ProjectWPF.Model;
using System;
using System.Collections.ObjectModel;
using System.Windows.Input;

namespace ProjectWPF.ViewModel
{
    class PlayerSettingsViewModel : BaseViewModel
    {
        //variables
        ObservableCollection<Player> gamePlayers;

        /// <summary>
        /// Text shown to the user; it is cleared on construction, on reload, on "PlayAgain" and
        /// when leaving for the main page.
        /// </summary>
        string checkMessage;
        /// <summary>
        /// Set only by CheckSpelers, and ToGame decides from it whether a game may start.
        /// </summary>
        int aantalSpelers;
        ObservableCollection<Player> players;
        ObservableCollection<Country> countries;

        /// <summary>
        /// Slots may be left empty in any position; empty slots are skipped, so picking only slots
        /// 2 and 4 gives a two-player game.
        /// </summary>
        Player player1;
        Player player2;
        Player player3;
        Player player4;

        //properties
        public ICommand ToMainPageCommand { get; set; }
        public ICommand ToGameCommand { get; set; }
        public ICommand ToAddPlayerCommand { get; set; }

        public ObservableCollection<Player> GamePlayers
        {
            get { return gamePlayers; }
            set
            {
                gamePlayers = value;
                NotifyPropertyChanged("GamePlayers");
            }
        }

        #region Public Properties
        public string CheckMessage
        {
            get { return checkMessage; }
            set
            {
                checkMessage = value;
                NotifyPropertyChanged("CheckMessage");
            }
        }

        #endregion

        //constructor
        public PlayerSettingsViewModel()
        {
            // LeesGegevens clears CheckMessage again, so the start state is an empty message
            // either way.
            CheckMessage = "";
            KoppelenCommands();
            LeesGegevens();
            Messenger.Default.Register<string>(this, OnPlayAgainReceived, "PlayAgain");
            Messenger.Default.Register<string>(this, OnNewPlayerReceived, "NewPlayer");

            // GamePlayers is null until this line, and CheckSpelers replaces it anyway before each
            // use.
            GamePlayers = new ObservableCollection<Player>();
        }

        #region OnReceived
        private void OnNewPlayerReceived(string newPlayer)
        {
            LeesGegevens();
        }

        /// <summary>
        /// methode die de gegevens van "play again" opvangt
        /// alle scores van de spelers worden gereset
        /// </summary>
        /// <param name="playAgain"></param>
        private void OnPlayAgainReceived(string playAgain)
        {
            // Scores are zeroed on the chosen Player objects before the slots are cleared, because
            // clearing first would lose the references. This lets the next game start from 0 for
            // the same players.
            CheckMessage = "";

            //leegmaken van textboxes en comboboxes
            if (Player1 != null)
            {
                Player1.Score = 0;
            }
            if (Player2 != null)
            {
                Player2.Score = 0;
            }
            if (Player3 != null)
            {
                Player3.Score = 0;
            }
            if (Player4 != null)
            {
                Player4.Score = 0;
            }


            Player1 = null;
            Player2 = null;
            Player3 = null;
            Player4 = null;
            // The null and then the new empty list raise two notifications, and the bound list
            // ends up empty.
            GamePlayers = null;
            GamePlayers = new ObservableCollection<Player>();

        }
        #endregion
        #region Commando's
        /// <summary>
        /// commando koppelen aan methode
        /// </summary>
        private void KoppelenCommands()
        {
            ToMainPageCommand = new BaseCommand(ToMain);
            ToGameCommand = new BaseCommand(ToGame);
            ToAddPlayerCommand = new BaseCommand(ToAddPlayer);
        }

        #endregion
        #region Navigation

        /// <summary>
        /// methode om naar pagina toevoegen speler te gaan
        /// </summary>
        private void ToAddPlayer()
        {
            // The add-player page sends "NewPlayer" after inserting, which reloads Players here.
            PageNavigationService page = new PageNavigationService();
            page.Navigate("AddPlayer");
        }
        #endregion
        #region Name En Country ComboBox
        /// <summary>
        /// Read-only in practice: only CheckSpelers changes it.
        /// </summary>
        public int AantalSpelers
        {
            get { return aantalSpelers; }
            set
            {
                aantalSpelers = value;
                NotifyPropertyChanged("AantalSpelers");
            }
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

        public ObservableCollection<Country> Countries
        {
            get { return countries; }
            set
            {
                countries = value;
                NotifyPropertyChanged("Countries");
            }
        }

        //eigenschappen
        public Player Player1
        {
            // Equality between slots uses Player.Equals, so whether two separately loaded objects
            // count as the same player depends on that method.
            get { return player1; }
            set
            {
                player1 = value;
                NotifyPropertyChanged("Player1");
            }
        }

        public Player Player2
        {
            get { return player2; }
            set
            {
                player2 = value;
                NotifyPropertyChanged("Player2");
            }
        }

        public Player Player3
        {
            get { return player3; }
            set
            {
                player3 = value;
                NotifyPropertyChanged("Player3");
            }
        }

        public Player Player4
        {
            get { return player4; }
            set
            {
                player4 = value;
                NotifyPropertyChanged("Player4");
            }
        }



        #endregion


        #region Methodes

        /// <summary>
        /// methode die kijkt of speler 1, 2, 3 en 4 niet hetzelfde zijn
        /// Als dat wel zo is dan krijgt gebruiker een waarschuwing dat dit niet mag
        /// </summary>
        private void CheckSpelers()
        {
            //instellen 0 spelers
            AantalSpelers = 0;

            //de listview leegmaken
            GamePlayers = new ObservableCollection<Player>();

            //als speler 1 niet null is
            if (player1 != null)
            {
                //kijk of speler 1 niet gelijk is aan speler 2... tot en met 4
                if (Player1.Equals(Player2) || Player1.Equals(Player3) || Player1.Equals(Player4))
                {
                    // Returning here leaves AantalSpelers at 0 and GamePlayers empty, so ToGame
                    // does not start. For example, Player1 and Player3 being the same player is
                    // caught here first.
                    CheckMessage = "Player 1 is already chosen multiple times. You can't chose the same player multiple times.";
                    return;
                }
                // A non-duplicate player is counted and added in slot order; that order becomes
                // the turn order in the game.
                AantalSpelers++;
                GamePlayers.Add(Player1);

            }
            if (Player2 != null)
            {
                if (Player2.Equals(Player1) || Player2.Equals(Player3) || Player2.Equals(Player4))
                {
                    CheckMessage = "Player 2 is already chosen multiple times. You can't chose the same player multiple times.";
                    // Only Player1 can have been counted so far, so AantalSpelers is at most 1 and
                    // ToGame does not start. For example, Player1 A with Player2 and Player3 both
                    // B stops here with a count of 1.
                    return;
                }
                AantalSpelers++;
                GamePlayers.Add(Player2);
            }
            if (Player3 != null)
            {
                if (Player3.Equals(Player1) || Player3.Equals(Player2) || Player3.Equals(Player4))
                {
                    CheckMessage = "Player 3 is already chosen multiple times. You can't chose the same player multiple times.";
                    // Players 1 and 2 may already be counted; a duplicate must not leave two.
                    AantalSpelers = 0;
                    return;
                }
                AantalSpelers++;
                // Reached with earlier slots already counted. For example, A, B, C gives a count
                // of 3 before Player4 is checked.
                GamePlayers.Add(Player3);
            }
            if (Player4 != null)
            {
                if (Player4.Equals(Player1) || Player4.Equals(Player2) || Player4.Equals(Player3))
                {
                    CheckMessage = "Player 4 is already chosen multiple times. You can't chose the same player multiple times.";
                    return;
                }
                AantalSpelers++;
                GamePlayers.Add(Player4);
            }

            // Covers no slots filled (0) and a single slot filled (1). For example, only Player3
            // chosen gives a count of 1 and this message.
            if (AantalSpelers <= 1)
            {
                CheckMessage = "At least 2 players need to be selected in order to play the game.";
            }
        }

        /// <summary>
        /// Players comes from GetNewPlayers, not GetPlayers as on the main page; selected slots
        /// keep their old objects after a reload.
        /// </summary>
        private void LeesGegevens()
        {
            PlayerDataService playerdata = new PlayerDataService();
            Players = new ObservableCollection<Player>(playerdata.GetNewPlayers());
            CheckMessage = "";
        }


        #endregion

        #region navigation
        /// <summary>
        /// methode om naar main window te gaan
        /// </summary>
        private void ToMain()
        {
            //zet alles op null
            Player1 = null;
            // GamePlayers and AantalSpelers keep their last values until the next CheckSpelers or
            // "PlayAgain".
            Player2 = null;
            Player3 = null;
            Player4 = null;
            CheckMessage = "";

            
            PageNavigationService page = new PageNavigationService();
            page.Navigate("Main");
        }

        /// <summary>
        /// A failed check leaves the user on this page with the message CheckSpelers set.
        /// </summary>
        private void ToGame()
        {
            //methode die kijkt welke spelers dezelfde spelers zijn
            CheckSpelers();
            Console.WriteLine(AantalSpelers);
            //als het aantal spelers hoger is dan 1 is dan mag het spel beginnen
            if (AantalSpelers > 1)
            {

                //opslaan datum dat speler gespeeld heeft
                if (Player1 != null)
                {
                    // LastPlayed is only set on the objects here; this method does not write it
                    // through a data service.
                    Player1.LastPlayed = DateTime.Now;
                }
                if (Player2 != null)
                {
                    Player2.LastPlayed = DateTime.Now;
                }
                if (Player3 != null)
                {
                    Player3.LastPlayed = DateTime.Now;
                }
                if (Player4 != null)
                {
                    Player4.LastPlayed = DateTime.Now;
                }

                // The whole list is sent as one message before the stored game is replaced and the
                // page changes.
                Messenger.Default.Send(GamePlayers);

                // DeleteGame runs before InsertGame, so the stored game becomes one record stamped
                // now, which SettingsViewModel reads back through GetLastGame.
                GameDataService gameData = new GameDataService();
                //verwijderen instellingen van vorige games
                gameData.DeleteGame();
                //nieuwe game aanmaken
                Game game = new Game(DateTime.Now);
                //tijd van nieuwe game opsommen
                gameData.InsertGame(game);


                PageNavigationService page = new PageNavigationService();
                page.Navigate("Game");
            }
        }
        #endregion
    }
}
