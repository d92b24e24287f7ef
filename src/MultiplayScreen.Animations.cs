/*
 * Drives the per-frame animations of the multiplayer table: dealing, the reshuffle, the bobbing
 * top card, water, flames, ice, the countdown, the temperature reset and the coffee cups of
 * eliminated players. Each method moves its objects by one step per call and reports completion by
 * clearing or setting shared boolean flags that other methods test, so the methods are meant to be
 * called once per frame. AnimationControl runs the gameplay animations in a fixed order, and a
 * finished deal hands control to the hand rotation or the stick slide through those flags. Most
 * movement uses easing: each frame a position moves a growing fraction of the remaining gap to its
 * target.
 */
using System;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Graphics;

namespace LanvaVik
{
    partial class MultiplayScreen
    {
        # region Animations
        #region Animate Gameplay
        /// <summary>
        /// This method handles the animation of the cards being
        /// dealt to each of the players.
        /// </summary>
        /// <param name="endPos">The end position for the card.</param>
        /// <param name="speed">The speed the card will move.</param>
        /// <param name="playerNum">The player index in playerCardPos array.
        /// This gets calculated based on the player number and selection!</param>
        /// <param name="index">The player index in the players array.</param>
        private void AnimateDealCard(Vector2 endPos, float speed, int playerNum, int index)
        {
            //if math.round of position.x is greater than endPos.x
            //Decrement x position toward endPos.x
            if (players[index].environment == 0 || players[index].environment == 3)
            {
                // The whoosh cue plays once per deal. playSoundOnce stays true until the card
                // lands, and the cue is skipped entirely when the previous-turn player has lost.
                if (!playSoundOnce)
                {
                    if (!players[prevTurn].youLose)
                    {
                        soundBank.PlayCue("whoosh"); 
                        playSoundOnce = true;
                    }
                }

                // Seats with environment 0 or 3 receive cards moving toward smaller X. The card
                // keeps moving until its rounded X is no longer greater than the target's.
                if (Math.Round(playerCardPos[playerNum].X) > Math.Round(endPos.X))
                {
                    // This is easing: the card covers a fraction of the remaining gap equal to
                    // speed. For a 200 px gap at speed .05 it moves 10 px, and because the caller
                    // raises speed every frame, the steps shrink less than the gap does.
                    playerCardPos[playerNum] += (endPos - playerCardPos[playerNum]) * speed;
                }
                else
                {
                    // On arrival the card snaps exactly to endPos to remove leftover easing error.
                    // playSoundOnce is cleared so the next deal plays its whoosh again.
                    animateDealCard = false;
                    playSoundOnce = false;
                    playerCardPos[playerNum] = endPos;

                    //Point and Sounds :-|
                    //This just might be a bad way to do it if we have audio issues! :(
                    soundBank.PlayCue("carddeal");

                    // dontMoveHand stops the hand follow-up. Otherwise a loss by the previous-turn
                    // player leads to the pit stick sliding off, and any other outcome starts the
                    // hand rotation and re-enables card selection for this player.
                    if (!dontMoveHand)
                    {
                        if (players[prevTurn].youLose)
                        {
                            slidePitStickOff = true;
                        }
                        else
                        {
                            animateHandRot = true;
                            animateCardPlayed = false;
                            cardSelectAllow[index] = true;
                        }
                    }
                }
            }
            else
            {

                if (!playSoundOnce)
                {
                    if (!players[prevTurn].youLose)
                    {
                        soundBank.PlayCue("whoosh");
                        playSoundOnce = true;
                    }
                }

                // Mirror of the branch above for seats whose cards travel toward larger X, with
                // the same arrival handling.
                if (Math.Round(playerCardPos[playerNum].X) < Math.Round(endPos.X))
                {
                    playerCardPos[playerNum] += (endPos - playerCardPos[playerNum]) * speed;
                }
                else
                {
                    animateDealCard = false;
                    playSoundOnce = false;
                    playerCardPos[playerNum] = endPos;

                    //Point and Sounds :-|
                    //This just might be a bad way to do it if we have audio issues! :(
                    soundBank.PlayCue("carddeal");

                    if (!dontMoveHand)
                    {
                        if (players[prevTurn].youLose)
                        {
                            slidePitStickOff = true;
                        }
                        else
                        {
                            animateHandRot = true;
                            animateCardPlayed = false;
                            cardSelectAllow[index] = true;
                        }
                    }
                }
            }

        }

