using System;

namespace LanvaVik
{
    class Deck
    {
        int[] cards;
        int nextCard;
        Random random = new Random();

        // how many cards the deck holds now
        public int numCards { get; protected set; }

        // Create a standard pack of deckSize cards
        public Deck(int deckSize)
        {
            cards = NewPack(deckSize);
            numCards = deckSize;
        }

        // ace 1 (1 or 11), two to ten 2 to 10, jack and queen 11 (+10), king 12 (99)
        private int[] NewPack(int deckSize)
        {
            int[] pack = new int[deckSize];
            for (int i = 0; i < deckSize; i++)
            {
                int rank = i % 13 + 1;
                pack[i] = rank <= 11 ? rank : rank - 1;
            }
            return pack;
        }

        private void Shuffle(int[] pile, int count)
        {
            for (int i = count - 1; i > 0; i--)
            {
                int j = random.Next(i + 1);
                int card = pile[i];
                pile[i] = pile[j];
                pile[j] = card;
            }
        }

        // put the cards in a random order and draw from the top again
        public void ShuffleDeck(int numCards)
        {
            Shuffle(cards, numCards);
            nextCard = 0;
        }

        // the next card, or -1 when none is left
        public int GetNextCard()
        {
            if (nextCard >= numCards)
            {
                return -1;
            }
            return cards[nextCard++];
        }

        // the played cards become the draw pile, filled up from a fresh pack to the cards out of the players' hands
        public void ReShuffleDeck(int[] usedDeck, int remainingPlayers)
        {
            int outOfHands = cards.Length - 3 * remainingPlayers;
            numCards = 0;
            for (int i = 0; i < usedDeck.Length && numCards < cards.Length; i++)
            {
                if (usedDeck[i] > 0)
                {
                    cards[numCards++] = usedDeck[i];
                }
            }
            int[] freshPack = NewPack(cards.Length);
            Shuffle(freshPack, freshPack.Length);
            for (int i = 0; numCards < outOfHands; i++)
            {
                cards[numCards++] = freshPack[i];
            }
            ShuffleDeck(numCards);
        }
    }
}
