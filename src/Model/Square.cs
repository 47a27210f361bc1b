/*
 * Holds one board cell's id, row, column, fill brush and letter, with each setter raising a change
 * notice named after its property so a bound cell updates when, for instance, a letter is placed.
 */
using System.Windows.Media;

namespace ProjectWPF.Model
{
    class Square : BaseModel
    {
        private int id;
        private int row;
        private int column;
        private SolidColorBrush fill;
        private char letter;

        /// <summary>
        /// Letter is left at its default '\0', so a new square holds no letter until
        /// Board.UpdateLetterOnSquare or another caller assigns one.
        /// </summary>
        public Square(int id, int row, int column, SolidColorBrush fill)
        {
            Id = id;
            Row = row;
            Column = column;
            Fill = fill;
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

        public int Row
        {
            get
            {
                return row;
            }
            set
            {
                row = value;
                NotifyPropertyChanged("Row");
            }
        }

        public int Column
        {
            get
            {
                return column;
            }
            set
            {
                column = value;
                NotifyPropertyChanged("Column");
            }
        }

        /// <summary>
        /// The brush is stored as given; Board passes a new brush per square, so squares don't
        /// share one instance.
        /// </summary>
        public SolidColorBrush Fill
        {
            get
            {
                return fill;
            }
            set
            {
                fill = value;
                NotifyPropertyChanged("Fill");
            }
        }

        public char Letter
        {
            get
            {
                return letter;
            }
            set
            {
                letter = value;
                NotifyPropertyChanged("Letter");
            }
        }
    }
}