        /// <summary>
        /// This method will handle the top card bobbing up and down before the player chooses.
        /// </summary>
        private void AnimateTopCardBob()
        {
            // The bob only runs while the top card is not being played. Once animateTopCard is
            // set, the rotation is zeroed so the played card starts level.
            if (!animateTopCard)
            {
                if (animateCardBobRight)
                {
                    // The card swings between about +10 and -10 degrees in 0.1 degree steps, which
                    // is roughly 200 frames per half swing. The limit is tested before each step,
                    // so the angle can overshoot by one step before the direction flips.
                    if (topCardRot <= MathHelper.ToRadians(10))
                    {
                        topCardRot += MathHelper.ToRadians(.1f);
                        // While it tilts one way the card rises 0.25 per frame. The other half
                        // adds .15 and .1, which is the same 0.25, so over a full cycle the height
                        // returns to its start.
                        topCardDrawPos.Y -= .25f;
                    }
                    else
                        animateCardBobRight = false;
                }
                else
                {
                    if (topCardRot >= MathHelper.ToRadians(-10))
                    {
                        topCardDrawPos.Y += .15f;
                        topCardRot -= MathHelper.ToRadians(.1f);
                        topCardDrawPos.Y += .1f;
                    }
                    else
                        animateCardBobRight = true;
                }
            }
            else
                topCardRot = 0;
        }

        /// <summary>
        /// This method will handle calculations and animations for the background water.
        /// </summary>
        private void AnimateWater()
        {
            // The two water layers oscillate within 30 px either side of backgroundLoc.X.
            // waterAnimSpeed accelerates toward .25 on the way to the centre and decelerates
            // toward .05 after passing it, in steps of .001 per frame.
            if (animateWaterRight)
            {
                if (waterChangeSpeed)
                {
                    if (waterAnimSpeed > .05f)
                        waterAnimSpeed -= .001f;
                }
                else
                {
                    if (waterAnimSpeed < .25f)
                        waterAnimSpeed += .001f;
                }

                // waterPos[0] moves by waterAnimSpeed in one direction and waterPos[1] by the same
                // amount in the other, so the two layers drift against each other.
                if (waterPos[0].X < backgroundLoc.X + 30)
                {
                    MathHelper.Clamp(backgroundLoc.X, backgroundLoc.X + 30, waterPos[0].X += waterAnimSpeed);
                    MathHelper.Clamp(backgroundLoc.X - 30, backgroundLoc.X, waterPos[1].X -= waterAnimSpeed);
                    // When the rounded position reaches the centre, the layer switches to
                    // deceleration for the rest of the sweep. waterStart suppresses this on the
                    // first sweep and is cleared at the first reversal.
                    if (!waterStart && Math.Round(waterPos[0].X) == Math.Round(backgroundLoc.X))
                        waterChangeSpeed = true;
                }
                else
                {
                    // At the edge the sweep reverses and the speed mode goes back to accelerating,
                    // so every later sweep starts near .05 and speeds up toward the centre.
                    animateWaterRight = false;
                    waterChangeSpeed = false;
                    waterStart = false;
                }
            }
            else
            {
                if (waterChangeSpeed)
                {
                    if (waterAnimSpeed > .05f)
                        waterAnimSpeed -= .001f;
                }
                else
                {
                    if (waterAnimSpeed < .25f)
                        waterAnimSpeed += .001f;
                }

                if (waterPos[0].X > backgroundLoc.X - 30)
                {
                    MathHelper.Clamp(backgroundLoc.X - 30, backgroundLoc.X, waterPos[0].X -= waterAnimSpeed);
                    MathHelper.Clamp(backgroundLoc.X, backgroundLoc.X + 30, waterPos[1].X += waterAnimSpeed);
                    if (!waterStart && Math.Round(waterPos[0].X) == Math.Round(backgroundLoc.X))
                        waterChangeSpeed = true;
                }
                else
                {
                    animateWaterRight = true;
                    waterChangeSpeed = false;
                    waterStart = false;
                }
            }
        }

