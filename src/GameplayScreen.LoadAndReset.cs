using System;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;

namespace LanvaVik
{
    internal partial class GameplayScreen
    {
        /// <summary>
        /// Slides each eliminated player's coffee cup on screen, then now and then sends it back
        /// off and in again as a 'swig'. Nothing moves once fewer than two players remain.
        /// </summary>
        private void AnimateCoffeeCups()
        {
            // count the players that aren't eliminated
            int playerCount = 0;
            for (int c = 0; c < players.Count(); c++)
            {
                if (players[c].eliminated == false)
                { playerCount += 1; }
            }
            // if there are at least 2 players left that aren't eliminated, animate the coffee cups
            if (playerCount >= 2)
            {
                // Cup p belongs to players[p], so players must hold at least as many seats as
                // animateCoffee has entries.
                for (int p = 0; p < animateCoffee.Count(); p++)
                {
                    // based on player environment, determine which cup index it is
                    int cupNum = 0;
                    // Seat bases are 0, 3, 6 and 9, so the cup index is environment / 3 (e.g. Fiji
                    // 6 gives cup 2). Any other environment leaves cupNum at 0.
                    if (players[p].environment == 0) { cupNum = 0; } // Matterhorn
                    else if (players[p].environment == 3) { cupNum = 1; } // Denali
                    else if (players[p].environment == 6) { cupNum = 2; } // Fiji
                    else if (players[p].environment == 9) { cupNum = 3; } // Cyprus

                    // if the cup for a particular player is animating (i.e. animateCoffee bool is true) 
                    if (animateCoffee[cupNum] == true)
                    {
                        // cups on the left side
                        if (players[p].environment == 0 || players[p].environment == 3)
                        {
                            // if we're on the bottom left cup
                            if (players[p].environment == 0) { cupNum = 0; }
                            else if (players[p].environment == 3) { cupNum = 1; }

                            // An animating left cup moves out toward the off-screen X of -600 set
                            // while it rested. Rounding lets the ease stop within half a pixel of
                            // the target.
                            if (Math.Round(coffeeCupPos[cupNum].X) > Math.Round(coffeeEndPos[cupNum].X))
                            {
                                //move the cup towards its end position
                                coffeeSpeed[cupNum] += 0.005f;
                                // Eased step: speed grows 0.005 per call before use, so the first
                                // step covers 1% of the gap (7.5 px of the 750 from -600 to 150),
                                // and later steps cover more.
                                coffeeCupPos[cupNum] =
                                    coffeeCupPos[cupNum] + (coffeeEndPos[cupNum] - coffeeCupPos[cupNum]) *
                                    coffeeSpeed[cupNum];
                            }
                            // if it reaches its end position, reset its speed to base level, reset its timer, and
                            // set its animation to "off"
                            else
                            {
                                //pick a new timer once a 'swig' is done
                                coffeeSpeed[cupNum] = 0.005f;
                                coffeeTimers[cupNum] = 0;
                                // Random.Next excludes the upper bound, so the next swig waits
                                // 1200 to 2399 calls at rest.
                                coffeeEndTime[cupNum] = coffeeRand.Next(1200, 2400);
                                // With animation off, the eliminated branch below slides the cup
                                // back toward the on-screen X restored just after this.
                                animateCoffee[cupNum] = false;

                                //reset coffee cups' origin position based on index
                                if (cupNum == 0) { coffeeEndPos[cupNum] = new Vector2(150, 600); } // Matterhorn
                                else if (cupNum == 1) { coffeeEndPos[cupNum] = new Vector2(150, 150); } // Denali
                            }
                        }
                        // cups on the right side
                        else
                        {
                            if (players[p].environment == 6) { cupNum = 2; }
                            else if (players[p].environment == 9) { cupNum = 3; }

                            // This mirrors the left side. Right cups leave toward X 1880, so an
                            // animating cup keeps moving while its X is below the target.
                            if (Math.Round(coffeeCupPos[cupNum].X) < Math.Round(coffeeEndPos[cupNum].X))
                            {
                                //move the cup towards its end position
                                coffeeSpeed[cupNum] += 0.005f;
                                coffeeCupPos[cupNum] =
                                    coffeeCupPos[cupNum] + (coffeeEndPos[cupNum] - coffeeCupPos[cupNum]) *
                                    coffeeSpeed[cupNum];
                            }
                            // if it reaches its end position, reset its speed to base level, reset its timer, and
                            // set its animation to "off"
                            else
                            {
                                //pick a new timer once a 'swig' is done
                                coffeeSpeed[cupNum] = 0.005f;
                                coffeeTimers[cupNum] = 0;
                                coffeeEndTime[cupNum] = coffeeRand.Next(1200, 2400);
                                animateCoffee[cupNum] = false;

                                //reset coffee cups' origin position based on index
                                if (cupNum == 2) { coffeeEndPos[cupNum] = new Vector2(1100, 150); } // Fiji
                                else if (cupNum == 3) { coffeeEndPos[cupNum] = new Vector2(1100, 600); } // Cyprus
                            }
                        }
                    }
                    // if the player is eliminated and no longer just eliminated, move its coffee cup in and
                    // let it rest until its next swig
                    else if (players[p].eliminated == true && players[p].justEliminated == false)
                    {
                        // cups on the left side
                        if (players[p].environment == 0 || players[p].environment == 3)
                        {
                            // if we're on the bottom left cup
                            if (players[p].environment == 0) { cupNum = 0; }
                            else if (players[p].environment == 3) { cupNum = 1; }
                            // if the cup's position is less than the end position
                            if (Math.Round(coffeeCupPos[cupNum].X) < Math.Round(coffeeEndPos[cupNum].X))
                            {
                                //move the cup towards its end position
                                coffeeSpeed[cupNum] += 0.005f;
                                // Slides the cup in toward its on-screen X.
                                coffeeCupPos[cupNum] =
                                    coffeeCupPos[cupNum] + (coffeeEndPos[cupNum] - coffeeCupPos[cupNum]) *
                                    coffeeSpeed[cupNum];
                            }
                            // if it reaches its end position, reset its speed to base level and count up its timer
                            else
                            {
                                coffeeSpeed[cupNum] = 0.005f;
                                // Counts calls spent at rest. This count is reset to 0 only when a
                                // swig ends or in ResetGame.
                                coffeeTimers[cupNum] += 1;
                                // if the timer has passed its end time, make the cup animate
                                if (coffeeTimers[cupNum] > coffeeEndTime[cupNum])
                                {
                                    // The timer must exceed coffeeEndTime, not just reach it. The
                                    // off-screen target is set just below, so the animating branch
                                    // has somewhere to go on the next call.
                                    animateCoffee[cupNum] = true;
                                    soundBank.PlayCue("coffeesip");
                                }
                                // set end positions for coffee cup reference
                                if (cupNum == 0) { coffeeEndPos[cupNum] = new Vector2(-600, 600); } // Matterhorn
                                else if (cupNum == 1) { coffeeEndPos[cupNum] = new Vector2(-600, 150); } // Denali
                            }
                        }
                        // cups on the right side
                        else
                        {
                            if (players[p].environment == 6) { cupNum = 2; }
                            else if (players[p].environment == 9) { cupNum = 3; }
                            // if the cup's position is greater than the end position
                            if (Math.Round(coffeeCupPos[cupNum].X) > Math.Round(coffeeEndPos[cupNum].X))
                            {
                                //move the cup towards its end position
                                coffeeSpeed[cupNum] += 0.005f;
                                coffeeCupPos[cupNum] =
                                    coffeeCupPos[cupNum] + (coffeeEndPos[cupNum] - coffeeCupPos[cupNum]) *
                                    coffeeSpeed[cupNum];
                            }
                            // if it reaches its end position, reset its speed to base level and count up its timer
                            else
                            {
                                coffeeSpeed[cupNum] = 0.005f;
                                coffeeTimers[cupNum] += 1;
                                // if the timer has passed its end time, make the cup animate
                                if (coffeeTimers[cupNum] > coffeeEndTime[cupNum])
                                {
                                    animateCoffee[cupNum] = true;
                                    soundBank.PlayCue("coffeesip");
                                }
                                // set end positions for coffee cup reference
                                if (cupNum == 2) { coffeeEndPos[cupNum] = new Vector2(1880, 150); } // Fiji
                                else if (cupNum == 3) { coffeeEndPos[cupNum] = new Vector2(1880, 600); } // Cyprus
                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Loads every gameplay texture. Each array must already have its final length, because the
        /// loops run to Count().
        /// </summary>
        private void LoadTextures(ContentManager Content)
        {
			// load the countdown timer textures as well as temperatures
			int counter = 0;
			for (int i = 0; i < temperatures.Count(); i++)
			{
				// Slots 0–110 load "temp/0".."temp/110". From slot 111 on, the name switches to
				// "temp/n1", "temp/n2" and so on (slot 150 gives "temp/n40"). Slots at 151 or
				// above get no texture.
				String fileName = i.ToString();

				// load temperatures 0-110 first
				if (i < 111)
				{
					temperatures[i] = Content.Load<Texture2D>("temp/" + fileName);
				}
				else
				{
					counter++;
					fileName = counter.ToString();

					// load the temperatures 111-150 (which are the negative numbers)
					if (i < 151)
					{
						temperatures[i] = Content.Load<Texture2D>("temp/n" + fileName);
					}
				}
				
			}

			// Pit Sticks
			for (int i = 0; i < pitSticks.Count(); i++)
			{
				// Slots follow seat order: Matterhorn, Denali, Fiji, Cyprus. Any index past 2
				// loads Cyprus. largeSticks must be at least as long as pitSticks.
				if (i == 0) // Matterhorn
				{ pitSticks[i] = Content.Load<Texture2D>("pitsticks/matterhorn");
					largeSticks[i] = Content.Load<Texture2D>("pitsticks/matterhorn_lg");
				}
				else if (i == 1)  // Denali
				{ pitSticks[i] = Content.Load<Texture2D>("pitsticks/denali");
					largeSticks[i] = Content.Load<Texture2D>("pitsticks/denali_lg");
				}
				else if (i == 2)  // Fiji
				{ pitSticks[i] = Content.Load<Texture2D>("pitsticks/fiji");
					largeSticks[i] = Content.Load<Texture2D>("pitsticks/fiji_lg");
				}
				else // Cyprus
				{ pitSticks[i] = Content.Load<Texture2D>("pitsticks/cyprus");
					largeSticks[i] = Content.Load<Texture2D>("pitsticks/cyprus_lg");
				}
			}

            background = Content.Load<Texture2D>("environment/background");
            topRing = Content.Load<Texture2D>("environment/top_ring");
            arrowsClockwise = Content.Load<Texture2D>("environment/arrows_clockwise");
            arrowsCounter = Content.Load<Texture2D>("environment/arrows_counterclockwise");
            
			// Playing Cards
			cardDeck = Content.Load<Texture2D>("cards/deck");
			// The switch has no default, so slots beyond 12 stay unloaded. Slot 12 holds the card
			// back, not a face.
			for (int i = 0; i < playingCards.Count(); i++)
			{
				switch (i)
				{
					case 0: playingCards[i] = Content.Load<Texture2D>("cards/onecard/1or11_blank"); break;
					case 1: playingCards[i] = Content.Load<Texture2D>("cards/plus_2"); break;
					case 2: playingCards[i] = Content.Load<Texture2D>("cards/plus_3"); break;
					case 3: playingCards[i] = Content.Load<Texture2D>("cards/reverse"); break;
					case 4: playingCards[i] = Content.Load<Texture2D>("cards/plus_5"); break;
					case 5: playingCards[i] = Content.Load<Texture2D>("cards/plus_6"); break;
					case 6: playingCards[i] = Content.Load<Texture2D>("cards/plus_7"); break;
					case 7: playingCards[i] = Content.Load<Texture2D>("cards/plus_8"); break;
					case 8: playingCards[i] = Content.Load<Texture2D>("cards/skip"); break;
					case 9: playingCards[i] = Content.Load<Texture2D>("cards/plus_10"); break;
					case 10: playingCards[i] = Content.Load<Texture2D>("cards/Minus_10"); break;
					case 11: playingCards[i] = Content.Load<Texture2D>("cards/99"); break;
					case 12: playingCards[i] = Content.Load<Texture2D>("cards/back"); break;
				}
			}

			// These are alternate faces for the one-or-eleven card loaded into playingCards slot
			// 0.
			for (int i = 0; i < oneElevenAlts.Count(); i++)
			{
				switch (i)
				{
					case 0: oneElevenAlts[i] = Content.Load<Texture2D>("cards/onecard/1or11_yellow"); break;
					case 1: oneElevenAlts[i] = Content.Load<Texture2D>("cards/onecard/1or11_red"); break;
					case 2: oneElevenAlts[i] = Content.Load<Texture2D>("cards/onecard/plus_1"); break;
					case 3: oneElevenAlts[i] = Content.Load<Texture2D>("cards/onecard/plus_11"); break;
				}
			}

			// Anchors
            anchorSkipCard = Content.Load<Texture2D>("environment/skip_drop");

			// Glows
            cardGlow = Content.Load<Texture2D>("cards/glow");

			// Hands
			for (int i = 0; i < hands.Count(); i++)
			{
				// Slots 0–3 load "hands/1".."hands/4". Slot 4 loads "5a", slot 5 loads "5b", and
				// every later slot loads "5c".
				String handString = (i + 1).ToString();
				if (i < 4)
				{
					hands[i] = Content.Load<Texture2D>("hands/" + handString);
				}
				else if (i == 4)
				{
					hands[i] = Content.Load<Texture2D>("hands/5a");
				}
				else if (i == 5)
				{
					hands[i] = Content.Load<Texture2D>("hands/5b");
				}
				else
				{
					hands[i] = Content.Load<Texture2D>("hands/5c");
				}
			}

			// Water
			water[0] = Content.Load<Texture2D>("environment/water_front");
			water[1] = Content.Load<Texture2D>("environment/water_back");

			// Win Banners
			for (int i = 0; i < winBanners.Count(); i++)
			{
				int winCounter = 0;
				// Each seat has three banners in seat order, and the suffix restarts at 1 for each
				// seat (e.g. i=7 gives "fiji_2").
				if (i < 3) { winCounter = i + 1; winBanners[i] = Content.Load<Texture2D>("winbanner/matterhorn_" + winCounter); }
				else if (i < 6) { winCounter = i - 2; winBanners[i] = Content.Load<Texture2D>("winbanner/denali_" + winCounter); }
				else if (i < 9) { winCounter = i - 5; winBanners[i] = Content.Load<Texture2D>("winbanner/fiji_" + winCounter); }
				else { winCounter = i - 8; winBanners[i] = Content.Load<Texture2D>("winbanner/cyprus_" + winCounter); }
			}

			// Banners
			banners[0] = Content.Load<Texture2D>("banners/matterhorn");
			banners[1] = Content.Load<Texture2D>("banners/denali");
			banners[2] = Content.Load<Texture2D>("banners/fiji");
			banners[3] = Content.Load<Texture2D>("banners/cyprus");
		
			// Portal BG
			portalBackdrop[0] = Content.Load<Texture2D>("environment/scenery_1");
			portalBackdrop[1] = Content.Load<Texture2D>("environment/scenery_2");
            iceOver = Content.Load<Texture2D>("environment/ice_over");
            cardTint = Content.Load<Texture2D>("cards/tint"); 
			        
			// New Flames
			for (int i = 0; i < flames.Count(); i++)
			{
				String numString = (i + 1).ToString();
				// File names start at 1, so slot 0 loads "flames/1".
				flames[i] = Content.Load<Texture2D>("flames/" + numString);
			}
			skipFlame = Content.Load<Texture2D>("flames/skip");

			// Countdown Timer
			countDownTimer[0] = Content.Load<Texture2D>("countdown/five");
			// Slot order follows countTimerIndex: index 0 shows five, and index 5 is the final
			// frame.
			countDownTimer[1] = Content.Load<Texture2D>("countdown/four");
			countDownTimer[2] = Content.Load<Texture2D>("countdown/three");
			countDownTimer[3] = Content.Load<Texture2D>("countdown/two");
			countDownTimer[4] = Content.Load<Texture2D>("countdown/one");
			countDownTimer[5] = Content.Load<Texture2D>("countdown/aweigh");

			// Coffee Cups
			coffeeCups[0] = Content.Load<Texture2D>("coffee/coffee_matterhorn");
			coffeeCups[1] = Content.Load<Texture2D>("coffee/coffee_denali");
			coffeeCups[2] = Content.Load<Texture2D>("coffee/coffee_fiji");
			coffeeCups[3] = Content.Load<Texture2D>("coffee/coffee_cyprus");

            // Pause Screen
            pauseScreen = Content.Load<Texture2D>("environment/pause");

            // Lose Screen
            loseScreen = Content.Load<Texture2D>("environment/lose"); 
            // Clearing gameIsLoading comes after this, so the loading screen stays up until every
            // texture here has loaded.
            controlScreen = Content.Load<Texture2D>("menusprites/controls");

            // load complete, ignore / turn off the loading screen
            gameIsLoading = false;
        }
        /// <summary>
        /// Starts a fresh game. It resets animation state, rebuilds the four seats, gives the host
        /// the first turn and deals.
        /// </summary>
        private void ResetGame(int numPlayers, Gamer gamerProfile, int numCards, int deckSize,
		int environment, bool isHost, bool isSinglePlay, PlayerIndex playerIndex)
		{
            // reset flags
            losePause = false;
            isPaused = false;
            // prepare for starting game
            countDownActive = true;
            countTimerIndex = 0;
			// Cups start off-screen (left X -600, right X 1880) with on-screen targets at X 150
			// and 1100. These are the same values AnimateCoffeeCups restores when a swig ends.
			coffeeCupPos[0] = new Vector2(-600, 600);
			coffeeCupPos[1] = new Vector2(-600, 150);
			coffeeCupPos[2] = new Vector2(1880, 150);
			coffeeCupPos[3] = new Vector2(1880, 600);
			coffeeEndPos[0] = new Vector2(150, 600);
			coffeeEndPos[1] = new Vector2(150, 150);
			coffeeEndPos[2] = new Vector2(1100, 150);
			coffeeEndPos[3] = new Vector2(1100, 600);
			// players here is still the array from before this reset; it is rebuilt further down.
			for (int i = 0; i < players.Count(); i++)
			{
				coffeeTimers[i] = 0;
				animateCoffee[i] = false;
				coffeeSpeed[i] = 0.005f;
			}
			// Backdrop two sits 1555 px right of backdrop one, which sits 560 px right of
			// backgroundOrigin (e.g. origin X 0 gives 560 and 2115). NewRound uses the same
			// offsets.
			portalBackOneLoc = new Vector2(backgroundOrigin.X + 560, backgroundOrigin.Y);
			portalBackTwoLoc = new Vector2(portalBackOneLoc.X + 1555, backgroundOrigin.Y);
			tempDiff = 0;
			pixelDistance = 0;
			newRound = false;
			animateCardOff = true;
			animateTopCard = false;
			animateDealCard = false;
			animateTempRise = false;
			slidePitStickOff = false;
			slidePitStickTop = false;
			animateHandRot = false;
			animateCardPlayed = false;
			handShakeStatus = 3; // set to rest by default
			animateCardDown = true;
			animateCardUp = false;
			animateWaterRight = true;
			waterChangeSpeed = false;
			waterAnimSpeed = 0f;
			waterStart = true;
			winBannerScale = 1f;
			numBars = 0;
			clockwisePlay = true;
			this.numPlayers = numPlayers;
			this.isSinglePlay = isSinglePlay;

			// initialize player entries
			thisPlayer = new Player(true, isHost, 0, numCards, environment, gamerProfile, playerIndex);
			thisPlayer.SetDeck(deckSize);

			// The loop below always fills seats 1–3, so numPlayers must be at least 4.
			players = new Player[this.numPlayers];
			players[0] = thisPlayer;
			// The other seats go around from this player's base in steps of 3, wrapping after 9.
			// For example, environment 6 gives seats 1–3 the bases 9, 0 and 3.
			int setEnv = thisPlayer.environment + 3;
			for (int i = 1; i < 4; i++)
			{
				if (setEnv > 9) { setEnv = 0; }
				players[i] = new Player(false, false, i, numCards, setEnv, null, false);
				setEnv += 3;
			}

			// Only the host starts with the turn; otherwise no seat has myTurn after this point.
			if (isHost)
			{
				thisPlayer.myTurn = true;
			}

			for (int i = 0; i < players.Count(); i++)
			{
				if (players[i].myTurn)
				{
					animateHandRot = false;

					handRotIndex = 0;

					// Points the hands at the starting seat. Any environment other than 0, 3 or 6
					// gets 240 degrees.
					if (players[i].environment == 0)
					{
						handsRot = MathHelper.ToRadians(0f);
					}
					else if (players[i].environment == 3)
					{
						handsRot = MathHelper.ToRadians(60f);
					}
					else if (players[i].environment == 6)
					{
						handsRot = MathHelper.ToRadians(180f);
					}
					else
					{
						handsRot = MathHelper.ToRadians(240f);
					}
				}
			}

			// initialize pit stick positions (per index)
			for (int i = 0; i < 12; i++)
			{
				// Each seat has three stick slots at environment + n. Left seats step left 30 px
				// from X 285, and right seats step right from X 1000.
				switch (i)
				{
					case 0: pitStickLoc[i] = new Vector2(285, 425); break;
					case 1: pitStickLoc[i] = new Vector2(255, 425); break;
					case 2: pitStickLoc[i] = new Vector2(225, 425); break;

					case 3: pitStickLoc[i] = new Vector2(285, 295); break;
					case 4: pitStickLoc[i] = new Vector2(255, 295); break;
					case 5: pitStickLoc[i] = new Vector2(225, 295); break;

					case 6: pitStickLoc[i] = new Vector2(1000, 295); break;
					case 7: pitStickLoc[i] = new Vector2(1030, 295); break;
					case 8: pitStickLoc[i] = new Vector2(1060, 295); break;

					case 9: pitStickLoc[i] = new Vector2(1000, 425); break;
					case 10: pitStickLoc[i] = new Vector2(1030, 425); break;
					case 11: pitStickLoc[i] = new Vector2(1060, 425); break;
				}
			}

			// initialize player card positions (per index)
			for (int i = 0; i < 12; i++)
			{
				// Card slots are indexed by environment + cardSelected, as in TurnTimer (e.g.
				// Fiji's second card is slot 7). NewRound and ResetCardsOnDeck repeat this table
				// and must stay in step with it.
				switch (i)
				{
					 // Matterhorn
					case 0: playerCardPos[i] = new Vector2(150, 575); break;
					case 1: playerCardPos[i] = new Vector2(200, 575); break;
					case 2: playerCardPos[i] = new Vector2(250, 575); break;

					// Denali
					case 3: playerCardPos[i] = new Vector2(150, 150); break;
					case 4: playerCardPos[i] = new Vector2(210, 150); break;
					case 5: playerCardPos[i] = new Vector2(260, 150); break;

					// Fiji
					case 6: playerCardPos[i] = new Vector2(1040, 150); break;
					case 7: playerCardPos[i] = new Vector2(1100, 150); break;
					case 8: playerCardPos[i] = new Vector2(1160, 150); break;

					// Cyprus
					case 9: playerCardPos[i] = new Vector2(1040, 575); break;
					case 10: playerCardPos[i] = new Vector2(1100, 575); break;
					case 11: playerCardPos[i] = new Vector2(1160, 575); break;

				}
			}

			// track the top card drawn
			topCardDrawPos = Vector2.Zero;
			totalTemp = 0;
			topCardPlayed = 0;
			turnTimer = 0;
			// 0 means an empty top card. TurnTimer shows the newly played card when the previous
			// top card is 0.
			tempTopCardTex[0] = topCardPlayed;
			tempTopCardTex[1] = topCardPlayed;
			tempTopCard = topCardPlayed;

			for (int i = 0; i < players.Count(); i++)
			{
				// Cleared before dealing so no seat starts the game already marked as a loser.
				if (players[i].youLose)
				{
					players[i].youLose = false;
				}
			}

			// deal out cards to each player
			DealCards();

			// initialize bools
			gameInProgress = true;
			changeDirection = false;
			cardSelectAllow = true;
			gameOver = false;
		}
    }
}
