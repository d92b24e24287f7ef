/*
 * Runs the turn cycle and its animations for a card game in which each played card changes a
 * shared running total, and a total above 99 costs the current player a bar and starts a new
 * round. TurnTimer waits out a delay, plays the current player's selected card into tempTopCardTex
 * ([0] is the previous top card, [1] the new one) and sets cardPlayed. CardPlayed then applies
 * that card's effect to totalTemp, marks a loss, draws a replacement card and passes myTurn to the
 * next non-eliminated player in the current direction. Every card is dealt from, and reshuffled
 * back into, the deck of the player flagged isHost, through DealCards and PickUpCard. Each Animate
 * method moves a position or scale by a fixed step per call and, when it finishes, sets the flag
 * for the next stage: the card leaves the hand, the top card lands on the pile, the total's scale
 * pulses, and after a loss the pit sticks slide.
 */
using System;
using System.Linq;
using Microsoft.Xna.Framework;

namespace LanvaVik
{
    internal partial class MultiplayScreen
    {
        //turn timer function that will call the CPU players play funciton
        public void TurnTimer()
        {
            // The countdown advances only while neither the hand rotation nor the played-card
            // animation is running, so it pauses for their whole length.
            if ((animateHandRot == false) && (animateCardPlayed == false))
            {
                turnTimer++;
            }

            //check if CPU is done making a move
            if (compTurnDone == false)
            {
                // While compTurnDone is false the threshold is pinned at 360 calls. Otherwise
                // compPlayTimer keeps the value it already holds.
                compPlayTimer = 360;
            }

            // Once the threshold is reached a click sounds and the current player's card is
            // played. turnTimer goes back to 0 at the end whatever happened, so the next play
            // needs a full new count.
            if (turnTimer >= compPlayTimer)
            {
                soundBank.PlayCue("click");
                // Each player with myTurn set is handled. The loop does not stop after the first
                // match.
                for (int i = 0; i < players.Count(); i++)
                {
                    if (players[i].myTurn == true)
                    {
                        // An eliminated player has no card to play. waitTime rises by one only
                        // each time the threshold fires, because turnTimer is reset below. After
                        // more than 360 firings the turn ends with the top card unchanged. The
                        // stick animations also reset waitTime.
                        if (players[i].eliminated == true)
                        {
                            waitTime++;
                            if (waitTime > 360)
                            {
                                cardPlayed = true;
                                tempTopCard = topCardPlayed;
                                waitTime = 0;
                            }
                        }
                        else
                        {
                            // Saves the card value before it leaves the hand. AnimateCardOff shows
                            // it in this slot while the card slides away, then puts the drawn
                            // replacement (currDealOffCard) back.
                            prevDealOffCard = players[i].playerCards[players[i].cardSelected];

                            //if the current player is human, disable cardSelect for that Player
                            if (players[i].humanPlayer == true)
                            {
                                // cardSelectAllow is indexed by player index, so only this human
                                // player's card selection is turned off.
                                cardSelectAllow[i] = false;
                            }

                            //if the player is about to play a one card, set the one card to true
                            if (players[i].playerCards[players[i].cardSelected] == 1)
                            {
                                // A 1 in the selected slot always sends the play down the
                                // one/eleven path below, even if no choice has been made yet.
                                players[i].oneElevenSelect = true;
                            }

                            // All three branches use the same capture-and-restore:
                            // PlaySelectedCard's result goes into tempTopCardTex[1] and
                            // topCardPlayed goes back to the old top card. The pile keeps drawing
                            // the old card until AnimateTopCard sets the new value.
                            if (players[i].oneElevenSelect == true)
                            {
                                if (players[i].oneElevenChoice == true)
                                {
                                    //play the player's card
                                    tempTopCardTex[0] = topCardPlayed;
                                    // tempTopCardTex[0] holds the old top card, so it can be
                                    // restored on the next line after PlaySelectedCard overwrites
                                    // topCardPlayed.
                                    topCardPlayed = players[i].PlaySelectedCard(players[i].oneCardSelect);
                                    tempTopCardTex[1] = topCardPlayed;
                                    topCardPlayed = tempTopCardTex[0];
                                    // tempTopCard takes the previous top card unless the pile was
                                    // empty (0), in which case it takes the newly played card.
                                    if (tempTopCardTex[0] != 0)
                                    {
                                        tempTopCard = tempTopCardTex[0];
                                    }
                                    else
                                    {
                                        tempTopCard = tempTopCardTex[1];
                                    }
                                    cardPlayed = true;    //set to end the turn

                                    //end one or eleven card selection
                                    players[i].oneElevenChoice = false;

                                    //now we need to see if we need to draw an 11 or 1 above the pile as the top
                                    //card, this is for an 11 played, because it must stay on top
                                    if (tempTopCardTex[1] == -2)
                                    {
                                        // CardPlayed adds 1 for a result of -2 and 11 for a result
                                        // of -1. A result of -2 is therefore the case where the
                                        // played card counts as one.
                                        topCardIsOne = true;
                                    }
                                    else
                                    {
                                        topCardIsOne = false;
                                    }
                                }
                                else
                                {
                                    //or the player just sees cards 1-3
                                    players[i].oneCardSelect = true;

                                    //play the player's card
                                    tempTopCardTex[0] = topCardPlayed;
                                    // Same play as the chosen branch, except oneCardSelect is
                                    // forced to true before it is passed to PlaySelectedCard.
                                    topCardPlayed = players[i].PlaySelectedCard(players[i].oneCardSelect);
                                    tempTopCardTex[1] = topCardPlayed;
                                    topCardPlayed = tempTopCardTex[0];
                                    if (tempTopCardTex[0] != 0)
                                    {
                                        tempTopCard = tempTopCardTex[0];
                                    }
                                    else
                                    {
                                        tempTopCard = tempTopCardTex[1];
                                    }
                                    //now we need to see if we need to draw an 11 or 1 above the pile as the top
                                    //card, this is for an 11 played, because it must stay on top
                                    if (tempTopCardTex[1] == -2)
                                    {
                                        topCardIsOne = true;
                                    }
                                    else
                                    {
                                        topCardIsOne = false;
                                    }
                                    cardPlayed = true;    //set to end the turn

                                    //end one or eleven card selection
                                    players[i].oneElevenChoice = false;
                                }
                            }
                            else
                            {
                                //play the player's card
                                tempTopCardTex[0] = topCardPlayed;
                                // Normal card with no one/eleven handling. Only this branch adds
                                // to the used deck.
                                topCardPlayed = players[i].PlaySelectedCard(players[i].oneCardSelect);
                                tempTopCardTex[1] = topCardPlayed;
                                topCardPlayed = tempTopCardTex[0];
                                if (tempTopCardTex[0] != 0)
                                {
                                    tempTopCard = tempTopCardTex[0];
                                }
                                else
                                {
                                    tempTopCard = tempTopCardTex[1];
                                }
                                // By this point topCardPlayed has been restored to the previous
                                // top card. That covered card is the value passed to AddToUsedDeck
                                // below.
                                cardPlayed = true;    //set to end the turn

                                //add the play to the host's UsedDeck stack
                                for (int j = 0; j < players.Count(); j++)
                                {
                                    // The host's used deck is the pile that Reshuffle in
                                    // PickUpCard refills from. Every player flagged isHost
                                    // receives the card.
                                    if (players[j].isHost == true)
                                    {
                                        players[j].AddToUsedDeck(topCardPlayed);
                                    }
                                }
                            }
                        }

                        // Eliminated players played nothing, so no card animation is set up for
                        // them.
                        if (players[i].eliminated == false)
                        {
                            //set animation to card played 
                            if (tempTopCardTex[0] == 9)
                            {
                                // If the previous top card was a 9, the top-card animation starts
                                // 80 above backgroundLoc. Any other card starts 110 below it.
                                // AnimateTopCard moves the card from this start position.
                                topCardStartPos = new Vector2(backgroundLoc.X, backgroundLoc.Y - 80);
                            }
                            else
                            {
                                topCardStartPos = new Vector2(backgroundLoc.X, backgroundLoc.Y + 110);
                            }

                            if ((tempTopCardTex[1] == 9) && (tempTopCardTex[0] == 9))
                            {
                                topCardStartPos = new Vector2(backgroundLoc.X, backgroundLoc.Y - 80);
                            }

                            // This pair picks AnimateTopCard's phase. It starts with the old card
                            // leaving, and AnimateTopCard flips the pair to the landing phase when
                            // that is done.
                            animateCardDown = false;
                            animateCardUp = true;

                            // environment is used as the base index of this player's three slots
                            // in playerCardPos. This saved position becomes endPos when the card
                            // slide finishes without a loss.
                            tempCardSelectPos = playerCardPos[players[i].cardSelected + players[i].environment];

                            //set the one card selected in the list of cards on the players screen
                            tempCardSelected = players[i].cardSelected + players[i].environment;

                            // AnimateCardOff reads whoPlayedLast to decide whether the card slides
                            // down or up.
                            whoPlayedLast = i;

                            // Starts the chain. AnimateCardOff runs first and sets animateTopCard
                            // when it finishes.
                            animateCardOff = true;
                            animateTopCard = false;

                            // This also holds turnTimer still (see the top of TurnTimer). Among
                            // these methods only AnimateSlideStickTop clears it.
                            animateCardPlayed = true;

                            // AnimateTempRise sets portalTravel back to true once the total's
                            // scale pulse completes.
                            portalTravel = false;

                        }
                    }
                }
                turnTimer = 0;
            }
        }