        /// <summary>
        /// This method controls the animation switch cases and order for all of the animations affected by deal card animation.
        /// </summary>
        private void AnimationControl()
        {
            // The order matters. The played card leaves and the top card moves before a deal
            // begins, and the temperature, stick and reset animations run after the deal step in
            // the same frame, so flags set by an earlier call take effect in the same frame.
            if (animateCardOff)
                AnimateCardOff();

            if (animateTopCard)
            {
                if (!animateCardDown)
                    AnimateTopCard(false);

                if (!animateCardUp)
                    AnimateTopCard(true);
            }

            if (animateDealCard)
            {
                // The deal speed grows by .005 per frame for the whole deal. The code setting
                // animateDealCard is expected to reset cardDealSpeed beforehand.
                cardDealSpeed += .005f;
                for (int i = 0; i < players.Count(); i++)
                {
                    // dealOnce makes the setup below run only on the first frame of a deal. Later
                    // frames reuse the stored slot and player index.
                    if (players[i].myTurn && dealOnce)
                    {
                        int pIndex = 0;

                        // The card goes to the player before the current one in play order.
                        // Clockwise play steps back (0 wraps to 3), otherwise it steps forward (3
                        // wraps to 0), so exactly four seats are assumed.
                        if (clockwisePlay)
                        {
                            pIndex = i - 1;
                            if (pIndex < 0)
                                pIndex = 3;

                            // A seat eliminated in an earlier round is skipped, and up to one more
                            // eliminated seat after it. A player only just eliminated is not
                            // skipped. Example, clockwise with i = 0: pIndex 3 is eliminated, so
                            // it moves to 2; if 2 is also eliminated it moves to 1.
                            if (!players[pIndex].justEliminated && players[pIndex].eliminated)
                            {
                                pIndex--;
                                if (pIndex < 0)
                                    pIndex = 3;

                                if (players[pIndex].eliminated)
                                {
                                    pIndex--;
                                    if (pIndex < 0)
                                        pIndex = 3;
                                }
                            }
                        }
                        else
                        {
                            pIndex = i + 1;
                            if (pIndex > 3)
                                pIndex = 0;

                            if (!players[pIndex].justEliminated && players[pIndex].eliminated)
                            {
                                pIndex++;
                                if (pIndex > 3)
                                    pIndex = 0;

                                if (players[pIndex].eliminated)
                                {
                                    pIndex++;
                                    if (pIndex > 3)
                                        pIndex = 0;
                                }
                            }
                        }
                        // When the previous-turn player lost, the card starts 300 px below
                        // dealCardPos.
                        if (players[prevTurn].youLose)
                        {
                            playerCardPos[players[pIndex].environment + players[pIndex].cardSelected] = new Vector2(dealCardPos.X,
                                dealCardPos.Y + 300);
                        }
                        else
                        {
                            playerCardPos[players[pIndex].environment + players[pIndex].cardSelected] = dealCardPos;
                        }

                        // The slot in playerCardPos is the seat's environment base (0, 3, 6 or 9)
                        // plus its selected card. For example, environment 6 with cardSelected 1
                        // gives slot 7.
                        animateDealPlayerNum = players[pIndex].environment + players[pIndex].cardSelected;
                        dealCardPlayerIndex = pIndex;
                        dealOnce = false;
                        break;
                    }
                }
                // This runs every frame of the deal, including frames after setup, using the fixed
                // endPos and the growing cardDealSpeed.
                AnimateDealCard(endPos, cardDealSpeed, animateDealPlayerNum, dealCardPlayerIndex);
            }

            if (animateTempRise)
                AnimateTempRise();

            if (slidePitStickOff)
                AnimateSlideStickOff();

            if (slidePitStickTop)
                AnimateSlideStickTop();

            if (animateTempReset)
                AnimateClearTemp();
        }

