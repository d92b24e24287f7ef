/*
 * Resets the table between rounds and moves cards between hand slots, the deck and reshuffle
 * destinations, working on fields shared by the partial GameplayScreen class. NewRound clears the
 * countdown, animation and water state, lays out the twelve hand slots, clears the youLose flags,
 * picks the turn direction, zeroes the temperature and top card, and only then calls DealCards.
 * ResetCardsOnDeck picks a play position from the local player's environment and writes the
 * resting slot layout into dealCardsTempPos. It then sends every hand card to the deck.
 * SetReshuffleLocations points those same twelve destinations far above or below the play rows, so
 * cards can fly away from the table.
 */
using System;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
namespace LanvaVik
{
	partial class GameplayScreen
	{
		void NewRound()
		{
			countTimer = 0;
			countTimerIndex = 0;
			countDownActive = false;
			countDownScaleUp = true;
			countDownScale = 0;
			cardSelectAllow = true;
			overNinetyNine = false;
			// The second portal is placed 1555 pixels right of the first; with backgroundOrigin at
			// (0,0) the two land at (560,0) and (2115,0).
			portalBackOneLoc = new Vector2(backgroundOrigin.X + 560, backgroundOrigin.Y);
			portalBackTwoLoc = new Vector2(portalBackOneLoc.X + 1555, backgroundOrigin.Y);
			tempDiff = 0;
			pixelDistance = 0;
			animateCardOff = true;
			animateTopCard = false;
			animateDealCard = false;
			animateTempRise = false;
			slidePitStickOff = false;
			slidePitStickTop = false;
			animateHandRot = false;
			animateCardPlayed = false;
			handShakeStatus = 3;
			animateCardDown = true;
			animateCardUp = false;
			animateWaterRight = true;
			waterChangeSpeed = false;
			waterAnimSpeed = 0;
			waterStart = true;
			winBannerScale = 1;
			numBars = 0;

			// This method never clears losePause, so the hammer and paper cues and the pause fire
			// once when this player is eliminated, not again on every later round.
			if ((thisPlayer.eliminated) && !losePause)
			{
				soundBank.PlayCue("hammer");
				soundBank.PlayCue("paper");
				isPaused = true;
				losePause = true;
			}


			// Three slots per seat, four seats: slots 0–2 sit at y 575 on the left, 3–5 at y 150
			// on the left, 6–8 at y 150 on the right and 9–11 at y 575 on the right.
			for (int i = 0; i < 12; i++)
			{
				switch (i) //depending on the cards position, each one has a specific place based on the player's position going clockwise around the table
				{
					#region playerCardPos from 150 by 575
					case 0:
						playerCardPos[i] = new Vector2(150, 575);
						break;
					case 1:
						playerCardPos[i] = new Vector2(200, 575);
						break;
					case 2:
						playerCardPos[i] = new Vector2(250, 575);
						break;
					#endregion
					#region playerCardPos from the second row
					case 3:
						playerCardPos[i] = new Vector2(150, 150);
						break;
					case 4:
						playerCardPos[i] = new Vector2(210, 150);
						break;
					case 5:
						playerCardPos[i] = new Vector2(260, 150);
						break;
					#endregion
					#region playerCardPos from the third row
					case 6:
						playerCardPos[i] = new Vector2(1040, 150);
						break;
					case 7:
						playerCardPos[i] = new Vector2(1100, 150);
						break;
					case 8:
						playerCardPos[i] = new Vector2(1160, 150);
						break;
					#endregion
					#region playerCardPos from the fourth row
					case 9:
						playerCardPos[i] = new Vector2(1040, 575);
						break;
					case 10:
						playerCardPos[i] = new Vector2(1100, 575);
						break;
					case 11:
						playerCardPos[i] = new Vector2(1160, 575);
						break;
						#endregion
				}
			}

			topCardDrawPos = Vector2.Zero;

			for (int i = 0; i < players.Count(); i++)
				if (players[i].youLose == true)
					players[i].youLose = false;

			//reset turn order
			int playersleft = 0;
			// Only players who are not eliminated count toward the turn order.
			for (int i = 0; i < players.Count(); i++)
				if (!players[i].eliminated)
					playersleft++;


			// With three or more players left, play is forced clockwise; with two or fewer,
			// clockwisePlay keeps whatever value it already had.
			if (playersleft > 2)
				clockwisePlay = true;

			totalTemp = 0;
			topCardPlayed = 0;
			turnTimer = 0;

			// set deck/temp in temp location
			tempTopCardTex[0] = topCardPlayed;
			// Both texture entries and tempTopCard are set from the freshly zeroed topCardPlayed,
			// so the temporary pile starts at 0 like the real top card.
			tempTopCardTex[1] = topCardPlayed;
			tempTopCard = topCardPlayed;

			// DealCards runs last, so it starts from the positions and flags reset above.
			DealCards();
		}

