using CymeLor.Extensions;
using ProjectWPF.Model;
using System;
using System.Collections.ObjectModel;
using System.Windows.Input;

namespace ProjectWPF.ViewModel
{
    class GameViewModel : BaseViewModel
    {
        //variables
        Board board;
        Game game;
        int turnCounter;
        string turnMessage;


        //variable selected square
        Square selectedSquare;

        //selected letter
        char selectedLetter;

        ObservableCollection<Player> gamePlayers;

        Deck deck;
        Player currentPlayer;

        //properties
        public Game Game
        {
            get { return game; }
            set
            {
                game = value;
                NotifyPropertyChanged("Game");
            }
        }
        public int TurnCounter
        {
            get { return turnCounter; }
            set
            {
                turnCounter = value;
                NotifyPropertyChanged("TurnCounter");
            }
        }

        public string TurnMessage
        {
            get { return turnMessage; }
            set
            {
                turnMessage = value;
                NotifyPropertyChanged("TurnMessage");
            }
        }

        public ICommand PlaceLetter { get; set; }
        public ICommand AddLetter { get; set; }

        public ObservableCollection<Player> GamePlayers
        {
            get { return gamePlayers; }
            set
            {
                gamePlayers = value;
                NotifyPropertyChanged("GamePlayers");
            }
        }
        public Board Board
        {
            get { return board; }
            set
            {
                board = value;
                NotifyPropertyChanged("Board");
            }
        }
        #region public properties
        public Deck Deck
        {
            get { return deck; }
            set
            {
                deck = value;
                NotifyPropertyChanged("Deck");
            }
        }
        public Player CurrentPlayer
        {
            get { return currentPlayer; }
            set
            {
                currentPlayer = value;
                NotifyPropertyChanged("CurrentPlayer");
            }
        }


        public Square SelectedSquare
        {
            get { return selectedSquare; }
            set
            {
                selectedSquare = value;
                NotifyPropertyChanged("SelectedSquare");
            }
        }


        public char SelectedLetter
        {
            get { return selectedLetter; }
            set
            {
                selectedLetter = value;
                NotifyPropertyChanged("SelectedLetter");
            }
        }

        #endregion
        public GameViewModel()
        {
            KoppelenCommands();
            // The game starts only when a player list arrives under the "Players" token, so the
            // list must be sent before the game page is used.
            Messenger.Default.Register<ObservableCollection<Player>>(this, OnPlayersReceived, "Players");

        }

        /// <summary>
        /// methode die de gegevens van de eerder ingestelde spelers opvangt
        /// </summary>
        /// <param name="players"></param>
        private void OnPlayersReceived(ObservableCollection<Player> players)
        {
            //instellen nieuw bord
            Board = new Board();
            //nieuw spel starten, alleen tijd wordt opgeslagen
            Game = new Game(DateTime.Now);
            //elke nieuwe lijst van spelers begint bij speler 1
            TurnCounter = 0;
            //laten zien welke beurt het is
            TurnMessage = $"Player {TurnCounter + 1}'s turn";

            //opslaan spelers
            GamePlayers = players;
            LeesGegevens();
        }

        #region gegevens lezen
        private void LeesGegevens()
        {
            // Every player gets a new deck, built from that player, when a game starts.
            foreach (var player in GamePlayers)
            {
                //instellen deck, hier wordt letter ook opgehaald
                player.Deck = new Deck(player);
            }
            // Player 1 moves first, so the list must hold at least one player.
            CurrentPlayer = GamePlayers[0];
        }

        #endregion