        //deals the cards to all players
        public void DealCards()
        {
            //seed the deck, but first we need to shuffle ONLY the host's deck, because
            //every other player will use that's host's deck to shuffle the cards from

            for (int k = 0; k < players.Count(); k++)
            {
                if (players[k].isHost == true)
                {
                    // Only the host's deck is shuffled, using its numCards. Every hand is then
                    // dealt from that one deck.
                    players[k].GetDeck().ShuffleDeck(players[k].GetDeck().numCards);
                }
            }

            //set the player hands to zero
            for (int i = 0; i < players.Count(); i++)
            {
                for (int j = 0; j < 3; j++)
                {
                    // All three slots are cleared for every player, including eliminated ones, so
                    // their hands stay empty.
                    players[i].playerCards[j] = 0;
                }
            }

            //deal-out cards starting with player 1 and then moving through each player
            for (int i = 0; i < players.Count(); i++)
            {
                // For player i the inner loop finds the host and draws three cards from its deck.
                // Player 0 gets the first three cards, player 1 the next three, and so on.
                // Eliminated players get none.
                for (int j = 0; j < players.Count(); j++)
                {
                    if (players[j].isHost == true)
                    {
                        for (int k = 0; k < 3; k++)
                        {
                            //can't deal out to someone else because they might be eliminated
                            if (players[i].eliminated == false)
                            {
                                players[i].AddCardToHand(players[j].GetDeck().GetNextCard());
                            }
                        }
                    }
                }
                // The selection returns to the first slot after each deal.
                players[i].cardSelected = 0;
            }
        }

