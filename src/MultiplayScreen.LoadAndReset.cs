/*
 * Loads every texture the multiplayer screen draws, and puts its game state back to a starting
 * point for a new game or a new round. LoadTextures fills arrays that already exist from content
 * paths, builds two rows of ground blocks, and then clears gameIsLoading. ResetGame rebuilds the
 * Player array, with ready seats first and AI players in the seats that are left, picks a random
 * starting seat, lays out the pit-stick and card places, and calls DealCards. NewRound resets the
 * countdown, animation and temperature state but keeps the existing players, so ResetGame must
 * have run before it. ResetCardsOnDeck and SetReshuffleLocations only set the target positions for
 * cards moving to and from the deck.
 */
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.GamerServices;
using System;

namespace LanvaVik
{
    partial class MultiplayScreen
    {
        private void LoadTextures(ContentManager Content)
        {
            //Load temperature textures
            int tempCount = 0;
            // Indexes 0 to 110 load "temp/0" to "temp/110"; from index 111 on, tempCount counts up
            // from 1, so index 111 loads "temp/n1" and index 150 loads "temp/n40".
            for (int i = 0; i < temperatures.Count(); i++)
            {
                if (i < 111) temperatures[i] = Content.Load<Texture2D>("temp/" + i);
                else
                {
                    // tempCount goes up for every index past 110, even past 150, but it is only
                    // used below 151.
                    tempCount++;
                    // Indexes of 151 and above are not assigned here, so an array longer than 151
                    // keeps whatever those slots already held.
                    if (i < 151) temperatures[i] = Content.Load<Texture2D>("temp/n" + tempCount);
                }
            }

            //Load levels and pit sticks
            for (int i = 0; i < pitSticks.Count(); i++)
            {
                // Indexes 0 to 2 get their own named set, and every index from 3 up loads the
                // cyprus pair; largeSticks is indexed with pitSticks' count, so it must be at
                // least as long or this loop throws.
                if (i == 0)
                {
                    pitSticks[i] = Content.Load<Texture2D>("pitsticks/matterhorn");
                    largeSticks[i] = Content.Load<Texture2D>("pitsticks/matterhorn_lg");
                }
                else if (i == 1)
                {
                    pitSticks[i] = Content.Load<Texture2D>("pitsticks/denali");
                    largeSticks[i] = Content.Load<Texture2D>("pitsticks/denali_lg");
                }
                else if (i == 2)
                {
                    pitSticks[i] = Content.Load<Texture2D>("pitsticks/fiji");
                    largeSticks[i] = Content.Load<Texture2D>("pitsticks/fiji_lg");
                }
                else
                {
                    pitSticks[i] = Content.Load<Texture2D>("pitsticks/cyprus");
                    largeSticks[i] = Content.Load<Texture2D>("pitsticks/cyprus_lg");
                }
            }

            //Environment
            background = Content.Load<Texture2D>("environment/background");
            topRing = Content.Load<Texture2D>("environment/top_ring");
            arrowsClockwise = Content.Load<Texture2D>("environment/arrows_clockwise");
            arrowsCounter = Content.Load<Texture2D>("environment/arrows_counterclockwise");
            cardDeck = Content.Load<Texture2D>("cards/deck");

            // The switch only covers indexes 0 to 12; any higher index matches no case and is left
            // as it was.
            for (int i = 0; i < playingCards.Count(); i++) //Main playing cards
            {
                switch (i)
                {
                    // Index 0 is the blank 1-or-11 face; its coloured and +1/+11 variants live in
                    // oneElevenAlts instead.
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

            // Four alternates for the 1-or-11 card, in a fixed order: yellow, red, +1 and +11; any
            // index past 3 is not assigned.
            for (int i = 0; i < oneElevenAlts.Count(); i++) //+1 or +11 alts
            {
                switch (i)
                {
                    case 0: oneElevenAlts[i] = Content.Load<Texture2D>("cards/onecard/1or11_yellow"); break;
                    case 1: oneElevenAlts[i] = Content.Load<Texture2D>("cards/onecard/1or11_red"); break;
                    case 2: oneElevenAlts[i] = Content.Load<Texture2D>("cards/onecard/plus_1"); break;
                    case 3: oneElevenAlts[i] = Content.Load<Texture2D>("cards/onecard/plus_11"); break;
                }
            }
            anchorSkipCard = Content.Load<Texture2D>("environment/skip_drop");
            cardGlow = Content.Load<Texture2D>("cards/glow");
        
            //Load hands
            for (int i = 0; i < hands.Count(); i++)
            {
                // Indexes 0 to 3 load "hands/1" to "hands/4"; index 4 loads "5a", index 5 loads
                // "5b", and every index from 6 up loads "5c".
                if (i < 4) hands[i] = Content.Load<Texture2D>("hands/" + (i + 1));
                else
                {
                    if (i == 4) hands[i] = Content.Load<Texture2D>("hands/5a");
                    else if (i == 5) hands[i] = Content.Load<Texture2D>("hands/5b");
                    else hands[i] = Content.Load<Texture2D>("hands/5c");
                }
            }

            //Water
            water[0] = Content.Load<Texture2D>("environment/water_front");
            water[1] = Content.Load<Texture2D>("environment/water_back");

            //Win banners

            for (int i = 0; i < winBanners.Count(); i++)
            {
                // Banners come in groups of three per set: 0–2 give matterhorn_1–3, 3–5 give
                // denali_1–3 (i - 2), 6–8 give fiji_1–3 (i - 5), and 9 on give cyprus_(i - 8), so
                // 9–11 give cyprus_1–3.
                if (i < 3)
                {
                    winBanners[i] = Content.Load<Texture2D>("winbanner/matterhorn_" + (i + 1));
                }
                else if (i < 6)
                {
                    winBanners[i] = Content.Load<Texture2D>("winbanner/denali_" + (i - 2));
                }
                else if (i < 9)
                {
                    winBanners[i] = Content.Load<Texture2D>("winbanner/fiji_" + (i - 5));
                }
                else
                {
                    winBanners[i] = Content.Load<Texture2D>("winbanner/cyprus_" + (i - 8));
                }
            }

            //Ship Banners
            banners[0] = Content.Load<Texture2D>("banners/matterhorn");
            banners[1] = Content.Load<Texture2D>("banners/denali");
            banners[2] = Content.Load<Texture2D>("banners/fiji");
            banners[3] = Content.Load<Texture2D>("banners/cyprus");

            //Portal sceneries
            portalBackdrop[0] = Content.Load<Texture2D>("environment/scenery_1");
            portalBackdrop[1] = Content.Load<Texture2D>("environment/scenery_2");
            //Ice over
            iceOver = Content.Load<Texture2D>("environment/ice_over");
            //Tint for portal card
            cardTint = Content.Load<Texture2D>("cards/tint");
            // Flame frames are numbered from 1 on disk, so slot i loads "flames/" + (i + 1).
            for (int i = 0; i < flames.Count(); i++)
            {
                flames[i] = Content.Load<Texture2D>("flames/" + (i + 1));
            }
            skipFlame = Content.Load<Texture2D>("flames/skip");
            //Load the countdown
            countDownTimer[0] = Content.Load<Texture2D>("countdown/five");
            countDownTimer[1] = Content.Load<Texture2D>("countdown/four");
            countDownTimer[2] = Content.Load<Texture2D>("countdown/three");
            countDownTimer[3] = Content.Load<Texture2D>("countdown/two");
            countDownTimer[4] = Content.Load<Texture2D>("countdown/one");
            countDownTimer[5] = Content.Load<Texture2D>("countdown/aweigh");
            //Coffee cups
            coffeeCups[0] = Content.Load<Texture2D>("coffee/coffee_matterhorn");
            coffeeCups[1] = Content.Load<Texture2D>("coffee/coffee_denali");
            coffeeCups[2] = Content.Load<Texture2D>("coffee/coffee_fiji");
            coffeeCups[3] = Content.Load<Texture2D>("coffee/coffee_cyprus");
            pauseScreen = Content.Load<Texture2D>("environment/pause");
            loseScreen = Content.Load<Texture2D>("environment/lose");

            //Ground blocks, two rows along the bottom of the screen
            Texture2D ground = Content.Load<Texture2D>("environment/ground");
            // Half of the texture size, in integer division, so an odd width or height is rounded
            // down before it becomes a float.
            groundOrigin = new Vector2(ground.Width / 2, ground.Height / 2);
            // Enough blocks to span 1280 pixels plus one more for the leftover part; for a
            // 100-pixel-wide texture that is 12 + 1 = 13 blocks, covering 1300 pixels.
            int blocksPerRow = 1280 / ground.Width + 1;
            groundBlocks = new Texture2D[2][];
            groundBlockLoc = new Vector2[2][];
            // Row 0 sits along the bottom edge and row 1 sits right on top of it.
            for (int row = 0; row < 2; row++)
            {
                groundBlocks[row] = new Texture2D[blocksPerRow];
                groundBlockLoc[row] = new Vector2[blocksPerRow];
                for (int i = 0; i < blocksPerRow; i++)
                {
                    // Every block shares the same single Texture2D instance; only the positions
                    // differ.
                    groundBlocks[row][i] = ground;
                    // x is the centre of block i, so block 0 starts at the left edge. y is 720
                    // minus (2·row + 1) half-heights: for a 64-pixel-high block, row 0 is at 720 -
                    // 32 = 688 and row 1 is at 720 - 96 = 624.
                    groundBlockLoc[row][i] = new Vector2(groundOrigin.X + i * ground.Width, 720 - (2 * row + 1) * groundOrigin.Y);
                }
            }

            //Controls
            controlScreen = Content.Load<Texture2D>("menusprites/controls");

            //No longer loading
            gameIsLoading = false;
        }

        //Resets the game, to prepare a new one, and also starts this a new round
        //takes in # of Players, and if they are ready
        private void ResetGame(int numPlayers, int numCards, int deckSize, bool[] playerReady, PlayerIndex[] playerIndex, String[] gamerTag)
        {
            //Get # of TOTAL humans. Can not be determined by playerReady, bc takes into account AI players.
            int numHumanPlayers = 0;

            //Ensure pause is off.
            for (int i = 0; i < players.Count(); i++)
                isPaused[i] = false;

            //Do count down
            countDownActive = true;
            // With countDownActive set, the countdown starts from its first slot.
            countTimerIndex = 0;

            //Initialize coffee positions
            //Top Left
            coffeeCupPos[0] = new Vector2(-600, 600);
            //Left
            coffeeCupPos[1] = new Vector2(-600, 150);
            //Top Right
            coffeeCupPos[2] = new Vector2(1880, 150);
            //Right
            coffeeCupPos[3] = new Vector2(1880, 600);

            //Initialize end coffee positions
            //Top Left
            coffeeEndPos[0] = new Vector2(150, 600);
            //Left
            coffeeEndPos[1] = new Vector2(150, 150);
            //Top Right
            coffeeEndPos[2] = new Vector2(1100, 150);
            //Right
            coffeeEndPos[3] = new Vector2(1100, 600);

            //Initialize Coffee timers
            for (int i = 0; i < players.Count(); i++)
            {
                // players here is still the array from the previous game, because it is only
                // replaced further down, so it must not be null when ResetGame runs; these
                // per-seat arrays must also have room for that many entries.
                coffeeTimers[i] = 0;
                animateCoffee[i] = false;
                coffeeSpeed[i] = .005f;
            }

            //Set Background start
            portalBackOneLoc = new Vector2(backgroundOrigin.X + 560, backgroundOrigin.Y);
            // The second backdrop starts 1555 pixels to the right of the first, at the same
            // height; NewRound sets the same two positions.
            portalBackTwoLoc = new Vector2(portalBackOneLoc.X + 1555, backgroundOrigin.Y);

            //Temperature Functionality
            tempDiff = 0;
            // tempDiff and pixelDistance start back at zero, so no temperature change carries over
            // from the last game.
            pixelDistance = 0;

            //Reset animation variables
            newRound = false;
            // NewRound sets this same list of flags to the same values, so a new animation flag
            // has to be reset in both places.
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
            // winBannerScale goes back to full size and numBars back to zero for the new game.
            winBannerScale = 1.0f;
            numBars = 0;

            //Set direction to clockwise
            clockwisePlay = true;

            //Create players
            this.numPlayers = numPlayers;
            // The loops below index seats 0 to 3 directly, so numPlayers must be at least 4 and
            // playerReady must have at least 4 entries.
            players = new Player[this.numPlayers];

            //First get number of human players. 
            for (int i = 0; i < playerReady.Count(); i++)
            {
                // This counts ready seats only.
                if (playerReady[i]) //This takes into account AI players
                    numHumanPlayers++;
            }

            //For each player in List, load a unique visual and sound (player 1 is ours)
            //we need a temp boolean that allows us to know when we are dealing with the mainPlayer,
            //in order to send a reference of this to the other player objects.
            bool isFirstPlayer = true;
            // A ready seat keeps its own index in players, so seat i is always players[i].
            for (int i = 0; i < playerReady.Count(); i++)
            {
                if (playerReady[i])
                {
                    // Seat 0 gets env 0, seat 1 gets 3, seat 2 gets 6 and seat 3 gets 9; this is
                    // the same step of three as the twelve pit-stick and card places laid out
                    // below.
                    int env = 0;
                    if (i == 0)
                    {
                        env = 0; //Bottom
                    }
                    else if (i == 1)
                    {
                        env = 3; //Left
                    }
                    else if (i == 2)
                    {
                        env = 6; //Up
                    }
                    else if (i == 3)
                    {
                        env = 9; //Right
                    }
                    //Returns new player based off var i
                    players[i] = new Player(true, isFirstPlayer, 0, numCards, env, null, gamerTag[i]);
                    // Only the lowest-numbered ready seat passes true here; every later ready seat
                    // is created with false.
                    if (isFirstPlayer)
                    {
                        //Get first player for polling inputs
                        thisPlayer = players[i];
                        // Only the local player gets its deck size set here. If no seat is ready,
                        // thisPlayer is not set in this call, and reading its environment just
                        // below fails if it is still null.
                        thisPlayer.SetDeck(deckSize);
                    }
                    // Set after the first ready seat is built, so each later pass creates a
                    // non-local player.
                    isFirstPlayer = false;
                }
            }

            //Set the hand position and also a static variable for player environments. Needed later in client/server
            if (thisPlayer.environment == 0)
                playPos = 0; //Bottom left
            else if (thisPlayer.environment == 3)
                playPos = 3; //Left
            else if (thisPlayer.environment == 6)
                playPos = 2; //Up left
            else if (thisPlayer.environment == 9)
                playPos = 1; //Right

            //Gamertag Font Struct
            if (thisPlayer.environment == 0)
                //Bottom Left
                gamertagFontStart = 0;
            else if (thisPlayer.environment == 3)
                //Left
                gamertagFontStart = 0;
            else if (thisPlayer.environment == 6)
                //Upper Left
                gamertagFontStart = 0;
            else
                //Right
                gamertagFontStart = 0;

            //Pause Screen Setup, only designed for 4 players.
            for (int i = 0; i < 4; i++)
            {
                // AI seats are not created until after this loop, so only ready seats get a pause
                // position here; a seat left null is skipped.
                if (players[i] != null)
                {
                    // Each position sits in the screen quarter matching the seat's env: bottom
                    // left, top left, top right, and anything else goes to bottom right.
                    if (players[i].environment == 0)
                        pauseScreenPos[i] = new Vector2(250, 500);
                    else if (players[i].environment == 3)
                        pauseScreenPos[i] = new Vector2(250, 150);
                    else if (players[i].environment == 6)
                        pauseScreenPos[i] = new Vector2(1000, 150);
                    else //If Right
                        pauseScreenPos[i] = new Vector2(1000, 500);
                }
            }

            //Host counts time for log in dummies
            countTimerPlayPos = playPos;

            //Set AI players
            int setEnv = 0;
            // Every seat that is not ready is filled with an AI player, so after this loop seats 0
            // to 3 are all set.
            for (int i = 0; i < 4; i++)
            {
                //This will assign ai players appropriate positions based off what index they have
                if (setEnv > 9)
                    setEnv = 0;

                // Ready seats were already built above and are skipped here.
                if (!playerReady[i])
                {
                    // The AI player's seat index i is passed in, and its env comes from setEnv.
                    players[i] = new Player(false, false, i, numCards, setEnv, null, true);
                }

                // setEnv moves on for every seat, ready or not, so an AI in seat i always gets env
                // 3·i, the same mapping the human seats use.
                setEnv += 3;
            }

            //Get someone randomly to be first turn.
            int randTurn = randNum.Next(4);
            // Next(4) returns 0 to 3, so any seat, human or AI, can start.
            players[randTurn].myTurn = true;

            //Allow start turn to be player below
            randTurn -= 1;
            // prevTurn is the seat before the starter, wrapping around: a starter in seat 2 gives
            // 1, and a starter in seat 0 gives 3.
            if (randTurn < 0)
                randTurn = 3;
            prevTurn = randTurn;

            //Whoever's turn it is, switch axis to them
            for (int i = 0; i < players.Count(); i++)
            {
                // For the player holding the turn, the hands are turned to face that seat.
                if (players[i].myTurn)
                {
                    // The rotation is reset and not animated, so the hands snap straight to the
                    // new angle.
                    animateHandRot = false;
                    handRotIndex = 0;
                    // env 0 turns to 0°, 3 to 60°, 6 to 180°, and any other value to 240°;
                    // ToRadians changes the angle into the radians used for drawing.
                    if (players[i].environment == 0)
                        handsRot = MathHelper.ToRadians(0);
                    else if (players[i].environment == 3)
                        handsRot = MathHelper.ToRadians(60);
                    else if (players[i].environment == 6)
                        handsRot = MathHelper.ToRadians(180);
                    else
                        handsRot = MathHelper.ToRadians(240);
                }
            }

            //Set pit-stics positions
            for (int i = 0; i < 12; i++)
            {
                // Three pit-stick places per seat, 30 pixels apart. The left seats step leftward
                // from x 285 and the right seats step rightward from x 1000; y is 425 for the
                // bottom seats and 295 for the top ones.
                switch (i)
                {
                    case 0:
                        pitStickLoc[i] = new Vector2(285, 425); //Bottom Left
                        break;
                    case 1:
                        pitStickLoc[i] = new Vector2(255, 425);
                        break;
                    case 2:
                        pitStickLoc[i] = new Vector2(225, 425);
                        break;
                    case 3:
                        pitStickLoc[i] = new Vector2(285, 295); //Top Left
                        break;
                    case 4:
                        pitStickLoc[i] = new Vector2(255, 295);
                        break;
                    case 5:
                        pitStickLoc[i] = new Vector2(225, 295);
                        break;
                    case 6:
                        pitStickLoc[i] = new Vector2(1000, 295); //Top Right
                        break;
                    case 7:
                        pitStickLoc[i] = new Vector2(1030, 295);
                        break;
                    case 8:
                        pitStickLoc[i] = new Vector2(1060, 295);
                        break;
                    case 9:
                        pitStickLoc[i] = new Vector2(1000, 425); //Bottom Right
                        break;
                    case 10:
                        pitStickLoc[i] = new Vector2(1030, 425);
                        break;
                    case 11:
                        pitStickLoc[i] = new Vector2(1060, 425);
                        break;
                }
            }

            //Set previous card positions
            for (int i = 0; i < 12; i++)
            {
                // The card places each seat plays to. They use the same x values as cardPlaceX, at
                // y 575 for the bottom seats and 150 for the top ones; NewRound writes the same
                // table.
                switch (i)
                {
                    case 0:
                        playerCardPos[i] = new Vector2(150, 575); //Bottom Left
                        break;
                    case 1:
                        playerCardPos[i] = new Vector2(200, 575);
                        break;
                    case 2:
                        playerCardPos[i] = new Vector2(250, 575);
                        break;
                    case 3:
                        playerCardPos[i] = new Vector2(150, 150); //Top Left
                        break;
                    case 4:
                        playerCardPos[i] = new Vector2(210, 150);
                        break;
                    case 5:
                        playerCardPos[i] = new Vector2(260, 150);
                        break;
                    case 6:
                        playerCardPos[i] = new Vector2(1040, 150); //Top Right
                        break;
                    case 7:
                        playerCardPos[i] = new Vector2(1100, 150);
                        break;
                    case 8:
                        playerCardPos[i] = new Vector2(1160, 150);
                        break;
                    case 9:
                        playerCardPos[i] = new Vector2(1040, 575); //Bottom Right
                        break;
                    case 10:
                        playerCardPos[i] = new Vector2(1100, 575);
                        break;
                    case 11:
                        playerCardPos[i] = new Vector2(1160, 575);
                        break;
                }
            }
            // The top card goes back to its starting draw position.
            topCardDrawPos = Vector2.Zero;
            totalTemp = 0;

            // The top card is reset to 0 before its copies below, so none of them keep a card from
            // the last game.
            topCardPlayed = 0;
            //Set turn timer back to zero
            turnTimer = 0;

            //For passing a copy of current players and handSizes, we have to pass the previous card played
            tempTopCardTex[0] = topCardPlayed;
            // These copies must match topCardPlayed at the start, or the first turn would show the
            // previous game's card.
            tempTopCardTex[1] = topCardPlayed;
            tempTopCard = topCardPlayed;

            for (int i = 0; i < players.Count(); i++)
            {
                // Clears the loss flag left over from the previous game on every seat.
                if (players[i].youLose)
                    players[i].youLose = false;
            }

            // Dealing happens only after all four seats exist and every position is set, and
            // before gameInProgress turns true.
            DealCards();

            //Game has started
            gameInProgress = true;

            //Direction set to default
            changeDirection = false;

            //All player can play card
            for (int i = 0; i < 4; i++)
            {
                // Every seat, 0 to 3, may select a card at the start.
                cardSelectAllow[i] = true;
            }

            //Ensure Game has no winner
            gameOver = false;
        }

        //Server polls this for new round
        private void NewRound()
        {
            //Reset count down
            countTimer = 0;
            // The countdown goes back to its first slot, growing from a scale of 0, but
            // countDownActive is left off here, while ResetGame turns it on.
            countTimerIndex = 0;
            countDownActive = false;
            countDownScaleUp = true;
            countDownScale = 0;

            //Set all players available to play
            for(int i = 0; i < 4; i++)
                cardSelectAllow[i] = true;

            //Redundant protection but ...
            overNinetyNine = false;
            
            //Reset animation variables
            portalBackOneLoc = new Vector2(backgroundOrigin.X + 560, backgroundOrigin.Y);
            // The same backdrop starting positions as in ResetGame.
            portalBackTwoLoc = new Vector2(portalBackOneLoc.X + 1555, backgroundOrigin.Y);

            //Temperature Functionality
            tempDiff = 0;
            // The temperature movement starts from zero for the new round.
            pixelDistance = 0;

            //Reset animation variables
            animateCardOff = true;
            // These flags are kept the same as in ResetGame's list.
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
            winBannerScale = 1.0f;
            // Each round starts with numBars at zero.
            numBars = 0;

            //Set previous card positions back to starting position
            //Just in case..
            for (int i = 0; i < 12; i++)
            {
                // The same twelve card places as in ResetGame, written again so a round always
                // starts from them.
                switch (i)
                {
                    case 0:
                        playerCardPos[i] = new Vector2(150, 575); //Bottom Left
                        break;
                    case 1:
                        playerCardPos[i] = new Vector2(200, 575);
                        break;
                    case 2:
                        playerCardPos[i] = new Vector2(250, 575);
                        break;
                    case 3:
                        playerCardPos[i] = new Vector2(150, 150); //Top Left
                        break;
                    case 4:
                        playerCardPos[i] = new Vector2(210, 150);
                        break;
                    case 5:
                        playerCardPos[i] = new Vector2(260, 150);
                        break;
                    case 6:
                        playerCardPos[i] = new Vector2(1040, 150); //Top Right
                        break;
                    case 7:
                        playerCardPos[i] = new Vector2(1100, 150);
                        break;
                    case 8:
                        playerCardPos[i] = new Vector2(1160, 150);
                        break;
                    case 9:
                        playerCardPos[i] = new Vector2(1040, 575); //Bottom Right
                        break;
                    case 10:
                        playerCardPos[i] = new Vector2(1100, 575);
                        break;
                    case 11:
                        playerCardPos[i] = new Vector2(1160, 575);
                        break;
                }
            }
            // The top card goes back to its starting draw position for the round.
            topCardDrawPos = Vector2.Zero;

            //Reset winner status
            for (int i = 0; i < players.Count(); i++)
            {
                // Only the loss flag is cleared; eliminated is not touched, so eliminated players
                // stay out for the new round.
                if (players[i].youLose)
                    players[i].youLose = false;
            }

            //How many players are still in?
            int numIn = 0;
            // Counts the players who are not eliminated.
            for (int i = 0; i < players.Count(); i++)
            {
                if (!players[i].eliminated)
                    numIn++;
            }

            //Reset direction back to default
            if (numIn > 2) clockwisePlay = true;

            
            totalTemp = 0;

            // The top card and its copies are cleared together, just as in ResetGame.
            topCardPlayed = 0;
            //Set turn timer back to zero
            turnTimer = 0;

            //For passing a copy of current players and handSizes, we have to pass the previous card played
            tempTopCardTex[0] = topCardPlayed;
            tempTopCardTex[1] = topCardPlayed;
            // All three copies now match topCardPlayed.
            tempTopCard = topCardPlayed;

            // Cards are dealt again to the same players; players and thisPlayer are not rebuilt
            // here.
            DealCards();
        }

        //x of each seat's three card places: bottom left, top left, top right, bottom right
        private static readonly float[] cardPlaceX = { 150, 200, 250, 150, 210, 260, 1040, 1100, 1160, 1040, 1100, 1160 };

        //Cards go back on the deck, to be dealt to their places again
        private void ResetCardsOnDeck()
        {
            // The same env-to-playPos mapping as ResetGame: 0 gives 0, 3 gives 3, 6 gives 2 and 9
            // gives 1; any other env leaves playPos as it was.
            if (thisPlayer.environment == 0)
                playPos = 0;
            else if (thisPlayer.environment == 3)
                playPos = 3;
            else if (thisPlayer.environment == 6)
                playPos = 2;
            else if (thisPlayer.environment == 9)
                playPos = 1;
            // countTimerPlayPos is kept equal to playPos, as in ResetGame.
            countTimerPlayPos = playPos;

            // For each of the twelve places, the usual place goes into dealCardsTempPos while the
            // drawn card is moved onto the deck.
            for (int i = 0; i < 12; i++)
            {
                // Indexes 0–2 and 9–11 are the bottom seats at y 575, and 3–8 are the top seats at
                // y 150; for example, i = 4 gives (210, 150).
                bool bottomRow = i < 3 || i > 8;
                dealCardsTempPos[i] = new Vector2(cardPlaceX[i], bottomRow ? 575 : 150);
                // Every card is stacked at the deck, 10 pixels up and to the left of deckPos.
                playerCardPos[i] = new Vector2(deckPos.X - 10, deckPos.Y - 10);
            }
        }

        //Cards leave the table off its edges, and the deck comes back from its place
        private void SetReshuffleLocations()
        {
            // The deck's target is set to (800, 740).
            tempDeckPos = new Vector2(800, 740);
            for (int i = 0; i < 12; i++)
            {
                // The same bottom and top split as in ResetCardsOnDeck.
                bool bottomRow = i < 3 || i > 8;
                // Bottom places aim for y 1200 and top places for y -600, keeping their own x; for
                // example, i = 7 gives (1100, -600).
                dealCardsTempPos[i] = new Vector2(cardPlaceX[i], bottomRow ? 1200 : -600);
            }
        }
    }
}
