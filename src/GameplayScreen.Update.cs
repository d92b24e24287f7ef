/*
 * Runs one frame of the gameplay screen: it starts and chains the two music cues, pumps the audio
 * engine, and pauses play when the Guide is open or the controller is disconnected. When not
 * paused and no deal or reshuffle animation is running, it runs the live round: danger cue, banner
 * retreat, turn timer, AI, input, card resolution, win detection, background and card animations,
 * and the hand rotation that passes the turn. Otherwise it advances the deal or reshuffle
 * animation, or, once the game is over, stops the music, plays one applause cue and lowers the win
 * banner. HandleInput is called on every path, so input is read whether paused, animating or
 * playing.
 */
using System;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Input.Touch;

namespace LanvaVik
{
    partial class GameplayScreen
    {
        /// <summary>
        /// Updates the Gamescreen class
        /// </summary>
        /// <param name="gameTime">Data that describes how much time has passed with respect to the game world</param>
        /// <param name="input">Data about the current input state.</param>
        public void Update(GameTime gameTime, InputManager input)
        {
            // playMusicOnce latches so the first track is started a single time per game, and only
            // while play is live.
            if (!playMusicOnce && gameInProgress && !isPaused)
            {
                gameMusic.Play();
                playMusicOnce = true;
            }

            // When the first cue has stopped, the second track takes over, started once through
            // its own latch.
            if (gameMusic.IsStopped && gameInProgress && !isPaused)
            {
                if (!playMusicTwoOnce)
                {
                    gameMusicTwo.Play();
                    playMusicTwoOnce = true;
                }
            }

            // The XACT audio engine must be updated every frame for cues to play, stop and report
            // their state.
            audioEngine.Update();

            // Opening the Guide or losing the controller forces a pause and pauses whichever track
            // is playing; nothing in this method sets isPaused back to false.
            if (Guide.IsVisible || !input.currentState.IsConnected)
            {
                isPaused = true;
                if (gameMusic.IsPlaying)
                {
                    gameMusic.Pause();
                }
                if (gameMusicTwo.IsPlaying)
                {
                    gameMusicTwo.Pause();
                }
            }
            if (!isPaused)
            {
                // Live play runs only when the game is not over and neither the deal nor the
                // reshuffle animation is active; a new round's reshuffle, or a finished game,
                // sends later frames to the else branch.
                if (!gameOver && !animateDealCards && !animateReshuffle)
                {
                    //checks if in danger of losing
                    if (enterDanger)
                    {
                        // enterDanger gives the warning some hysteresis: it is cleared only when
                        // totalTemp falls back under 90, so the tugboat cue plays once per
                        // crossing, e.g. 85 then 92 plays it, 95 stays quiet, 88 rearms it.
                        if (totalTemp < 90)
                        {
                            enterDanger = false;
                        }
                    }
                    else
                    {
                        if (totalTemp >= 90)
                        {
                            soundBank.PlayCue("tugboat");
                            enterDanger = true;
                        }
                    }

                    // The rounded comparison stops the banner once it is within about half a pixel
                    // of 600 above the background, so the halving below cannot run forever.
                    if (Math.Round(winBannerPos.Y) > Math.Round((backgroundLoc.Y - 600))) 
                    {

                        // Each frame closes half the gap to a target one pixel past the stop line.
                        // With backgroundLoc.Y at 0 the banner goes 0, -300.5, -450.75 and so on,
                        // and after eleven steps reaches about -600.4, which rounds to -600 and
                        // ends the move.
                        winBannerPos += ((new Vector2(backgroundLoc.X, backgroundLoc.Y - 601)) - winBannerPos) * .5f;
                        // Clearing playSoundOnce while the banner retreats lets the applause cue
                        // play again at the next game over.
                        playSoundOnce = false;
                    }

                    //used for One/Eleven winning condition
                    //sets an oneEleven to true if a player selects the One/Eleven Card
                    for (int i = 0; i < players.Count(); i++)
                    {
                        // The flag follows the currently selected card every frame, so moving the
                        // selection off a 1 card clears it.
                        if (players[i].playerCards[players[i].cardSelected] == 1)
                        {
                            players[i].oneElevenSelect = true;
                        }
                        else
                        {
                            players[i].oneElevenSelect = false;
                        }


                    }
                    if (gameInProgress)
                    {
                        //scaling up and down of arrows
                        if (scaleArrowsUp)
                        {
                            // Arrows grow by 0.025 per frame up to 1.5 and then shrink back. Once
                            // scaleArrowsUp is cleared, nothing here sets it again, so the scale
                            // settles at 1.
                            if (arrowScale < 1.5)
                            {
                                arrowScale += .025f;
                            }
                            else
                            {
                                scaleArrowsUp = false;
                            }
                        }
                        else if (arrowScale > 1.0)
                        {
                            arrowScale -= .025f;
                        }
                        else
                        {
                            // Float steps can land just under 1.0, so the scale is snapped back to
                            // exactly 1.
                            arrowScale = 1f;
                        }


                        if (!animateHandRot)
                        {
                            //Used to determine the turn timer in Player class
                            //If a player's turn, turn timer is reset so multiple
                            //players can't overlap and have multiple timers going
                            for (int i = 0; i < players.Count(); i++)
                            {
                                // If the player whose turn it is has already been eliminated,
                                // turnTimer is set to 400 before TurnTimer runs.
                                if (players[i].myTurn)
                                {
                                    if (players[i].eliminated)
                                    {
                                        turnTimer = 400;
                                    }
                                }
                            }

                            TurnTimer();

                            //Hand shake animation when timer below 3 seconds
                            if (turnTimer > 300 && turnTimer < 360)
                            {
                                // Between 301 and 359 the shake frame advances only on multiples
                                // of 4, cycling 1, 2, 3, 1; any other starting value goes to 1.
                                if ((turnTimer % 4) == 0)
                                {
                                    if (handShakeStatus == 1)
                                    {
                                        handShakeStatus = 2;
                                    }
                                    else if (handShakeStatus == 2)
                                    {
                                        handShakeStatus = 3;
                                    }
                                    else
                                    {
                                        handShakeStatus = 1;
                                    }
                                }
                            }
                            // AI moves are handled only while the hands are not rotating, so no
                            // turn is taken mid-rotation.
                            HandleAI();
                        }

                        // Input is read every live frame, even while the hands rotate.
                        HandleInput(input);

                        if (cardPlayed)
                        {
                            CardPlayed();
                            // tempTopCard is copied only after CardPlayed has returned, so the
                            // card shown on top is whatever is left there once the play is
                            // resolved.
                            topCardPlayed = tempTopCard;
                        }

                        // Losses are checked before the survivor count, so a player eliminated
                        // this frame is already excluded from it.
                        CheckForLoss();
                        //this determines if only player is left online
                        if (animateCardPlayed)
                        {
                            AnimationControl();
                        }
                        else
                        {
                            // Win detection waits until no card-played animation is running. If no
                            // players remain, no winner is set.
                            int numPlayers = 0;
                            //gets the number of players still playing
                            for (int i = 0; i < players.Count(); i++)
                            {
                                if (!players[i].eliminated)
                                {
                                    numPlayers++;
                                }
                            }
                            //checks if only 1 player left playing
                            if (numPlayers == 1)
                            {
                                // gameOver takes effect from the next frame; the rest of this
                                // frame's animations still run.
                                gameOver = true;

                                //Sets the victor and animates them
                                for (int i = 0; i < players.Count(); i++)
                                {
                                    if (!players[i].eliminated)
                                    {
                                        players[i].gameWinner = true;
                                        // numBars combines the winner's environment and bar count,
                                        // less one, e.g. environment 3 with 2 bars gives 4.
                                        numBars = players[i].environment + (players[i].lanvaVikBars) - 1;
                                    }
                                }
                            }
                        }
                        //animates the background water and ice (if eliminateded)
                        AnimateMoveBackground();
                        // The ice state is refreshed only when no card is animating: a negative
                        // totalTemp ices over, zero or above thaws.
                        if (!animateCardPlayed)
                        {
                            //If card played is not ice then set isEliminated to false
                            //else isEliminated is true
                            if (totalTemp >= 0)
                            {
                                AnimateIceOver(false);
                            }
                            else
                            {
                                AnimateIceOver(true);
                            }
                        }

                        //Top Card bobbing animation
                        if (topCardPlayed != 9)
                        {
                            // The bob is skipped when topCardPlayed is 9.
                            AnimateTopCardBob();
                        }
                        AnimateWater();
                        AnimateFlames();
                        AnimateCoffeeCups();

                        //Arrow pulsing animation
                        UpdateArrowRotation();

                        if (animateHandRot)
                        {
                            // rotationSwitch is 1 when the turn passes to the adjacent seat in the
                            // direction of play and 2 when a seat is skipped; it picks how far the
                            // hands turn each frame.
                            int rotationSwitch = 0;
                            int handFrameLimit = 0;
                            float rotationFactor = 0f;
                            handRotIndex++;
                            if (clockwisePlay)
                            {
                                // Clockwise order is 0, 1, 2, 3, 0, so a normal pass has prevTurn
                                // one below nextTurn. The final else covers nextTurn 0 and counts
                                // prevTurn 3 as adjacent.
                                if (nextTurn == 1)
                                {
                                    if (prevTurn == 0)
                                    {
                                        rotationSwitch = 1;
                                    }
                                    else
                                    {
                                        rotationSwitch = 2;
                                    }
                                }
                                else if (nextTurn == 2)
                                {
                                    if (prevTurn == 1)
                                    {
                                        rotationSwitch = 1;
                                    }
                                    else
                                    {
                                        rotationSwitch = 2;
                                    }
                                }
                                else if (nextTurn == 3)
                                {
                                    if (prevTurn == 2)
                                    {
                                        rotationSwitch = 1;
                                    }
                                    else
                                    {
                                        rotationSwitch = 2;
                                    }
                                }
                                else
                                {
                                    if (prevTurn == 3)
                                    {
                                        rotationSwitch = 1;
                                    }
                                    else
                                    {
                                        rotationSwitch = 2;
                                    }
                                }

                                if (rotationSwitch == 1)
                                {
                                    // An adjacent pass turns at factor 1 when the next player's
                                    // environment is 3 or 9 and at factor 2 otherwise; a skipped
                                    // seat always uses factor 3. Every case runs for 60 frames.
                                    if (players[nextTurn].environment == 3 || players[nextTurn].environment == 9)
                                    {
                                        handFrameLimit = 60;
                                        rotationFactor = 1f;
                                    }
                                    else
                                    {
                                        handFrameLimit = 60;
                                        rotationFactor = 2f;
                                    }
                                }
                                else
                                {
                                    handFrameLimit = 60;
                                    rotationFactor = 3f;
                                }
                            }
                            else
                            {
                                if (!clockwisePlay)
                                {
                                    // Counter-clockwise order runs 0, 3, 2, 1, 0, so a normal pass
                                    // has prevTurn one above nextTurn, with prevTurn 1 adjacent to
                                    // nextTurn 0 in the final else.
                                    if (nextTurn == 1)
                                    {
                                        if (prevTurn == 2)
                                        {
                                            rotationSwitch = 1;
                                        }
                                        else
                                        {
                                            rotationSwitch = 2;
                                        }
                                    }
                                    else if (nextTurn == 2)
                                    {
                                        if (prevTurn == 3)
                                        {
                                            rotationSwitch = 1;
                                        }
                                        else
                                        {
                                            rotationSwitch = 2;
                                        }
                                    }
                                    else if (nextTurn == 3)
                                    {
                                        if (prevTurn == 0)
                                        {
                                            rotationSwitch = 1;
                                        }
                                        else
                                        {
                                            rotationSwitch = 2;
                                        }
                                    }
                                    else
                                    {
                                        if (prevTurn == 1)
                                        {
                                            rotationSwitch = 1;
                                        }
                                        else
                                        {
                                            rotationSwitch = 2;
                                        }
                                    }
                                    if (rotationSwitch == 1)
                                    {
                                        // In this direction, environments 0 and 6 get the slower
                                        // factor 1 for an adjacent pass.
                                        if (players[nextTurn].environment == 0 || players[nextTurn].environment == 6)
                                        {
                                            handFrameLimit = 60;
                                            rotationFactor = 1f;
                                        }
                                        else
                                        {
                                            handFrameLimit = 60;
                                            rotationFactor = 2f;
                                        }
                                    }
                                    else
                                    {
                                        handFrameLimit = 60;
                                        rotationFactor = 3f;
                                    }
                                }
                            }

                            // handRotIndex is incremented before this check, so starting from 0
                            // the rotation is applied on indices 1 to 60 and the frame that
                            // reaches 61 ends the animation.
                            if (handRotIndex <= handFrameLimit)
                            {
                                UpdateHandsRotation(rotationFactor);
                            }
                            else
                            {
                                //reset the rotation frame index
                                handRotIndex = 0;

                                // Clearing animateHandRot lets the next frame resume the turn
                                // timer and AI.
                                animateHandRot = false;

                                //only works once for each new round
                                if (newRound)
                                {
                                    // Setting animateReshuffle sends the following frames to the
                                    // else branch, where AnimateShuffleDeck runs until the flag is
                                    // cleared.
                                    soundBank.PlayCue("shuffle");
                                    animateReshuffle = true;
                                }

                                //essentially resets the eliminated hands
                                //if a hand was just eliminated
                                for (int i = 0; i < players.Count(); i++)
                                {
                                    // justEliminated is cleared only after the rotation finishes,
                                    // so it holds for the whole turn pass.
                                    if (players[i].justEliminated)
                                    {
                                        players[i].justEliminated = false;
                                    }
                                }
                            }
                        }
                    }
                }
                else
                {
                    // Input is still handled while cards are dealt, the deck is reshuffled or the
                    // game is over.
                    HandleInput(input);

                    // Dealing takes priority over reshuffling; the final else is reached only when
                    // gameOver is set, since neither animation is running.
                    if (animateDealCards)
                    {
                        AnimateDealCards();
                        AnimateCountDown();
                    }
                    else if (animateReshuffle)
                    {
                        AnimateShuffleDeck();
                    }
                    else
                    {
                        // Only a playing second track is stopped. Both cues are fetched again
                        // because an XACT cue that has stopped cannot be played a second time.
                        if (gameMusicTwo.IsPlaying)
                        {
                            gameMusicTwo.Stop(AudioStopOptions.Immediate);
                            gameMusic = soundBank.GetCue("thefreshseaman_1");
                            gameMusicTwo = soundBank.GetCue("thefreshseaman_2");
                        }
                        for (int i = 0; i < players.Count(); i++)
                        {
                            if (!players[i].eliminated)
                            {
                                //Play sound if game over
                                if (!playSoundOnce)
                                {
                                    // The applause cue grows with the winner's lanvaVikBars: 1
                                    // gives a golf clap, 2 a men's club clap, anything else a
                                    // crowd cheer.
                                    if (players[i].lanvaVikBars == 1 )
                                    {
                                        clapSound = soundBank.GetCue("golfclap");
                                    }
                                    else if (players[i].lanvaVikBars == 2)
                                    {
                                        clapSound = soundBank.GetCue("mensclubclap");
                                    }
                                    else
                                    {
                                        clapSound = soundBank.GetCue("crowdcheer");
                                    }
                                    clapSound.Play();
                                    // Setting the flag inside the loop means only the first
                                    // surviving player found can trigger a cue.
                                    playSoundOnce = true;
                                }
                            }
                        }

                        // The banner eases down by 5% of the remaining gap each frame, e.g. 30.05
                        // pixels first from a 601-pixel gap. It stops within one pixel, because an
                        // easing step never closes the gap exactly.
                        if (winBannerPos.Y < backgroundLoc.Y - 1)
                        {
                            winBannerPos += (backgroundLoc - winBannerPos) * .05f;
                        }
                    }
                }
            }
            else
            {
                // While paused, only the pause state and input are updated; game logic, timers and
                // animations are frozen.
                UpdatePause();
                HandleInput(input);
            }
        }
    }
}