        //pick up the next card and send it to the player
        public void PickUpCard(int whichPlayer)
        {
            for (int i = 0; i < players.Count(); i++)
            {
                if (players[i].isHost == true)
                {
                    // Cards always come from the host's deck, whichever player is picking up.
                    int cardPickedUp = players[i].GetDeck().GetNextCard();

                    //if no cards left in the deck then we need to shuffle the used cards pile
                    //and put them back into the deck
                    if (cardPickedUp == -1)
                    {
                        // A result of -1 from GetNextCard means the deck is empty. The number of
                        // non-eliminated players is counted and passed to Reshuffle, then the draw
                        // is tried again.
                        int remainingPlayers = 0;

                        for (int j = 0; j < players.Count(); j++)
                        {
                            if (players[j].eliminated == false)
                            {
                                remainingPlayers++;
                            }
                        }

                        players[i].Reshuffle(remainingPlayers);

                        //after we've got the new deck/shuffled
                        //we can now pickup the next card
                        cardPickedUp = players[i].GetDeck().GetNextCard();
                    }

                    players[whichPlayer].AddCardToHand(cardPickedUp);

                    // Picking up a 1 clears any earlier one/eleven choice and sets
                    // oneElevenSelect, so playing that card starts the one/eleven selection fresh.
                    if (cardPickedUp == 1)
                    {
                        players[whichPlayer].oneElevenChoice = false;
                        players[whichPlayer].oneElevenSelect = true;
                    }
                }
            }
        }

