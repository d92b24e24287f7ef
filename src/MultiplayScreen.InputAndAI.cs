/*
 * Turns gamepad input into actions for each seat of a four-seat card game screen, and chooses
 * cards for the computer seats. HandleInput first updates all four pads and pauses human seats
 * whose pad is gone or while the Guide is open. It then sends each human seat's presses to one of
 * three sets of controls: gameplay, the deal, reshuffle and game-over controls, or the pause and
 * control screens. A card play only stages values in topCardPlayed, tempTopCardTex and tempTopCard
 * and raises animation flags. For a computer seat on its turn, HandleAI only sets cardSelected,
 * compTurnDone, turnTimer and compPlayTimer, and it waits while animateCardPlayed or
 * animateHandRot is set.
 */
using System;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using System.IO.IsolatedStorage;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;

namespace LanvaVik
{
    partial class MultiplayScreen
    {
        /// <summary>
        /// Runs through all four seats in a fixed order: pads are updated, pause flags are raised,
        /// then each human seat's new presses are handled. Almost every action fires on a press
        /// edge, meaning the current state is pressed or off zero while the previous state was
        /// released or exactly zero. Holding a button or stick therefore acts only once.
        /// </summary>
        public void HandleInput(GameTime gameTime, InputManager input)
        {

            //Handle player input for joining game
            for (int i = 0; i < 4; i++)
            {
                // All four pads are updated before the pause check and the input handling below
                // read any of their states.
                mpInput.Update(gameTime, playerIndex[i], true, i);
            }

            for(int i = 0; i < players.Count(); i++)
            {
                // A human seat is paused while the Guide is open or its pad is not connected. The
                // flag is raised again on every call while the cause lasts, so an A press cannot
                // keep it clear until the Guide closes and the pad is back.
                if(Guide.IsVisible || !mpInput.mpCurrState[i].IsConnected)
                    if(players[i].humanPlayer == true)
                        isPaused[i] = true;
            }
            for (int i = 0; i < 4; i++)
            {
                //If player is human keep input open, if AI don't
                if (players[i].humanPlayer)
                {
                    // One paused seat is enough to stop gameplay input for everyone. While any of
                    // the four flags is set, every human seat falls through to the pause controls,
                    // where an A press clears only that seat's own flag.
                    if (isPaused[0] == false && isPaused[1] == false && isPaused[2] == false && isPaused[3] == false)
                    {
                        // Gameplay controls run only outside game over and outside the deal and
                        // reshuffle animations. Otherwise the else branch offers the game-over
                        // restart and quit buttons plus Start and Y.
                        if (gameOver == false && animateDealCards == false && animateReshuffle == false)
                        {
                            
                            //Used to determine if controller is being used to reveal cards, pulling the trigger down shows cards
                            if (mpInput.mpCurrState[i].Triggers.Right > 0.5f)
                            {
                                // Recomputed on every call, so the cards stay shown only while the
                                // right trigger is held past half travel; for example 0.6 shows
                                // them and 0.5 hides them.
                                showCards[i] = true;
                            }
                            else
                            {
                                showCards[i] = false;
                            }
                            
                            //Card selection, input is triggered when left control stick is pulled, right control stick is pulled, 
                            //and d pad is pressed. 

                            //First if statement moves the card selected to the right.
                            //The second if statement moves the card selecter to the left.
                            if ((mpInput.mpCurrState[i].ThumbSticks.Left.X > 0 && mpInput.mpPrevState[i].ThumbSticks.Left.X == 0
                                || mpInput.mpCurrState[i].ThumbSticks.Right.X > 0 && mpInput.mpPrevState[i].ThumbSticks.Right.X == 0
                                || mpInput.mpCurrState[i].DPad.Right == ButtonState.Pressed && mpInput.mpPrevState[i].DPad.Right == ButtonState.Released)
                                && players[i].eliminated == false && cardSelectAllow[i] == true)
                            {
                                // Right moves the selection one step. It is blocked for an
                                // eliminated seat and while cardSelectAllow is off, which a card
                                // play turns off. The stick counts only on the call where its X
                                // leaves exactly zero, so a stick held right moves one card, not
                                // one per call.
                                players[i].cardSelected++;
                                // The selection range is 0 to 2. Stepping right from 2 gives 3,
                                // which skips the sound and is clamped back to 2, so pushing
                                // against the edge is silent.
                                if (players[i].cardSelected <= 2)
                                {
                                    soundBank.PlayCue("cardflip");
                                }
                                if (players[i].cardSelected > 2)
                                {
                                    players[i].cardSelected = 2;
                                }
                                // Any move cancels a pending one-or-eleven choice. oneElevenSelect
                                // is turned on only when the newly selected card has value 1,
                                // which opens the up and down controls below for that card.
                                if (players[i].playerCards[(players[i].cardSelected)] == 1)
                                {
                                    players[i].oneElevenSelect = true;
                                    players[i].oneElevenChoice = false;
                                }
                                else
                                {
                                    players[i].oneElevenSelect = false;
                                    players[i].oneElevenChoice = false;
                                }
                            }
                            if ((mpInput.mpCurrState[i].ThumbSticks.Left.X < 0 && mpInput.mpPrevState[i].ThumbSticks.Left.X == 0
                                || mpInput.mpCurrState[i].ThumbSticks.Right.X < 0 && mpInput.mpPrevState[i].ThumbSticks.Right.X == 0
                                || mpInput.mpCurrState[i].DPad.Left == ButtonState.Pressed && mpInput.mpPrevState[i].DPad.Left == ButtonState.Released)
                                && players[i].eliminated == false && cardSelectAllow[i] == true)
                            {
                                // Mirror of the right move. Stepping left from 0 gives -1, which
                                // skips the sound and is clamped back to 0 before the card at the
                                // selection is read.
                                players[i].cardSelected--;
                                if (players[i].cardSelected >= 0)
                                {
                                    soundBank.PlayCue("cardflip");
                                }
                                if (players[i].cardSelected < 0)
                                {
                                    players[i].cardSelected = 0;
                                }
                                // The same one-or-eleven reset as for a right move, so a choice
                                // made with up or down refers to the card now selected.
                                if (players[i].playerCards[(players[i].cardSelected)] == 1)
                                {
                                    players[i].oneElevenSelect = true;
                                    players[i].oneElevenChoice = false;

                                }
                                else
                                {
                                    players[i].oneElevenSelect = false;
                                    players[i].oneElevenChoice = false;
                                }
                            }

                            //One or eleven commands. First if statement is for 1, if the player plays a 1 this makes the 
                            //card played a 1. Second if statement is for 11, if the player plays a 11 this makes the card played a 11.
                            if ((mpInput.mpCurrState[i].ThumbSticks.Left.Y > 0 && mpInput.mpPrevState[i].ThumbSticks.Left.Y == 0
                                || mpInput.mpCurrState[i].ThumbSticks.Right.Y > 0 && mpInput.mpPrevState[i].ThumbSticks.Right.Y == 0
                                || mpInput.mpCurrState[i].DPad.Up == ButtonState.Pressed && mpInput.mpPrevState[i].DPad.Up == ButtonState.Released)
                                && players[i].eliminated == false && players[i].oneElevenSelect == true)
                            {
                                // Both directions record that a choice was made; they differ only
                                // in oneCardSelect, which is passed to PlaySelectedCard when A is
                                // pressed. They act only while oneElevenSelect is on, so up and
                                // down do nothing over a card other than a 1.
                                players[i].oneElevenChoice = true;
                                players[i].oneCardSelect = true;
                            }
                            if ((mpInput.mpCurrState[i].ThumbSticks.Left.Y < 0 && mpInput.mpPrevState[i].ThumbSticks.Left.Y == 0
                                || mpInput.mpCurrState[i].ThumbSticks.Right.Y < 0 && mpInput.mpPrevState[i].ThumbSticks.Right.Y == 0
                                || mpInput.mpCurrState[i].DPad.Down == ButtonState.Pressed && mpInput.mpPrevState[i].DPad.Down == ButtonState.Released)
                                && players[i].eliminated == false && players[i].oneElevenSelect == true)
                            {
                                // Down leaves oneCardSelect false. A later up or down simply
                                // overwrites the choice until A plays the card or the selection
                                // moves.
                                players[i].oneElevenChoice = true;
                                players[i].oneCardSelect = false;
                            }

                            //This statement checks for the A button being pressed, if true then a card is played. Card is played by removing the card
                            //at the selected location, and stores its value in a temp variable. The temp variable is then switched with its current
                            //hold_overVariable value. This value stored in the hold_over variable becomes the permanent top card, the remaining cards
                            //in the player's hand get shifted to the right to fill in the orginial space, and the temp variable's value becomes the far
                            //right card of the player hand.
                            if (mpInput.mpCurrState[i].Buttons.A == ButtonState.Pressed && mpInput.mpPrevState[i].Buttons.A == ButtonState.Released
                                && players[i].myTurn == true && animateHandRot == false && animateCardPlayed == false)
                            {
                                // A play is accepted only on this seat's turn and while neither
                                // the hand rotation nor a previous card's animation is running, so
                                // a second A press during the animation is ignored. The turn timer
                                // restarts from zero.
                                soundBank.PlayCue("click");
                                turnTimer = 0;
                                // playerCardPos is shared by all seats, and environment is this
                                // seat's offset into it; the coffee code below uses offsets 0, 3,
                                // 6 and 9, three slots per seat. For example, environment 3 with
                                // cardSelected 2 reads slot 5.
                                tempCardSelectPos = playerCardPos[players[i].cardSelected + players[i].environment];
                                tempCardSelected = players[i].cardSelected + players[i].environment;
                                whoPlayedLast = i;
                                animateCardOff = true;
                                animateTopCard = false;
                                portalTravel = false;
                                // Turning off cardSelectAllow locks left and right movement for
                                // this seat once the play starts; nothing in this method turns it
                                // back on.
                                cardSelectAllow[i] = false;
                                // Read before PlaySelectedCard runs, so it holds the value of the
                                // card being played as it sat in the hand.
                                prevDealOffCard = players[i].playerCards[players[i].cardSelected];
                                // There are three ways to play. A 1 with a choice made passes that
                                // choice. A 1 with no choice made is played as if up had been
                                // chosen. Any other card passes false.
                                if (players[i].oneElevenSelect == true)
                                {
                                    if (players[i].oneElevenChoice == true)
                                    {
                                        // tempTopCardTex[0] keeps the card that was on top before
                                        // this play. It is overwritten only when a top card
                                        // exists, so a zero top card leaves its previous value in
                                        // place.
                                        if (topCardPlayed != 0)
                                            tempTopCardTex[0] = topCardPlayed;
                                        topCardPlayed = players[i].PlaySelectedCard(players[i].oneCardSelect); //Plays the selected card
                                        // tempTopCardTex[1] holds the value PlaySelectedCard
                                        // returned for the new card. tempTopCard then takes the
                                        // old top card when there is one and the new card
                                        // otherwise. For example, an old top of 5 and a new 7 give
                                        // [0]=5, [1]=7 and tempTopCard 5. An old top of 0, with
                                        // tempTopCardTex[0] also 0, gives tempTopCard 7.
                                        tempTopCardTex[1] = topCardPlayed;
                                        if (tempTopCardTex[0] != 0)
                                            tempTopCard = tempTopCardTex[0];
                                        else
                                            tempTopCard = tempTopCardTex[1];
                                        cardPlayed = true;
                                        players[i].oneElevenChoice = false;
                                        // topCardIsOne is decided by the returned value, not by
                                        // the choice: it is set only when PlaySelectedCard
                                        // returned -2.
                                        if (tempTopCardTex[1] == -2)
                                        {
                                            topCardIsOne = true;
                                        }
                                        else
                                        {
                                            topCardIsOne = false;
                                        }
                                    }
                                    else
                                    {
                                        // With no choice made, the card is played with
                                        // oneCardSelect forced true, and topCardIsOne is set
                                        // without checking what PlaySelectedCard returned.
                                        players[i].oneCardSelect = true;
                                        if (topCardPlayed != 0)
                                            tempTopCardTex[0] = topCardPlayed;
                                        topCardPlayed = players[i].PlaySelectedCard(players[i].oneCardSelect); //Plays the selected card
                                        tempTopCardTex[1] = topCardPlayed;
                                        if (tempTopCardTex[0] != 0)
                                            tempTopCard = tempTopCardTex[0];
                                        else
                                            tempTopCard = tempTopCardTex[1];
                                        topCardIsOne = true;
                                        cardPlayed = true;
                                        players[i].oneElevenChoice = false;
                                    }

                                }
                                else
                                {
                                    if (topCardPlayed != 0)
                                        tempTopCardTex[0] = topCardPlayed;
                                    // A card other than a 1 passes false, and topCardIsOne is left
                                    // as it was.
                                    topCardPlayed = players[i].PlaySelectedCard(false); //Plays the selected card
                                    tempTopCardTex[1] = topCardPlayed;
                                    if (tempTopCardTex[0] != 0)
                                        tempTopCard = tempTopCardTex[0];
                                    else
                                        tempTopCard = tempTopCardTex[1];
                                    cardPlayed = true;
                                }

                                // The start position of the top-card animation depends on the card
                                // that was on top before this play. Value 9 starts 80 above
                                // backgroundLoc; anything else starts 110 below it.
                                if (tempTopCardTex[0] == 9)
                                {
                                    topCardStartPos = new Vector2(backgroundLoc.X, backgroundLoc.Y - 80);
                                }
                                else
                                {
                                    topCardStartPos = new Vector2(backgroundLoc.X, backgroundLoc.Y + 110);
                                }

                                if (tempTopCardTex[1] == 9 && tempTopCardTex[0] == 9)
                                {
                                    topCardStartPos = new Vector2(backgroundLoc.X, backgroundLoc.Y - 80);
                                }
                                // topCardPlayed goes back to the previous top card. After this
                                // block the new card's value is held in tempTopCardTex[1], and
                                // also in tempTopCard when there was no previous top card.
                                topCardPlayed = tempTopCardTex[0];
                                // Raising animateCardPlayed is what blocks further A presses here,
                                // and the computer pick in HandleAI, until it is cleared.
                                animateCardDown = false;
                                animateCardUp = true;
                                animateCardPlayed = true;
                            }

                            // Start pauses only the pressing seat. Because gameplay needs all four
                            // flags clear, every seat switches to the pause controls on the next
                            // call. Music is paused rather than stopped, so the A press that
                            // unpauses can resume it.
                            if (mpInput.mpCurrState[i].Buttons.Start == ButtonState.Pressed && mpInput.mpPrevState[i].Buttons.Start == ButtonState.Released)
                            {
                                isPaused[i] = true;
                                soundBank.PlayCue("hammer");
                                soundBank.PlayCue("paper");
                                if (gameMusic.IsPlaying == true)
                                {
                                    gameMusic.Pause();
                                }
                                if (gameMusicTwo.IsPlaying == true)
                                {
                                    gameMusicTwo.Pause();
                                }
                            }
                            // Y pauses all four seats and opens the control screen. It closes only
                            // through the B press in the pause controls, which clears every seat's
                            // flag at once.
                            if (mpInput.mpCurrState[i].Buttons.Y == ButtonState.Pressed && mpInput.mpPrevState[i].Buttons.Y == ButtonState.Released)
                            {
                                for (int j = 0; j < 4; j++)
                                {
                                    isPaused[j] = true;
                                }
                                isControlScreen = true;
                            }

                            //Pulling the LeftTrigger takes a sip of coffee at the player's current environment spot.
                            if (mpInput.mpCurrState[i].Triggers.Left > 0 && mpInput.mpPrevState[i].Triggers.Left == 0 && players[i].eliminated == false)
                            {
                                // Coffee cups are indexed by seat offset divided by three:
                                // environment 0, 3, 6 and 9 map to animateCoffee 0 to 3, and any
                                // other value does nothing. A sip is ignored while that cup's
                                // animation flag is still set, so the sound cannot stack.
                                if (players[i].environment == 0)
                                {
                                    if (animateCoffee[0] == false)
                                    {
                                        soundBank.PlayCue("coffeesip");
                                        animateCoffee[0] = true;
                                    }
                                }
                                else if (players[i].environment == 3)
                                {
                                    if (animateCoffee[1] == false)
                                    {
                                        soundBank.PlayCue("coffeesip");
                                        animateCoffee[1] = true;
                                    }
                                }
                                else if (players[i].environment == 6)
                                {
                                    if (animateCoffee[2] == false)
                                    {
                                        soundBank.PlayCue("coffeesip");
                                        animateCoffee[2] = true;
                                    }
                                }
                                else if (players[i].environment == 9)
                                {
                                    if (animateCoffee[3] == false)
                                    {
                                        soundBank.PlayCue("coffeesip");
                                        animateCoffee[3] = true;
                                    }
                                }
                            }
                        }
                        else
                        {
                            // Restart and quit need gameOver, so during the deal and reshuffle
                            // animations only Start and Y respond here.
                            if (mpInput.mpCurrState[i].Buttons.A == ButtonState.Pressed && mpInput.mpPrevState[i].Buttons.A == ButtonState.Released
                                && gameOver == true && isControlScreen == false)
                            {
                                soundBank.PlayCue("click");
                                // A restart stops the applause at once, clears both music flags
                                // and rebuilds the game from the settings held in the new fields.
                                // It then raises animateDealCards, which keeps the gameplay
                                // controls closed while it stays set, before ResetCardsOnDeck
                                // runs.
                                if(clapSound.IsPlaying)
                                    clapSound.Stop(AudioStopOptions.Immediate);
                                playMusicOnce = false;
                                playMusicTwoOnce = false;
                                ResetGame(newNumPlayers, newNumCards, newDeckSize, newPlayerReady, playerIndex, newGamerTag);
                                animateDealCards = true;
                                ResetCardsOnDeck();
                            }
                            if (mpInput.mpCurrState[i].Buttons.B == ButtonState.Pressed && mpInput.mpPrevState[i].Buttons.B == ButtonState.Released
                                && gameOver == true && isControlScreen == false)
                            {
                                // Quitting stops whichever sounds are playing and hands control
                                // back to the main menu through nextGameState. playMusicOnce and
                                // playMusicTwoOnce are cleared only when gameMusic was playing at
                                // that moment.
                                if (gameMusic.IsPlaying == true)
                                {
                                    gameMusic.Stop(AudioStopOptions.Immediate);
                                    playMusicOnce = false;
                                    playMusicTwoOnce = false;
                                }
                                if (gameMusicTwo.IsPlaying == true)
                                {
                                    gameMusicTwo.Stop(AudioStopOptions.Immediate);
                                }
                                if (clapSound.IsPlaying == true)
                                {
                                    clapSound.Stop(AudioStopOptions.Immediate);
                                }
                                nextGameState = (int)PublicEnums.GameplayState.MainMenu;
                                gameInProgress = false;
                            }
                            // Start and Y behave as in the gameplay controls, so pausing and
                            // opening the control screen also work during the deal, the reshuffle
                            // and game over.
                            if(mpInput.mpCurrState[i].Buttons.Start == ButtonState.Pressed && mpInput.mpPrevState[i].Buttons.Start == ButtonState.Released) 
                            {
                                isPaused[i] = true;
                                soundBank.PlayCue("hammer");
                                soundBank.PlayCue("paper");
                                if (gameMusic.IsPlaying == true)
                                {
                                    gameMusic.Pause();
                                }
                                if (gameMusicTwo.IsPlaying == true)
                                {
                                    gameMusicTwo.Pause();
                                }
                            }
                            if (mpInput.mpCurrState[i].Buttons.Y == ButtonState.Pressed && mpInput.mpPrevState[i].Buttons.Y == ButtonState.Released)
                            {
                                for (int j = 0; j < 4; j++)
                                {
                                    isPaused[j] = true;
                                }
                                isControlScreen = true;
                            }
                        }
                    }
                    else
                    {
                        //If game is paused these inputs become open
                        if (Guide.IsVisible == false)
                        {
                            // A clears only the pressing seat's own flag, and does nothing if that
                            // seat was not paused. The music resumes on this press even if another
                            // seat is still paused, while gameplay input stays closed until every
                            // flag is clear.
                            if (mpInput.mpCurrState[i].Buttons.A == ButtonState.Pressed && mpInput.mpPrevState[i].Buttons.A == ButtonState.Released
                                && isControlScreen == false)
                            {
                                if (isPaused[i] == true)
                                {
                                    soundBank.PlayCue("click");
                                    isPaused[i] = false;
                                    if (gameMusic.IsPaused == true)
                                    {
                                        gameMusic.Resume();
                                    }
                                    if (gameMusicTwo.IsPaused == true)
                                    {
                                        gameMusicTwo.Resume();
                                    }
                                    pauseScale = 1.0f;
                                }
                            }
                            // B from a paused seat quits to the main menu. It is checked only
                            // outside the control screen, so the same B press can never both quit
                            // and close the control screen.
                            if (mpInput.mpCurrState[i].Buttons.B == ButtonState.Pressed && mpInput.mpPrevState[i].Buttons.B == ButtonState.Released
                                && isControlScreen == false)
                            {
                                if (isPaused[i] == true)
                                {
                                    soundBank.PlayCue("click");
                                    isPaused[i] = false;
                                    nextGameState = (int)PublicEnums.GameplayState.MainMenu;
                                    gameInProgress = false;
                                    if (gameMusic.IsPlaying == true)
                                    {
                                        gameMusic.Stop(AudioStopOptions.Immediate);
                                        playMusicOnce = false;
                                        playMusicTwoOnce = false;
                                    }
                                    if (gameMusicTwo.IsPlaying == true)
                                    {
                                        gameMusicTwo.Stop(AudioStopOptions.Immediate);
                                    }
                                }
                            }
                            // On the control screen, B from any human seat clears all four flags
                            // and closes it, returning straight to gameplay without an A press.
                            if (mpInput.mpCurrState[i].Buttons.B == ButtonState.Pressed && mpInput.mpPrevState[i].Buttons.B == ButtonState.Released
                                && isControlScreen == true)
                            {
                                for (int j = 0; j < 4; j++)
                                {
                                    isPaused[j] = false;
                                }
                                isControlScreen = false;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// For each computer seat whose turn it is, picks a card index into cardSelected and sets
        /// compPlayTimer. It reads totalTemp to choose between a strategy for totals below 90 and a
        /// cautious one from 90 up, and draws from randNum for some choices.
        /// </summary>
        public void HandleAI()
        {
            //Runs the computer players' card picking, using total temp to see what direction the game is moving
            for (int i = 0; i < players.Count(); i++)
            {
                // compCardPick becomes the highest card other than 9, 4 and 10; it starts from the
                // first card only when that card is one of those three. compCardPickSpecial
                // becomes the lowest card, with 9, 4 and 10 counted as 0, -1 and -2. A value of 0
                // or below means the hand holds one of them and also says which.
                int compCardPickSpecial, compCardPick;
                int countCard;
                int randomAction;
                // Human seats are skipped entirely; their cards are chosen in HandleInput.
                if (players[i].humanPlayer == false)
                {
                    compCardPickSpecial = 0;
                    compCardPick = 0;
                    // compTurnDone is checked along with the animation flags. Once a branch below
                    // sets it, the pick is not recalculated on later calls while it stays set.
                    if (players[i].myTurn == true && players[i].eliminated == false && animateCardPlayed == false 
                        && animateHandRot == false && compTurnDone == false)
                    {
                        // A single pass computes both picks. For hand 7, 9, 3, compCardPick is 7
                        // and compCardPickSpecial is 0. For hand 10, 4, 2, the first card starts
                        // compCardPick at 10, which 2 does not beat, and compCardPickSpecial ends
                        // at -2.
                        for (int j = 0; j < players[i].playerCards.Count(); j++)
                        {
                            if (j == 0)
                            {
                                compCardPickSpecial = players[i].playerCards[j];
                                if(players[i].playerCards[j] == 9 || players[i].playerCards[j] == 4 || players[i].playerCards[j] == 10)
                                {
                                    compCardPick = players[i].playerCards[j];
                                }
                            }
                            if (compCardPick < players[i].playerCards[j] && players[i].playerCards[j] != 9 && 
                                players[i].playerCards[j] != 4 && players[i].playerCards[j] != 10)
                            {
                                compCardPick = players[i].playerCards[j];
                            }
                            if(players[i].playerCards[j] == 9)
                            {
                                // Math.Min keeps the lowest code seen, so with a 10 and a 9 in
                                // hand the 10's -2 wins over the 9's 0. The plain comparison below
                                // cannot undo it, since these cards are larger than any code.
                                compCardPickSpecial = Math.Min(compCardPickSpecial, 0);
                            }
                            else if(players[i].playerCards[j] == 4)
                            {
                                compCardPickSpecial = Math.Min(compCardPickSpecial, -1);
                            }
                            else if(players[i].playerCards[j] == 10)
                            {
                                compCardPickSpecial = Math.Min(compCardPickSpecial, -2);
                            }
                            if(compCardPickSpecial > players[i].playerCards[j])
                            {
                                compCardPickSpecial = players[i].playerCards[j];
                            }
                        }
                        // Fallback for when no card raised the pick above zero, so later searches
                        // have a value taken from the hand.
                        if (compCardPick == 0)
                        {
                            compCardPick = players[i].playerCards[0];
                        }
                        //Check if playing an 11 is appropriate
                        if (totalTemp < 90)
                        {
                            // A 1 is considered only when the total is below 89, so at exactly 89
                            // this search is skipped and the normal picks below are used. The loop
                            // does not stop on a match, so with two 1s the last one is chosen.
                            if (totalTemp < 89)
                            {
                                //If the total is less than 89, it is better to play an eleven, because even if it is from
                                //middle of the deck, it won't be enough to bring the player over the top.
                                for (int h = 0; h < players[i].playerCards.Count(); h++)
                                {
                                    if (players[i].playerCards[h] == 1)
                                    {
                                        // The 1 is played when the highest regular card is below
                                        // 11. A hand whose highest regular card is 11 or 12 goes
                                        // on to the card search below.
                                        if (compCardPick < 11)
                                        {
                                            players[i].cardSelected = h;
                                            // oneElevenChoice is the signal read below: once it is
                                            // set, the rest of the low-total search is skipped.
                                            players[i].oneElevenChoice = true;
                                            turnTimer = 0;
                                            compTurnDone = true;
                                        }
                                        else
                                        {
                                            if (compCardPick == 1)
                                            {
                                                players[i].cardSelected = h;
                                                players[i].oneElevenChoice = true;
                                                turnTimer = 0;
                                                compTurnDone = true;
                                            }
                                        }
                                    }
                                }
                            }
                            //Seek out a card to play
                            if (players[i].oneElevenChoice == false)
                            {

                                // Taken when the highest regular card is 12 and the hand also
                                // holds a 9, 4 or 10, or holds nothing lower than 12.
                                // randNum.Next(100) returns 0 to 99, so the 12 is played on 71
                                // draws in 100; otherwise the hand is searched with a second draw.
                                if ((compCardPickSpecial <= 0 || compCardPickSpecial == 12) &&
                                    (compCardPick == 12))
                                {
                                    randomAction = randNum.Next(100);

                                    if (randomAction <= 70)
                                    {
                                        // With two 12s the later one ends up selected, because
                                        // every match overwrites cardSelected.
                                        for (int j = 0; j < players[i].playerCards.Count(); j++)
                                        {
                                            if (players[i].playerCards[j] == 12)
                                            {
                                                players[i].cardSelected = j;
                                                turnTimer = 0;
                                                compTurnDone = true;
                                            }
                                        }
                                    }
                                    else
                                    {


                                        // The code is turned back into the card value, so 0, -1
                                        // and -2 become 9, 4 and 10; a compCardPickSpecial of 12
                                        // stays 12.
                                        countCard = 0;
                                        if (compCardPickSpecial == 0)
                                        {
                                            compCardPickSpecial = 9;
                                        }
                                        else if (compCardPickSpecial == -1)
                                        {
                                            compCardPickSpecial = 4;
                                        }
                                        else if (compCardPickSpecial == -2)
                                        {
                                            compCardPickSpecial = 10;
                                        }
                                        // A new draw from 0 to 99 steers the search. Below 10 it
                                        // seeks a twelve; otherwise it seeks the last card that is
                                        // neither 12 nor 9, 4 or 10.
                                        randomAction = randNum.Next(100);
                                        for (int j = 0; j < players[i].playerCards.Count(); j++)
                                        {

                                            //A card that matches neither pick starts a search of the hand,
                                            //a low random number seeks a twelve, otherwise a regular card
                                            if (players[i].playerCards[j] != compCardPickSpecial && players[i].playerCards[j] != compCardPick)
                                            {
                                                // Each pass of this inner loop rescans the whole
                                                // hand and overwrites cardSelected, so the last
                                                // qualifying card wins. In the twelve search, every
                                                // non-twelve also adds to countCard, which can bring
                                                // the special card into play below.
                                                for (int h = 0; h < players[i].playerCards.Count(); h++)
                                                {
                                                    if (randomAction < 10)
                                                    {
                                                        if (players[i].playerCards[h] == 12)
                                                        {
                                                            players[i].cardSelected = h;
                                                            turnTimer = 0;
                                                            compTurnDone = true;
                                                        }
                                                        else
                                                        {
                                                            countCard++;
                                                        }
                                                    }
                                                    else if (players[i].playerCards[h] != 12 && players[i].playerCards[h] != 9 &&
                                                        players[i].playerCards[h] != 4 && players[i].playerCards[h] != 10)
                                                    {
                                                        players[i].cardSelected = h;
                                                        turnTimer = 0;
                                                        compTurnDone = true;
                                                    }
                                                }
                                            }
                                            else
                                            {
                                                // A card equal to either pick adds one to countCard
                                                // without selecting anything.
                                                countCard++;
                                            }
                                            //Once enough cards are counted, use the special card
                                            if (countCard >= 3)
                                            {
                                                // Once three counts are reached, the last card equal
                                                // to the special value is selected, overriding any
                                                // earlier choice. For hand 12, 12, 9, all three
                                                // cards match a pick, countCard reaches 3 and the 9
                                                // is played. For hand 12, 9, 5 with a draw of 10 or
                                                // more, the 5 is chosen and the count stops at 2.
                                                for (int h = 0; h < players[i].playerCards.Count(); h++)
                                                {
                                                    if (players[i].playerCards[h] == compCardPickSpecial)
                                                    {
                                                        players[i].cardSelected = h;
                                                        turnTimer = 0;
                                                        compTurnDone = true;
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                                else if (compCardPick == 12)
                                {
                                    compCardPick = 0; //Seek the highest regular card that is not a twelve
                                    // Reached when the highest regular card is 12, but the hand
                                    // has no 9, 4 or 10 and has something lower than 12. The
                                    // rescan skips twelves, so for hand 12, 3, 7 the pick becomes
                                    // 7, and the loop after it selects that card.
                                    for (int j = 0; j < players[i].playerCards.Count(); j++)
                                    {
                                        if (players[i].playerCards[j] != 12 && compCardPick < players[i].playerCards[j])
                                        {
                                            if (compCardPick < players[i].playerCards[j] && players[i].playerCards[j] != 9 &&
                                                players[i].playerCards[j] != 4 && players[i].playerCards[j] != 10)
                                            {
                                                compCardPick = players[i].playerCards[j];
                                            }
                                        }
                                    }
                                    for (int j = 0; j < players[i].playerCards.Count(); j++)
                                    {
                                        //Find the regular card that matches
                                        if (players[i].playerCards[j] == compCardPick)
                                        {
                                            players[i].cardSelected = j;
                                            turnTimer = 0;
                                            compTurnDone = true;
                                        }
                                    }

                                }
                                else
                                {
                                    // compCardPick is 9 or 4 here only when the first card was
                                    // that value and beat every regular card; with a 10 also in
                                    // hand, the 10 is played instead. For hand 9, 10, 2 the pick
                                    // starts at 9, compCardPickSpecial is -2, and the 10 is
                                    // selected.
                                    for (int j = 0; j < players[i].playerCards.Count(); j++)
                                    {
                                        //A ten is played instead when the pick is a 9 or 4 and a ten is in hand
                                        if (compCardPickSpecial == -2 && (compCardPick == 4 || compCardPick == 9))
                                        {
                                            compCardPick = 10;
                                        }
                                        if (players[i].playerCards[j] == compCardPick)
                                        {
                                            players[i].cardSelected = j;
                                            turnTimer = 0;
                                            compTurnDone = true;
                                        }

                                    }
                                }
                            }
                        }
                        else
                        {
                            // For totalTemp 95, maxDeduct is 4, so a highest regular card of 3 is
                            // played but a 7 is not. At 99, maxDeduct is 0, which no positive pick
                            // can meet.
                            int maxDeduct = 99 - totalTemp; //99 because this total is the new total, just not saved yet.
                                                            //So the play amount does not change in this point of time
                            if (compCardPick <= maxDeduct && compCardPick > 0)
                            {
                                for (int j = 0; j < players[i].playerCards.Count(); j++)
                                {
                                    if (players[i].playerCards[j] == compCardPick)
                                    {
                                        players[i].cardSelected = j;
                                        turnTimer = 0;
                                        compTurnDone = true;
                                    }
                                }
                            }
                            else if (compCardPickSpecial <= maxDeduct && compCardPickSpecial > 0)
                            {
                                // Tried next is the lowest card, when the hand holds no 9, 4 or 10
                                // and that card fits. For example, a 3 is played when the highest
                                // is 7 and maxDeduct is 4.
                                for (int j = 0; j < players[i].playerCards.Count(); j++)
                                {
                                    if (players[i].playerCards[j] == compCardPickSpecial)
                                    {
                                        players[i].cardSelected = j;
                                        turnTimer = 0;
                                        compTurnDone = true;
                                    }
                                }
                            }
                            else if (compCardPickSpecial <= 0)
                            {
                                // Otherwise a 9, 4 or 10 in hand is played, decoded back from its
                                // code. With a 10 present, the 10 is chosen over 9 and 4, since
                                // its code is the lowest.
                                if (compCardPickSpecial == 0)
                                {
                                    compCardPickSpecial = 9;
                                }
                                else if (compCardPickSpecial == -1)
                                {
                                    compCardPickSpecial = 4;
                                }
                                else if (compCardPickSpecial == -2)
                                {
                                    compCardPickSpecial = 10;
                                }
                                for (int j = 0; j < players[i].playerCards.Count(); j++)
                                {
                                    if (players[i].playerCards[j] == compCardPickSpecial)
                                    {
                                        players[i].cardSelected = j;
                                        turnTimer = 0;
                                        compTurnDone = true;
                                    }
                                }
                            }
                            else if (compCardPick == 12)
                            {
                                // A twelve comes next when it is the highest regular card, even
                                // though it exceeds maxDeduct. For totalTemp 95 and hand 7, 12, 6,
                                // neither 12 nor 6 fits within 4, so the 12 is played.
                                for (int j = 0; j < players[i].playerCards.Count(); j++)
                                {
                                    if (players[i].playerCards[j] == compCardPick)
                                    {
                                        players[i].cardSelected = j;
                                        turnTimer = 0;
                                        compTurnDone = true;
                                    }
                                }
                            }
                            else
                            {
                                // When nothing qualifies, the turn is still marked done and the
                                // timer reset, but cardSelected keeps its previous value; for hand
                                // 7, 8, 6 at totalTemp 95 this branch is taken.
                                turnTimer = 0;
                                compTurnDone = true;
                            }
                        }                        
                        // compPlayTimer is fixed at 30 below 90. From 90 up, randNum.Next(4)
                        // returns 0 to 3, giving 30 for 0, 60 for 1 or 2 and 120 for 3, so 60
                        // comes up half the time.
                        if (totalTemp < 90)
                        {
                            compPlayTimer = 30;
                        }
                        else
                        {
                            int playNumber = randNum.Next(4);
                            if (playNumber == 0)
                            {
                                compPlayTimer = 30;
                            }
                            else if (playNumber == 1)
                            {
                                compPlayTimer = 60;
                            }
                            else if (playNumber == 2)
                            {
                                compPlayTimer = 60;
                            }
                            else
                            {
                                compPlayTimer = 120;
                            }
                        }
                    }
                }
            }
        }
    }
}
