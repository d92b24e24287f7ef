/*
 * Deals a 52-card deck through Player until it runs out and checks how many of each value it held.
 * It then records two played cards, reshuffles for four players and checks the rebuilt pile.
 */
using System.Collections.Generic;
using System.Linq;
using Xunit;

namespace LanvaVik.Tests
{
    public class DeckTests
    {
        static List<int> DrawAll(Player host)
        {
            List<int> cards = new List<int>();
            for (int card = host.GetDeck().GetNextCard(); card != -1; card = host.GetDeck().GetNextCard())
            {
                cards.Add(card);
            }
            return cards;
        }

        [Fact]
        public void APackDealsItsFiftyTwoCardsThenRunsOutAndDealsAgainAfterReshuffle()
        {
            Player host = new Player(false, true, 1, 3, 0, null, false);
            host.SetDeck(52);
            host.GetDeck().ShuffleDeck(host.GetDeck().numCards);

            List<int> pack = DrawAll(host);
            Assert.Equal(52, pack.Count);
            for (int card = 1; card <= 12; card++)
            {
                // Ranks 11 and 12 both become value 11, so that value appears 8 times; every other
                // value from 1 to 12 appears 4 times.
                Assert.Equal(card == 11 ? 8 : 4, pack.Count(c => c == card));
            }
            Assert.Equal(-1, host.GetDeck().GetNextCard());

            // two played cards were recorded; four players still hold three cards each
            host.AddToUsedDeck(12);
            host.AddToUsedDeck(4);
            host.Reshuffle(4);
            List<int> pile = DrawAll(host);
            // 52 cards less 3 in each of 4 hands leaves 40 cards in the pile.
            Assert.Equal(52 - 3 * 4, pile.Count);
            Assert.All(pile, card => Assert.InRange(card, 1, 12));
            Assert.Equal(-1, host.GetDeck().GetNextCard());
        }
    }
}