        //this function will draw the card's effect to the heat bar and then
        //the next player's turn will begin
        public void CardPlayed()
        {
            // Cleared first so the effect below is applied once per play that TurnTimer signalled.
            cardPlayed = false;

            // Saves the total before the effect. The swap further down relies on it.
            oldTotalTemp = totalTemp;

            //do card effect first
            for (int i = 0; i < players.Count(); i++)
            { 
                //do this ONLY for the player whose turn it is
                if ((players[i].myTurn == true) && (players[i].eliminated == false))
                {
                    // A 4 reverses the direction only when more than two players remain. For
                    // example, with three active players clockwisePlay flips, while with two only
                    // scaleArrowsUp is set.
                    if (tempTopCardTex[1] == 4)
                    {
                        int total = 0;

                        for (int j = 0; j < players.Count(); j++)
                        {
                            if (players[j].eliminated == false)
                            {
                                total += 1;
                            }
                        }

                        if (total > 2)
                        {
                            if (clockwisePlay == true)
                            {
                                clockwisePlay = false;
                            }
                            else
                            {
                                clockwisePlay = true;
                            }
                        }

                        scaleArrowsUp = true;
                    }
                    else if (tempTopCardTex[1] == 9)
                    {
                        //don't do anything
                    }
                    else if (tempTopCardTex[1] == 12)
                    {
                        // A 12 sets the total to 99 whatever it was before.
                        totalTemp = 99;
                    }
                    else if (tempTopCardTex[1] == 10)
                    {
                        //ten negative
                        tempTopCardTex[1] = -10;
                        // A 10 subtracts: a total of 50 becomes 40. The value is then flipped back
                        // to 10 so the pile draws a 10.
                        totalTemp += tempTopCardTex[1];

                        //this is so when the top card is drawn, we see 10 and not -10
                        tempTopCardTex[1] *= -1;
                    }
                    else if (tempTopCardTex[1] == 11)
                    {
                        //ten positive
                        tempTopCardTex[1] = 10;
                        // An 11 adds 10 but stays 11 for drawing: 50 becomes 60.
                        totalTemp += tempTopCardTex[1];

                        tempTopCardTex[1] = 11;
                    }
                    else if (tempTopCardTex[1] == -1)
                    {
                        //eleven positive
                        tempTopCardTex[1] = 11;
                        // A result of -1 adds 11 and draws as 1: 50 becomes 61.
                        totalTemp += tempTopCardTex[1];

                        tempTopCardTex[1] = 1;
                    }
                    else if (tempTopCardTex[1] == -2)
                    {
                        //one positive
                        tempTopCardTex[1] = 1;
                        // A result of -2 adds 1 and draws as 1.
                        totalTemp += tempTopCardTex[1];

                        tempTopCardTex[1] = 1;
                    }
                    else
                    {
                        //normal cards add their face values
                        totalTemp += tempTopCardTex[1];
                    }

                    //draw to heat bar, eliminate player if over 99
                    int tempTotalTemp = totalTemp;

                    // If the old total was below zero, the change is measured from 0. From -5 to 6
                    // gives 6; from -5 to -2 gives 0. Otherwise it is new minus old: 40 to 50
                    // gives 10.
                    if (oldTotalTemp < 0)
                    {
                        if (totalTemp > 0)
                        {
                            tempDiff = totalTemp;
                        }
                        else
                        {
                            tempDiff = 0;
                        }
                    }
                    else
                    {
                        tempDiff = totalTemp - oldTotalTemp;
                    }    
                    
                    // 24 pixels per point, negated. A change of +10 gives -240, moving the portal
                    // targets toward smaller X.
                    pixelDistance = tempDiff * -24;

                    //check if the player loses
                    if (totalTemp >= 99)
                    {
                        // At 99 or more, and at 0 or less, the portals get fixed end positions. In
                        // between they are offset from their current locations by pixelDistance.
                        portalMoveTwoEndPos = new Vector2(378, 360);
                        portalMoveEndPos = new Vector2(-1175, 360);
                    }
                    else if (totalTemp <= 0)
                    {
                        portalMoveTwoEndPos = new Vector2(2755, 360);
                        portalMoveEndPos = new Vector2(1200, 360);
                    }
                    else
                    {
                        portalMoveEndPos = new Vector2(portalBackOneLoc.X + pixelDistance, portalBackOneLoc.Y);
                        portalMoveTwoEndPos = new Vector2(portalBackTwoLoc.X + pixelDistance, portalBackTwoLoc.Y);
                    }

                    // Swaps the two totals. totalTemp shows the old value and oldTotalTemp holds
                    // the new one until AnimateTempRise copies it across at the bottom of its
                    // scale-down.
                    totalTemp = oldTotalTemp;
                    oldTotalTemp = tempTotalTemp;

                    portalBackSpeed = 0.0015f;

                    // An unchanged total, such as a 9, or a 12 played at 99, makes AnimateTempRise
                    // rock the scale instead of pulsing it.
                    if (totalTemp == oldTotalTemp)
                    {
                        sameTemp = true;
                    }

                    // Only a total strictly above 99 loses. A 12 alone sets 99 and never loses.
                    if (oldTotalTemp > 99)
                    {
                        //player who placed card over 99 is the loser
                        for (int j = 0; j < players.Count(); j++)
                        {
                            if (players[j].myTurn == true)
                            {
                                players[j].youLose = true;
                                players[j].LoseABar();

                                // Maps environment to the large stick: 0 gives 0, 3 gives 1, 6
                                // gives 2, any other value gives 3.
                                if (players[j].environment == 0)
                                {
                                    whichLargeStick = 0;
                                }
                                else if (players[j].environment == 3)
                                {
                                    whichLargeStick = 1;
                                }
                                else if (players[j].environment == 6)
                                {
                                    whichLargeStick = 2;
                                }
                                else
                                {
                                    whichLargeStick = 3;
                                }

                                // Checked after LoseABar. A player with no bars left is flagged
                                // justEliminated, which the turn advance below and prevTurn
                                // tracking read.
                                if (players[j].lanvaVikBars == 0)
                                {
                                    players[j].justEliminated = true;
                                }

                                SetReshuffleLocations();

                                // The pile reshuffle locations are set and newRound is raised for
                                // the loser.
                                newRound = true;
                                portalBackSpeed = 0.0015f;
                            }
                        }
                    }
                }
            }

            //pickup next card, change the current myTurn bool, end goes to next player
            for (int i = 0; i < players.Count(); i++)
            {
                // Handles the first player in list order with myTurn set, then returns. Each
                // player passed over before that sets dontMoveHand, so it ends up true only if no
                // one has the turn.
                if (players[i].myTurn == true)
                {
                    if (players[i].eliminated == false)
                    {
                        // Non-eliminated players draw a replacement card. currDealOffCard records
                        // it so AnimateCardOff can put it in the slot once the played card has
                        // slid away.
                        PickUpCard(i);

                        currDealOffCard = players[i].playerCards[players[i].cardSelected];
                    }

                    //use to keep track of the loser
                    if ((players[i].eliminated == false) || (players[i].justEliminated == true))
                    {
                        // prevTurn is the player that CheckForLoss eliminates and whose cards and
                        // sticks the animations move. A player who has just been eliminated is
                        // still recorded.
                        prevTurn = i;
                    }

                    //this is the current player whose turn it is ending
                    players[i].myTurn = false;

                    //set up for the next player
                    do
                    {
                        // The outer loop's i is reused as the cursor for finding the next player.
                        // The return below keeps the outer loop from running on with it.
                        int remainingCounter = 0;
                        for (int j = 0; j < players.Count(); j++)
                        {
                            if (players[j].eliminated == false)
                            {
                                remainingCounter++;
                            }
                        }

                        //erroneous elimination fix!!!
                        if ((remainingCounter == 2) && (players[i].eliminated == false))
                        {
                            // Applies with exactly two active players. After the first step
                            // players[i] is the candidate just moved to, not the player whose turn
                            // ended. A justEliminated player forces clockwise play. Otherwise the
                            // first pass only sets changeDirection, and later passes with it
                            // already set flip the direction.
                            if (players[i].justEliminated == true)
                            {
                                clockwisePlay = true;
                            }
                            else
                            {
                                if (changeDirection == true)
                                {
                                    if (clockwisePlay == true)
                                    {
                                        clockwisePlay = false;
                                    }
                                    else
                                    {
                                        clockwisePlay = true;
                                    }
                                }
                                changeDirection = true;
                            }
                        }

                        //player just won change direction back to clockwise
                        if ((remainingCounter > 2) && (players[i].youLose == true))
                        {
                            // With more than two players left, a player flagged youLose puts play
                            // back to clockwise.
                            clockwisePlay = true;
                        }

                        if (clockwisePlay == true)
                        {
                            // Steps one seat in the current direction. Clockwise wraps from index
                            // 3 to 0; counterclockwise wraps from 0 to the last index.
                            i++;
                        }
                        else
                        {
                            i--;
                        }

                        //cant go higher than there are players
                        if ((clockwisePlay == true) && (i > 3))
                        {
                            i = 0;
                        }
                        //cant got lower than zero
                        else if ((clockwisePlay == false) && (i < 0))
                        {
                            i = players.Count() - 1;
                        }

                        //skip over eliminated players, only if they are for sure eliminated
                        if (players[i].eliminated == false)
                        {
                            // The first non-eliminated seat reached gets the turn, so eliminated
                            // seats are skipped. The loop keeps stepping until such a seat is
                            // found.
                            players[i].myTurn = true;

                            //used for setting the new player cards on card play
                            nextTurn = i;

                            turnTimer = 0;

                            // Clearing compTurnDone pins TurnTimer's threshold to 360 for the new
                            // turn.
                            compTurnDone = false;

                            nextPlayerSet = true;
                        }

                    } while (nextPlayerSet == false);

                    // Toggles the card bob direction once per completed turn.
                    if (animateCardBobRight == false)
                    {
                        animateCardBobRight = true;
                    }
                    else
                    {
                        animateCardBobRight = false;
                    }

                    dontMoveHand = false;
                    // Reset so the do-while in the next call runs until it sets a player again.
                    nextPlayerSet = false;
                    return;
                }
                else
                {
                    dontMoveHand = true;
                }
            }
        }

