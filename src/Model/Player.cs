/*
 * Holds a player's stored fields plus a Country and a Deck that are attached separately, and every
 * setter raises a change notice named after its property. PlayerDataService fills Country during
 * reads and writes high score, last-played date and country back to the row matching Id.
 */
using System;

namespace ProjectWPF.Model
{
    public class Player : BaseModel
    {
        private int id;
        private string name;
        private int countryId;
        /// <summary>
        /// Score is never written by PlayerDataService; HighScore is what it stores and sorts on.
        /// </summary>
        private int score = 0;
        private int highScore;
        private DateTime lastPlayed;
        private Deck deck;
        private int gameId;
        private Country country;

        /// <summary>
        /// The empty constructor lets Dapper build a player from a query row and fill it through
        /// the setters.
        /// </summary>
        public Player() { }

        /// <summary>
        /// Assigns through the properties, so each value raises its notice; Country and Deck are
        /// left null.
        /// </summary>
        public Player(int id, string name, int countryId, int score, int highScore, int gameId, DateTime lastPlayed) {
            Id = id;
            Name = name;
            CountryId = countryId;
            Score = score;
            HighScore = highScore;
            GameId = gameId;
            LastPlayed = lastPlayed;
        }
        public int Score
        {
            get { return this.score; }
            set
            {
                this.score = value;
                NotifyPropertyChanged("Score");
            }
        }

        public int HighScore
        {
            get
            {
                return highScore;
            }
            set
            {
                highScore = value;
                NotifyPropertyChanged("HighScore");
            }
        }

        public int Id
        {
            get
            {
                return id;
            }
            set
            {
                id = value;
                NotifyPropertyChanged("Id");
            }
        }

        public string Name
        {
            get
            {
                return name;
            }
            set
            {
                name = value;
                NotifyPropertyChanged("Name");
            }
        }

        public int CountryId
        {
            get
            {
                return countryId;
            }
            set
            {
                countryId = value;
                NotifyPropertyChanged("CountryId");
            }
        }

        /// <summary>
        /// Filled by PlayerDataService's join, pairing the player with the Country built from the
        /// same row; nothing here keeps it in step with CountryId.
        /// </summary>
        public Country Country
        {
            get
            {
                return country;
            }
            set
            {
                country = value;
                NotifyPropertyChanged("Country");
            }
        }

        /// <summary>
        /// Null until a Deck is assigned; a Deck draws its seven letters in its own constructor.
        /// </summary>
        public Deck Deck
        {
            get
            {
                return deck;
            }
            set
            {
                deck = value;
                NotifyPropertyChanged("Deck");
            }
        }

        public int GameId
        {
            get
            {
                return gameId;
            }
            set
            {
                gameId = value;
                NotifyPropertyChanged("GameId");
            }
        }
        public DateTime LastPlayed
        {
            get
            {
                return lastPlayed;
            }
            set
            {
                lastPlayed = value;
                NotifyPropertyChanged("LastPlayed");
            }
        }
    }
}
