/*
 * Turns gamepad presses into gameplay actions for the local player, comparing input.currentState
 * with input.prevState so a held control fires only once. When not paused and no game over, deal
 * or reshuffle animation is running, the stick or d-pad moves a cursor over three hand slots and
 * sets how a card of value 1 is played. A then plays that card, filling the temporary top-card
 * fields and animation flags that other code reads. Start and Y pause the game, and during game
 * over A restarts and B returns to the main menu. While paused, the buttons resume play, restart
 * after elimination, close the control screen or quit to the main menu.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.GamerServices;

namespace LanvaVik
{
    partial class GameplayScreen
    {
        #region GamePlayState

        /// <summary>
        /// Called with an InputManager holding the current and previous gamepad states. Results are
        /// changes to shared screen fields such as isPaused, nextGameState, the animate* flags and
        /// the player's selection state, not a return value.
        /// </summary>
        public void HandleInput(InputManager input)
        {
            if (isPaused == false)
            {
                // Card selection and play are accepted only outside game over and the deal or
                // reshuffle animations. In all other cases control falls to the else branch, where
                // Start and Y still work but A and B act only when gameOver is true.
                if (gameOver == false && animateDealCards == false &&
                    animateReshuffle == false)
                {
                    // A right move counts only on the frame a stick leaves exactly zero or the
                    // d-pad goes from released to pressed. A stick still held off centre cannot
                    // repeat the step until it returns to zero. The cursor also stays put while
                    // cardSelectAllow is false.
                    if ((input.currentState.ThumbSticks.Left.X > 0 && input.prevState.ThumbSticks.Left.X == 0 ||
                        input.currentState.ThumbSticks.Right.X > 0 && input.prevState.ThumbSticks.Right.X == 0 ||
                        input.currentState.DPad.Right == ButtonState.Pressed && input.prevState.DPad.Right == ButtonState.Released) &&
                        thisPlayer.eliminated == false && cardSelectAllow == true)
                    {
                        // The cursor is moved first and clamped after, so the cue plays only on a
                        // real move. For example, cardSelected 1 becomes 2 with a sound, but 2
                        // becomes 3 silently and is clamped back to 2, keeping the index inside
                        // slots 0 to 2.
                        thisPlayer.cardSelected++;

                        if (thisPlayer.cardSelected <= 2)
                        {
                            soundBank.PlayCue("cardflip");
                        }

                        if (thisPlayer.cardSelected > 2)
                        {
                            thisPlayer.cardSelected = 2;
                        }

                        // Landing on a card of value 1 enables the up/down choice and clears any
                        // earlier choice, so each new hover needs a fresh up or down before A. Any
                        // other value disables the choice.
                        if (thisPlayer.playerCards[thisPlayer.cardSelected] == 1)
                        {
                            thisPlayer.oneElevenSelect = true;
                            thisPlayer.oneElevenChoice = false;
                        }
                        else
                        {
                            thisPlayer.oneElevenSelect = false;
                            thisPlayer.oneElevenChoice = false;
                        }
                    }
                    if ((input.currentState.ThumbSticks.Left.X < 0 && input.prevState.ThumbSticks.Left.X == 0 ||
                        input.currentState.ThumbSticks.Right.X < 0 && input.prevState.ThumbSticks.Right.X == 0 ||
                        input.currentState.DPad.Left == ButtonState.Pressed && input.prevState.DPad.Left == ButtonState.Released) &&
                        thisPlayer.eliminated == false && cardSelectAllow == true)
                    {
                        // Mirrors the right move. For example, 0 becomes -1 with no cue and is
                        // clamped to 0.
                        thisPlayer.cardSelected--;

                        if (thisPlayer.cardSelected >= 0)
                        {
                            soundBank.PlayCue("cardflip");
                        }

                        if (thisPlayer.cardSelected < 0)
                        {
                            thisPlayer.cardSelected = 0;
                        }
                        if (thisPlayer.playerCards[thisPlayer.cardSelected] == 1)
                        {
                            thisPlayer.oneElevenSelect = true;
                            thisPlayer.oneElevenChoice = false;
                        }
                        else
                        {
                            thisPlayer.oneElevenSelect = false;
                            thisPlayer.oneElevenChoice = false;
                        }
                    }
                    // Up and down are read only while the cursor rests on a card of value 1. Up
                    // sets oneCardSelect true and down sets it false, and both mark the choice as
                    // made. The value is later passed to PlaySelectedCard.
                    if ((input.currentState.ThumbSticks.Left.Y > 0 && input.prevState.ThumbSticks.Left.Y == 0 ||
                        input.currentState.ThumbSticks.Right.Y > 0 && input.prevState.ThumbSticks.Right.Y == 0 ||
                        input.currentState.DPad.Up == ButtonState.Pressed && input.prevState.DPad.Up == ButtonState.Released) &&
                        thisPlayer.eliminated == false && thisPlayer.oneElevenSelect == true)
                    {
                        thisPlayer.oneElevenChoice = true;
                        thisPlayer.oneCardSelect = true;
                    }
                    if ((input.currentState.ThumbSticks.Left.Y < 0 && input.prevState.ThumbSticks.Left.Y == 0 ||
                        input.currentState.ThumbSticks.Right.Y < 0 && input.prevState.ThumbSticks.Right.Y == 0 ||
                        input.currentState.DPad.Down == ButtonState.Pressed && input.prevState.DPad.Down == ButtonState.Released) &&
                        thisPlayer.eliminated == false && thisPlayer.oneElevenSelect == true)
                    {
                        thisPlayer.oneElevenChoice = true;
                        thisPlayer.oneCardSelect = false;
                    }
                    // A plays the highlighted card only on this player's turn and while neither
                    // the hand-rotation nor the card-played animation runs. Setting
                    // animateCardPlayed below stops a second press from playing again before the
                    // animation ends.
                    if (input.currentState.Buttons.A == ButtonState.Pressed && input.prevState.Buttons.A == ButtonState.Released &&
                        thisPlayer.myTurn == true && animateHandRot == false && animateCardPlayed == false)
                    {
                        soundBank.PlayCue("click");

                        turnTimer = 0;
                        // The slot index is offset by the player's environment. The coffee branch
                        // below uses environment values 0, 3 and 6, so with environment 3 and
                        // cardSelected 1 the card position and tempCardSelected use index 4.
                        tempCardSelectPos = playerCardPos[thisPlayer.cardSelected + thisPlayer.environment];
                        tempCardSelected = thisPlayer.cardSelected + thisPlayer.environment;
                        whoPlayedLast = 0;
                        animateCardOff = true;
                        animateTopCard = false;
                        portalTravel = false;
                        // Clearing cardSelectAllow freezes the left and right cursor moves until
                        // other code sets it again.
                        cardSelectAllow = false;

                        // Read before PlaySelectedCard is called, so it holds the value that was
                        // in the selected slot before the play.
                        prevDealOffCard = thisPlayer.playerCards[thisPlayer.cardSelected];

                        // The three branches differ in the argument passed to PlaySelectedCard and
                        // in how topCardIsOne is set. With a value-1 card and a chosen option,
                        // oneCardSelect is passed. With a value-1 card and no choice, true is
                        // forced. For any other card, false is passed.
                        if (thisPlayer.oneElevenSelect == true)
                        {
                            if (thisPlayer.oneElevenChoice == true)
                            {
                                // tempTopCardTex[0] keeps the previous top card and [1] receives
                                // the new one. When topCardPlayed is 0, slot 0 keeps whatever it
                                // last held. For example, a top card of 5 and a play returning 7
                                // give {5, 7}, and tempTopCard becomes 5; only when slot 0 is 0
                                // does tempTopCard take the new value.
                                if (topCardPlayed != 0)
                                {
                                    tempTopCardTex[0] = topCardPlayed;
                                }
                                topCardPlayed = thisPlayer.PlaySelectedCard(thisPlayer.oneCardSelect);
                                tempTopCardTex[1] = topCardPlayed;
                                if (tempTopCardTex[0] != 0)
                                {
                                    tempTopCard = tempTopCardTex[0];
                                }
                                else
                                {
                                    tempTopCard = tempTopCardTex[1];
                                }
                                cardPlayed = true;
                                thisPlayer.oneElevenChoice = false;
                                // A return value of -2 sets topCardIsOne, and any other value
                                // clears it.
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
                                // Pressing A on a value-1 card without choosing up or down plays
                                // it the same way as choosing up.
                                thisPlayer.oneCardSelect = true;

                                if (topCardPlayed != 0)
                                {
                                    tempTopCardTex[0] = topCardPlayed;
                                }
                                topCardPlayed = thisPlayer.PlaySelectedCard(thisPlayer.oneCardSelect);
                                tempTopCardTex[1] = topCardPlayed;
                                if (tempTopCardTex[0] != 0)
                                {
                                    tempTopCard = tempTopCardTex[0];
                                }
                                else
                                {
                                    tempTopCard = tempTopCardTex[1];
                                }
                                topCardIsOne = true;
                                cardPlayed = true;
                                thisPlayer.oneElevenChoice = false;
                            }
                        }
                        else
                        {
                            if (topCardPlayed != 0)
                            {
                                tempTopCardTex[0] = topCardPlayed;
                            }
                            topCardPlayed = thisPlayer.PlaySelectedCard(false);
                            tempTopCardTex[1] = topCardPlayed;
                            if (tempTopCardTex[0] != 0)
                            {
                                tempTopCard = tempTopCardTex[0];
                            }
                            else
                            {
                                tempTopCard = tempTopCardTex[1];
                            }
                            cardPlayed = true;
                        }

                        // Together with the check below, the start position is 80 above
                        // backgroundLoc when either the previous or the new top card is 9, and 110
                        // below it otherwise.
                        if (tempTopCardTex[0] == 9)
                        {
                            topCardStartPos = new Vector2(backgroundLoc.X, backgroundLoc.Y - 80);
                        }
                        else
                        {
                            topCardStartPos = new Vector2(backgroundLoc.X, backgroundLoc.Y + 110);
                        }

                        if (tempTopCardTex[1] == 9 && tempTopCardTex[0] != 9)
                        {
                            topCardStartPos = new Vector2(backgroundLoc.X, backgroundLoc.Y - 80);
                        }

                        // topCardPlayed is set back to the previous card. The newly played value
                        // is then held only in tempTopCardTex[1] while the card-up and card-played
                        // animations run.
                        topCardPlayed = tempTopCardTex[0];

                        animateCardDown = false;
                        animateCardUp = true;
                        animateCardPlayed = true;
                    }
                    // Start opens the pause menu and pauses whichever music cue is playing. The A
                    // and X resume paths below check IsPaused, so only cues paused here are
                    // resumed.
                    if (input.currentState.Buttons.Start == ButtonState.Pressed && input.prevState.Buttons.Start == ButtonState.Released)
                    {
                        isPaused = true;
                        soundBank.PlayCue("hammer");
                        soundBank.PlayCue("paper");
                        if (gameMusic.IsPlaying)
                        {
                            gameMusic.Pause();
                        }
                        if (gameMusicTwo.IsPlaying)
                        {
                            gameMusicTwo.Pause();
                        }
                    }
                    // Y opens the control screen through the paused branch with the music left
                    // running. Only B while isControlScreen is true closes it again.
                    if (input.currentState.Buttons.Y == ButtonState.Pressed && input.prevState.Buttons.Y == ButtonState.Released)
                    {
                        isPaused = true;
                        isControlScreen = true;
                    }
                    // The left trigger starts a coffee animation that belongs to the player's
                    // seat. Environments 0, 3 and 6 map to entries 0, 1 and 2, and any other
                    // environment maps to entry 3. An entry already animating is not restarted and
                    // replays no sound.
                    if (input.currentState.Triggers.Left > 0 && input.prevState.Triggers.Left == 0 &&
                        thisPlayer.eliminated == false)
                    {
                        if (thisPlayer.environment == 0)
                        {
                            if (animateCoffee[0] == false)
                            {
                                soundBank.PlayCue("coffeesip");
                                animateCoffee[0] = true;
                            }
                        }
                        else if (thisPlayer.environment == 3)
                        {
                            if (animateCoffee[1] == false)
                            {
                                soundBank.PlayCue("coffeesip");
                                animateCoffee[1] = true;
                            }
                        }
                        else if (thisPlayer.environment == 6)
                        {
                            if (animateCoffee[2] == false)
                            {
                                soundBank.PlayCue("coffeesip");
                                animateCoffee[2] = true;
                            }
                        }
                        else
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
                    // This branch is reached during game over and during deal or reshuffle
                    // animations. A and B here require gameOver, so they do nothing while cards
                    // are being dealt.
                    if (input.currentState.Buttons.A == ButtonState.Pressed && input.prevState.Buttons.A == ButtonState.Released
                        && gameOver == true)
                    {
                        soundBank.PlayCue("click");
                        if (clapSound.IsPlaying)
                        {
                            clapSound.Stop(AudioStopOptions.Immediate);
                        }
                        playMusicOnce = false;
                        playMusicTwoOnce = false;
                        // The new match uses the stored new* settings and the same player index.
                        // Setting animateDealCards afterwards keeps input in this branch, away
                        // from card play, until the deal animation is cleared.
                        ResetGame(newNumPlayers, newGamerProfile, newNumCards, newDeckSize, newEnvironment, newIsHost, newIsSinglePlay, thisPlayer.playerIndex);
                        animateDealCards = true;
                        ResetCardsOnDeck();
                    }
                    // B at game over stops all audio and sends the screen to the main menu through
                    // nextGameState. Both music flags are cleared only when gameMusic was playing.
                    if(input.currentState.Buttons.B == ButtonState.Pressed && input.prevState.Buttons.B == ButtonState.Released
                        && gameOver == true && isControlScreen == false)
                    {
                        if (gameMusic.IsPlaying)
                        {
                            gameMusic.Stop(AudioStopOptions.Immediate);
                            playMusicOnce = false;
                            playMusicTwoOnce = false;
                        }
                        if (gameMusicTwo.IsPlaying)
                        {
                            gameMusicTwo.Stop(AudioStopOptions.Immediate);
                        }
                        if (clapSound.IsPlaying)
                        {
                            clapSound.Stop(AudioStopOptions.Immediate);
                        }
                        nextGameState = (int)PublicEnums.GameplayState.MainMenu;
                        gameInProgress = false;
                    }
                    // Start and Y are repeated here so the game can be paused during game over and
                    // during the deal and reshuffle animations.
                    if (input.currentState.Buttons.Start == ButtonState.Pressed && input.prevState.Buttons.Start == ButtonState.Released)
                    {
                        isPaused = true;
                        soundBank.PlayCue("hammer");
                        soundBank.PlayCue("paper");
                        if (gameMusic.IsPlaying)
                        {
                            gameMusic.Pause();
                        }
                        if (gameMusicTwo.IsPlaying)
                        {
                            gameMusicTwo.Pause();
                        }
                    }
                    if (input.currentState.Buttons.Y == ButtonState.Pressed && input.prevState.Buttons.Y == ButtonState.Released)
                    {
                        isPaused = true;
                        isControlScreen = true;
                    }
                }
            }
            else
            {   // if the pause menu is pressed (the start button)
                // then check for the A button to select an option and B to go back
                if (!Guide.IsVisible)
                {
                    // A on the pause menu either restarts the game, if this player has been
                    // eliminated, or resumes play. The control screen ignores A.
                    if (input.currentState.Buttons.A == ButtonState.Pressed && input.prevState.Buttons.A == ButtonState.Released
                        && isControlScreen == false)
                    {
                        if (thisPlayer.eliminated == true)
                        {
                            soundBank.PlayCue("click");
                            if (gameMusicTwo.IsPlaying)
                            {
                                gameMusicTwo.Stop(AudioStopOptions.Immediate);
                            }
                            if (gameMusic.IsPlaying)
                            {
                                gameMusic.Stop(AudioStopOptions.Immediate);
                            }

                            // In XACT a stopped Cue cannot be played again, so fresh cues are
                            // fetched and the play-once flags cleared so the music can start over.
                            gameMusic = soundBank.GetCue("thefreshseaman_1");
                            gameMusicTwo = soundBank.GetCue("thefreshseaman_2");
                            playMusicOnce = false;
                            playMusicTwoOnce = false;

                            ResetGame(newNumPlayers, newGamerProfile, newNumCards, newDeckSize, newEnvironment, newIsHost, newIsSinglePlay, thisPlayer.playerIndex);
                            animateDealCards = true;
                            ResetCardsOnDeck();
                        }
                        else
                        {
                            soundBank.PlayCue("click");
                            isPaused = false;
                            if (gameMusic.IsPaused)
                            {
                                gameMusic.Resume();
                            }
                            if (gameMusicTwo.IsPaused)
                            {
                                gameMusicTwo.Resume();
                            }
                        }
                        // The pause menu scale is reset after either A path, and also after the X
                        // path below.
                        pauseScale = 1f;
                    }
                    // This B and the next one are separated by isControlScreen, and neither
                    // changes that flag before the other is tested. One press therefore either
                    // quits to the main menu from the pause menu or only closes the control
                    // screen.
                    if (input.currentState.Buttons.B == ButtonState.Pressed && input.prevState.Buttons.B == ButtonState.Released
                        && isControlScreen == false)
                    {
                        soundBank.PlayCue("click");
                        isPaused = false;
                        nextGameState = (int)PublicEnums.GameplayState.MainMenu;
                        gameInProgress = false;
                        if (gameMusic.IsPlaying)
                        {
                            gameMusic.Stop(AudioStopOptions.Immediate);
                            playMusicOnce = false;
                            playMusicTwoOnce = false;
                        }
                        if (gameMusicTwo.IsPlaying)
                        {
                            gameMusicTwo.Stop(AudioStopOptions.Immediate);
                        }
                    }
                    if (input.currentState.Buttons.B == ButtonState.Pressed && input.prevState.Buttons.B == ButtonState.Released
                        && isControlScreen == true)
                    {
                        isPaused = false;
                        isControlScreen = false;
                    }

                    // If the player is eliminated, allow for resuming
                    if (thisPlayer.eliminated == true)
                    {
                        // X gives an eliminated player a way to leave the pause menu and resume
                        // without restarting, since for them A restarts the game.
                        if (input.currentState.Buttons.X == ButtonState.Pressed && input.prevState.Buttons.X == ButtonState.Released
                            && isControlScreen == false)
                        {
                            soundBank.PlayCue("click");
                            isPaused = false;
                            if (gameMusic.IsPaused)
                            {
                                gameMusic.Resume();
                            }
                            if (gameMusicTwo.IsPaused)
                            {
                                gameMusicTwo.Resume();
                            }
                            pauseScale = 1f;
                        }
                    }
                }
            }
        }
        #endregion
    }
}