		private void ResetCardsOnDeck()
		{
			//as the temp deck rises, and is eventually forgot about (well a little after), the card play locations remain to take what they can get

			if (thisPlayer.environment == 0)
			{
				playPos = 0;
			}
			else if (thisPlayer.environment == 3)
			{
				playPos = 3;
			}
			else if (thisPlayer.environment == 6)
			{
				playPos = 2;
			}
			else if (thisPlayer.environment == 9)
			{
				playPos = 1;
			}

			// playPos comes from the environment value, which matches the first slot index of a
			// seat: 0 gives 0, 3 gives 3, 6 gives 2 and 9 gives 1. Any other value leaves the
			// previous playPos in place, and countTimerPlayPos then starts from it.
			countTimerPlayPos = playPos;


			for (int i = 0; i < 12; i++)
			{
				switch (i)
				{
					#region playerCardPos from 150 by 575
					case 0:
						playerCardPos[i] = new Vector2(150, 575);
						break;
					case 1:
						playerCardPos[i] = new Vector2(200, 575);
						break;
					case 2:
						playerCardPos[i] = new Vector2(250, 575);
						break;
					#endregion
					#region playerCardPos from the second row
					case 3:
						playerCardPos[i] = new Vector2(150, 150);
						break;
					case 4:
						playerCardPos[i] = new Vector2(210, 150);
						break;
					case 5:
						playerCardPos[i] = new Vector2(260, 150);
						break;
					#endregion
					#region playerCardPos from the third row
					case 6:
						playerCardPos[i] = new Vector2(1040, 150);
						break;
					case 7:
						playerCardPos[i] = new Vector2(1100, 150);
						break;
					case 8:
						playerCardPos[i] = new Vector2(1160, 150);
						break;
					#endregion
					#region playerCardPos from the fourth row
					case 9:
						playerCardPos[i] = new Vector2(1040, 575);
						break;
					case 10:
						playerCardPos[i] = new Vector2(1100, 575);
						break;
					case 11:
						playerCardPos[i] = new Vector2(1160, 575);
						break;
						#endregion
				}
			}
			// dealCardsTempPos receives the same resting layout, which is where the cards head
			// when played.
			for (int i = 0; i < 12; i++)
			{
				switch (i) //cards head to the deck destinations when you play
				{
					#region deal cards 150 by 575
					case 0:
						dealCardsTempPos[i] = new Vector2(150, 575);
						break;
					case 1:
						dealCardsTempPos[i] = new Vector2(200, 575);
						break;
					case 2:
						dealCardsTempPos[i] = new Vector2(250, 575);
						break;
					#endregion
					#region deal cards second row
					case 3:
						dealCardsTempPos[i] = new Vector2(150, 150);
						break;
					case 4:
						dealCardsTempPos[i] = new Vector2(210, 150);
						break;
					case 5:
						dealCardsTempPos[i] = new Vector2(260, 150);
						break;
					#endregion
					#region deal cards third row
					case 6:
						dealCardsTempPos[i] = new Vector2(1040, 150);
						break;
					case 7:
						dealCardsTempPos[i] = new Vector2(1100, 150);
						break;
					case 8:
						dealCardsTempPos[i] = new Vector2(1160, 150);
						break;
					#endregion
					#region deal cards fourth row
					case 9:
						dealCardsTempPos[i] = new Vector2(1040, 575);
						break;
					case 10:
						dealCardsTempPos[i] = new Vector2(1100, 575);
						break;
					case 11:
						dealCardsTempPos[i] = new Vector2(1160, 575);
						break;
						#endregion
				}
			}
			//deal cards back to the deck
			for (int i = 0; i < playerCardPos.Count(); i++)
			{
				// Every hand card is pulled to a point 10 pixels up and left of the deck; with
				// deckPos at (800,740) that is (790,730). The resting layout survives only in
				// dealCardsTempPos.
				playerCardPos[i] = new Vector2(deckPos.X - 10, deckPos.Y - 10);
			}
		}

		private void SetReshuffleLocations()
		{
			// The temporary deck moves to a fixed point at (800,740).
			tempDeckPos = new Vector2(800, 740);
			// Each slot keeps its normal x but gets y 1200 for the two bottom seats (slots 0–2 and
			// 9–11) or y −600 for the two top seats (3–8). That sends cards well past the 150 and
			// 575 rows used during play, in the direction of their own seat.
			for (int i = 0; i < 12; i++)
			{
				switch (i) //cards head to the deck destinations when you play
				{
					#region deal cards 150 by 575
					case 0:
						dealCardsTempPos[i] = new Vector2(150, 1200);
						break;
					case 1:
						dealCardsTempPos[i] = new Vector2(200, 1200);
						break;
					case 2:
						dealCardsTempPos[i] = new Vector2(250, 1200);
						break;
					#endregion
					#region deal cards second row
					case 3:
						dealCardsTempPos[i] = new Vector2(150, -600);
						break;
					case 4:
						dealCardsTempPos[i] = new Vector2(210, -600);
						break;
					case 5:
						dealCardsTempPos[i] = new Vector2(260, -600);
						break;
					#endregion
					#region deal cards third row
					case 6:
						dealCardsTempPos[i] = new Vector2(1040, -600);
						break;
					case 7:
						dealCardsTempPos[i] = new Vector2(1100, -600);
						break;
					case 8:
						dealCardsTempPos[i] = new Vector2(1160, -600);
						break;
					#endregion
					#region deal cards fourth row
					case 9:
						dealCardsTempPos[i] = new Vector2(1040, 1200);
						break;
					case 10:
						dealCardsTempPos[i] = new Vector2(1100, 1200);
						break;
					case 11:
						dealCardsTempPos[i] = new Vector2(1160, 1200);
						break;
						#endregion
				}
			}
		}
	}
}