        //called to check if the current player has lost or not
        //this is for multiplay mode
        public void CheckForLoss()
        {
            // Because of the swap in CardPlayed, totalTemp holds the new total only after
            // AnimateTempRise copies it in. prevTurn is the player CardPlayed recorded.
            if (totalTemp > 99)
            {
                players[prevTurn].EliminatePlayer();
            }
        }

        private void UpdateArrowRotation()
        {
            if (clockwisePlay == true)
            {
                // Turns 0.2 degrees per call, clockwise or back depending on the play direction.
                arrowRot += MathHelper.ToRadians(0.2f);
            }
            else
            {
                arrowRot -= MathHelper.ToRadians(0.2f);
            }
        }

        private void UpdateHandsRotation(float speed)
        {
            if (clockwisePlay == true)
            {
                // The hands turn by speed degrees per call, with the sign set by the play
                // direction.
                handsRot += MathHelper.ToRadians(speed);
            }
            else
            {
                handsRot += MathHelper.ToRadians(-speed);
            }
        }

        private void UpdatePause()
        {
            // Shrinks by 0.02 per call and stops once the scale is no longer above 0.8.
            if (pauseScale > 0.8f)
            {
                pauseScale -= 0.02f;
            }
        }

        //make the card that was played, actually animate to hit the table
        private void AnimateCardOff()
        {
            // playSoundOnce limits the whoosh to one per slide. It is cleared when the slide ends
            // so the next stage can use it.
            if (playSoundOnce == false)
            {
                soundBank.PlayCue("whoosh");
                playSoundOnce = true;
            }

            for (int i = 0; i < players.Count(); i++)
            {
                // Players are compared by reference. While the card slides, the prevTurn player's
                // selected slot shows the played card again.
                if (players[prevTurn] == players[i])
                {
                    players[i].playerCards[players[i].cardSelected] = prevDealOffCard;
                }
            }

            // Environments 0 and 9 slide the card down 20 per call until Y reaches 1300; starting
            // at Y 600 that takes 35 calls. All others slide it up until Y reaches -500.
            if ((players[whoPlayedLast].environment == 0) || (players[whoPlayedLast].environment == 9))
            {
                if (playerCardPos[tempCardSelected].Y < 1300)
                {
                    playerCardPos[tempCardSelected].Y += 20;
                }
                else
                {
                    //player lost, set the pile off screen
                    if (players[prevTurn].youLose == true)
                    {
                        // for desert players
                        if ((players[prevTurn].environment == 0) || (players[prevTurn].environment == 3))
                        {
                            endPos = new Vector2(deckPos.X - 2000, deckPos.Y + 1000);
                        }
                        else
                        {
                            endPos = new Vector2(deckPos.X + 1400, deckPos.Y + 1000);
                        }
                    }
                    else
                    {
                        endPos = tempCardSelectPos;
                    }

                    // Ends the slide and hands over to AnimateTopCard. The slot then shows the
                    // card drawn in CardPlayed.
                    cardDealSpeed = 0;
                    animateCardOff = false;
                    playSoundOnce = false;
                    animateTopCard = true;

                    for (int i = 0; i < players.Count(); i++)
                    {
                        if (players[prevTurn] == players[i])
                        {
                            players[i].playerCards[players[i].cardSelected] = currDealOffCard;
                        }
                    }
                }
            }
            else
            {
                // Mirror of the branch above for the other environments, moving up instead of
                // down, with the same finishing steps.
                if (playerCardPos[tempCardSelected].Y > -500)
                {
                    playerCardPos[tempCardSelected].Y -= 20;
                }
                else
                {
                    //player lost, set the pile off screen
                    if (players[prevTurn].youLose == true)
                    {
                        // for desert players
                        if ((players[prevTurn].environment == 0) || (players[prevTurn].environment == 3))
                        {
                            endPos = new Vector2(deckPos.X - 2000, deckPos.Y + 1000);
                        }
                        else
                        {
                            endPos = new Vector2(deckPos.X + 1400, deckPos.Y + 1000);
                        }
                    }
                    else
                    {
                        endPos = tempCardSelectPos;
                    }

                    cardDealSpeed = 0;
                    animateCardOff = false;
                    playSoundOnce = false;
                    animateTopCard = true;

                    for (int i = 0; i < players.Count(); i++)
                    {
                        if (players[prevTurn] == players[i])
                        {
                            players[i].playerCards[players[i].cardSelected] = currDealOffCard;
                        }
                    }
                }
            }
        }

