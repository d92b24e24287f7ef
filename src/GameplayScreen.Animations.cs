/*
 * Per-frame animation steps for the gameplay screen. Each step moves one visual by a fixed or
 * eased amount per call, and when it finishes it hands off to the next by flipping shared boolean
 * flags. AnimationControl drives the turn sequence: AnimateTopCard takes the old card out and
 * brings the new one in, then starts AnimateTempRise, which starts AnimateDealCard. That either
 * returns to hand rotation or, when the previous player lost, runs AnimateSlideStickOff, then
 * AnimateSlideStickTop, then AnimateClearTemp. The water, flame, ice, countdown, shuffle, deal and
 * background steps are not called from AnimationControl. playSoundOnce, waitTime, tempScale and
 * tempScaleDown are shared between steps, so each hand-off must leave them in the state the next
 * step expects.
 */
using Microsoft.Xna.Framework;
using System;
using System.Linq;

namespace LanvaVik
{
    internal partial class GameplayScreen
    {
        /// <summary>
        /// With up false, this moves the outgoing card (tempTopCardTex[0]) off screen and then sets
        /// the start and end positions for the incoming card. With up true, it moves the incoming
        /// card (tempTopCardTex[1]) into place. AnimationControl calls the false form while
        /// animateCardDown is false and the true form while animateCardUp is false. The false form
        /// sets animateCardDown true and animateCardUp false, which switches the calls over within
        /// the same frame.
        /// </summary>
        private void AnimateTopCard(bool up)
        {
            if (up)
            {
                // topCardPlayed is overwritten every frame with the incoming texture index. It is
                // tested against 10 when the entry ends to decide whether flames run.
                topCardPlayed = tempTopCardTex[1];
                // playSoundOnce limits "splash" to one play per entry. Both finishing branches
                // clear it so the next entry can play it again.
                if (!playSoundOnce)
                {
                    soundBank.PlayCue("splash");
                    playSoundOnce = true;
                }
                // Texture 9 enters from above: it starts at backgroundLoc.Y - 600 and moves down
                // 20 per frame to Y - 80, which is 520 units or 26 frames. Other textures rise
                // from Y + 350 to Y + 110 at 10 per frame, which is 24 frames.
                if (tempTopCardTex[1] == 9)
                {
                    if (topCardStartPos.Y < topCardEndPos.Y)
                    {
                        topCardStartPos.Y += 20;
                        topCardDrawPos = topCardStartPos;
                    }
                    else
                    {
                        // The entry is done. Clearing animateTopCard stops AnimationControl from
                        // calling this method. animateTempRise together with tempScaleDown = true
                        // makes AnimateTempRise shrink the temperature first. dealOnce lets
                        // AnimationControl choose the deal target exactly once for this turn.
                        animateCardDown = false;
                        animateCardUp = true;
                        animateTempRise = true;
                        animateTopCard = false;
                        playSoundOnce = false;
                        // Texture 10 turns flames off. Every other incoming index turns them on.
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
                else
                {
                    // The same finishing work as the downward branch, for cards that rise into
                    // place from below.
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
                // Flames are hidden for as long as the outgoing card is moving.
                animateFlames = false;
                if (tempTopCardTex[0] == 9)
                {
                    // An outgoing texture 9 leaves upward to backgroundLoc.Y - 600 at 20 per
                    // frame. The end point is reassigned every frame, so it follows backgroundLoc.
                    topCardEndPos = new Vector2(backgroundLoc.X, backgroundLoc.Y - 600);

                    if (topCardStartPos.Y > topCardEndPos.Y)
                    {
                        topCardStartPos.Y -= 20;
                        topCardDrawPos = topCardStartPos;
                    }
                    else
                    {
                        // Once the old card is off screen, this chooses the incoming path: from
                        // above for texture 9, otherwise from below. These three set-up blocks
                        // hold the same values and must be kept in step.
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
                else
                {
                    // An outgoing index of 0 skips the slide-out completely, and the incoming card
                    // is set up in the same call.
                    if (tempTopCardTex[0] == 0)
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
                    else
                    {
                        // Any other outgoing texture leaves downward to backgroundLoc.Y + 350 at
                        // 10 per frame.
                        topCardEndPos = new Vector2(backgroundLoc.X, backgroundLoc.Y + 350);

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
        }

        /// <summary>
        /// Animates the temperature readout scale. When sameTemp is false, tempScale falls by 0.05
        /// per frame until it is not above 0, totalTemp takes oldTotalTemp while the readout is
        /// invisible, and the scale grows back to 1. That is about 20 frames each way. Dealing and
        /// portalTravel then start. When sameTemp is true, the readout rocks instead of changing,
        /// and no portal travel is started.
        /// </summary>
        private void AnimateTempRise()
        {
            if (!sameTemp)
            {
                if (tempScaleDown)
                {
                    if (tempScale > 0)
                    {
                        tempScale -= 0.05f;
                    }
                    else
                    {
                        tempScaleDown = false;
                        // The value is swapped only at zero scale, so the change is never visible
                        // at full size.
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
                        animateTempRise = false;
                        animateDealCard = true;
                        portalTravel = true;
                    }
                }
            }
            else
            {
                // Rocking path: tempRockTimer counts frames, and on ticks 5, 10, 15, 20 and 25 the
                // scale alternates by 0.05. AnimateTopCard leaves tempScaleDown true, so the first
                // step is down: the sequence is -0.05, +0.05, -0.05, +0.05, -0.05, ending near
                // 0.95. At tick 30 the scale is reset to exactly 1.
                tempRockTimer++;

                if (tempRockTimer < 30)
                {
                    if (tempRockTimer % 5 == 0)
                    {
                        if (tempScaleDown)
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
                    tempScale = 1;
                    animateTempRise = false;
                    animateDealCard = true;
                    sameTemp = false;
                }
            }
        }

        /// <summary>
        /// Slides one pit stick off screen at 10 per frame for the player who just played
        /// (prevTurn). The pitStickLoc slot is environment plus an offset: 2 when lanvaVikBars + 1
        /// is 3, 1 when it is 2, otherwise 0. For example, environment 3 with lanvaVikBars 1 uses
        /// pitStickLoc[4]. Environments 0 and 3 slide left until X is not above -20; the others
        /// slide right until X reaches 1300.
        /// </summary>
        private void AnimateSlideStickOff()
        {
            if (players[prevTurn].lanvaVikBars + 1 == 3)
            {
                if (players[prevTurn].environment == 0 || players[prevTurn].environment == 3)
                {
                    if (pitStickLoc[players[prevTurn].environment + 2].X > -20)
                    {
                        pitStickLoc[players[prevTurn].environment + 2].X -= 10;
                    }
                    else
                    {
                        // Hand-off to AnimateSlideStickTop. waitTime must be reset here because
                        // that method uses it as its frame clock.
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
            else if (players[prevTurn].lanvaVikBars + 1 == 2)
            {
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

        /// <summary>
        /// Drives a timed sequence using waitTime as a frame clock. Frames 1 to 30 are a pause.
        /// From frame 31 to 149 the large stick rises 10 per frame while it is below
        /// backgroundLoc.Y. From frame 150 it drops back down. If the stick reaches backgroundLoc.Y
        /// before frame 150, nothing moves until frame 150.
        /// </summary>
        private void AnimateSlideStickTop()
        {
            waitTime++;

            if (waitTime > 30)
            {
                if (waitTime < 150 && largeStickLoc.Y > backgroundLoc.Y)
                {
                    largeStickLoc.Y -= 10;

                    // The top card sinks 5 per frame until it reaches backgroundLoc.Y + 400. After
                    // that, this branch starts AnimateClearTemp and sets the portal end points.
                    if (topCardDrawPos.Y < backgroundLoc.Y + 400)
                    {
                        topCardDrawPos.Y += 5;
                    }
                    else
                    {
                        soundBank.PlayCue("sniff");
                        playSoundOnce = false;
                        animateTempReset = true;

                        // These end points are what AnimateMoveBackground eases toward.
                        // AnimateClearTemp later sets pixelDistance to 1, so arrival is judged by
                        // portalBackOneLoc.X reaching 1200 from the left.
                        portalMoveTwoEndPos = new Vector2(2755, 360);
                        portalMoveEndPos = new Vector2(1200, 360);
                    }
                }
                else
                {
                    // From frame 150, "ahh" plays once and the stick drops 10 per frame to
                    // backgroundLoc.Y + 600. Then the hand rotation starts and waitTime is cleared
                    // for its next user.
                    if (waitTime >= 150)
                    {
                        if (!playSoundOnce)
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
                            slidePitStickTop = false;
                            animateCardPlayed = false;
                            animateHandRot = true;
                            waitTime = 0;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Eases playerCardPos[playerNum] toward endPos by the fraction speed of the remaining
        /// distance each frame. For example, with 100 units left and speed 0.1, the card moves 10
        /// and 90 remain. AnimationControl raises speed every frame, so the steps grow. Only the
        /// rounded X is tested. Y follows the easing and is snapped to endPos when the deal
        /// finishes. The direction of the test comes from the environment of players[index].
        /// </summary>
        private void AnimateDealCard(Vector2 endPos, float speed, int playerNum, int index)
        {
            if (players[index].environment == 0 || players[index].environment == 3)
            {
                // The whoosh is skipped when the previous player lost. Its card starts 300 units
                // lower (see AnimationControl).
                if (!playSoundOnce && !players[prevTurn].youLose)
                {
                    soundBank.PlayCue("whoosh");
                    playSoundOnce = true;
                }

                // For environments 0 and 3 the card travels toward smaller X. If speed is 1 or
                // more, one step reaches or passes endPos, which ends the movement on the next
                // frame.
                if (Math.Round(playerCardPos[playerNum].X) > Math.Round(endPos.X))
                {
                    playerCardPos[playerNum] += (endPos - playerCardPos[playerNum]) * speed;
                }
                else
                {
                    animateDealCard = false;
                    playSoundOnce = false;
                    // The card is snapped exactly to endPos, so easing rounding never leaves it a
                    // fraction off.
                    playerCardPos[playerNum] = endPos;

                    soundBank.PlayCue("carddeal");

                    // When dontMoveHand is set, the sequence stops here with no follow-up step.
                    // Otherwise a loss by the previous player starts the pit stick slide, and a
                    // normal turn returns to hand rotation and re-enables card selection.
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
                            cardSelectAllow = true;
                        }
                    }
                }
            }
            else
            {
                if (!playSoundOnce && !players[prevTurn].youLose)
                {
                    soundBank.PlayCue("whoosh");
                    playSoundOnce = true;
                }

                // Other environments travel toward larger X. The finishing steps mirror the branch
                // above.
                if (Math.Round(playerCardPos[playerNum].X) < Math.Round(endPos.X))
                {
                    playerCardPos[playerNum] += (endPos - playerCardPos[playerNum]) * speed;
                }
                else
                {
                    animateDealCard = false;
                    playSoundOnce = false;
                    playerCardPos[playerNum] = endPos;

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
                            cardSelectAllow = true;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Rocks the resting top card between +10 and -10 degrees at 0.1 degree per frame, which is
        /// about 200 frames per swing. The right swing raises Y by 0.25 per frame, and the left
        /// swing lowers it by 0.15 + 0.1, so Y returns to where it started each full cycle. While
        /// the top card is being animated, the rotation is held at 0.
        /// </summary>
        private void AnimateTopCardBob()
        {
            if (!animateTopCard)
            {
                if (animateCardBobRight)
                {
                    if (topCardRot <= MathHelper.ToRadians(10))
                    {
                        topCardRot += MathHelper.ToRadians(.1f);
                        topCardDrawPos.Y -= .25f;
                    }
                    else
                    {
                        animateCardBobRight = false;
                    }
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
                    {
                        animateCardBobRight = true;
                    }
                }
            }
            else
            {
                topCardRot = 0;
            }
        }

        /// <summary>
        /// Oscillates two water layers in opposite directions: waterPos[0] moves between
        /// backgroundLoc.X - 30 and + 30, and waterPos[1] moves the other way. waterAnimSpeed rises
        /// by 0.001 per frame toward 0.25 until the middle is reached, then falls toward 0.05.
        /// Going from 0.05 to 0.25 takes 200 frames.
        /// </summary>
        private void AnimateWater()
        {
            if (animateWaterRight)
            {
                if (!waterChangeSpeed)
                {
                    if (waterAnimSpeed < .25f)
                    {
                        waterAnimSpeed += .001f;
                    }
                }
                else
                {
                    if (waterAnimSpeed > .05f)
                    {
                        waterAnimSpeed -= .001f;
                    }
                }

                // waterPos[0] moves right by waterAnimSpeed until it reaches backgroundLoc.X + 30.
                if (waterPos[0].X < backgroundLoc.X + 30)
                {
                    MathHelper.Clamp(backgroundLoc.X, backgroundLoc.X, waterPos[0].X += waterAnimSpeed);
                    MathHelper.Clamp(backgroundLoc.X - 30, backgroundLoc.X - 30, waterPos[1].X -= waterAnimSpeed);

                    // The switch from speeding up to slowing down happens when the rounded
                    // waterPos[0].X equals the rounded backgroundLoc.X. While waterStart is set,
                    // that check is skipped, so the first sweep never slows down before the end.
                    if (!waterStart)
                    {
                        if (Math.Round(waterPos[0].X) == Math.Round(backgroundLoc.X))
                        {
                            waterChangeSpeed = true;
                        }
                    }
                }
                else
                {
                    // At the end of a sweep, the direction flips and the speed phase re-arms.
                    // Clearing waterStart lets the midpoint check work on every later sweep.
                    animateWaterRight = false;
                    waterChangeSpeed = false;
                    waterStart = false;
                }
            }
            else
            {
                if (!waterChangeSpeed)
                {
                    if (waterAnimSpeed < .25f)
                    {
                        waterAnimSpeed += .001f;
                    }
                }
                else
                {
                    if (waterAnimSpeed > .05f)
                    {
                        waterAnimSpeed -= .001f;
                    }
                }

                // Mirror sweep: waterPos[0] moves left until it reaches backgroundLoc.X - 30.
                if (waterPos[0].X > backgroundLoc.X - 30)
                {
                    MathHelper.Clamp(backgroundLoc.X, backgroundLoc.X, waterPos[0].X -= waterAnimSpeed);
                    MathHelper.Clamp(backgroundLoc.X, backgroundLoc.X - 30, waterPos[1].X += waterAnimSpeed);

                    if (!waterStart)
                    {
                        if (Math.Round(waterPos[0].X) == Math.Round(backgroundLoc.X))
                        {
                            waterChangeSpeed = true;
                        }
                    }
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
        /// Runs every enabled step once per call, in a fixed order. The order matters. Because
        /// AnimateTopCard(false) can clear animateCardUp, the check below then runs
        /// AnimateTopCard(true) in the same frame. A step started here, such as animateTempRise
        /// from AnimateTopCard, also runs in that same frame.
        /// </summary>
        private void AnimationControl()
        {
            if (animateCardOff)
            {
                AnimateCardOff();
            }

            if (animateTopCard)
            {
                if (!animateCardDown)
                {
                    AnimateTopCard(false);
                }
                if (!animateCardUp)
                {
                    AnimateTopCard(true);
                }
            }

            if (animateDealCard)
            {
                // The easing fraction passed to AnimateDealCard grows by 0.005 per frame, so the
                // dealt card speeds up as it goes.
                cardDealSpeed += 0.005f;
                for (int i = 0; i < players.Count(); i++)
                {
                    // A target is chosen only on the first frame after AnimateTopCard sets
                    // dealOnce. Later frames reuse the stored slot and player index. The
                    // wrap-around at 3 assumes four player seats.
                    if (players[i].myTurn && dealOnce)
                    {
                        int j;
                        if (clockwisePlay)
                        {
                            // Clockwise play deals to the previous seat, wrapping from 0 to 3. Up
                            // to two eliminated seats are skipped. For example, from i = 0 the
                            // target is 3; if 3 is eliminated it becomes 2; if 2 is also
                            // eliminated it becomes 1. If the adjacent seat is justEliminated, it
                            // is kept without skipping.
                            j = i - 1;

                            if (j < 0)
                            {
                                j = 3;
                            }

                            if (!players[j].justEliminated)
                            {
                                if (players[j].eliminated)
                                {
                                    --j;

                                    if (j < 0)
                                    {
                                        j = 3;
                                    }

                                    if (players[j].eliminated)
                                    {
                                        --j;

                                        if (j < 0)
                                        {
                                            j = 3;
                                        }
                                    }
                                }
                            }
                        }
                        else
                        {
                            // Counter-clockwise play deals to the next seat, wrapping from 3 to 0,
                            // with the same skipping rule.
                            j = i + 1;

                            if (j > 3)
                            {
                                j = 0;
                            }

                            if (!players[j].justEliminated)
                            {
                                if (players[j].eliminated)
                                {
                                    ++j;

                                    if (j > 3)
                                    {
                                        j = 0;
                                    }

                                    if (players[j].eliminated)
                                    {
                                        ++j;

                                        if (j > 3)
                                        {
                                            j = 0;
                                        }
                                    }
                                }
                            }
                        }

                        // After a loss, the card starts 300 units below dealCardPos.
                        if (players[prevTurn].youLose)
                        {
                            playerCardPos[players[j].environment + players[j].cardSelected] = new Vector2(dealCardPos.X, dealCardPos.Y + 300);
                        }
                        else
                        {
                            playerCardPos[players[j].environment + players[j].cardSelected] = dealCardPos;
                        }

                        // The card slot is the target's environment plus their cardSelected. It is
                        // stored so AnimateDealCard keeps moving the same card on later frames.
                        animateDealPlayerNum = players[j].environment + players[j].cardSelected;
                        dealCardPlayerIndex = j;
                        dealOnce = false;
                        break;
                    }
                }
                AnimateDealCard(endPos, cardDealSpeed, animateDealPlayerNum, dealCardPlayerIndex);
            }

            if (animateTempRise)
            {
                AnimateTempRise();
            }

            if (slidePitStickOff)
            {
                AnimateSlideStickOff();
            }

            if (slidePitStickTop)
            {
                AnimateSlideStickTop();
            }

            if (animateTempReset)
            {
                AnimateClearTemp();
            }
        }

        /// <summary>
        /// After a 60-frame pause, deals twelve card slots one at a time in the order 0, 3, 6, 9,
        /// 1, 4, 7, 10, 2, 5, 8, 11. Each card eases toward dealCardsTempPos, and its speed grows
        /// by 0.02 per frame. The four blocks test arrival on different axes: X falling for 0–2, Y
        /// falling for 3–8, and X rising for 9–11. The blocks are separate ifs, so after one card
        /// finishes the next can start in the same frame.
        /// </summary>
        private void AnimateDealCards()
        {
            waitTime++;

            if (waitTime > 60)
            {
                if (dealCardsIndex >= 0 && dealCardsIndex < 3)
                {
                    // If the seat at playPos is eliminated, its card is treated as already
                    // arrived: the sound plays and the deal moves on. playPos advances one seat
                    // per card, so it stays in step with the blocks.
                    if (playerCardPos[dealCardsIndex].X > dealCardsTempPos[dealCardsIndex].X && !players[playPos].eliminated)
                    {
                        dealCardSpeed += 0.02f;
                        playerCardPos[dealCardsIndex] += (dealCardsTempPos[dealCardsIndex] - playerCardPos[dealCardsIndex]) * dealCardSpeed;
                    }
                    else
                    {
                        ++playPos;

                        if (playPos > 3)
                        {
                            playPos = 0;
                        }

                        soundBank.PlayCue("carddeal");
                        dealCardSpeed = 0.02f;
                        // Adding 3 moves on to the next block. The speed is reset so every card
                        // starts slowly.
                        dealCardsIndex += 3;
                    }
                }
                if (dealCardsIndex >= 3 && dealCardsIndex < 6)
                {
                    if (playerCardPos[dealCardsIndex].Y > dealCardsTempPos[dealCardsIndex].Y && !players[playPos].eliminated)
                    {
                        dealCardSpeed += 0.02f;
                        playerCardPos[dealCardsIndex] += (dealCardsTempPos[dealCardsIndex] - playerCardPos[dealCardsIndex]) * dealCardSpeed;
                    }
                    else
                    {
                        ++playPos;

                        if (playPos > 3)
                        {
                            playPos = 0;
                        }

                        soundBank.PlayCue("carddeal");
                        dealCardSpeed = 0.02f;
                        dealCardsIndex += 3;
                    }
                }
                if (dealCardsIndex >= 6 && dealCardsIndex < 9)
                {
                    if (playerCardPos[dealCardsIndex].Y > dealCardsTempPos[dealCardsIndex].Y && !players[playPos].eliminated)
                    {
                        dealCardSpeed += 0.02f;
                        playerCardPos[dealCardsIndex] += (dealCardsTempPos[dealCardsIndex] - playerCardPos[dealCardsIndex]) * dealCardSpeed;
                    }
                    else
                    {
                        ++playPos;

                        if (playPos > 3)
                        {
                            playPos = 0;
                        }

                        soundBank.PlayCue("carddeal");
                        dealCardSpeed = 0.02f;
                        dealCardsIndex += 3;
                    }
                }
                if (dealCardsIndex >= 9 && dealCardsIndex < 12)
                {
                    if (playerCardPos[dealCardsIndex].X < dealCardsTempPos[dealCardsIndex].X && !players[playPos].eliminated)
                    {
                        dealCardSpeed += 0.02f;
                        playerCardPos[dealCardsIndex] += (dealCardsTempPos[dealCardsIndex] - playerCardPos[dealCardsIndex]) * dealCardSpeed;
                    }
                    else
                    {
                        ++playPos;

                        if (playPos > 3)
                        {
                            playPos = 0;
                        }

                        soundBank.PlayCue("carddeal");
                        dealCardSpeed = 0.02f;
                        dealCardsIndex += 3;

                        // Past slot 9, 10 or 11, adding 3 gives 12, 13 or 14. The values 12 and 13
                        // wrap to the next column (1 and 2). 14 means slot 11 was the last, so
                        // dealing ends, the counters reset and NewRound runs.
                        if (dealCardsIndex == 12)
                        {
                            dealCardsIndex = 1;
                        }
                        else if (dealCardsIndex == 13)
                        {
                            dealCardsIndex = 2;
                        }
                        else if (dealCardsIndex == 14)
                        {
                            animateDealCards = false;
                            dealCardSpeed = 0.02f;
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
        /// Gathers all twelve cards toward dealCardsTempPos, with the easing fraction growing by
        /// 0.02 per frame. During deckWaitTime 0 to 120 the deck also eases vertically toward
        /// dealCardsTempPos[0].Y, keeping its X.
        /// </summary>
        private void AnimateShuffleDeck()
        {
            dealCardSpeed += 0.02f;
            for (int i = 0; i < 12; i++)
            {
                playerCardPos[i] += (dealCardsTempPos[i] - playerCardPos[i]) * dealCardSpeed;
            }

            if (deckWaitTime <= 120)
            {
                deckPos += (new Vector2(deckPos.X, dealCardsTempPos[0].Y) - deckPos) * dealCardSpeed;
            }
            deckWaitTime++;
            if (deckWaitTime > 120)
            {
                // On frame 121 the speed is reset for the deck's second move.
                if (deckWaitTime == 121)
                {
                    dealCardSpeed = 0.02f;
                }
                // Once card 0 has reached its target Y, the deck eases toward tempDeckPos. When it
                // gets there, the deck jumps to (800, 740), the cards are reset, and dealing
                // starts along with the countdown.
                if (playerCardPos[0].Y >= dealCardsTempPos[0].Y)
                {
                    if (deckPos.Y <= tempDeckPos.Y)
                    {
                        deckPos = new Vector2(800, 740);
                        ResetCardsOnDeck();

                        dealCardSpeed = 0.02f;
                        animateReshuffle = false;
                        animateDealCards = true;

                        //play countdown sound
                        countDownActive = true;
                        countDownScaleUp = true;
                        playSoundOnce = false;
                        deckWaitTime = 0;
                    }
                    else
                    {
                        deckPos += (tempDeckPos - deckPos) * dealCardSpeed;
                    }
                }
            }
        }

        /// <summary>
        /// While portalTravel is set, eases both portal backgrounds toward their end positions,
        /// with a fraction that grows by 0.0015 per frame. Only portalBackOneLoc decides arrival.
        /// The sign of pixelDistance says which way it is moving: negative means X must fall to the
        /// end point, positive means it must rise. A pixelDistance of 0 ends the travel at once.
        /// The speed is reset on arrival.
        /// </summary>
        private void AnimateMoveBackground()
        {
            if (portalTravel)
            {
                if ((pixelDistance < 0 && Math.Round(portalBackOneLoc.X) > Math.Round(portalMoveEndPos.X)) || (pixelDistance > 0 && Math.Round(portalBackOneLoc.X) < Math.Round(portalMoveEndPos.X)))
                {
                    portalBackSpeed += 0.0015f;

                    portalBackOneLoc += (portalMoveEndPos - portalBackOneLoc) * portalBackSpeed;
                    portalBackTwoLoc += (portalMoveTwoEndPos - portalBackTwoLoc) * portalBackSpeed;
                }
                else
                {
                    portalBackSpeed = 0.0015f;
                    portalTravel = false;
                }
            }
        }

        /// <summary>
        /// Fades the ice overlay alpha by 5 per frame, which takes 51 frames between 0 and 255.
        /// Because 255 is a multiple of 5, the byte lands exactly on 255 or 0 and never wraps. The
        /// scrape sound plays once per fade-in and re-arms as soon as a fade-out call happens.
        /// </summary>
        private void AnimateIceOver(bool neg)
        {
            if (neg)
            {
                if (!playScrape)
                {
                    soundBank.PlayCue("icescrape");
                    playScrape = true;
                }
                if (iceOverTrans.A < 255)
                {
                    iceOverTrans.A += 5;
                }
                else
                {
                    iceOverTrans.A = 255;
                }
            }
            else
            {
                playScrape = false;
                if (iceOverTrans.A > 0)
                {
                    iceOverTrans.A -= 5;
                }
                else
                {
                    iceOverTrans.A = 0;
                }
            }
        }

        /// <summary>
        /// Picks the flame frame from totalTemp: 90–94 gives 0 and 95–99 gives 1. At 100 or more,
        /// "flameburst" plays the first time, then frame 2 is shown, frame 3 once flameTimer passes
        /// 10, and frame 4 once it passes 20. For example, a jump straight to 100 shows frame 2 on
        /// the first call, 3 on the 11th and 4 on the 21st. Below 90 the timer and frame reset, but
        /// overNinetyNine is not cleared here.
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
                if (!overNinetyNine)
                {
                    soundBank.PlayCue("flameburst");
                    overNinetyNine = true;
                }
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
        /// Shows each countdown number by growing countDownScale by 0.05 per frame to 1, holding,
        /// then shrinking it back to 0. countTimerIndex runs from 0 to 5, which covers five numbers
        /// and the bell. Once index 5 has fully grown, the countdown switches off and
        /// countDownScaleUp is re-armed for next time.
        /// </summary>
        private void AnimateCountDown()
        {
            if (countDownActive)
            {
                if (countDownScaleUp)
                {
                    // each number is called once, as it starts to grow
                    if (countDownScale <= 0)
                    {
                        if (countTimerIndex == 0)
                        {
                            soundBank.PlayCue("five");
                        }
                        else if (countTimerIndex == 1)
                        {
                            soundBank.PlayCue("four");
                        }
                        else if (countTimerIndex == 2)
                        {
                            soundBank.PlayCue("three");
                        }
                        else if (countTimerIndex == 3)
                        {
                            soundBank.PlayCue("two");
                        }
                        else if (countTimerIndex == 4)
                        {
                            soundBank.PlayCue("one");
                        }
                        else if (countTimerIndex == 5)
                        {
                            soundBank.PlayCue("bellring");
                        }
                    }

                    // When the number is fully grown, the method stops growing it and switches to
                    // the hold-and-shrink phase, unless this was the bell.
                    if (countDownScale < 1)
                    {
                        countDownScale += 0.05f;
                    }
                    else
                    {
                        countDownScaleUp = false;

                        if (countTimerIndex >= 5)
                        {
                            countDownActive = false;
                            countDownScaleUp = true;
                        }
                    }
                }
                else
                {
                    // The hold length depends on how many players are not eliminated: 4 gives 40
                    // frames, 3 gives 25 and 2 gives 5. Any other count gives 0, so shrinking
                    // starts at once. countTimer keeps counting while the number shrinks.
                    countTimer++;
                    int numOfPlayers = 0;
                    int timeToNextNum = 0;
                    for (int i = 0; i < players.Count(); i++)
                    {
                        if (!players[i].eliminated)
                        {
                            numOfPlayers++;
                        }
                    }

                    if (numOfPlayers == 4)
                    {
                        timeToNextNum = 40;
                    }
                    else if (numOfPlayers == 3)
                    {
                        timeToNextNum = 25;
                    }
                    else if (numOfPlayers == 2)
                    {
                        timeToNextNum = 5;
                    }

                    if (countTimer >= timeToNextNum)
                    {
                        if (countDownScale > 0)
                        {
                            countDownScale -= 0.05f;
                        }
                        else
                        {
                            // When the number has shrunk away, the timer resets and the next index
                            // is grown, which plays its cue on that first frame.
                            countTimer = 0;
                            countDownScaleUp = true;
                            countTimerIndex++;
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
        /// Clears the temperature readout. tempScale falls by 0.5 per frame, so from 1 it reaches 0
        /// in two frames, and totalTemp is zeroed while the readout is hidden. It then grows back
        /// in two frames. The phase is chosen by tempScaleDown, the opposite of AnimateTempRise's
        /// convention, so this method expects tempScaleDown to be false when it starts.
        /// </summary>
        private void AnimateClearTemp()
        {
            if (!tempScaleDown)
            {
                if (tempScale > 0)
                {
                    tempScale -= 0.5f;
                }
                else
                {
                    tempScaleDown = true;
                    totalTemp = 0;
                }
            }
            else
            {
                if (tempScale < 1)
                {
                    tempScale += 0.5f;
                }
                else
                {
                    // Starts AnimateMoveBackground toward the end points set in
                    // AnimateSlideStickTop. A pixelDistance of 1 makes that method wait for X to
                    // rise to the end point. tempScaleDown is left false for the next user.
                    portalTravel = true;
                    pixelDistance = 1;
                    animateTempReset = false;
                    tempScaleDown = false;
                }
            }
        }
    }
}
