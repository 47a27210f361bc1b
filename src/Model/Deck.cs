/*
 * Deals a player seven random capital letters A to Z, with repeats allowed, and later removes or
 * draws single letters.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace ProjectWPF.Model
{
    public class Deck : BaseModel
    {
        private char[] Alphabet;
        private ObservableCollection<char> letters;

        private static Random random = new Random();
        public Deck(Player player)
        {
            // LoadAlphabet must run first because it also creates the empty Letters collection
            // that CreatePlayerDeck fills.
            Alphabet = LoadAlphabet();
            CreatePlayerDeck(player, Alphabet);
        }

        public ObservableCollection<char> Letters
        {
            get
            {
                return letters;
            }
            set
            {
                letters = value;
                NotifyPropertyChanged("Letters");
            }
        }

        public void CreatePlayerDeck(Player player, char[] c) {
            while (!(Letters.Count == 7))
            {
                // Next's upper bound is exclusive, so n is 0 to 25; each draw is independent, so a
                // hand such as A, A, Q, E, A, Z, K can occur.
                int n = random.Next(0, c.Length);
                Letters.Add(c[n]);
            }
        }

        public char[] LoadAlphabet() //the alphabet used in the game is English
        {
            char[] c = "ABCDEFGHIJKLMNOPQRSTUVWXYZ".ToCharArray();
            Letters = new ObservableCollection<char>();
            return c;
        }

        public void RemoveLetterFromDeck(char letter)
        {
            // Removes only the first copy, e.g. A, B, A minus A leaves B, A; a letter not held
            // changes nothing.
            letters.Remove(letter);
        }

        public void AddLetterToDeck()
        {
            int n = random.Next(0, Alphabet.Length);
            Letters.Add(Alphabet[n]);
        }
    }
}
