/*
 * Holds a game's id and play date, raising a change notice from each setter.
 */
using System;

namespace ProjectWPF.Model
{
    public class Game : BaseModel
    {
        private int id;
        private DateTime datePlayed;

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
        public DateTime DatePlayed
        {
            get
            {
                return datePlayed;
            }
            set
            {
                datePlayed = value;
                NotifyPropertyChanged("DatePlayed");
            }
        }

        public Game()
        {

        }

        /// <summary>
        /// Only the date is set here, so Id stays 0 until assigned; the empty constructor lets a
        /// mapper fill both through the setters.
        /// </summary>
        public Game(DateTime datePlayed)
        {
            this.DatePlayed = datePlayed;
        }
    }
}