        /// <summary>
        /// methode om op basis van letter score uit te rekenen
        /// </summary>
        private void CalculateScore()
        {
            //c1
            if (SelectedLetter.Equals('A') || SelectedLetter.Equals('E') || SelectedLetter.Equals('I') || SelectedLetter.Equals('O') || SelectedLetter.Equals('U') ||
                SelectedLetter.Equals('L') || SelectedLetter.Equals('N') || SelectedLetter.Equals('S') || SelectedLetter.Equals('T') || SelectedLetter.Equals('R'))
            {
                CurrentPlayer.Score++;
                return;
            }
            //c2
            if (SelectedLetter.Equals('D') || SelectedLetter.Equals('G'))
            {
                CurrentPlayer.Score += 2;
                return;
            }

            //c3
            if (SelectedLetter.Equals('B') || SelectedLetter.Equals('C') || SelectedLetter.Equals('M') || SelectedLetter.Equals('P'))
            {
                CurrentPlayer.Score += 3;
                return;
            }
            //c4
            if (SelectedLetter.Equals('F') || SelectedLetter.Equals('H') || SelectedLetter.Equals('V') || SelectedLetter.Equals('W') || SelectedLetter.Equals('Y'))
            {
                CurrentPlayer.Score += 4;
                return;
            }
            //c5
            if (SelectedLetter.Equals('K'))
            {
                CurrentPlayer.Score += 5;
                return;
            }
            //c8
            if (SelectedLetter.Equals('J') || SelectedLetter.Equals('X'))
            {
                CurrentPlayer.Score += 8;
                return;
            }
            //c10
            if (SelectedLetter.Equals('Q') || SelectedLetter.Equals('Z'))
            {
                CurrentPlayer.Score += 10;
                return;
            }
        }
        #region acties
        /// <summary>
        /// methode die de letter plaatst
        /// </summary>
        private void PlaceLetterOnSquare()
        {
            // No letter is chosen while it is still '\0' or the space left by the previous turn.
            if (!SelectedLetter.Equals('\0') && !SelectedLetter.Equals(' '))
            {
                if (SelectedSquare != null)
                {
                    // A letter can only go on an empty square, one that still holds the default
                    // '\0'.
                    if (SelectedSquare.Letter.Equals('\0'))
                    {
                        //updaten letter op bord
                        board.UpdateLetterOnSquare(SelectedSquare, SelectedLetter);
                        //verwijderen letter uit deck
                        CurrentPlayer.Deck.RemoveLetterFromDeck(SelectedLetter);

                        // The score is added before NextTurn, because CurrentPlayer still points
                        // to the player who placed the letter.
                        CalculateScore();
                        SelectedSquare = null;
                        NextTurn();
                        // The letter is reset to a space, not '\0', after the turn has moved on.
                        SelectedLetter = ' ';
                    }
                }
            }
        }

        //methode die kijkt welke beurt het is
        private void NextTurn()
        {
            //als beurt gelijk is aan het aantal spelers -1
            if (turnCounter == GamePlayers.Count - 1)
            {
                //zet beurt waarde op 0
                turnCounter = 0;
                //display begintekst om aan te geven dat het de beurt is van player 1
                TurnMessage = $"Player {TurnCounter + 1}'s Turn";
                //zet huidige speler op speler op plek 0
                CurrentPlayer = GamePlayers[turnCounter];
            }
            else
            {
                //verhoog beurt met 1
                turnCounter++;
                //verhoog huidige speler met plek van beurt
                CurrentPlayer = GamePlayers[turnCounter];
                //laat zien welke beurt het is
                TurnMessage = $"Player {TurnCounter + 1}'s Turn";
            }
        }

        /// <summary>
        /// methode om nieuwe letter toe te voegen aan deck
        /// </summary>
        private void AddLetterToDeck()
        {
            CurrentPlayer.Deck.AddLetterToDeck();
        }

        #endregion

        #region navigatie
        public void ToResultScreen()
        {
            PlayerDataService pd = new PlayerDataService();
            //als score hoger is dan highscore
            foreach (var player in GamePlayers)
            {
                // Only players who beat their stored high score have that score and their
                // last-played date written to the database.
                if (player.Score > player.HighScore)
                {
                    //nieuwe highscore instellen en vervolgens updaten hoogste score plus laatste speler
                    player.HighScore = player.Score;
                    pd.UpdateHighScore(player);
                    pd.UpdateLastPlayed(player);
                }
            }

            // Sent without a token, which is different from the "GamePlayers" token the result
            // screen listens for.
            Messenger.Default.Send(GamePlayers);

            PageNavigationService page = new PageNavigationService();
            page.Navigate("ResultScreen");

        }

        #endregion

        /// <summary>
        /// methode die alle commands aan
        /// hun methode koppelt
        /// </summary>
        private void KoppelenCommands()
        {
            PlaceLetter = new BaseCommand(PlaceLetterOnSquare);
            AddLetter = new BaseCommand(AddLetterToDeck);
        }
    }
}
