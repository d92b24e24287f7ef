/*
 * Renders one frame of the gameplay screen in a single SpriteBatch pass: table art, temperature
 * gauge, player banners and the turn clock, the local player's face-up hand, opponents' face-down
 * hands, the played top card with its flames, each player's sticks, and the end-of-game,
 * countdown, eliminated-player and pause overlays. Most of the state it reads (players,
 * thisPlayer, animation flags, timers, topCardPlayed) is kept by the rest of the class. It also
 * writes back gamertagFontStart, dontDrawSelected, cardRotation, cardScale and cardTintLoc, which
 * persist between frames. Each seat is identified by its environment value 0, 3, 6 or 9 and owns
 * the three consecutive slots starting there in the per-slot position arrays.
 */
#region Using Statements
using System;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
#endregion

namespace LanvaVik
{
    /// <summary>
    /// This screen implements the actual game logic.
    /// </summary>
    partial class GameplayScreen
    {
        #region Draw
        /// <summary>
        /// Draws the gameplay screen.
        /// </summary>
        public void Draw(GameTime gameTime, SpriteBatch spriteBatch)
        {
            // BackToFront sorts every sprite by layerDepth when End is called, so layering comes
            // from the depth values below (1 farthest back, 0 frontmost) and not from the order of
            // the Draw calls. Begin and End are paired inside this method, so the batch passed in
            // must not already be begun.
            spriteBatch.Begin(SpriteSortMode.BackToFront, BlendState.AlphaBlend);

            // Background = bottom
            float depth = 0.95f;
            // At 0.95 the background is in front of every sprite given a larger depth (water,
            // portals, ice, top card, flames, large stick), which show through only where its
            // pixels are transparent under AlphaBlend.
            spriteBatch.Draw(background, backgroundLoc, null, Color.White, 0f, backgroundOrigin, 1f, SpriteEffects.None, depth);
            // Top ring around water
            depth = 0.79f;
            // At 0.79 the ring is in front of the deck (0.81), the gauge and clock hands (0.80)
            // and the non-selected hand cards (0.90 and 0.94).
            spriteBatch.Draw(topRing, topRingLoc, null, Color.White, 0, topRingOrigin, 1, SpriteEffects.None, depth);
            // Water image animating in the background
            depth = 0.97f;
            // Each water layer takes its position and rotation from the parallel waterPos and
            // waterRot arrays, which must have at least as many entries as water.
            for (int w = 0; w < water.Count(); w++)
            {
                spriteBatch.Draw(water[w], waterPos[w], null, Color.White, waterRot[w], waterOrigin, 1f, SpriteEffects.None, depth);
                // Each later layer is pushed 0.02 further back, so water[0] is the frontmost of
                // them: two layers get depths 0.97 and 0.99.
                depth += 0.02f;
            }
            // Portals:  They behind the bars and sticks and cards, but it's ok if they're on top of the water at times o_O
            depth = 1f;
            // Depth 1 is the farthest-back value, so both portal backdrops sit behind every sprite
            // with a smaller depth.
            spriteBatch.Draw(portalBackdrop[0], portalBackOneLoc, null, Color.White, 0f, portalBackOrigin, 1f, SpriteEffects.None, depth);
            spriteBatch.Draw(portalBackdrop[1], portalBackTwoLoc, null, Color.White, 0f, portalBackOrigin, 1f, SpriteEffects.None, depth);
            depth = 0.96f;     
            // The ice overlay's colour and alpha come from iceOverTrans instead of a fixed white,
            // so it can be faded without touching the texture.
            spriteBatch.Draw(iceOver, iceOverLoc, null, iceOverTrans, 0f, iceOverOrigin, 1f, SpriteEffects.None, depth);     
            // Card deck, above pit sticks, under cups and cards in players hand
            depth = 0.81f;
            // The deck shares depth 0.81 with the selected hand card, while card backs being dealt
            // use 0.76 to 0.78 and so pass in front of it.
            spriteBatch.Draw(cardDeck, deckPos, null, Color.White, 0f, deckOrigin, 1f, SpriteEffects.None, depth);
            // Temperature gauge
            depth = 0.80f;        
                // totalTemp picks one gauge frame. A non-negative reading indexes temperatures
                // directly, so totalTemp 45 reads temperatures[45].
                if (totalTemp >= 0)
                {
                spriteBatch.Draw(temperatures[totalTemp], tempLoc, null, Color.White, 0f, tempOrigin, tempScale, SpriteEffects.None, depth);
                }
                else
                {
                // Negative readings are stored after an offset of 110: totalTemp -5 gives
                // Math.Abs(-5) + 110 = 115, so temperatures must hold entries up to 110 plus the
                // largest negative magnitude.
                int tempPos = Math.Abs(totalTemp) + 110;
                spriteBatch.Draw(temperatures[tempPos], tempLoc, null, Color.White, 0f, tempOrigin, tempScale, SpriteEffects.None, depth);
                }
            // Flag-like banners containing gamertags and bars
            depth = 0.94f;
            // banners, bannerPos, players and gamertagFontOrg are all indexed by b, so each needs
            // at least as many entries as banners.
            for (int b = 0; b < banners.Count(); b++)
            {
                spriteBatch.Draw(banners[b], bannerPos[b], null, Color.White, 0f, bannerOrigin, 1f, SpriteEffects.None, depth);
                // Gamertags are drawn at 0.01, nearly frontmost, so they show over the banner at
                // 0.94. Their position comes from gamertagFontPos at the rotating index
                // gamertagFontStart, not from b, while their origin does come from b.
                spriteBatch.DrawString(gamertagFont, players[b].gamerTag, gamertagFontPos[gamertagFontStart], new Color(234,229,187), 0f, gamertagFontOrg[b], 1f, SpriteEffects.None, 0.01f);
                    // gamertagFontStart cycles 0, 1, 2, 3, 0 and is not reset here, so its value
                    // carries into the next frame. With four banners a frame starting at 2 uses 2,
                    // 3, 0, 1 and ends back at 2.
                    gamertagFontStart++;
                    if (gamertagFontStart > 3)
                    { 
                    gamertagFontStart = 0; 
                    }
            }
            // Clock and arrows banner at center of screen
            depth = 0.94f;
                    // Arrow direction of play
                    if (clockwisePlay)
                    {
                    // Only one arrow texture is drawn, chosen by clockwisePlay, and both share
                    // location, rotation, origin and scale.
                    spriteBatch.Draw(arrowsClockwise, arrowLoc, null, Color.White, arrowRot, arrowOrigin, arrowScale, SpriteEffects.None, depth);
                    }
                    else
                    {
                    spriteBatch.Draw(arrowsCounter, arrowLoc, null, Color.White, arrowRot, arrowOrigin, arrowScale, SpriteEffects.None, depth);
                    }
            // Turn timer hands
            depth = 0.80f;    
                    // x>=0, x<60
                    if (turnTimer < 60)
                    {
                    // The turn timer is split into 60-unit bands, each showing the next hand
                    // texture. For example, turnTimer 130 fails the < 60 and < 120 tests and
                    // matches < 180, so hands[2] is drawn.
                    spriteBatch.Draw(hands[0], handsPos, null, Color.White, handsRot, handsOrigin, 1f, SpriteEffects.None, depth);
                    }
                    // x>= 60, x<120
                    else if (turnTimer < 120)
                    {
                    spriteBatch.Draw(hands[1], handsPos, null, Color.White, handsRot, handsOrigin, 1f, SpriteEffects.None, depth);
                    }
                    // x>=120, x<180
                    else if (turnTimer < 180)
                    {
                    spriteBatch.Draw(hands[2], handsPos, null, Color.White, handsRot, handsOrigin, 1f, SpriteEffects.None, depth);
                    }
                    // x>=180, x<240
                    else if (turnTimer < 240)
                    {
                    spriteBatch.Draw(hands[3], handsPos, null, Color.White, handsRot, handsOrigin, 1f, SpriteEffects.None, depth);
                    }
                    // x>=240, x<300
                    else if (turnTimer < 300)
                    {
                    spriteBatch.Draw(hands[4], handsPos, null, Color.White, handsRot, handsOrigin, 1f, SpriteEffects.None, depth);
                    }
                    // x>=300
                    else if (turnTimer >= 300)
                    {
                        // Once turnTimer reaches 300 the hands alternate by handShakeStatus: 1
                        // shows hands[4], 2 shows hands[5], and any other value shows hands[6], so
                        // hands must hold seven textures.
                        if (handShakeStatus == 1)
                        {
                        spriteBatch.Draw(hands[4], handsPos, null, Color.White, handsRot, handsOrigin, 1f, SpriteEffects.None, depth);
                        }
                        else if (handShakeStatus == 2)
                        {
                        spriteBatch.Draw(hands[5], handsPos, null, Color.White, handsRot, handsOrigin, 1f, SpriteEffects.None, depth);
                        }
                        else
                        {
                        spriteBatch.Draw(hands[6], handsPos, null, Color.White, handsRot, handsOrigin, 1f, SpriteEffects.None, depth);
                        }
                    }
            // The current player's cards, with glow and tint behind them
            int playerCardAssign = 0;
            // playerCardAssign walks the three entries of thisPlayer.playerCards in step with the
            // seat's three screen slots. Depth, cardScale and cardRotation are reassigned for each
            // slot before its face is drawn.
            depth = 0f;
            // For the current player...
            for (int position = thisPlayer.environment; position < thisPlayer.environment + 3; position++)
            {
                // If the player's hand starts at position 0 or 9
                if (thisPlayer.environment == 0 || thisPlayer.environment == 9)
                {
                    // If this is the card they selected
                    if (position == thisPlayer.cardSelected || position == thisPlayer.cardSelected + 9)
                    {
                    // This card's position should be the highest so we can rotate without clipping
                    depth = 0.81f;
                        // And makes sure it's OK to draw this card
                        cardScale = 1f;
                        // For seats 0 and 9, cardSelected is an index 0 to 2 within the hand and
                        // matches slot cardSelected or cardSelected + 9. Seat 9 with cardSelected
                        // 2 therefore matches slot 11.
                        if (prevTurn != -1 && players[prevTurn] == thisPlayer)
                        {
                            // The selected face is hidden only while the previous turn belonged to
                            // this player and the played-card animation runs without the card-off
                            // animation. Otherwise this line leaves dontDrawSelected as it was,
                            // since it only ever sets true.
                            if (!animateCardOff && animateCardPlayed) dontDrawSelected = true;
                        }
                        else
                        {
                            // Any other previous turn, including prevTurn -1 before a turn has
                            // passed, shows the selected face. The -1 check comes first so
                            // players[-1] is never read.
                            dontDrawSelected = false;
                        }
                        // If it hasn't been played and is still in the player's hand and it's not reshuffling...
                        if (!thisPlayer.eliminated && !dontDrawSelected && !animateDealCards && !animateReshuffle)
                        {
                        // The green glow sits at depth + 0.01, i.e. 0.82, just behind the selected
                        // card at 0.81.
                        cardRotation = 0f;
                        // Draw the greenish "glow" behind the card
                        spriteBatch.Draw(cardGlow, playerCardPos[position], null, Color.White, cardRotation, cardOrigin, cardScale, SpriteEffects.None, depth + 0.01f);
                        }
                    }
                    // Otherwise if this is not the selected card...
                    else
                    {
                    // Reaching a non-selected slot clears dontDrawSelected, so a hidden face can
                    // only apply to the selected slot. The face-drawing test below reads whatever
                    // value the branch just taken left.
                    dontDrawSelected = false;
                    // The tint location is the bare slot position, without the selectCardOffset
                    // that the face drawn later adds.
                    cardTintLoc = new Vector2(playerCardPos[position].X, playerCardPos[position].Y);
                        // The middle slot of the seat (1 or 10 here) goes to 0.90, in front of the
                        // two outer cards at 0.94, so the centre card overlaps its neighbours.
                        // Every non-selected card is shrunk to 0.9.
                        if (position == 1 || position == 10)
                        {
                        depth = 0.90f;        
                        cardScale = 0.9f;
                        }
                        else
                        {
                        depth = 0.94f;        
                        cardScale = 0.9f;
                        }
                    // Draw the tint behind the card
                    if (!thisPlayer.eliminated && !dontDrawSelected && !animateDealCards && !animateReshuffle && cardSelectAllow)
                        {
                        cardRotation = 0f;                    
                        // The tint uses depth - 0.01, which under BackToFront places it just in
                        // front of the card it covers. It is drawn only while cardSelectAllow is
                        // set.
                        spriteBatch.Draw(cardTint, cardTintLoc, null, Color.White, 0, cardTintOrigin, 0.9f, SpriteEffects.None, depth - 0.01f);
                        }
                    }
                }
                // Otherwise if the player's hand starts at position 3 or 6
                else if (thisPlayer.environment == 3 || thisPlayer.environment == 6)
                {
                    // For seats 3 and 6 the relative selection is shifted by the seat start. Seat
                    // 6 with cardSelected 1 matches slot 7 through cardSelected + 6.
                    if (position == thisPlayer.cardSelected + 3 || position == thisPlayer.cardSelected + 6)
                    {
                        // This branch repeats the depth, scale, hide and glow logic of the seat 0
                        // and 9 branch for seats 3 and 6.
                        depth = 0.81f;
                        cardScale = 1f;
                        if (prevTurn != -1 && players[prevTurn] == thisPlayer)
                        {
                            if (!animateCardOff && animateCardPlayed) dontDrawSelected = true;
                        }
                        else
                        {
                            dontDrawSelected = false;
                        }
                        if (!thisPlayer.eliminated && !dontDrawSelected && !animateDealCards && !animateReshuffle)
                        {
                        cardRotation = 0f;
                        spriteBatch.Draw(cardGlow, playerCardPos[position], null, Color.White, cardRotation, cardOrigin, cardScale, SpriteEffects.None, depth + 0.01f);
                        }
                    }
                    else
                    {
                    dontDrawSelected = false;
                    cardTintLoc = new Vector2(playerCardPos[position].X, playerCardPos[position].Y);
                        // Slots 4 and 7 are the middle cards of seats 3 and 6 and get the nearer
                        // depth.
                        if (position == 4 || position == 7)
                        {
                            depth = 0.90f;
                            cardScale = 0.9f;
                        }
                        else
                        {
                            depth = 0.94f;
                            cardScale = 0.9f;
                        }
                    // Draw the tint behind the card
                    if (!thisPlayer.eliminated && !dontDrawSelected && !animateDealCards && !animateReshuffle && cardSelectAllow)
                        {
                        cardRotation = 0f;
                        spriteBatch.Draw(cardTint, cardTintLoc, null, Color.White, 0, cardTintOrigin, 0.9f, SpriteEffects.None, depth - 0.01f);
                        }
                    }
                }
                // If the current player has not been eliminated and no animation is running
                if (!thisPlayer.eliminated && !dontDrawSelected && !animateDealCards && !animateReshuffle)
                {
                    // cardRotation is cleared so a tilt left by the card-back branch or an earlier
                    // frame does not rotate the face.
                    cardRotation = 0f;
                    // If this card is a 1/11
                    if (thisPlayer.playerCards[playerCardAssign] == 1)
                    {
                        // If this position has been selected
                        if (playerCardAssign == thisPlayer.cardSelected)
                        {
                            // If the player is choosing between 1 and 11
                            if (thisPlayer.oneElevenChoice)
                            {
                                // While the player is choosing 1 or 11 on the selected card,
                                // oneCardSelect picks the texture shown: oneElevenAlts[0] when
                                // set, oneElevenAlts[1] otherwise.
                                if (thisPlayer.oneCardSelect)
                                {
                                    spriteBatch.Draw(oneElevenAlts[0], playerCardPos[position] + selectCardOffset, null, Color.White, cardRotation, cardOrigin, cardScale, SpriteEffects.None, depth);
                                }
                                else
                                {
                                    spriteBatch.Draw(oneElevenAlts[1], playerCardPos[position] + selectCardOffset, null, Color.White, cardRotation, cardOrigin, cardScale, SpriteEffects.None, depth);
                                }
                            }
                            else // Otherwise draw the standard card
                            {
                                // With no choice pending, the plain 1/11 face playingCards[0] is
                                // drawn.
                                spriteBatch.Draw(playingCards[0], playerCardPos[position] + selectCardOffset, null, Color.White, cardRotation, cardOrigin, cardScale, SpriteEffects.None, depth);
                            }
                        }
                        else // Otherwise if the position has not been selected 
                        {
                            spriteBatch.Draw(playingCards[0], playerCardPos[position] + selectCardOffset, null, Color.White, cardRotation, cardOrigin, cardScale, SpriteEffects.None, depth);
                        }
                        // If a card was played and the 1/11 choice is pending
                        if (cardPlayed && thisPlayer.oneElevenChoice)
                        {
                            // Once a card is played with the choice still pending, the value
                            // textures oneElevenAlts[2] or [3] are drawn at the same spot and
                            // depth as the face. The top-card code below uses the same pair.
                            if (thisPlayer.oneCardSelect)
                            {
                                spriteBatch.Draw(oneElevenAlts[2], playerCardPos[position] + selectCardOffset, null, Color.White, cardRotation, cardOrigin, cardScale, SpriteEffects.None, depth);
                            }
                            else
                            {
                                spriteBatch.Draw(oneElevenAlts[3], playerCardPos[position] + selectCardOffset, null, Color.White, cardRotation, cardOrigin, cardScale, SpriteEffects.None, depth);
                            }
                        }
                    }
                    // Otherwise if the player has a card 2 through K in any space
                    else if (thisPlayer.playerCards[playerCardAssign] == 2)
                    {
                        // Card values map to playingCards at value minus 1, so value 7 draws
                        // playingCards[6].
                        spriteBatch.Draw(playingCards[1], playerCardPos[position] + selectCardOffset, null, Color.White, cardRotation, cardOrigin, cardScale, SpriteEffects.None, depth);
                    }
                    else if (thisPlayer.playerCards[playerCardAssign] == 3)
                    {
                        spriteBatch.Draw(playingCards[2], playerCardPos[position] + selectCardOffset, null, Color.White, cardRotation, cardOrigin, cardScale, SpriteEffects.None, depth);
                    }
                    else if (thisPlayer.playerCards[playerCardAssign] == 4)
                    {
                        spriteBatch.Draw(playingCards[3], playerCardPos[position] + selectCardOffset, null, Color.White, cardRotation, cardOrigin, cardScale, SpriteEffects.None, depth);
                    }
                    else if (thisPlayer.playerCards[playerCardAssign] == 5)
                    {
                        spriteBatch.Draw(playingCards[4], playerCardPos[position] + selectCardOffset, null, Color.White, cardRotation, cardOrigin, cardScale, SpriteEffects.None, depth);
                    }
                    else if (thisPlayer.playerCards[playerCardAssign] == 6)
                    {
                        spriteBatch.Draw(playingCards[5], playerCardPos[position] + selectCardOffset, null, Color.White, cardRotation, cardOrigin, cardScale, SpriteEffects.None, depth);
                    }
                    else if (thisPlayer.playerCards[playerCardAssign] == 7)
                    {
                        spriteBatch.Draw(playingCards[6], playerCardPos[position] + selectCardOffset, null, Color.White, cardRotation, cardOrigin, cardScale, SpriteEffects.None, depth);
                    }
                    else if (thisPlayer.playerCards[playerCardAssign] == 8)
                    {
                        spriteBatch.Draw(playingCards[7], playerCardPos[position] + selectCardOffset, null, Color.White, cardRotation, cardOrigin, cardScale, SpriteEffects.None, depth);
                    }
                    else if (thisPlayer.playerCards[playerCardAssign] == 9)
                    {
                        spriteBatch.Draw(playingCards[8], playerCardPos[position] + selectCardOffset, null, Color.White, cardRotation, cardOrigin, cardScale, SpriteEffects.None, depth);
                    }
                    else if (thisPlayer.playerCards[playerCardAssign] == 11)
                    {
                        // Values 10 and 11 break that pattern: 11 draws playingCards[9] and 10
                        // draws playingCards[10]. The top-card code uses the same mapping.
                        spriteBatch.Draw(playingCards[9], playerCardPos[position] + selectCardOffset, null, Color.White, cardRotation, cardOrigin, cardScale, SpriteEffects.None, depth);
                    }
                    else if (thisPlayer.playerCards[playerCardAssign] == 10)
                    {
                        spriteBatch.Draw(playingCards[10], playerCardPos[position] + selectCardOffset, null, Color.White, cardRotation, cardOrigin, cardScale, SpriteEffects.None, depth);
                    }
                    else if (thisPlayer.playerCards[playerCardAssign] == 12)
                    {
                        // Value 12 draws playingCards[11]. A value outside 1 to 12 draws no face
                        // but still advances playerCardAssign.
                        spriteBatch.Draw(playingCards[11], playerCardPos[position] + selectCardOffset, null, Color.White, cardRotation, cardOrigin, cardScale, SpriteEffects.None, depth);
                    }
                    // The hand index advances once per slot in both drawing branches, so slot
                    // environment + k reads playerCards[k].
                    playerCardAssign = playerCardAssign + 1;
                }
                // Otherwise draw the back of the card while it is hidden or animating
                else if (!thisPlayer.eliminated && (dontDrawSelected || animateDealCards || animateReshuffle))
                {
                // Always behind the selected card
                depth = 0.78f;
                    // Default glow rotation behind the back of the card
                    if (!animateDealCards && !animateReshuffle)
                    {
                    // When the face is hidden but no deal or reshuffle runs, a glow tilted -10
                    // degrees is drawn at 0.79, just behind the card back at 0.78.
                    cardRotation = MathHelper.ToRadians(-10f);
                    spriteBatch.Draw(cardGlow, playerCardPos[position], null, Color.White, cardRotation, cardOrigin, cardScale, SpriteEffects.None, depth + .01f);
                    }
                    // Animated back of playing card 
                    if (animateDealCards || animateReshuffle)
                    {
                    // If it's above the deck
                        if (playerCardPos[position] == new Vector2(deckPos.X - 10f, deckPos.Y - 10f))
                        {
                        // A card sitting exactly on the deck spot, offset (-10, -10) from deckPos,
                        // is tilted -12 degrees. The Vector2 equality is exact, so only a position
                        // set to exactly that value matches.
                        cardRotation = MathHelper.ToRadians(-12f);
                        }
                        else
                        {
                    cardRotation = 0f;
                        }
                    // Card backs being dealt or reshuffled are drawn full size.
                    cardScale = 1f;
                    }
                // playingCards[12] is the card back, the same texture used for every opponent
                // card.
                spriteBatch.Draw(playingCards[12], playerCardPos[position], null, Color.White, cardRotation, cardOrigin, cardScale, SpriteEffects.None, depth);
                // cardRotation is a shared field, so it is cleared once the tilted back is drawn.
                cardRotation = 0f;
                playerCardAssign = playerCardAssign + 1;
                }
            }
            // For the other player(s)...
            for (int op = 1; op < players.Count(); op++)
            {
                // For all 3 spaces
                for (int position = players[op].environment; position < players[op].environment + 3; position++)
                {
                    // If the opponent's hand starts at position 0 or 9
                    if (players[op].environment == 0 || players[op].environment == 9)
                    {
                        // If this is the card they selected
                        if (position == players[op].cardSelected || position == players[op].cardSelected + 9)
                        {
                        // This card's position should be the highest so we can rotate without clipping
                        depth = 0.81f;
                        // The opponent loop starts at index 1, so players[0] never reaches this
                        // code. Opponent hands reuse the local layering: selected at 0.81, middle
                        // slots at 0.90, outer at 0.94, all at scale 0.9.
                        cardScale = 0.9f;
                            // animateDealCard, a different flag from animateDealCards, drops the
                            // selected card of the opponent who played last turn to 0.78 and tilts
                            // it by -10 degrees.
                            if (animateDealCard && players[prevTurn] == players[op])
                            {
                            depth = 0.78f;
                            cardRotation = MathHelper.ToRadians(-10f);
                            }
                            else
                            {
                            cardRotation = 0f;
                            }
                        }
                        else
                        {
                        cardRotation = 0f;
                            if (position == 1 || position == 10)
                            {
                            depth = 0.90f;
                            cardScale = 0.9f;
                            }
                            else
                            {
                            depth = 0.94f;
                            cardScale = 0.9f;
                            }
                        }
                    }
                    // Otherwise if the opponent's hand starts at position 3 or 6
                    else if (players[op].environment == 3 || players[op].environment == 6)
                    {
                        // As for the local player, seats 3 and 6 shift the relative selection by
                        // the seat start.
                        if (position == players[op].cardSelected + 3 || position == players[op].cardSelected + 6)
                        {
                        // This card's position should be the highest so we can rotate without clipping
                        depth = 0.81f;
                        cardScale = 0.9f;
                            if (animateDealCard && players[prevTurn] == players[op])
                            {
                            depth = 0.78f;
                            cardRotation = MathHelper.ToRadians(-10f);
                            }
                            else
                            {
                            cardRotation = 0f;
                            }
                        }
                        else
                        {
                        cardRotation = 0f;
                            if (position == 4 || position == 7)
                            {
                            depth = 0.90f;
                            cardScale = 0.9f;
                            }
                            else
                            {
                            depth = 0.94f;
                            cardScale = 0.9f;
                            }
                        }
                    }
                // If the player is not dead...
                if (!players[op].eliminated)
                {
                    // If a card needs animation to be dealt
                    if (animateDealCards || animateReshuffle)
                    {
                        // If it's above the deck
                        if (playerCardPos[position] == new Vector2(deckPos.X - 10f, deckPos.Y - 10f))
                        {
                        cardRotation = MathHelper.ToRadians(-12f);
                        }
                        else
                        {
                        cardRotation = 0f;
                        }
                        // While dealing or reshuffling, depth depends on the slot within the seat.
                        // First slots get 0.78, second 0.77 and third (the default cases 2, 5, 8,
                        // 11) 0.76, so each later card lies in front of the earlier ones.
                        switch (position)
                        {
                            // The card will remain over sticks
                            case 0:
                            case 3:
                            case 6:
                            case 9:
                                depth = 0.78f;
                                break;
                            // The card will remain over sticks but always above the the other 3 larger cards
                            case 1:
                            case 4:
                            case 7:
                            case 10:
                                depth = 0.77f;
                                break;
                            // Otherwise it should just go on top
                            default:
                                depth = 0.76f;
                                break;
                        }
                    // Reshuffled opponent cards stay at scale 0.9, while the next check draws
                    // dealt cards full size.
                    cardScale = 0.9f;
                    }
                    if (animateDealCards)
                    {
                    cardScale = 1f;
                    }
                // Opponents' cards are always drawn face down with playingCards[12], whatever
                // their values.
                spriteBatch.Draw(playingCards[12], playerCardPos[position], null, Color.White, cardRotation, cardOrigin, cardScale, SpriteEffects.None, depth);
                }
                }
            }
            // Flames are between flaming card and the hot water (and again above them if they pass through the ice)
            depth = 0.98f;
            // Flames appear only when totalTemp is at least 90 and animateFlames is set. They are
            // drawn at 0.979, just in front of the top card at 0.98, with the top card's position
            // and rotation.
            if (totalTemp >= 90 && animateFlames)
            {
                // The skip card has sticks in it so it needs it's own animation - glows then flames then back to normal
                if (topCardPlayed == 9)
                {
                // The skip card (value 9) has its own flame texture and origin. Other values use
                // the flames frame chosen by whichFlame.
                spriteBatch.Draw(skipFlame, topCardDrawPos, null, Color.White, topCardRot, skipFlameOrigin, 1f, SpriteEffects.None, depth - 0.001f);
                }
                else
                {
                spriteBatch.Draw(flames[whichFlame], topCardDrawPos, null, Color.White, topCardRot, flamesOrigin, 1f, SpriteEffects.None, depth - 0.001f);
                }
            }
                // If a 1/11 card is on top, draw it with the chosen value
                if (topCardPlayed == 1)
                {
                // A 1/11 top card shows the chosen value: oneElevenAlts[2] when topCardIsOne is
                // set, oneElevenAlts[3] otherwise.
                if (topCardIsOne)
                {
                spriteBatch.Draw(oneElevenAlts[2], topCardDrawPos, null, Color.White, topCardRot, topCardOrigin, topCardScale, SpriteEffects.None, depth);
                }
                else
                {
                spriteBatch.Draw(oneElevenAlts[3], topCardDrawPos, null, Color.White, topCardRot, topCardOrigin, topCardScale, SpriteEffects.None, depth);
                }
                }
                // Otherwise if a card from 2-K was played
                else if (topCardPlayed == 2)
                {
                spriteBatch.Draw(playingCards[1], topCardDrawPos, null, Color.White, topCardRot, topCardOrigin, topCardScale, SpriteEffects.None, depth);
                }
                else if (topCardPlayed == 3)
                {
                spriteBatch.Draw(playingCards[2], topCardDrawPos, null, Color.White, topCardRot, topCardOrigin, topCardScale, SpriteEffects.None, depth);
                }
                // Values 4 to 12 are tested in a second if chain, separate from the one for 1 to
                // 3. Each value still matches exactly one test, and a value outside 1 to 12 draws
                // no top card.
                if (topCardPlayed == 4)
                {
                spriteBatch.Draw(playingCards[3], topCardDrawPos, null, Color.White, topCardRot, topCardOrigin, topCardScale, SpriteEffects.None, depth);
                }
                else if (topCardPlayed == 5)
                {
                spriteBatch.Draw(playingCards[4], topCardDrawPos, null, Color.White, topCardRot, topCardOrigin, topCardScale, SpriteEffects.None, depth);
                }
                else if (topCardPlayed == 6)
                {
                spriteBatch.Draw(playingCards[5], topCardDrawPos, null, Color.White, topCardRot, topCardOrigin, topCardScale, SpriteEffects.None, depth);
                }
                else if (topCardPlayed == 7)
                {
                spriteBatch.Draw(playingCards[6], topCardDrawPos, null, Color.White, topCardRot, topCardOrigin, topCardScale, SpriteEffects.None, depth);
                }
                else if (topCardPlayed == 8)
                {
                spriteBatch.Draw(playingCards[7], topCardDrawPos, null, Color.White, topCardRot, topCardOrigin, topCardScale, SpriteEffects.None, depth);
                }
                else if (topCardPlayed == 9)
                {
                // The skip top card uses anchorSkipCard at rotation 0 with its own origin,
                // ignoring topCardRot.
                spriteBatch.Draw(anchorSkipCard, topCardDrawPos, null, Color.White, 0, anchorOrigin, topCardScale, SpriteEffects.None, depth);
                }
                else if (topCardPlayed == 11)
                {
                spriteBatch.Draw(playingCards[9], topCardDrawPos, null, Color.White, topCardRot, topCardOrigin, topCardScale, SpriteEffects.None, depth);
                }
                else if (topCardPlayed == 10)
                {
                spriteBatch.Draw(playingCards[10], topCardDrawPos, null, Color.White, topCardRot, topCardOrigin, topCardScale, SpriteEffects.None, depth);
                }
                else if (topCardPlayed == 12)
                {
                spriteBatch.Draw(playingCards[11], topCardDrawPos, null, Color.White, topCardRot, topCardOrigin, topCardScale, SpriteEffects.None, depth);
                }
                // For each player, draw their sticks
                for (int pl = 0; pl < players.Count(); pl++)
                {
                    // All the anchored sticks
                    int barsToDraw = players[pl].lanvaVikBars;
                    // A player flagged youLose gets one stick drawn beyond lanvaVikBars.
                    if (players[pl].youLose)
                    {
                        barsToDraw = barsToDraw + 1; // Draw the extra stick when the player has lost
                    }
                    // Sticks fill the seat's slots in pitStickLoc from the seat start, so seat 6
                    // with 2 bars draws at pitStickLoc[6] and [7]. Any environment other than 0, 3
                    // or 6 is treated as 9.
                    for (int d = 0; d < barsToDraw; d++)
                    {
                        int stickIndex;
                        // Select the correct environment offset
                        if (players[pl].environment == 0)
                        {
                            stickIndex = d;
                        }
                        else if (players[pl].environment == 3)
                        {
                            stickIndex = d + 3;
                        }
                        else if (players[pl].environment == 6)
                        {
                            stickIndex = d + 6;
                        }
                        else
                        {
                            stickIndex = d + 9;
                        }
                    // The stick texture is chosen by player index pl, while its location comes
                    // from the seat slot. All sticks share depth 0.9.
                    spriteBatch.Draw(pitSticks[pl], pitStickLoc[stickIndex], null, Color.White, 0f, pitStickOrigin, pitStickScale, SpriteEffects.None, 0.9f);
                    }
                }
                    // Sliding large stick
                    if (slidePitStickTop)
                    {                
                        depth = 0.98f;
                        // The sliding large stick uses 0.98, the same depth as the top card, and
                        // whichLargeStick selects its texture.
                        spriteBatch.Draw(largeSticks[whichLargeStick], largeStickLoc, null, Color.White, 0f, largeStickOrigin, largeStickScale, SpriteEffects.None, depth);
                    }
                    // At end of game, the winner's name and banner are drawn
                    if (gameOver)
                    {
                        depth = 0.02f;
                        for (int z = 0; z < players.Count(); z++)
                        {
                            if (players[z].gameWinner)
                            {
                            // The winner's gamertag is placed 5 pixels left of and 75 pixels above
                            // the win banner. At 0.01 it shows over the banner at 0.02, and every
                            // player flagged gameWinner is drawn at that same spot.
                            spriteBatch.DrawString(gamertagFont, players[z].gamerTag, new Vector2(winBannerPos.X - 5f, winBannerPos.Y - 75f), new Color(234, 229, 187), 0f, gamertagFontOrg[z], 1f, SpriteEffects.None, 0.01f);
                            // numBars selects which win banner frame is shown.
                            spriteBatch.Draw(winBanners[numBars], winBannerPos, null, Color.White, 0f, winBannerOrigin, winBannerScale, SpriteEffects.None, depth);
                            }
                        }
                    }
                    // The countdown shown before the round starts
                    if (animateDealCards && !isControlScreen)
                    {
                        // The countdown frame chosen by countTimerIndex is drawn at depth 0,
                        // frontmost, while cards are dealt and the control screen is not up.
                        spriteBatch.Draw(countDownTimer[countTimerIndex], countDownLoc, null, Color.White, 0f, countDownOrigin, countDownScale, SpriteEffects.None, 0f);
                    }
                    // THE COFFEE MUG, shown for eliminated players
                    for (int y = 0; y < players.Count(); y++)
                    {
                        if (players[y].eliminated)
                        {
                            int cupIndex;
                            // Each eliminated player's seat picks one of four cups: environment 0,
                            // 3 and 6 map to 0, 1 and 2, and anything else to 3.
                            if (players[y].environment == 0)
                            {
                            cupIndex = 0;
                            }
                            else if (players[y].environment == 3)
                            {
                            cupIndex = 1;
                            }
                            else if (players[y].environment == 6)
                            {
                            cupIndex = 2;
                            }
                            else 
                            {
                            cupIndex = 3;
                            }
                        // Cups are drawn at 0.01, in front of the cards and sticks of that seat.
                        spriteBatch.Draw(coffeeCups[cupIndex], coffeeCupPos[cupIndex], null, Color.White, 0f, coffeCupOrigin, 1f, SpriteEffects.None, 0.01f);
                        }
                    }
                	// Pausing has to be on top of EVERYTHING!
					if (isPaused && !isControlScreen)
					{
                    depth = 0f;
						// While paused, an eliminated local player sees loseScreen instead of
						// pauseScreen. Both use depth 0.
						if (thisPlayer.eliminated)
						{
							spriteBatch.Draw(loseScreen, pauseScreenPos, null, Color.White, 0f, pauseScreenOrigin, pauseScale, SpriteEffects.None, depth);
						}
						else
						{
							spriteBatch.Draw(pauseScreen, pauseScreenPos, null, Color.White, 0f, pauseScreenOrigin, pauseScale, SpriteEffects.None, depth);
						}
                    }
                    // Control Screen
                    else if (isPaused && isControlScreen)
                    {
                    depth = 0f;        
                    // During a pause, isControlScreen swaps the pause screen for the control
                    // screen.
                    spriteBatch.Draw(controlScreen, controlScreenPos, null, Color.White, 0f, controlScreenOrg, 1f, SpriteEffects.None, depth);
                    }
            // End sorts and submits every queued sprite, so nothing from this frame reaches the
            // screen before this call.
            spriteBatch.End();
        }
        #endregion
    }
}