        //the temperature animation and position must be decided
        private void AnimateTopCard(bool up)
        {
            if (up == false)
            {
                // The landing phase, where the pile finally shows the new card. After CardPlayed's
                // conversions this is the display value, such as 10 for a 10 or 1 for a -1 or -2.
                topCardPlayed = tempTopCardTex[1];

                if (playSoundOnce == false)
                {
                    soundBank.PlayCue("splash");
                    playSoundOnce = true;
                }

                // A 9 falls from above, 20 per call. Any other card rises from below, 10 per call.
                // Both stop at topCardEndPos, set in the leaving phase.
                if (tempTopCardTex[1] == 9)
                {
                    //card drops down onto the pile
                    if (topCardStartPos.Y < topCardEndPos.Y)
                    {
                        topCardStartPos.Y += 20;
                        topCardDrawPos = topCardStartPos;
                    }
                    else
                    {
                        animateCardDown = false;
                        animateCardUp = true;
                        animateTempRise = true;
                        animateTopCard = false;
                        playSoundOnce = false;

                        // Only a 10, the card that lowers the total, leaves the flames off.
                        if (topCardPlayed == 10)
                        {
                            animateFlames = false;
                        }
                        else
                        {
                            animateFlames = true;
                        }

                        dealOnce = true;
                        // tempScaleDown makes AnimateTempRise start by shrinking the scale.
                        tempScaleDown = true;
                    }
                }
                else
                {
                    //card rises up onto the pile
                    if (topCardStartPos.Y > topCardEndPos.Y)
                    {
                        topCardStartPos.Y -= 10;
                        topCardDrawPos = topCardStartPos;
                    }
                    else
                    {
                        playSoundOnce = false;
                        animateCardDown = false;
                        animateCardUp = true;
                        animateTempRise = true;
                        animateTopCard = false;

                        if (topCardPlayed == 10)
                        {
                            animateFlames = false;
                        }
                        else
                        {
                            animateFlames = true;
                        }

                        dealOnce = true;
                        tempScaleDown = true;
                    }
                }
            }
            else
            {
                // The leaving phase: the old top card moves off before the new one's start and end
                // positions are set.
                animateFlames = false;

                //do card animation first
                if (tempTopCardTex[0] == 9)
                {
                    // An old 9 leaves upward, 20 per call, toward 600 above backgroundLoc.
                    topCardEndPos = new Vector2(backgroundLoc.X, backgroundLoc.Y - 600);

                    //card that's played goes back to pile
                    if (topCardStartPos.Y > topCardEndPos.Y)
                    {
                        topCardStartPos.Y -= 20;
                        topCardDrawPos = topCardStartPos;
                    }
                    else
                    {
                        // When the old card is gone, a new 9 is set to drop from Y - 600 to Y -
                        // 80. Any other card rises from Y + 350 to Y + 110. The flags then switch
                        // to the landing phase.
                        if (tempTopCardTex[1] == 9)
                        {
                            topCardStartPos = new Vector2(backgroundLoc.X, backgroundLoc.Y - 600);
                            topCardEndPos = new Vector2(backgroundLoc.X, backgroundLoc.Y - 80);
                            animateCardDown = true;
                            animateCardUp = false;
                        }
                        else
                        {
                            topCardStartPos = new Vector2(backgroundLoc.X, backgroundLoc.Y + 350);
                            topCardEndPos = new Vector2(backgroundLoc.X, backgroundLoc.Y + 110);
                            animateCardDown = true;
                            animateCardUp = false;
                        }
                    }
                }
                else if (tempTopCardTex[0] == 0)
                {
                    //do card animation first
                    if (tempTopCardTex[1] == 9)
                    {
                        // An empty pile (0) has nothing to remove, so the new card's path is set
                        // on the first call.
                        topCardStartPos = new Vector2(backgroundLoc.X, backgroundLoc.Y - 600);
                        topCardEndPos = new Vector2(backgroundLoc.X, backgroundLoc.Y - 80);
                        animateCardDown = true;
                        animateCardUp = false;
                    }
                    else
                    {
                        topCardStartPos = new Vector2(backgroundLoc.X, backgroundLoc.Y + 350);
                        topCardEndPos = new Vector2(backgroundLoc.X, backgroundLoc.Y + 110);
                        animateCardDown = true;
                        animateCardUp = false;
                    }
                }
                else
                {
                    // Any other old card leaves downward, 10 per call, toward 350 below
                    // backgroundLoc.
                    topCardEndPos = new Vector2(backgroundLoc.X, backgroundLoc.Y + 350);

                    //card that's played goes back to pile
                    if (topCardStartPos.Y < topCardEndPos.Y)
                    {
                        topCardStartPos.Y += 10;
                        topCardDrawPos = topCardStartPos;
                    }
                    else
                    {
                        if (tempTopCardTex[1] == 9)
                        {
                            topCardStartPos = new Vector2(backgroundLoc.X, backgroundLoc.Y - 600);
                            topCardEndPos = new Vector2(backgroundLoc.X, backgroundLoc.Y - 80);
                            animateCardDown = true;
                            animateCardUp = false;
                        }
                        else
                        {
                            topCardStartPos = new Vector2(backgroundLoc.X, backgroundLoc.Y + 350);
                            topCardEndPos = new Vector2(backgroundLoc.X, backgroundLoc.Y + 110);
                            animateCardDown = true;
                            animateCardUp = false;
                        }
                    }
                }
            }
        }

