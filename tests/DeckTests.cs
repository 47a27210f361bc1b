/*
 * Checks that a Deck built for a new Player starts with seven capital letters, that removing a
 * letter takes away exactly one copy of it, and that adding a letter brings the count back to
 * seven.
 */
using ProjectWPF.Model;
using System.Linq;
using Xunit;

namespace ProjectWPF.Tests
{
    public class DeckTests
    {
        [Fact]
        public void NewDeckHoldsSevenLettersAndTakesAndGivesOne()
        {
            var deck = new Deck(new Player());
            Assert.Equal(7, deck.Letters.Count);
            Assert.All(deck.Letters, letter => Assert.InRange(letter, 'A', 'Z'));

            char first = deck.Letters.First();
            // Counting copies of the chosen letter shows that only one copy is removed, even when
            // the deck holds duplicates.
            int before = deck.Letters.Count(l => l == first);
            deck.RemoveLetterFromDeck(first);
            Assert.Equal(6, deck.Letters.Count);
            Assert.Equal(before - 1, deck.Letters.Count(l => l == first));

            deck.AddLetterToDeck();
            Assert.Equal(7, deck.Letters.Count);
            Assert.InRange(deck.Letters.Last(), 'A', 'Z');
        }
    }
}