        /// <summary>
        /// Deals the opening hands one card at a time after a 60 frame pause. Slots 0-2, 3-5, 6-8
        /// and 9-11 belong to the four seats, and each seat's cards move along one axis toward
        /// dealCardsTempPos.
        /// </summary>
        private void AnimateDealCards()
        {
            waitTime++;
            if (waitTime > 60)
            {
                // These four blocks are separate ifs rather than else-ifs. When one card finishes
                // and the index moves on by 3, the next seat's block starts moving its card in the
                // same frame.
                if (dealCardsIndex >= 0 && dealCardsIndex < 3)
                {

                    // A card for an eliminated seat (playPos) skips its movement and goes straight
                    // to the finish branch, so that seat gets no card slide but the sequence still
                    // advances and the deal sound still plays.
                    if (playerCardPos[dealCardsIndex].X > dealCardsTempPos[dealCardsIndex].X && !players[playPos].eliminated)
                    {
                       // Speed starts at .02 and is raised before it is used, so the first step
                       // covers 4% of the gap. For a 300 px gap that is 12 px, and the fraction
                       // grows by .02 each frame.
                       dealCardSpeed += .02f;
                       playerCardPos[dealCardsIndex] += (dealCardsTempPos[dealCardsIndex] - playerCardPos[dealCardsIndex]) * dealCardSpeed;
                    }
                    else
                    {
                        // playPos tracks which seat the current card belongs to, cycling 0 to 3
                        // alongside the slot index.
                        playPos += 1;
                        if (playPos > 3)
                            playPos = 0;

                        //Point and Sounds :-|
                        //This just might be a bad way to do it if we have audio issues! :(
                        soundBank.PlayCue("carddeal");

                        dealCardSpeed = .02f;
                        // Adding 3 moves to the same card position in the next seat's slots. This
                        // gives the order 0, 3, 6, 9, then 1, 4, 7, 10, then 2, 5, 8, 11: one card
                        // to each seat per round, three rounds.
                        dealCardsIndex += 3;
                    }
                }
                // The second and third seats' cards finish when Y is no longer above the target,
                // so they travel upward on screen.
                if (dealCardsIndex >= 3 && dealCardsIndex < 6)
                {

                    if (playerCardPos[dealCardsIndex].Y > dealCardsTempPos[dealCardsIndex].Y && !players[playPos].eliminated)
                    {
                        dealCardSpeed += .02f;
                        playerCardPos[dealCardsIndex] += (dealCardsTempPos[dealCardsIndex] - playerCardPos[dealCardsIndex]) * dealCardSpeed;
                    }
                    else
                    {
                        playPos += 1;
                        if (playPos > 3)
                            playPos = 0;

                        //Point and Sounds :-|
                        //This just might be a bad way to do it if we have audio issues! :(
                        soundBank.PlayCue("carddeal");

                        dealCardSpeed = .02f;
                        dealCardsIndex += 3;
                    }
                }
                if (dealCardsIndex >= 6 && dealCardsIndex < 9) 
                {
                    if (playerCardPos[dealCardsIndex].Y > dealCardsTempPos[dealCardsIndex].Y && !players[playPos].eliminated)
                    {
                        dealCardSpeed += .02f;
                        playerCardPos[dealCardsIndex] += (dealCardsTempPos[dealCardsIndex] - playerCardPos[dealCardsIndex]) * dealCardSpeed;
                    }
                    else
                    {
                        playPos += 1;
                        if (playPos > 3)
                            playPos = 0;

                        //Point and Sounds :-|
                        //This just might be a bad way to do it if we have audio issues! :(
                        soundBank.PlayCue("carddeal");

                        dealCardSpeed = .02f;
                        dealCardsIndex += 3;
                    }
                }
                if (dealCardsIndex >= 9 && dealCardsIndex < 12) 
                {
                    // The fourth seat's cards travel toward larger X.
                    if (playerCardPos[dealCardsIndex].X < dealCardsTempPos[dealCardsIndex].X && !players[playPos].eliminated)
                    {
                        dealCardSpeed += .02f;
                        playerCardPos[dealCardsIndex] += (dealCardsTempPos[dealCardsIndex] - playerCardPos[dealCardsIndex]) * dealCardSpeed;
                    }
                    else
                    {
                        playPos += 1;
                        if (playPos > 3)
                            playPos = 0;

                        //Point and Sounds :-|
                        //This just might be a bad way to do it if we have audio issues! :(
                        soundBank.PlayCue("carddeal");

                        dealCardSpeed = .02f;
                        dealCardsIndex += 3;
                        // After slot 9, 10 or 11 the index reaches 12, 13 or 14. Mapping 12 to 1
                        // and 13 to 2 starts the next round of the deal, and 14 means all twelve
                        // cards have been dealt.
                        if (dealCardsIndex == 12)
                            dealCardsIndex = 1;
                        else if (dealCardsIndex == 13)
                            dealCardsIndex = 2;
                        else if (dealCardsIndex == 14)
                        {
                            // Ends the deal and resets the speed, index and timer. NewRound is
                            // then called, and newRound and waitTime are set after it.
                            animateDealCards = false;
                            dealCardSpeed = .02f;
                            dealCardsIndex = 0;
                            waitTime = 0;
                            NewRound();
                            newRound = false;
                            waitTime = 0;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Reshuffle animation. The twelve cards and the deck ease toward gathering positions, then
        /// the deck eases to its resting spot, and finally dealing and the countdown are started.
        /// </summary>
        private void AnimateShuffleDeck()
        {
            // Every card slot eases toward its dealCardsTempPos by the same growing fraction. Once
            // dealCardSpeed reaches 1 a step lands on or past the target.
            dealCardSpeed += .02f;
            for (int i = 0; i < 12; i++)
            {
                playerCardPos[i] += (dealCardsTempPos[i] - playerCardPos[i]) * dealCardSpeed;
            }

            // For the first 121 frames the deck slides only vertically, keeping its X, toward the
            // Y of the first gathering position.
            if (deckWaitTime <= 120)
                deckPos += ((new Vector2(deckPos.X, dealCardsTempPos[0].Y) - deckPos) * dealCardSpeed);
            deckWaitTime++;
            if (deckWaitTime > 120)
            {
                // On the first frame after the wait, the speed is reset so the deck's second move
                // starts slow again.
                if (deckWaitTime == 121)
                {
                    dealCardSpeed = .02f;
                }
                // The deck's return only begins once the first card has reached its gathering Y.
                // Until then the cards keep easing and the deck holds still.
                if (playerCardPos[0].Y >= dealCardsTempPos[0].Y)
                {
                    if (deckPos.Y > tempDeckPos.Y)
                    {
                        deckPos += (tempDeckPos - deckPos) * dealCardSpeed;
                    }
                    else
                    {
                        // The deck snaps to a fixed resting position and is refilled. Setting
                        // animateDealCards together with countDownActive and countDownScaleUp
                        // starts the deal and the countdown on the following frames, and
                        // deckWaitTime is zeroed for the next reshuffle.
                        deckPos = new Vector2(800, 740);
                        ResetCardsOnDeck();
                        dealCardSpeed = .02f;
                        animateReshuffle = false;
                        animateDealCards = true;
                        countDownActive = true;
                        countDownScaleUp = true;
                        playSoundOnce = false;
                        deckWaitTime = 0;
                    }
                }
            }
        }

        /// <summary>
        /// This method will animate the media background when the temperature is exceeded.
        /// </summary>
        private void AnimateMoveBackground()
        {
            if(portalTravel)
            {
                // pixelDistance gives the direction. A negative value moves the first background
                // left until its rounded X reaches the end, and a positive value moves it right,
                // so pixelDistance must be set before portalTravel.
                if ((pixelDistance < 0 && Math.Round(portalBackOneLoc.X) > Math.Round(portalMoveEndPos.X)) || 
                    (pixelDistance > 0 && Math.Round(portalBackOneLoc.X) < Math.Round(portalMoveEndPos.X)))
                {
                    // Both backgrounds share one speed that grows by .0015 per frame. Only the
                    // first background's X decides when the move ends, and the second eases toward
                    // its own end position.
                    portalBackSpeed += .0015f;
                    portalBackOneLoc += (portalMoveEndPos - portalBackOneLoc) * portalBackSpeed;
                    portalBackTwoLoc += (portalMoveTwoEndPos - portalBackTwoLoc) * portalBackSpeed;
                }
                else
                {
                    portalBackSpeed = .0015f;
                    portalTravel = false;
                }
            }
        }

        /// <summary>
        /// Fades the ice overlay in when neg is true and out when it is false, at 5 alpha units per
        /// call. Because 255 is a multiple of 5, a full fade takes exactly 51 calls and ends on 255
        /// or 0.
        /// </summary>
        private void AnimateIceOver(Boolean neg)
        {
            if (neg)
            {
                // The scrape cue plays once per freeze. playScrape is cleared only in the thaw
                // branch, so the cue can play again after the next thaw.
                if (!playScrape)
                {
                    soundBank.PlayCue("icescrape");
                    playScrape = true;
                }

                if (iceOverTrans.A < 255)
                    iceOverTrans.A += 5;
                else
                    iceOverTrans.A = 255;
            }
            else
            {
                playScrape = false;
                if (iceOverTrans.A > 0)
                    iceOverTrans.A -= 5;
                else
                    iceOverTrans.A = 0;
            }
        }

        /// <summary>
        /// Chooses the flame frame from totalTemp: 90 to under 95 gives frame 0, 95 to under 100
        /// gives frame 1, and at 100 or more frames 2, 3 and 4 follow in sequence. Below 90 the
        /// timer is cleared and frame 0 is set.
        /// </summary>
        private void AnimateFlames()
        {
            if (totalTemp >= 90 && totalTemp < 95)
            {
                whichFlame = 0;
            }
            else if (totalTemp >= 95 && totalTemp < 100)
            {
                whichFlame = 1;
            }
            else if (totalTemp >= 100)
            {
                // The burst cue plays once when the temperature first reaches 100. overNinetyNine
                // is not cleared here.
                if (!overNinetyNine)
                {
                    soundBank.PlayCue("flameburst");
                    overNinetyNine = true;
                }

                // flameTimer counts frames spent at 100 or more. On the first such frame the flame
                // jumps to 2, after more than 10 frames to 3, and after more than 20 to 4, where
                // it stays.
                flameTimer++;
                if (whichFlame == 0 || whichFlame == 1)
                {
                    whichFlame = 2;
                }
                else if (flameTimer > 10 && whichFlame == 2)
                {
                    whichFlame = 3;
                }
                else if (flameTimer > 20 && whichFlame == 3)
                {
                    whichFlame = 4;
                }
            }
            else
            {
                flameTimer = 0;
                whichFlame = 0;
            }
        }

        /// <summary>
        /// Shows the countdown numbers 5 to 1 and then a bell. Each step grows from scale 0 to 1,
        /// holds for a time that depends on how many players remain, then shrinks back to 0 before
        /// the next step.
        /// </summary>
        private void AnimateCountDown()
        {
            if (countDownActive)
            {
                if (countDownScaleUp)
                {
                    // each number is called once, as it starts to grow
                    if (countDownScale <= 0.0f)
                    {
                        // countTimerIndex 0 to 4 map to the spoken numbers five down to one, and 5
                        // maps to the bell.
                        switch (countTimerIndex)
                        {
                            case 0:
                                soundBank.PlayCue("five");
                                break;
                            case 1:
                                soundBank.PlayCue("four");
                                break;
                            case 2:
                                soundBank.PlayCue("three");
                                break;
                            case 3:
                                soundBank.PlayCue("two");
                                break;
                            case 4:
                                soundBank.PlayCue("one");
                                break;
                            case 5:
                                soundBank.PlayCue("bellring");
                                break;
                        }
                    }

                    // Growing at .05 per frame takes 20 frames to reach full size.
                    if (countDownScale < 1.0f)
                        countDownScale += .05f;
                    else
                    {
                        countDownScaleUp = false;
                        // After the bell (index 5) has grown, the countdown switches off and
                        // countDownScaleUp is set again so the next countdown starts by growing.
                        if (countTimerIndex >= 5)
                        {
                            countDownActive = false;
                            countDownScaleUp = true;
                        }
                    }
                }
                else
                {
                    countTimer++;
                    int pCount = 0;
                    int timeToNextNum = 0;
                    // The hold time is picked from the number of players still in play: 40 frames
                    // for four, 25 for three and 5 for two. Any other count leaves it at 0, so
                    // there is no hold.
                    for (int i = 0; i < players.Count(); i++)
                    {
                        if (players[i].eliminated == false)
                            pCount++;
                    }

                    switch (pCount)
                    {
                        case 4:
                            timeToNextNum = 40;
                            break;
                        case 3:
                            timeToNextNum = 25;
                            break;
                        case 2:
                            timeToNextNum = 5;
                            break;
                    }

                    // countTimer keeps rising while the number shrinks, so once the hold has
                    // passed the shrink continues every frame until the scale reaches 0, then the
                    // index advances.
                    if (countTimer >= timeToNextNum)
                    {
                        if (countDownScale > 0.0f)
                            countDownScale -= .05f;
                        else
                        {
                            countTimer = 0;
                            countDownScaleUp = true;
                            countTimerIndex += 1;
                        }
                    }

                    if (countTimerIndex >= 5)
                    {
                        countDownActive = true;
                    }
                }
            }
        }

        /// <summary>
        /// Resets the temperature display in two phases. tempScale drops from 1 to 0 at .5 per
        /// frame, totalTemp is zeroed while hidden, then the scale grows back to 1.
        /// </summary>
        private void AnimateClearTemp()
        {
            if (!tempScaleDown)
            {
                if (tempScale > 0)
                    tempScale -= .5f;
                else
                {
                    tempScaleDown = true;
                    totalTemp = 0;
                }
            }
            else
            {
                if (tempScale < 1)
                    tempScale += .5f;
                else
                {
                    // When the display is full size again, a background move starts. pixelDistance
                    // = 1 makes AnimateMoveBackground move the background toward larger X.
                    portalTravel = true;
                    pixelDistance = 1;
                    animateTempReset = false;
                    tempScaleDown = false;
                }
            }
        }

        /// <summary>
        /// Slides a coffee cup into view beside each long-eliminated player, keeps it there for a
        /// random time, then slides it out with a sip sound. The animation only runs while at least
        /// two players remain.
        /// </summary>
        private void AnimateCoffeeCups()
        {
            int playerCount = 0;
            for (int i = 0; i < players.Count(); i++)
            {
                if (players[i].eliminated == false)
                    playerCount += 1;
            }
            if (playerCount >= 2)
            {
                int cupNum;
                for (int i = 0; i < animateCoffee.Count(); i++)
                {
                    // Seat environments 0, 3, 6 and 9 map to cups 0 to 3. An unmatched environment
                    // falls back to cup 0.
                    cupNum = 0;
                    if (players[i].environment == 0)
                    {
                        cupNum = 0;
                    }
                    else if (players[i].environment == 3)
                    {
                        cupNum = 1;
                    }
                    else if (players[i].environment == 6)
                    {
                        cupNum = 2;
                    }
                    else if (players[i].environment == 9)
                    {
                        cupNum = 3;
                    }

                    // A true animateCoffee flag means the cup is leaving. Cups 0 and 1 exit toward
                    // smaller X and cups 2 and 3 toward larger X, toward the off-screen end
                    // position set while the cup was visible.
                    if (animateCoffee[cupNum])
                    {
                        if ((players[i].environment == 0 || players[i].environment == 3))
                        {
                            if (players[i].environment == 0)
                            {
                                cupNum = 0;
                            }
                            else if (players[i].environment == 3)
                            {
                                cupNum = 1;
                            }

                            if (Math.Round(coffeeCupPos[cupNum].X) > Math.Round(coffeeEndPos[cupNum].X))
                            {
                                coffeeSpeed[cupNum] += .005f;
                                coffeeCupPos[cupNum] += (coffeeEndPos[cupNum] - coffeeCupPos[cupNum]) * coffeeSpeed[cupNum];
                            }
                            else
                            {
                                coffeeSpeed[cupNum] = .005f;
                                coffeeTimers[cupNum] = 0;
                                // On leaving, a new display time of 1200 to 2399 frames is drawn,
                                // since the upper bound of Random.Next is excluded. The end
                                // position is reset to the cup's on-screen spot, ready for its
                                // next entry.
                                coffeeEndTime[cupNum] = coffeeRand.Next(1200, 2400);
                                animateCoffee[cupNum] = false;
                                if (cupNum == 0)
                                    coffeeEndPos[cupNum] = new Vector2(150, 600);
                                else if (cupNum == 1)
                                    coffeeEndPos[cupNum] = new Vector2(150, 150);
                            }
                        }
                        else
                        {
                            if (players[i].environment == 6)
                            {
                                cupNum = 2;
                            }
                            else if (players[i].environment == 9)
                            {
                                cupNum = 3;
                            }


                            if (Math.Round(coffeeCupPos[cupNum].X) < Math.Round(coffeeEndPos[cupNum].X))
                            {
                                coffeeSpeed[cupNum] += .005f;
                                coffeeCupPos[cupNum] += (coffeeEndPos[cupNum] - coffeeCupPos[cupNum]) * coffeeSpeed[cupNum];
                            }
                            else
                            {
                                coffeeSpeed[cupNum] = .005f;
                                coffeeTimers[cupNum] = 0;
                                coffeeEndTime[cupNum] = coffeeRand.Next(1200, 2400);
                                animateCoffee[cupNum] = false;
                                if (cupNum == 2)
                                    coffeeEndPos[cupNum] = new Vector2(1100, 150);
                                else if (cupNum == 3)
                                    coffeeEndPos[cupNum] = new Vector2(1100, 600);
                            }
                        }
                    }
                    else if (players[i].eliminated && !players[i].justEliminated)
                    {
                        if ((players[i].environment == 0 || players[i].environment == 3))
                        {
                            if (players[i].environment == 0)
                            {
                                cupNum = 0;
                            }
                            else if (players[i].environment == 3)
                            {
                                cupNum = 1;
                            }

                            // For an eliminated player, the cup slides inward toward its on-screen
                            // spot. Once there, coffeeTimers counts frames until it exceeds the
                            // drawn display time.
                            if (Math.Round(coffeeCupPos[cupNum].X) < Math.Round(coffeeEndPos[cupNum].X))
                            {
                                coffeeSpeed[cupNum] += .005f;
                                coffeeCupPos[cupNum] += (coffeeEndPos[cupNum] - coffeeCupPos[cupNum]) * coffeeSpeed[cupNum];
                            }
                            else
                            {
                                coffeeSpeed[cupNum] = .005f;
                                coffeeTimers[cupNum] += 1;
                                // When the display time passes, the cup is switched to leaving and
                                // the sip cue plays. The off-screen end position set just below is
                                // the target of that exit.
                                if (coffeeTimers[cupNum] > coffeeEndTime[cupNum])
                                {
                                    animateCoffee[cupNum] = true;
                                    soundBank.PlayCue("coffeesip");
                                }

                                if (cupNum == 0)
                                    coffeeEndPos[cupNum] = new Vector2(-600, 600);
                                else if (cupNum == 1)
                                    coffeeEndPos[cupNum] = new Vector2(-600, 150);
                            }
                        }
                        else
                        {
                            if (players[i].environment == 6)
                            {
                                cupNum = 2;
                            }
                            else if (players[i].environment == 9)
                            {
                                cupNum = 3;
                            }

                            if (Math.Round(coffeeCupPos[cupNum].X) > Math.Round(coffeeEndPos[cupNum].X))
                            {
                                coffeeSpeed[cupNum] += .005f;
                                coffeeCupPos[cupNum] += (coffeeEndPos[cupNum] - coffeeCupPos[cupNum]) * coffeeSpeed[cupNum];
                            }
                            else
                            {
                                coffeeSpeed[cupNum] = .005f;
                                coffeeTimers[cupNum] += 1;
                                if (coffeeTimers[cupNum] > coffeeEndTime[cupNum])
                                {
                                    animateCoffee[cupNum] = true;
                                    soundBank.PlayCue("coffeesip");
                                }

                                if (cupNum == 2)
                                    coffeeEndPos[cupNum] = new Vector2(1880, 150);
                                else if (cupNum == 3)
                                    coffeeEndPos[cupNum] = new Vector2(1880, 600);
                            }
                        }
                    }
                }
            }
        }
        #endregion

        #endregion
    }
}