        private void AnimateTempRise()
        {
            // With a changed total the scale drops by 0.05 per call: from 1 it reaches 0 in about
            // 20 calls. At that point the new total is copied in from oldTotalTemp, then the scale
            // grows back to 1.
            if (sameTemp == false)
            {
                if (tempScaleDown == true)
                {
                    if (tempScale > 0)
                    {
                        tempScale -= 0.05f;
                    }
                    else
                    {
                        tempScaleDown = false;
                        totalTemp = oldTotalTemp;
                    }
                }
                else
                {
                    if (tempScale < 1)
                    {
                        tempScale += 0.05f;
                    }
                    else
                    {
                        // Finishing hands over to the card deal and sets portalTravel, which
                        // TurnTimer cleared when the card was played.
                        animateTempRise = false;
                        animateDealCard = true;

                        portalTravel = true;
                    }
                }
            }
            else
            {
                // With an unchanged total the scale toggles by 0.05 on calls 5, 10, 15, 20 and 25.
                // Starting from 1 that gives 0.95, 1, 0.95, 1, 0.95. On call 30 it is set back to
                // 1. No copy of the total is needed because old and new are equal.
                tempRockTimer++;
                if (tempRockTimer < 30)
                {
                    if (tempRockTimer % 5 == 0)
                    {
                        if (tempScaleDown == true)
                        {
                            tempScale -= 0.05f;
                            tempScaleDown = false;
                        }
                        else
                        {
                            tempScale += 0.05f;
                            tempScaleDown = true;
                        }
                    }
                }
                else
                {
                    tempRockTimer = 0;
                    tempScale = 1.0f;
                    animateTempRise = false;
                    animateDealCard = true;
                    sameTemp = false;
                }
            }
        }

