/*
 * Models one participant in a card game: a display name, a hand of integer cards where 0 marks an
 * empty slot, a count of bars whose exhaustion leads to elimination, and flags for turn and
 * outcome. The three constructors share the same setup and differ only in how the name is chosen.
 * Only a host builds a deck and a used-card pile, through SetDeck, and Reshuffle and AddToUsedDeck
 * read them afterward. Cards leave the hand through PlaySelectedCard, are recorded in the pile by
 * AddToUsedDeck, and Reshuffle passes that pile to the deck before clearing it.
 */
using System;
using System.Linq;
using LanvaVik.Menus;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework;

namespace LanvaVik
{
    class Player
    {
        // primary properties
        public string gamerTag { get; protected set; }
        public bool humanPlayer { get; protected set; }
        public int lanvaVikBars { get; protected set; }
        public Deck theDeck { get; protected set; }
        /// <summary>
        /// Played cards in the order AddToUsedDeck receives them; stays null unless SetDeck ran on
        /// a host.
        /// </summary>
        public int[] usedDeck { get; protected set; } 

        // cards in hand
        public int[] playerCards { get; set; }           
        /// <summary>
        /// Index into playerCards that PlaySelectedCard reads and clears, so it must lie within the
        /// hand length.
        /// </summary>
        public int cardSelected { get; set; }

        // player conditions
        public bool isHost { get; protected set; }
        public bool myTurn { get; set; }
        public bool youLose { get; set; }
        public bool eliminated { get; set; }
        public bool justEliminated { get; set; } // for transparency logic

        /// <summary>
        /// Next write position in usedDeck; Reshuffle resets it to 0, and it wraps after slot 51.
        /// </summary>
        private int nextUsedIndex;
        public bool gameWinner { get; set; }
        public int environment { get; protected set; }
        public PlayerIndex playerIndex { get; set; }

        // flags for the use of a "One" card
        public bool oneCardSelect { get; set; } // have the opportunity to select the One card
        public bool oneElevenChoice { get; set; } // have the opportunity to select 11 vs. -1
        public bool oneElevenSelect { get; set; }

        // This constructor creates a player
        public Player(bool humanPlayer, bool isHost, int compPlayerNum, int numCards, int environment, Gamer gamerProfile, PlayerIndex playerIndex)
        {
            nextUsedIndex = 0;

            // Every slot starts at 0, which AddCardToHand and PlaySelectedCard treat as an empty
            // slot.
            playerCards = new int[numCards];

            // Each player starts with three bars; LoseABar removes one and EliminatePlayer marks
            // the player eliminated at zero.
            lanvaVikBars = 3;
            this.humanPlayer = humanPlayer;
            this.environment = environment;
            this.isHost = isHost;

            if (humanPlayer)
            {
                this.playerIndex = playerIndex;

                // The profile's name is used only when a gamer is signed in at this index;
                // otherwise the player is shown as a guest.
                if (Gamer.SignedInGamers[playerIndex] != null)
                {
                    gamerTag = gamerProfile.Gamertag;
                }
                else
                {
                    gamerTag = "Guest";
                }
            }
            else
            {
                // Numbering here starts at 1, and any other compPlayerNum leaves gamerTag unset.
                if (compPlayerNum == 1)
                {
                    gamerTag = "Computer 1";
                }
                else if (compPlayerNum == 2)
                {
                    gamerTag = "Computer 2";
                }
                else if (compPlayerNum == 3)
                {
                    gamerTag = "Computer 3";
                }
            }
        }

        public Player(bool humanPlayer, bool isHost, int compPlayerNum, int numCards, int environment, Gamer gamerProfile, bool mp)
        {
            nextUsedIndex = 0;

            playerCards = new int[numCards];

            lanvaVikBars = 3;
            this.humanPlayer = humanPlayer;
            this.environment = environment;
            this.isHost = isHost;

            if (humanPlayer)
            {
                // The guest check always reads the PlayerIndex.One slot, whichever profile is
                // passed in.
                if (Gamer.SignedInGamers[PlayerIndex.One].IsGuest == false) //we can only have 1 host, so it will always be player 1
                {
                    gamerTag = gamerProfile.Gamertag;                    
                }
                else
                {
                    gamerTag = "Guest";
                }
            }
            else
            {
                // With mp the names shift up by one, so compPlayerNum 2 gives "Computer 3" in mp
                // and "Computer 2" otherwise; without mp, 0 sets no name.
                if (compPlayerNum == 0)
                {
                    if (mp)
                    {
                        gamerTag = "Computer 1";
                    }                    
                }
                else if (compPlayerNum == 1)
                {                    
                    if (mp)
                    {
                        gamerTag = "Computer 2";
                    }
                    else
                    {
                        gamerTag = "Computer 1";
                    }
                }
                else if (compPlayerNum == 2)
                {
                    if (mp)
                    {
                        gamerTag = "Computer 3";
                    }
                    else
                    {
                        gamerTag = "Computer 2";
                    }
                }
                else if (compPlayerNum == 3)
                {
                    if (mp)
                    {
                        gamerTag = "Computer 4";
                    }
                    else
                    {
                        gamerTag = "Computer 3";
                    }
                }
            }
        }

