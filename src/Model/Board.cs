/*
 * Builds 225 squares with ids 1 to 225, each given a fill brush picked from fixed id lists, and
 * places letters on squares by id. Since a square raises its own change notice, a letter update
 * reaches bindings without replacing the item in the collection.
 */
using System.Collections.ObjectModel;
using System.Windows.Media;

namespace ProjectWPF.Model
{
    class Board : ObservableCollection<Square>
    {
        public Board()
        {
            CreateBoard();
        }

        private void CreateBoard()
        {
            for (int i = 1; i < 226; i++)
            {
                // Id, row and column all get i, e.g. i = 113 gives Square(113, 113, 113) in
                // IndianRed; the first matching list wins, and the 164 ids in no list get Black.
                if (i == 1 || i == 8 || i == 15 || i == 106 || i == 120 || i == 211 || i == 218 || i == 225)
                    this.Add(new Square(i, i, i, new SolidColorBrush(Colors.DarkRed)));
                else if (i == 4 || i == 12 || i == 37 || i == 39 || i == 46 || i == 53 || i == 60 || i == 93 || i == 97 || i == 99 || i == 103 || i == 109 || i == 117 || i == 123 || i == 127 || i == 129 || i == 133 || i == 166 || i == 173 || i == 180 || i == 187 || i == 189 || i == 214 || i == 222)
                    this.Add(new Square(i, i, i, new SolidColorBrush(Colors.LightBlue)));
                else if (i == 17 || i == 29 || i == 33 || i == 43 || i == 49 || i == 57 || i == 65 || i == 71 || i == 155 || i == 161 || i == 169 || i == 177 || i == 183 || i == 193 || i == 197 || i == 209)
                    this.Add(new Square(i, i, i, new SolidColorBrush(Colors.Pink)));
                else if (i == 21 || i == 25 || i == 77 || i == 81 || i == 85 || i == 89 || i == 137 || i == 141 || i == 145 || i == 149 || i == 201 || i == 205)
                    this.Add(new Square(i, i, i, new SolidColorBrush(Colors.DarkBlue)));
                else if (i == 113)
                    this.Add(new Square(i, i, i, new SolidColorBrush(Colors.IndianRed)));
                else
                    this.Add(new Square(i, i, i, new SolidColorBrush(Colors.Black)));
            }
        }
        public void UpdateLetterOnSquare(Square square, char letter)
        {
            foreach (var sq in this)
            {
                // Matching on Id lets a different Square object with the same id work; ids are
                // unique, so returning at the first hit misses nothing, and an unknown id changes
                // nothing.
                if (sq.Id == square.Id)
                {
                    sq.Letter = letter;
                    return;
                }
            }
        }
    }
}