        private void AnimateSlideStickOff()
        {
            // Picks one of the player's three pit sticks. A counter of 3 moves
            // pitStickLoc[environment + 2], 2 moves environment + 1, anything else moves
            // environment itself. For example, environment 3 with one bar left gives 2 and moves
            // index 4.
            int eliminationCounter = players[prevTurn].lanvaVikBars + 1;

            if (eliminationCounter == 3)
            {
                // Environments 0 and 3 slide the stick left 10 per call until X is no longer above
                // -20. Others slide it right until X reaches 1300.
                if (players[prevTurn].environment == 0 || players[prevTurn].environment == 3)
                {
                    if (pitStickLoc[players[prevTurn].environment + 2].X > -20)
                    {
                        pitStickLoc[players[prevTurn].environment + 2].X -= 10;
                    }
                    else
                    {
                        // Hands over to AnimateSlideStickTop. waitTime is reset so its delay count
                        // starts from zero.
                        slidePitStickOff = false;
                        slidePitStickTop = true;

                        waitTime = 0;
                    }
                }
                else
                {
                    if (pitStickLoc[players[prevTurn].environment + 2].X < 1300)
                    {
                        pitStickLoc[players[prevTurn].environment + 2].X += 10;
                    }
                    else
                    {
                        slidePitStickOff = false;
                        slidePitStickTop = true;

                        waitTime = 0;
                    }
                }
            }
            else if (eliminationCounter == 2)
            {
                // Same slide as above, applied to the middle stick.
                if (players[prevTurn].environment == 0 || players[prevTurn].environment == 3)
                {
                    if (pitStickLoc[players[prevTurn].environment + 1].X > -20)
                    {
                        pitStickLoc[players[prevTurn].environment + 1].X -= 10;
                    }
                    else
                    {
                        slidePitStickOff = false;
                        slidePitStickTop = true;

                        waitTime = 0;
                    }
                }
                else
                {
                    if (pitStickLoc[players[prevTurn].environment + 1].X < 1300)
                    {
                        pitStickLoc[players[prevTurn].environment + 1].X += 10;
                    }
                    else
                    {
                        slidePitStickOff = false;
                        slidePitStickTop = true;

                        waitTime = 0;
                    }
                }
            }
            else
            {
                // Same slide as above, applied to the stick at the environment index itself.
                if (players[prevTurn].environment == 0 || players[prevTurn].environment == 3)
                {
                    if (pitStickLoc[players[prevTurn].environment].X > -20)
                    {
                        pitStickLoc[players[prevTurn].environment].X -= 10;
                    }
                    else
                    {
                        slidePitStickOff = false;
                        slidePitStickTop = true;

                        waitTime = 0;
                    }
                }
                else
                {
                    if (pitStickLoc[players[prevTurn].environment].X < 1300)
                    {
                        pitStickLoc[players[prevTurn].environment].X += 10;
                    }
                    else
                    {
                        slidePitStickOff = false;
                        slidePitStickTop = true;

                        waitTime = 0;
                    }
                }
            }
        }

        private void AnimateSlideStickTop()
        {
            // waitTime counts calls. Nothing moves for the first 30.
            waitTime++;

            if (waitTime > 30)
            {
                // Between calls 31 and 149 the large stick rises 10 per call while it is below
                // backgroundLoc.Y. If it gets there early, nothing moves until call 150.
                if ((waitTime < 150) && (largeStickLoc.Y > backgroundLoc.Y))
                {
                    largeStickLoc.Y -= 10;

                    // The top card sinks 5 per call toward 400 below backgroundLoc. Once it is
                    // there, the sniff cue plays, the temperature reset is flagged and the portals
                    // take the same end positions CardPlayed uses for a total at or below 0.
                    if (topCardDrawPos.Y < backgroundLoc.Y + 400)
                    {
                        topCardDrawPos.Y += 5;
                    }
                    else
                    {
                        soundBank.PlayCue("sniff");

                        playSoundOnce = false;
                        animateTempReset = true;
                        portalMoveTwoEndPos = new Vector2(2755, 360);
                        portalMoveEndPos = new Vector2(1200, 360);
                    }
                }
                else if (waitTime >= 150)
                {
                    // From call 150 the "ahh" cue plays once and the large stick lowers 10 per
                    // call until it reaches 600 below backgroundLoc.
                    if (playSoundOnce == false)
                    {
                        soundBank.PlayCue("ahh");
                        playSoundOnce = true;
                    }

                    if (largeStickLoc.Y < backgroundLoc.Y + 600)
                    {
                        largeStickLoc.Y += 10;
                    }
                    else
                    {
                        playSoundOnce = false;
                        // Ends the loss sequence. animateCardPlayed is cleared, but animateHandRot
                        // is set in its place, which keeps TurnTimer paused.
                        slidePitStickTop = false;
                        animateCardPlayed = false;
                        animateHandRot = true;
                        waitTime = 0;
                    }
                }
            }
        }
    }
}
