/*
 * Runs one frame of the multiplayer screen. It starts the two music cues one after the other, then
 * branches on pause state. With no player paused, it either plays a round (danger cue, banner
 * retraction, turn timer, AI, input, card resolution, loss check, animations, hand rotation
 * between turns) or handles dealing, reshuffling and the game-over banner and applause. Flags set
 * in one frame, such as animateHandRot, animateCardPlayed, newRound and gameOver, choose which
 * branch runs in later frames. The order of calls matters: input is read before a played card is
 * resolved, and losses are checked before survivors are counted.
 */
using System;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Graphics;

namespace LanvaVik
{
    internal partial class MultiplayScreen
    {
        /// <summary>
        /// Uses gameTime for input handling but passes mpInput, not the input parameter, to
        /// HandleInput.
        /// </summary>
        public void Update(GameTime gameTime, InputManager input)
        {
            // playMusicOnce latches so the first track is started once, not re-triggered every
            // frame; it only starts while all four seats are unpaused.
            if (!playMusicOnce && gameInProgress == true && isPaused[0] == false && isPaused[1] == false && isPaused[2] == false && isPaused[3] == false)
            {
                gameMusic.Play();

                playMusicOnce = true;
            }

            // The second track follows the first: once the first cue reports stopped, it is
            // started a single time, latched by playMusicTwoOnce.
            if (gameMusic.IsStopped && gameInProgress == true && isPaused[0] == false && isPaused[1] == false && isPaused[2] == false && isPaused[3] == false)
            {
                if (playMusicTwoOnce == false)
                {
                    gameMusicTwo.Play();

                    playMusicTwoOnce = true;
                }
            }

            // The XACT audio engine must be updated regularly for cues to progress, so this runs
            // every frame, paused or not.
            audioEngine.Update();

            // The game logic advances only when none of the four pause slots is set, so isPaused
            // must hold at least four entries.
            if (isPaused[0] == false && isPaused[1] == false && isPaused[2] == false && isPaused[3] == false)
            {
                // Game Over & Cards Dealt
                if (gameOver == false && animateDealCards == false && animateReshuffle == false)
                {
                    // The danger cue uses hysteresis. It plays once when totalTemp reaches 90 and
                    // re-arms only after the temperature falls below 90. For example, 88→91 plays
                    // it, 95 stays silent, 89 re-arms it, and 90 plays it again.
                    if (enterDanger == true)
                    {
                        if (totalTemp < 90)
                        {
                            enterDanger = false;
                        }
                    }
                    else if (enterDanger == false && totalTemp >= 90)
                    {
                        soundBank.PlayCue("tugboat");
                        enterDanger = true;
                    }

                    // Win Banner
                    if (Math.Round(winBannerPos.Y) > Math.Round(backgroundLoc.Y - 600))
                    {
                        winBannerPos += ((new Vector2(backgroundLoc.X, backgroundLoc.Y - 601)) - winBannerPos) * 0.5f;

                        // Re-arms the game-over applause while the banner is being retracted.
                        playSoundOnce = false;
                    }

                    // Reads each player's card at cardSelected, so cardSelected must be a valid
                    // index into playerCards; the flag is true only when that card's value is 1.
                    for (int i = 0; i < players.Count(); i++)
                    {
                        // Select One
                        if (players[i].playerCards[players[i].cardSelected] == 1)
                        {
                            players[i].oneElevenSelect = true;
                        }
                        else
                        {
                            players[i].oneElevenSelect = false;
                        }
                    }

                    // Player Turn
                    if (gameInProgress == true)
                    {
                        // The arrow pulse grows by 0.025 per frame up to 1.5, which takes about 20
                        // frames from 1.0, then shrinks back and is pinned at 1.0 until
                        // scaleArrowsUp is set again.
                        if (scaleArrowsUp == true)
                        {
                            if (arrowScale < 1.5f)
                            {
                                arrowScale += 0.025f;
                            }
                            else
                            {
                                scaleArrowsUp = false;
                            }
                        }
                        else
                        {
                            if (arrowScale > 1.0f)
                            {
                                arrowScale -= 0.025f;
                            }
                            else
                            {
                                arrowScale = 1.0f;
                            }
                        }

                        // The turn timer and AI are held still while the hands rotate between
                        // turns.
                        if (animateHandRot == false)
                        {
                            for (int i = 0; i < players.Count(); i++)
                            {
                                // If the player holding the turn is eliminated, turnTimer is set
                                // to 400 before TurnTimer runs, which is outside the 300–360 shake
                                // window.
                                if (players[i].myTurn == true && players[i].eliminated == true)
                                {
                                    turnTimer = 400;
                                }
                            }

                            TurnTimer();

                            // Inside the open window 300–360, handShakeStatus steps 1→2→3→1 on
                            // frames where turnTimer is a multiple of 4, and any other value
                            // resets it to 1. For example, from status 1, timer 304 gives 2 and
                            // timer 308 gives 3.
                            if (turnTimer > 300 && turnTimer < 360)
                            {
                                if (turnTimer % 4 == 0)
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

                            // Handle AI
                            HandleAI();
                        }

                        // Input is handled even while the hands rotate; it may set cardPlayed,
                        // which is consumed just below in the same frame.
                        HandleInput(gameTime, mpInput);

                        if (cardPlayed == true)
                        {
                            CardPlayed();

                            // The top card is taken from tempTopCard only after CardPlayed has
                            // run.
                            topCardPlayed = tempTopCard;
                        }

                        // Runs before the survivor count so that any elimination from this frame's
                        // play is included.
                        CheckForLoss();

                        if (animateCardPlayed == true)
                        {
                            AnimationControl();
                        }
                        else
                        {
                            // Survivors are counted only when no card animation is running.
                            // Exactly one survivor ends the game; zero survivors does not trigger
                            // this branch.
                            int playersAlive = 0;

                            for (int i = 0; i < players.Count(); i++)
                            {
                                if (players[i].eliminated == false)
                                {
                                    playersAlive++;
                                }
                            }

                            if (playersAlive == 1)
                            {
                                gameOver = true;

                                for (int i = 0; i < players.Count(); i++)
                                {
                                    if (players[i].eliminated == false)
                                    {
                                        players[i].gameWinner = true;

                                        // The bar count comes from the winner's environment plus
                                        // their lanvaVikBars minus one; for example, environment 2
                                        // with 3 bars gives numBars 4.
                                        numBars = players[i].environment + players[i].lanvaVikBars - 1;
                                    }
                                }
                            }
                        }

                        AnimateMoveBackground();

                        if (animateCardPlayed == false)
                        {
                            // The ice animation is told whether the temperature is below zero, and
                            // it is paused while a card animation runs.
                            AnimateIceOver(totalTemp < 0);
                        }

                        // A top card value of 9 does not bob.
                        if (topCardPlayed != 9)
                        {
                            AnimateTopCardBob();
                        }

                        AnimateWater();

                        AnimateFlames();

                        AnimateCoffeeCups();

                        // Animate Hands Rotation
                        UpdateArrowRotation();

                        // Each rotation frame increments handRotIndex. The branches below decide
                        // whether the turn passed to the adjacent seat in the current direction,
                        // and each choice uses a 60-frame limit.
                        if (animateHandRot == true)
                        {
                            int rotationSwitch = 0;
                            int handFrameLimit = 0;

                            float rotationFactor = 0;

                            handRotIndex += 1;

                            // Clockwise, rotationSwitch is 1 when prevTurn is (nextTurn - 1) mod
                            // 4, for example next 2 after prev 1, and 2 otherwise. The final else
                            // covers every nextTurn other than 1, 2 and 3.
                            if (clockwisePlay == true)
                            {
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

                                // rotationFactor is 1 for an adjacent pass to a player whose
                                // environment is 3 or 9, 2 for any other adjacent pass, and 3 for
                                // a non-adjacent pass. It is then handed to UpdateHandsRotation.
                                if (rotationSwitch == 1)
                                {
                                    if (players[nextTurn].environment == 3 || players[nextTurn].environment == 9)
                                    {
                                        handFrameLimit = 60;

                                        rotationFactor = 1;
                                    }
                                    else
                                    {
                                        handFrameLimit = 60;

                                        rotationFactor = 2;
                                    }
                                }
                                else
                                {
                                    handFrameLimit = 60;

                                    rotationFactor = 3;
                                }
                            }
                            else
                            {
                                // Counter-clockwise, rotationSwitch is 1 when prevTurn is
                                // (nextTurn + 1) mod 4, for example next 3 after prev 0, and 2
                                // otherwise.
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
                                    // In this direction, environments 0 and 6 select factor 1 for
                                    // an adjacent pass.
                                    if (players[nextTurn].environment == 0 || players[nextTurn].environment == 6)
                                    {
                                        handFrameLimit = 60;

                                        rotationFactor = 1;
                                    }
                                    else
                                    {
                                        handFrameLimit = 60;

                                        rotationFactor = 2;
                                    }
                                }
                                else
                                {
                                    handFrameLimit = 60;

                                    rotationFactor = 3;
                                }
                            }

                            // UpdateHandsRotation runs for handRotIndex 1 through 60. On the 61st
                            // frame, the index resets and the rotation ends, so TurnTimer and
                            // HandleAI resume on the next frame.
                            if (handRotIndex <= handFrameLimit)
                            {
                                UpdateHandsRotation(rotationFactor);
                            }
                            else
                            {
                                handRotIndex = 0;

                                animateHandRot = false;

                                // The justEliminated marks are cleared only once the rotation has
                                // finished.
                                for (int i = 0; i < players.Count(); i++)
                                {
                                    if (players[i].justEliminated == true)
                                    {
                                        players[i].justEliminated = false;
                                    }
                                }

                                // A pending new round starts the reshuffle animation, with its
                                // sound, after the hands stop, which moves the next frames into
                                // the non-playing branch.
                                if (newRound == true)
                                {
                                    soundBank.PlayCue("shuffle");

                                    animateReshuffle = true;
                                }
                            }
                        }
                    }
                }
                else
                {
                    // Reached while dealing, while reshuffling, or after game over; input is still
                    // handled in every case.
                    HandleInput(gameTime, mpInput);

                    if (animateDealCards == true)
                    {
                        // Dealing and the countdown animate together in the same frames.
                        AnimateDealCards();

                        AnimateCountDown();
                    }
                    else if (animateReshuffle == true)
                    {
                        AnimateShuffleDeck();
                    }
                    else
                    {
                        // At game over, the second track is stopped at once, and both music cues
                        // are fetched anew from the sound bank so a later game has unplayed cue
                        // instances.
                        if (gameMusicTwo.IsPlaying == true)
                        {
                            gameMusicTwo.Stop(AudioStopOptions.Immediate);

                            gameMusic = soundBank.GetCue("thefreshseaman_1");
                            gameMusicTwo = soundBank.GetCue("thefreshseaman_2");
                        }

                        // Game Over Sounds
                        for (int i = 0; i < players.Count(); i++)
                        {
                            if (players[i].eliminated == false)
                            {
                                if (playSoundOnce == false)
                                {
                                    if (players[i].lanvaVikBars == 1)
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

                                    playSoundOnce = true;
                                }
                            }
                        }

                        // The banner slides down by 5% of the remaining gap each frame until it is
                        // within one pixel of backgroundLoc.Y. From 601 pixels away, the first
                        // step is about 30 pixels, and it settles in roughly 125 frames.
                        if (winBannerPos.Y < backgroundLoc.Y - 1)
                        {
                            winBannerPos += (new Vector2(backgroundLoc.X, backgroundLoc.Y) - winBannerPos) * 0.05f;
                        }
                    }
                }
            }
            else
            {
                // While any seat is paused, only the pause logic and input run; the turn timer,
                // animations and AI all hold.
                UpdatePause();

                HandleInput(gameTime, mpInput);
            }
        }
    }
}