        public Player(bool humanPlayer, bool isHost, int compPlayerNum, int numCards, int environment, Gamer gamerProfile, string gamerTag)
        {
            nextUsedIndex = 0;

            playerCards = new int[numCards];

            lanvaVikBars = 3;
            this.humanPlayer = humanPlayer;
            this.environment = environment;
            this.isHost = isHost;

            if (humanPlayer)
            {
                // A human's name is taken as given, and gamerProfile is not read by this
                // constructor.
                this.gamerTag = gamerTag;
            }
            else
            {
                if (compPlayerNum == 0)
                {
                    this.gamerTag = "Computer 1";
                }
                else if (compPlayerNum == 1)
                {
                    this.gamerTag = "Computer 2";
                }
                else if (compPlayerNum == 2)
                {
                    this.gamerTag = "Computer 3";
                }
                else if (compPlayerNum == 3)
                {
                    this.gamerTag = "Computer 4";
                }
            }
        }

        // Create a deck
        public void SetDeck(int deckSize)
        {
            // Non-host players keep theDeck and usedDeck null.
            if (isHost)
            {
                theDeck = new Deck(deckSize);

                usedDeck = new int[deckSize];
            }            
        }

        // return the deck
        public Deck GetDeck()
        {
            return theDeck;
        }

        // reshuffle the deck
        public void Reshuffle(int remainingPlayers)
        {
            // The deck receives the used pile before the loop below zeroes it, so these steps must
            // stay in this order.
            theDeck.ReShuffleDeck(usedDeck, remainingPlayers);

            nextUsedIndex = 0;
            for (int i = 0; i < usedDeck.Count(); i++)
            {
                usedDeck[i] = 0;
            }
        }

        // Add a card to the player's hand
        public void AddCardToHand(int card)
        {
            // Fills the first slot holding 0; if no slot is 0, the card is not added.
            for (int i = 0; i < playerCards.Count(); i++)
            {
                if (playerCards[i] == 0)
                {
                    playerCards[i] = card;
                    break;
                }
            }
        }

        public int PlaySelectedCard(bool one)
        {
            int card;
            // on play of a one card
            if (playerCards[cardSelected] == 1)
            {
                // A One card is returned as a code instead of its value: -2 when one is true, -1
                // otherwise. For example, a hand {5,1,0} with cardSelected 1 and one false returns
                // -1 and leaves {5,0,0}.
                if (one)
                {
                    card = -2; //negates the player loss, doesn't call a reshuffle
                }
                else
                {
                    card = -1; // keep track of the amount of one cards down
                }
            }
            else
            {
                card = playerCards[cardSelected];
            }

            // Emptying the slot lets AddCardToHand refill it later.
            playerCards[cardSelected] = 0;

            return card;
        }

        public void LoseABar()
        {
            // Nothing stops the count here, and elimination is decided separately by
            // EliminatePlayer.
            lanvaVikBars -= 1;
        }

        public void EliminatePlayer()
        {
            // Only exactly zero eliminates, so this must be called after LoseABar to take effect.
            if (lanvaVikBars == 0)
            {
                eliminated = true;
            }
        }

        public void AddToUsedDeck(int card)
        {
            usedDeck[nextUsedIndex] = card;
            nextUsedIndex++;
            // The wrap point is fixed at 52 writes whatever size SetDeck was given: after slot 51
            // is written, the next card goes to slot 0.
            if (nextUsedIndex > 51) // wrap around at the end of the deck
            {
                nextUsedIndex = 0;
            }
        }
    }
}
