/*
 * Renders one frame of the four-seat card table in a single sprite batch sorted by layer depth, so
 * which sprite ends up on top depends on each call's depth argument and not on the order of the
 * calls. The scenery, temperature gauge, player banners, turn arrows and turn-timer hands come
 * first. Two passes then go over every shown hand: the first draws glows, tints and face-up cards,
 * and the second draws playingCards[12] over the same slots. The played top card with its flames,
 * each seat's pit sticks, the winner banner and the countdown, coffee-cup, pause and control
 * overlays follow. Everything is read from members of the partial class, and a few of them, such
 * as cardRotation, cardScale, cardTintLoc, dontDrawSelected and gamertagFontStart, are also
 * written here and keep their last values into later code and frames.
 */
using System;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace LanvaVik
{
    partial class MultiplayScreen
    {
        /// <summary>
        /// Call this outside any open Begin/End pair on the given batch, because it opens and
        /// closes its own.
        /// </summary>
        public void Draw(GameTime gameTime, SpriteBatch spriteBatch)
        {
            // BackToFront with AlphaBlend holds every sprite until End and then sorts them by
            // layer depth, with 1 furthest back and 0 in front. Each depth below is therefore
            // chosen against its neighbours: the background at 0.95 lies behind the deck at 0.81
            // and in front of the portal backdrops at 1.
            spriteBatch.Begin(SpriteSortMode.BackToFront, BlendState.AlphaBlend);
            // drawLayer holds the current depth and is reassigned before each group, so moving a
            // group forward or back means changing only its assignment.
            float drawLayer = 0.95f;

            spriteBatch.Draw(background, backgroundLoc, null, Color.White, 0f, backgroundOrigin,
                1f, SpriteEffects.None, drawLayer);

            // Both ground-block rows share the background depth. Each row's textures and locations
            // are walked with the same index, so groundBlockLoc[n] needs at least as many entries
            // as groundBlocks[n].
            for (int i = 0; i < groundBlocks[0].Count(); i++)
            {
                spriteBatch.Draw(groundBlocks[0][i], groundBlockLoc[0][i], null, Color.White, 0f, groundOrigin,
                    1f, SpriteEffects.None, drawLayer);
            }

            for (int i = 0; i < groundBlocks[1].Count(); i++)
            {
                spriteBatch.Draw(groundBlocks[1][i], groundBlockLoc[1][i], null, Color.White, 0f, groundOrigin,
                    1f, SpriteEffects.None, drawLayer);
            }
            
            // The top ring at 0.79 sits in front of both the deck at 0.81 and the temperature
            // gauge at 0.8.
            drawLayer = 0.79f;
            spriteBatch.Draw(topRing, topRingLoc, null, Color.White, 0f, topRingOrigin,
                1f, SpriteEffects.None, drawLayer);

            drawLayer = 0.97f;
            // Water tiles start at 0.97, just behind the ice overlay at 0.96, and each later tile
            // goes 0.02 further back: the first tile is at 0.97 and the second at 0.99. waterPos
            // and waterRot are indexed in step with water.
            for (int i = 0; i < water.Count(); i++)
            {
                spriteBatch.Draw(water[i], waterPos[i], null, Color.White, waterRot[i], waterOrigin,
                    1f, SpriteEffects.None, drawLayer);

                drawLayer += 0.02f;
            }

            // Both portal backdrops use depth 1, the back of the range, so every other sprite
            // covers them.
            drawLayer = 1f;
            spriteBatch.Draw(portalBackdrop[0], portalBackOneLoc, null, Color.White, 0f, portalBackOrigin,
                1f, SpriteEffects.None, drawLayer);
            spriteBatch.Draw(portalBackdrop[1], portalBackTwoLoc, null, Color.White, 0f, portalBackOrigin,
                1f, SpriteEffects.None, drawLayer);

            // The ice overlay is tinted with iceOverTrans instead of white, so under AlphaBlend
            // that colour's alpha controls how strongly it shows over the water behind it.
            drawLayer = 0.96f;
            spriteBatch.Draw(iceOver, iceOverLoc, null, iceOverTrans, 0f, iceOverOrigin,
                1f, SpriteEffects.None, drawLayer);
            
            // The deck uses 0.81, the same depth given to the selected card in each hand below.
            drawLayer = 0.81f;
            spriteBatch.Draw(cardDeck, deckPos, null, Color.White, 0f, deckOrigin,
                1f, SpriteEffects.None, drawLayer);

            drawLayer = 0.8f;
            // A non-negative totalTemp indexes temperatures directly. A negative one is made
            // positive and shifted by 110, so -5 selects temperatures[115] while 20 selects
            // temperatures[20]. The array must hold an entry for every reading that can occur on
            // either side of zero.
            if (totalTemp < 0)
            {
                int tempPos = Math.Abs(totalTemp);
                tempPos += 110;

                spriteBatch.Draw(temperatures[tempPos], tempLoc, null, Color.White, 0f, tempOrigin,
                    tempScale, SpriteEffects.None, drawLayer);
            }
            else
            {
                spriteBatch.Draw(temperatures[totalTemp], tempLoc, null, Color.White, 0f, tempOrigin,
                    tempScale, SpriteEffects.None, drawLayer);
            }

            drawLayer = 0.94f;
            // Each banner i also draws players[i]'s gamertag, so there can be no more banners than
            // players. The tag goes at depth 0.01, in front of nearly everything, using the origin
            // for index i.
            for(int i = 0; i < banners.Count(); i++)
            {
                spriteBatch.Draw(banners[i], bannerPos[i], null, Color.White, 0f, bannerOrigin,
                    1f, SpriteEffects.None, drawLayer);

                // The tag's position comes from gamertagFontStart, not from i. The counter steps
                // once per banner and wraps from 3 to 0, and as a class member it survives between
                // frames. With four banners it is back at its starting value by the end of each
                // frame, so the tags keep their spots; starting at 2, banners 0 to 3 take
                // positions 2, 3, 0 and 1.
                spriteBatch.DrawString(gamertagFont, players[i].gamerTag, gamertagFontPos[gamertagFontStart],
                    new Color(234, 229, 187), 0f, gamertagFontOrg[i], 1f, SpriteEffects.None, 0.01f);

                gamertagFontStart++;

                if (gamertagFontStart > 3)
                    gamertagFontStart = 0;
            }

            drawLayer = 0.94f;
            // Only the arrow image depends on play direction; both choices share position,
            // rotation, scale and depth 0.94.
            if (clockwisePlay)
            {
                spriteBatch.Draw(arrowsClockwise, arrowLoc, null, Color.White, arrowRot, arrowOrigin,
                    arrowScale, SpriteEffects.None, drawLayer);
            }
            else
            {
                spriteBatch.Draw(arrowsCounter, arrowLoc, null, Color.White, arrowRot, arrowOrigin,
                    arrowScale, SpriteEffects.None, drawLayer);
            }

            drawLayer = 0.80f;

            // The hand image steps one frame every 60 units of turnTimer, so 130 falls in the
            // third band and draws hands[2]. From 300 on, the frame depends on handShakeStatus
            // instead.
            if (turnTimer < 60)
            {
                // 0
                spriteBatch.Draw(hands[0], handsPos, null, Color.White, handsRot, handsOrigin,
                    1f, SpriteEffects.None, drawLayer);
            }
            else if (turnTimer < 120)
            {
                // 1
                spriteBatch.Draw(hands[1], handsPos, null, Color.White, handsRot, handsOrigin,
                    1f, SpriteEffects.None, drawLayer);
            }
            else if (turnTimer < 180)
            {
                // 2
                spriteBatch.Draw(hands[2], handsPos, null, Color.White, handsRot, handsOrigin,
                    1f, SpriteEffects.None, drawLayer);
            }
            else if (turnTimer < 240)
            {
                // 3
                spriteBatch.Draw(hands[3], handsPos, null, Color.White, handsRot, handsOrigin,
                    1f, SpriteEffects.None, drawLayer);
            }
            else if (turnTimer < 300)
            {
                // 4
                spriteBatch.Draw(hands[4], handsPos, null, Color.White, handsRot, handsOrigin,
                    1f, SpriteEffects.None, drawLayer);
            }
            else if (turnTimer >= 300)
            {
                // At 300 or more, status 1 reuses the last countdown frame hands[4], status 2
                // draws hands[5], and any other value, including 0, draws hands[6].
                if (handShakeStatus == 1)
                {
                    // Shake Hands
                    spriteBatch.Draw(hands[4], handsPos, null, Color.White, handsRot, handsOrigin,
                        1f, SpriteEffects.None, drawLayer);
                }
                else if (handShakeStatus == 2)
                {
                    // Girl Hands
                    spriteBatch.Draw(hands[5], handsPos, null, Color.White, handsRot, handsOrigin,
                        1f, SpriteEffects.None, drawLayer);
                }
                else
                {
                    // Chest Bump
                    spriteBatch.Draw(hands[6], handsPos, null, Color.White, handsRot, handsOrigin,
                        1f, SpriteEffects.None, drawLayer);
                }
            }

            // First pass over the hands. A seat's cards are shown only when its showCards flag is
            // set, the control screen is closed and no seat is paused, so a single paused player
            // hides every hand. The second pass below uses the same test.
            for (int i = 0; i < 4; i++)
                if (showCards[i] && !isControlScreen && !isPaused[0] && !isPaused[1] && !isPaused[2] && !isPaused[3])
                {
                    // cards indexes the seat's playerCards and advances once per slot, staying in
                    // step with position, so it runs 0, 1, 2.
                    int cards = 0;
                    // positionalLayer is declared outside the slot loop, so a slot whose
                    // environment matches neither branch below keeps the previous slot's depth.
                    float positionalLayer = 0f;
                    // environment is the seat's first slot among the card positions (0, 3, 6 or
                    // 9), and the loop visits that slot and the next two. Environment 6, for
                    // example, covers playerCardPos[6], [7] and [8].
                    int position = players[i].environment;

                    while (position < (players[i].environment + 3))
                    {
                        // cardSelected is the 0-based hand index, compared against cards further
                        // down. For seats 0 and 9 the selected slot is that index plus the seat's
                        // offset, and testing both cardSelected and cardSelected + 9 serves both
                        // seats, since only one of the two can fall inside a seat's three slots.
                        if (players[i].environment == 0 || players[i].environment == 9)
                        {
                            if (position == players[i].cardSelected ||
                                position == (players[i].cardSelected + 9))
                            {
                                // The selected card is drawn at full scale at 0.81, in front of
                                // the unselected cards at 0.9 or 0.94.
                                positionalLayer = 0.81f;
                                cardScale = 1f;

                                // If this seat played last turn and both the card-off and
                                // card-played animations are running, dontDrawSelected is set,
                                // which skips this slot's glow and face-up card. A prevTurn of -1
                                // skips the check. For the last-turn seat with those two
                                // animations not both running, the flag keeps whatever value it
                                // already had.
                                if (prevTurn != -1 && players[prevTurn] == players[i])
                                {
                                    if (animateCardOff && animateCardPlayed)
                                        dontDrawSelected = true;
                                }
                                else
                                {
                                    dontDrawSelected = false;
                                }

                                // && binds tighter than ||, so this reads (not eliminated and not
                                // hidden and not dealing) or reshuffling. A reshuffle therefore
                                // draws the glow even for an eliminated seat or a hidden
                                // selection.
                                if (!players[i].eliminated && !dontDrawSelected && !animateDealCards ||
                                    animateReshuffle)
                                {
                                    cardRotation = 0f;
                                    // The glow sits at 0.82, one step behind the card at 0.81, so
                                    // it shows only around the card's edges.
                                    spriteBatch.Draw(cardGlow, playerCardPos[position], null,
                                        Color.White, cardRotation, cardOrigin, cardScale,
                                        SpriteEffects.None, positionalLayer + 0.01f);
                                }
                            }
                            else
                            {
                                // Unselected slots always clear the hide flag, so it suppresses
                                // only the selected slot it was set for.
                                dontDrawSelected = false;
                                
                                cardTintLoc = playerCardPos[position];

                                // The middle slot (1 for seat 0, 10 for seat 9) gets depth 0.9, in
                                // front of the two outer slots at 0.94, so it overlaps its
                                // neighbours. All unselected cards use 0.9 scale.
                                if (position == 1 || position == 10)
                                {
                                    positionalLayer = 0.9f;
                                    cardScale = 0.9f;
                                }
                                else
                                {
                                    positionalLayer = 0.94f;
                                    cardScale = 0.9f;
                                }

                                // The tint appears only when nothing is being dealt or reshuffled
                                // and cardSelectAllow[i] is set. It is drawn 0.01 below the card's
                                // depth, so it lies on top of the card: 0.89 over a middle card at
                                // 0.9.
                                if (!players[i].eliminated && !dontDrawSelected && !animateDealCards &&
                                    !animateReshuffle && cardSelectAllow[i])
                                {
                                    cardRotation = 0f;
                                    spriteBatch.Draw(cardTint, cardTintLoc, null,
                                        Color.White, 0f, cardTintOrigin, 0.9f,
                                        SpriteEffects.None, positionalLayer - 0.01f);
                                } 
                            }
                        }
                        else if (players[i].environment == 3 || players[i].environment == 6)
                        {
                            // Seats 3 and 6 work the same way with offsets 3 and 6. With
                            // cardSelected 1, seat 6 marks slot 7 (6 + 1), while 1 + 3 = 4 lies
                            // outside slots 6 to 8 and never matches there.
                            if (position == (players[i].cardSelected + 3) ||
                                position == (players[i].cardSelected + 6))
                            {
                                positionalLayer = 0.81f;
                                cardScale = 1f;

                                if (prevTurn != -1 && players[prevTurn] == players[i])
                                {
                                    if (animateCardOff && animateCardPlayed)
                                        dontDrawSelected = true;
                                }
                                else
                                {
                                    dontDrawSelected = false;
                                }

                                // Same precedence as the seat 0 and 9 branch: a reshuffle alone is
                                // enough to draw the glow.
                                if (!players[i].eliminated && !dontDrawSelected && !animateDealCards ||
                                    animateReshuffle)
                                {
                                    cardRotation = 0f;
                                    spriteBatch.Draw(cardGlow, playerCardPos[position], null,
                                        Color.White, cardRotation, cardOrigin, cardScale,
                                        SpriteEffects.None, positionalLayer + 0.01f);
                                }
                            }
                            else
                            {
                                dontDrawSelected = false;

                                cardTintLoc = playerCardPos[position];

                                // For these seats the middle slots are 4 and 7; they get the
                                // nearer depth 0.9.
                                if (position == 4 || position == 7)
                                {
                                    positionalLayer = 0.9f;
                                    cardScale = 0.9f;
                                }
                                else
                                {
                                    positionalLayer = 0.94f;
                                    cardScale = 0.9f;
                                }

                                if (!players[i].eliminated && !dontDrawSelected && !animateDealCards &&
                                    !animateReshuffle && cardSelectAllow[i])
                                {
                                    cardRotation = 0f;
                                    spriteBatch.Draw(cardTint, cardTintLoc, null,
                                        Color.White, 0f, cardTintOrigin, 0.9f,
                                        SpriteEffects.None, positionalLayer - 0.01f);
                                }
                            }
                        }

                        // The face-up draw uses the glow's condition, again with reshuffling
                        // overriding the other three tests. When it fails, the else branch runs
                        // instead.
                        if (!players[i].eliminated && !dontDrawSelected && !animateDealCards ||
                                    animateReshuffle)
                        {
                            cardRotation = 0f;

                            // The card value picks the texture. Values 1 to 9 and 12 use
                            // playingCards[value - 1], while 10 and 11 are swapped: value 10 uses
                            // playingCards[10] and value 11 uses playingCards[9]. A value outside
                            // 1 to 12 matches no case and draws nothing, though cards still
                            // advances. Every face-up card is shifted from its slot by
                            // selectCardOffset.
                            switch (players[i].playerCards[cards])
                            {
                                case 1:
                                    {
                                        // A value-1 card that is the selected one, with
                                        // oneElevenChoice set, draws oneElevenAlts[0] when
                                        // oneCardSelect is set and oneElevenAlts[1] otherwise.
                                        // Every other value-1 card draws playingCards[0].
                                        if (cards == players[i].cardSelected)
                                        {
                                            if (players[i].oneElevenChoice)
                                            {
                                                if (players[i].oneCardSelect)
                                                {
                                                    spriteBatch.Draw(oneElevenAlts[0], playerCardPos[position] +
                                                        selectCardOffset, null, Color.White, cardRotation, cardOrigin, cardScale,
                                                        SpriteEffects.None, positionalLayer);
                                                }
                                                else
                                                {
                                                    spriteBatch.Draw(oneElevenAlts[1], playerCardPos[position] +
                                                        selectCardOffset, null, Color.White, cardRotation, cardOrigin, cardScale,
                                                        SpriteEffects.None, positionalLayer);
                                                }
                                            }
                                            else
                                            {
                                                spriteBatch.Draw(playingCards[0], playerCardPos[position] +
                                                        selectCardOffset, null, Color.White, cardRotation, cardOrigin, cardScale,
                                                        SpriteEffects.None, positionalLayer);
                                            }
                                        }
                                        else
                                        {
                                            spriteBatch.Draw(playingCards[0], playerCardPos[position] +
                                                        selectCardOffset, null, Color.White, cardRotation, cardOrigin, cardScale,
                                                        SpriteEffects.None, positionalLayer);
                                        }

                                        // Once cardPlayed is set and the seat has oneElevenChoice,
                                        // oneElevenAlts[2] or [3] (chosen by oneCardSelect) is
                                        // drawn at the same spot and depth as the face. This
                                        // applies to every value-1 card in the hand, not only the
                                        // selected one.
                                        if (cardPlayed && players[i].oneElevenChoice)
                                        {
                                            if (players[i].oneCardSelect)
                                                {
                                                    spriteBatch.Draw(oneElevenAlts[2], playerCardPos[position] +
                                                        selectCardOffset, null, Color.White, cardRotation, cardOrigin, cardScale,
                                                        SpriteEffects.None, positionalLayer);
                                                }
                                                else
                                                {
                                                    spriteBatch.Draw(oneElevenAlts[3], playerCardPos[position] +
                                                        selectCardOffset, null, Color.White, cardRotation, cardOrigin, cardScale,
                                                        SpriteEffects.None, positionalLayer);
                                                }
                                        }
                                        break;
                                    }
                                case 2:
                                    {
                                        spriteBatch.Draw(playingCards[1], playerCardPos[position] +
                                                        selectCardOffset, null, Color.White, cardRotation, cardOrigin, cardScale,
                                                        SpriteEffects.None, positionalLayer);
                                        break;
                                    }
                                case 3:
                                    {
                                        spriteBatch.Draw(playingCards[2], playerCardPos[position] +
                                                        selectCardOffset, null, Color.White, cardRotation, cardOrigin, cardScale,
                                                        SpriteEffects.None, positionalLayer);
                                        break;
                                    }
                                case 4:
                                    {
                                        spriteBatch.Draw(playingCards[3], playerCardPos[position] +
                                                        selectCardOffset, null, Color.White, cardRotation, cardOrigin, cardScale,
                                                        SpriteEffects.None, positionalLayer);
                                        break;
                                    }
                                case 5:
                                    {
                                        spriteBatch.Draw(playingCards[4], playerCardPos[position] +
                                                        selectCardOffset, null, Color.White, cardRotation, cardOrigin, cardScale,
                                                        SpriteEffects.None, positionalLayer);
                                        break;
                                    }
                                case 6:
                                    {
                                        spriteBatch.Draw(playingCards[5], playerCardPos[position] +
                                                        selectCardOffset, null, Color.White, cardRotation, cardOrigin, cardScale,
                                                        SpriteEffects.None, positionalLayer);
                                        break;
                                    }
                                case 7:
                                    {
                                        spriteBatch.Draw(playingCards[6], playerCardPos[position] +
                                                        selectCardOffset, null, Color.White, cardRotation, cardOrigin, cardScale,
                                                        SpriteEffects.None, positionalLayer);
                                        break;
                                    }
                                case 8:
                                    {
                                        spriteBatch.Draw(playingCards[7], playerCardPos[position] +
                                                        selectCardOffset, null, Color.White, cardRotation, cardOrigin, cardScale,
                                                        SpriteEffects.None, positionalLayer);
                                        break;
                                    }
                                case 9:
                                    {
                                        spriteBatch.Draw(playingCards[8], playerCardPos[position] +
                                                        selectCardOffset, null, Color.White, cardRotation, cardOrigin, cardScale,
                                                        SpriteEffects.None, positionalLayer);
                                        break;
                                    }
                                case 11:
                                    {
                                        spriteBatch.Draw(playingCards[9], playerCardPos[position] +
                                                        selectCardOffset, null, Color.White, cardRotation, cardOrigin, cardScale,
                                                        SpriteEffects.None, positionalLayer);
                                        break;
                                    }
                                case 10:
                                    {
                                        spriteBatch.Draw(playingCards[10], playerCardPos[position] +
                                                        selectCardOffset, null, Color.White, cardRotation, cardOrigin, cardScale,
                                                        SpriteEffects.None, positionalLayer);
                                        break;
                                    }
                                case 12:
                                    {
                                        spriteBatch.Draw(playingCards[11], playerCardPos[position] +
                                                        selectCardOffset, null, Color.White, cardRotation, cardOrigin, cardScale,
                                                        SpriteEffects.None, positionalLayer);
                                        break;
                                    }
                            }
                            // Advancing cards after each face means the next slot reads the next
                            // hand entry.
                            cards++;
                        }
                        else
                        {
                            if (!players[i].eliminated && !dontDrawSelected && !animateDealCards &&
                                    !animateReshuffle)
                            {
                                positionalLayer = 0.78f;

                                if (!animateDealCards && !animateReshuffle)
                                {
                                    cardRotation = MathHelper.ToRadians(-10f);
                                    
                                    spriteBatch.Draw(cardGlow, playerCardPos[position], null,
                                        Color.White, cardRotation, cardOrigin, cardScale,
                                        SpriteEffects.None, positionalLayer + 0.01f);
                                }

                                if (animateDealCards || animateReshuffle)
                                {
                                    if (playerCardPos[position] == new Vector2(deckPos.X - 10f, deckPos.Y - 10f))
                                    {
                                        cardRotation = MathHelper.ToRadians(-12f);
                                    }
                                    else
                                    {
                                        cardRotation = 0f;
                                    }

                                    cardScale = 1f;
                                }

                                spriteBatch.Draw(playingCards[12], playerCardPos[position], null,
                                    Color.White, cardRotation, cardOrigin, cardScale,
                                    SpriteEffects.None, positionalLayer);
                            }

                            // Rotation goes back to 0 so the next slot starts unrotated. cards
                            // still advances here, so the hand index keeps pace with position even
                            // when nothing was drawn.
                            cardRotation = 0f;

                            cards++;
                        }

                        // The loop ends after the seat's third slot, environment + 2.
                        position++;
                    }
                } 

                // Second pass, under the same visibility test. It recomputes each slot's depth and
                // scale the way the first pass does, then draws playingCards[12] at the bare slot
                // position, without selectCardOffset, for every seat that is not eliminated.
                for (int i = 0; i < 4; i++)
                    if (showCards[i] && !isControlScreen && !isPaused[0] && !isPaused[1] 
                        && !isPaused[2] && !isPaused[3])
                    {
                        int position = players[i].environment;

                        while (position < (players[i].environment + 3))
                        {
                            // This is declared inside the loop, so each slot starts at depth 0. An
                            // environment other than 0, 3, 6 or 9 leaves the image at the front
                            // depth unless dealing or reshuffling sets it further down.
                            float positionalLayer = 0f;
                            if (players[i].environment == 0 || players[i].environment == 9)
                            {
                                // Same selected-slot test as the first pass: cardSelected plus the
                                // seat offset.
                                if (position == players[i].cardSelected ||
                                    position == (players[i].cardSelected + 9))
                                {
                                    positionalLayer = 0.81f;
                                    cardScale = 1f;

                                    // While animateDealCard (a separate flag from
                                    // animateDealCards) is set and this seat played last turn, its
                                    // selected slot moves to 0.78, in front of the deck and the
                                    // gauge.
                                    if (animateDealCard == true && players[prevTurn] == players[i])
                                    {
                                        positionalLayer = 0.78f;
                                        cardRotation = MathHelper.ToRadians(-10f);
                                    }
                                    else
                                    {
                                        cardRotation = 0f;
                                    }

                                    // Same precedence as before. The glow is drawn again 0.01
                                    // behind this pass's depth, so it lands at 0.79 when the slot
                                    // was moved to 0.78.
                                    if (!players[i].eliminated && !dontDrawSelected && 
                                        !animateDealCards || animateReshuffle)
                                    {
                                        cardRotation = 0f;
                                        spriteBatch.Draw(cardGlow, playerCardPos[position], null,
                                            Color.White, cardRotation, cardOrigin, cardScale,
                                            SpriteEffects.None, positionalLayer + 0.01f);
                                    }
                                }
                                else
                                {
                                    // Unselected slots get the same middle and outer depths and
                                    // 0.9 scale as in the first pass.
                                    cardRotation = 0f;

                                    if (position == 1 || position == 10)
                                    {
                                        positionalLayer = 0.9f;
                                        cardScale = 0.9f;
                                    }
                                    else
                                    {
                                        positionalLayer = 0.94f;
                                        cardScale = 0.9f;
                                    }
                                }
                            }
                            else if (players[i].environment == 3 || players[i].environment == 6)
                            {
                                if (position == (players[i].cardSelected + 3) ||
                                    position == (players[i].cardSelected + 6))
                                {
                                    positionalLayer = 0.81f;
                                    cardScale = 1f;

                                    if (animateDealCard == true && players[prevTurn] == players[i])
                                    {
                                        positionalLayer = 0.78f;
                                        cardRotation = MathHelper.ToRadians(-10f);
                                    }
                                    else
                                    {
                                        cardRotation = 0f;
                                    }

                                    if (!players[i].eliminated && !dontDrawSelected && 
                                        !animateDealCards || animateReshuffle)
                                    {
                                        cardRotation = 0f;
                                        spriteBatch.Draw(cardGlow, playerCardPos[position], null,
                                            Color.White, cardRotation, cardOrigin, cardScale,
                                            SpriteEffects.None, positionalLayer + 0.01f);
                                    }
                                }
                                else
                                {
                                    cardRotation = 0f;

                                    if (position == 4 || position == 7)
                                    {
                                        positionalLayer = 0.9f;
                                        cardScale = 0.9f;
                                    }
                                    else
                                    {
                                        positionalLayer = 0.94f;
                                        cardScale = 0.9f;
                                    }
                                }
                            }

                        // Eliminated seats get no image in this pass; a coffee cup is drawn for
                        // them further down instead.
                        if (!players[i].eliminated)
                        {
                            cardRotation = 0f;

                            // While dealing or reshuffling, this pass replaces the depth and scale
                            // worked out above, with 0.9 as the default scale.
                            if (animateDealCards || animateReshuffle)
                            {
                                // A slot whose position still equals the deck position moved by
                                // (-10, -10) is tilted -12 degrees; every other slot is drawn
                                // unrotated.
                                if (playerCardPos[position] == new Vector2(deckPos.X - 10f, deckPos.Y - 10f))
                                {
                                    cardRotation = MathHelper.ToRadians(-12f);
                                }
                                else
                                {
                                    cardRotation = 0f;
                                }

                                // Depth falls with the slot's place in its seat: first 0.78,
                                // middle 0.77, last 0.76. Later cards therefore lie over earlier
                                // ones; slot 5, the last of seat 3, at 0.76 covers slot 3 at 0.78.
                                if (position == 0 || position == 3 || position == 6
                                    || position == 9)
                                {
                                    positionalLayer = 0.78f;
                                }
                                else if (position == 1 || position == 4 || position == 7
                                    || position == 10)
                                {
                                    positionalLayer = 0.77f;
                                }
                                else
                                {
                                    positionalLayer = 0.76f;
                                }

                                cardScale = 0.9f;
                            }
                            
                            // Dealing draws these images at full scale, overriding the 0.9 set
                            // just above; a reshuffle alone keeps 0.9.
                            if (animateDealCards)
                            {
                                cardScale = 1f;
                            }

                            // With no animation running, the image uses the depth and scale from
                            // the seat branches. The selected slot's image therefore sits at 0.81,
                            // the same depth as that slot's face-up card, which was drawn
                            // selectCardOffset away.
                            spriteBatch.Draw(playingCards[12], playerCardPos[position], null,
                                Color.White, cardRotation, cardOrigin, cardScale,
                                SpriteEffects.None, positionalLayer);
                        }                            

                            position++;
                        }
                    }
                
                // Flames and the top card share base depth 0.98. The flames use 0.979, which puts
                // them just in front of the card.
                drawLayer = 0.98f;

                // Flames appear only at a total temperature of 90 or more while animateFlames is
                // set. A top card of value 9 gets skipFlame with its own origin; any other value
                // gets the frame flames[whichFlame].
                if (totalTemp >= 90)
                {
                    if (animateFlames)
                    {
                        if (topCardPlayed == 9)
                        {
                            spriteBatch.Draw(skipFlame, topCardDrawPos, null, Color.White, topCardRot, skipFlameOrigin,
                                1f, SpriteEffects.None, drawLayer - 0.001f);
                        }
                            
                        else
                        {
                            spriteBatch.Draw(flames[whichFlame], topCardDrawPos, null, Color.White, topCardRot, flamesOrigin,
                                1f, SpriteEffects.None, drawLayer - 0.001f);
                        }
                            
                    }
                }

                // The top card uses the hand's value-to-texture mapping, with 10 and 11 swapped,
                // except in two cases. Value 1 uses oneElevenAlts[2] or [3] depending on
                // topCardIsOne, and value 9 uses anchorSkipCard, unrotated and with anchorOrigin.
                // Any other value draws no top card.
                if (topCardPlayed == 1)
                {
                    if (topCardIsOne)
                    {
                        spriteBatch.Draw(oneElevenAlts[2], topCardDrawPos, null, 
                            Color.White, topCardRot, topCardOrigin, topCardScale,
                            SpriteEffects.None, drawLayer);
                    }
                    else
                    {
                        spriteBatch.Draw(oneElevenAlts[3], topCardDrawPos, null,
                            Color.White, topCardRot, topCardOrigin, topCardScale,
                            SpriteEffects.None, drawLayer);   
                    }
                }
                else if (topCardPlayed == 2)
                {
                    spriteBatch.Draw(playingCards[1], topCardDrawPos, null,
                                Color.White, topCardRot, topCardOrigin, topCardScale,
                                SpriteEffects.None, drawLayer);
                }
                else if (topCardPlayed == 3)
                {
                    spriteBatch.Draw(playingCards[2], topCardDrawPos, null,
                                Color.White, topCardRot, topCardOrigin, topCardScale,
                                SpriteEffects.None, drawLayer);  
                }

                if (topCardPlayed == 4)
                {
                    spriteBatch.Draw(playingCards[3], topCardDrawPos, null,
                                Color.White, topCardRot, topCardOrigin, topCardScale,
                                SpriteEffects.None, drawLayer);
                }
                else if (topCardPlayed == 5)
                {
                    spriteBatch.Draw(playingCards[4], topCardDrawPos, null,
                                Color.White, topCardRot, topCardOrigin, topCardScale,
                                SpriteEffects.None, drawLayer);
                }
                else if (topCardPlayed == 6)
                {
                    spriteBatch.Draw(playingCards[5], topCardDrawPos, null,
                                Color.White, topCardRot, topCardOrigin, topCardScale,
                                SpriteEffects.None, drawLayer);
                }
                else if (topCardPlayed == 7)
                {
                    spriteBatch.Draw(playingCards[6], topCardDrawPos, null,
                                Color.White, topCardRot, topCardOrigin, topCardScale,
                                SpriteEffects.None, drawLayer);
                }
                else if (topCardPlayed == 8)
                {
                    spriteBatch.Draw(playingCards[7], topCardDrawPos, null,
                                Color.White, topCardRot, topCardOrigin, topCardScale,
                                SpriteEffects.None, drawLayer);
                }
                else if (topCardPlayed == 9)
                {
                    spriteBatch.Draw(anchorSkipCard, topCardDrawPos, null,
                                Color.White, 0f, anchorOrigin, topCardScale,
                                SpriteEffects.None, drawLayer);
                }
                else if (topCardPlayed == 11)
                {
                    spriteBatch.Draw(playingCards[9], topCardDrawPos, null,
                                Color.White, topCardRot, topCardOrigin, topCardScale,
                                SpriteEffects.None, drawLayer);
                }
                else if (topCardPlayed == 10)
                {
                    spriteBatch.Draw(playingCards[10], topCardDrawPos, null,
                                Color.White, topCardRot, topCardOrigin, topCardScale,
                                SpriteEffects.None, drawLayer);
                }
                else if (topCardPlayed == 12)
                {
                    spriteBatch.Draw(playingCards[11], topCardDrawPos, null,
                                Color.White, topCardRot, topCardOrigin, topCardScale,
                                SpriteEffects.None, drawLayer);
                }
                
                // Each of the four players draws lanvaVikBars sticks, plus one more while youLose
                // is set, using that player's own texture pitSticks[i] at depth 0.9.
                for (int i = 0; i < 4; i++)
                {
                    int barsToDraw = players[i].lanvaVikBars;
                    if (players[i].youLose)
                    {
                        barsToDraw += 1;
                    }

                    for (int j = 0; j < barsToDraw; j++)
                    {
                        int stickIndex;

                        // The stick slot is the bar number plus the seat offset: 0, 3, 6, or 9 for
                        // any other environment. That gives each seat three slots in pitStickLoc;
                        // a seat-6 player with two bars uses pitStickLoc[6] and [7].
                        if (players[i].environment == 0)
                            stickIndex = j;
                        else if (players[i].environment == 3)
                            stickIndex = j + 3;
                        else if (players[i].environment == 6)
                            stickIndex = j + 6;
                        else
                            stickIndex = j + 9;

                        spriteBatch.Draw(pitSticks[i], pitStickLoc[stickIndex], null, Color.White,
                            0f, pitStickOrigin, pitStickScale, SpriteEffects.None, 0.90f);
                    }
                }

                
                // While slidePitStickTop is set, largeSticks[whichLargeStick] is drawn at
                // largeStickLoc at 0.98, the same depth as the top card.
                if (slidePitStickTop)
                {
                    drawLayer = 0.98f;
                    spriteBatch.Draw(largeSticks[whichLargeStick], largeStickLoc, null, Color.White, 0f,
                        largeStickOrigin, largeStickScale, SpriteEffects.None, drawLayer);
                }

                // Draw who won
                if (gameOver)
                {
                    // The winner banner goes at 0.02, so the winner's tag at 0.01 lands in front
                    // of it.
                    drawLayer = 0.02f;

                    for (int i = 0; i < players.Count(); i++)
                    {
                        if (players[i].gameWinner)
                        {
                            // The tag is placed 5 left of and 75 above the banner position, using
                            // the origin for index i. If more than one player has gameWinner set,
                            // each is drawn in the same place.
                            spriteBatch.DrawString(gamertagFont, players[i].gamerTag, new Vector2(winBannerPos.X - 5f,
                                winBannerPos.Y - 75f), new Color(234, 229, 187), 0f, gamertagFontOrg[i],
                                1f, SpriteEffects.None, 0.01f);

                            // The banner image is chosen by numBars, not by the winner's index.
                            spriteBatch.Draw(winBanners[numBars], winBannerPos, null, Color.White, 0f, winBannerOrigin,
                                winBannerScale, SpriteEffects.None, drawLayer);
                        }
                    }
                }

                // The countdown frame countDownTimer[countTimerIndex] shows only while dealing
                // with the control screen closed. It is drawn at depth 0, in front of everything.
                if (animateDealCards)
                {
                    if (!isControlScreen)
                    {
                        spriteBatch.Draw(countDownTimer[countTimerIndex], countDownLoc, null, Color.White, 0f, countDownOrigin,
                            countDownScale, SpriteEffects.None, 0f);
                    }
                        
                }

                // Coffee Cups
                for (int i = 0; i < players.Count(); i++)
                {
                    // Eliminated players get a coffee cup. Unlike the pit sticks, both the cup
                    // texture and its position follow the seat rather than the player index:
                    // environment 0, 3 and 6 map to 0, 1 and 2, and anything else maps to 3.
                    if (players[i].eliminated)
                    {
                        int cupIndex;

                        if (players[i].environment == 0)
                            cupIndex = 0;
                        else if (players[i].environment == 3)
                            cupIndex = 1;
                        else if (players[i].environment == 6)
                            cupIndex = 2;
                        else
                            cupIndex = 3;

                        spriteBatch.Draw(coffeeCups[cupIndex], coffeeCupPos[cupIndex], null, Color.White, 
                            0f, coffeCupOrigin, 1f, SpriteEffects.None, 0.01f);
                    }
                }

                // Pause Screen
                for (int i = 0; i < 4; i++)
                {
                    // Each paused player gets a pause panel at pauseScreenPos[i] at depth 0. An
                    // open control screen suppresses all of these panels.
                    if (isPaused[i] && !isControlScreen)
                    {
                        spriteBatch.Draw(pauseScreen, pauseScreenPos[i], null, Color.White, 0f, pauseScreenOrigin,
                            pauseScale, SpriteEffects.None, 0f);
                    }
                }

                // Control Screen
                if (isControlScreen)
                {
                    // The control screen is drawn at depth 0 over the scene. While it is open, the
                    // hands, the countdown and the pause panels are left out.
                    spriteBatch.Draw(controlScreen, controlScreenPos, null, Color.White, 0f, controlScreenOrg,
                        1f, SpriteEffects.None, 0f);
                }

                // End sorts all queued sprites by depth and submits them; nothing drawn above
                // appears on screen before this call.
                spriteBatch.End();
            }
    } 
} // end MultiplayScreen class
