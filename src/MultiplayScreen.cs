/*
 * Sets up a new multiplayer match from the lobby's settings: it copies the player count, card
 * counts and ready flags, fetches two music cues and a font, and sizes the per-seat arrays for
 * animation, pause and coffee-cup state. Ready controller slots become human players seated at 0,
 * 3, 6 or 9, the first of them becoming the local player, and the remaining slots are filled with
 * computer players. A random seat is then given the first turn. LoadTextures has to run before the
 * origins are computed, because every origin is half of a loaded texture's size. The constructor
 * ends by moving all card slots onto the deck, calling DealCards and arming the countdown.
 */
#region Using Statements
using System;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
#endregion

namespace LanvaVik
{
    internal partial class MultiplayScreen
    {
        private Vector2 endPos = Vector2.Zero;
        /// <summary>
        /// Seat index just before the randomly chosen first player, wrapping from 0 back to 3;
        /// stays -1 until the constructor sets it.
        /// </summary>
        private int prevTurn = -1;

        public MultiplayScreen(ContentManager Content, AudioEngine audioEngine, WaveBank waveBank, SoundBank soundBank, AudioCategory soundCategory, AudioCategory musicCategory, int numPlayers, string[] gamerTag, int numCards, int deckSize,bool[] playerReady,PlayerIndex[]playerIndex, InputManager mpInput)
        {
            newNumPlayers = numPlayers;
            newNumCards = numCards;
            newDeckSize = deckSize;
            this.playerIndex = playerIndex;
            // Always four slots, whatever numPlayers is; the flags are copied one by one, so later
            // changes to the caller's array do not reach this screen.
            newPlayerReady = new bool[4];
            for (int j = 0; j < playerReady.Count(); ++j)
            {
                newPlayerReady[j] = playerReady[j];
            }
            // Unlike the ready flags, the gamertag array is stored by reference and is shared with
            // the caller.
            newGamerTag = gamerTag;
            this.audioEngine = audioEngine;
            this.waveBank = waveBank;
            this.soundBank = soundBank;
            this.soundCategory = soundCategory;
            this.musicCategory = musicCategory;
            // The cues are only fetched here; nothing in this constructor starts playback.
            gameMusicTwo = soundBank.GetCue("thefreshseaman_2");
            gameMusic = soundBank.GetCue("thefreshseaman_1");
            showCards = new bool[4];
            this.mpInput = mpInput;

            arrowScale = 1.0f;
            gameIsLoading = true;
            gamertagFont = Content.Load<SpriteFont>("CA Traktor");
           
            gamertagFontPos = new Vector2[4];
            gamertagFontOrg = new Vector2[4];
            animateCoffee = new bool[4];
            cardSelectAllow = new bool[4];
            // Card selection starts enabled for all four seats.
            for (int j = 0; j < 4; ++j)
            {
                cardSelectAllow[j] = true;
            }
            randNum = new Random();
            animateCardOff = true;
            animateTopCard = false;
            animateDealCard = false;
            animateTempRise = false;
            slidePitStickOff = false;
            slidePitStickTop = false;
            animateDealCards = true;
            isPaused = new bool[4];
            pauseScale = 1.0f;
            pauseScreenPos = new Vector2[4];
            coffeeCups = new Texture2D[4];
            coffeeCupPos = new Vector2[4];
            coffeeEndPos = new Vector2[4];
            coffeeSpeed = new float[4];
            // Every seat starts with the same coffee speed, a zeroed timer and an end time of 720,
            // so the cups behave identically until other code changes these values per seat.
            for (int j = 0; j < coffeeSpeed.Count(); ++j)
            {
                coffeeSpeed[j] = .005f;
            }
            coffeeTimers = new int[4];
            for (int j = 0; j < coffeeTimers.Count(); ++j)
            {
                coffeeTimers[j] = 0;
            }

            coffeeEndTime = new int[4];
            for (int j = 0; j < coffeeEndTime.Count(); ++j)
            {
                coffeeEndTime[j] = 720;
            }
            coffeeRand = new Random();

            // These arrays are allocated empty. The origin calculations after LoadTextures read
            // element zero of several of them, so those elements must be loaded by then.
            portalBackdrop = new Texture2D[2];
            tempTopCardTex = new int[2];
            playingCards = new Texture2D[13];
            countDownTimer = new Texture2D[6];
            flames = new Texture2D[5];
           
            banners = new Texture2D[4];
            bannerPos = new Vector2[4];
            winBanners = new Texture2D[12];

            oneElevenAlts = new Texture2D[4];

            temperatures = new Texture2D[151];
           
            pitSticks = new Texture2D[4];
            largeSticks = new Texture2D[4];

            water = new Texture2D[2];
            waterPos = new Vector2[2];
            waterRot = new float[2];
            hands = new Texture2D[7];
            handShakeStatus = 3;

            animateCardDown = true;
            animateCardUp = false;
            animateWaterRight = true;
            waterChangeSpeed = false;
            waterAnimSpeed = 0.0f;
            waterStart = true;
            dealCardSpeed = 0.02f;

            pitStickScale = 0.5f;
            // Twelve pit-stick spots in groups of three, whose start indices 0, 3, 6 and 9 match
            // the seat values: 0 to 2 at the lower left (y 425), 3 to 5 at the upper left (y 295),
            // 6 to 8 at the upper right, 9 to 11 at the lower right. Within a group x steps by 30.
            pitStickLoc = new Vector2[12];
            for (int j = 0; j < 12; ++j)
            {
                switch (j)
                {
                    case 0:
                        pitStickLoc[j] = new Vector2(285, 425);
                        break;
                    case 1:
                        pitStickLoc[j] = new Vector2(255, 425);
                        break;
                    case 2:
                        pitStickLoc[j] = new Vector2(225, 425);
                        break;
                    case 3:
                        pitStickLoc[j] = new Vector2(285, 295);
                        break;
                    case 4:
                        pitStickLoc[j] = new Vector2(255, 295);
                        break;
                    case 5:
                        pitStickLoc[j] = new Vector2(225, 295);
                        break;
                    case 6:
                        pitStickLoc[j] = new Vector2(1000, 295);
                        break;
                    case 7:
                        pitStickLoc[j] = new Vector2(1030, 295);
                        break;
                    case 8:
                        pitStickLoc[j] = new Vector2(1060, 295);
                        break;
                    case 9:
                        pitStickLoc[j] = new Vector2(1000, 425);
                        break;
                    case 10:
                        pitStickLoc[j] = new Vector2(1030, 425);
                        break;
                    case 11:
                        pitStickLoc[j] = new Vector2(1060, 425);
                        break;
                }
            }
            tempLoc = new Vector2(640 - 5, 190 - 5);
   
            arrowRot = MathHelper.ToRadians(0);
            deckPos = new Vector2(800, 740);
            // The dealt card starts 10 pixels above the deck.
            dealCardPos = new Vector2(deckPos.X, deckPos.Y - 10.0f);
            cardScale = 0.9f;
            cardRotation = 0.0f;
            // Both arrays are filled with the same twelve hand slots, three per seat in the same
            // grouping as the pit sticks. dealCardsTempPos keeps these final slots, while
            // playerCardPos is later reset to the deck so the cards can travel out.
            playerCardPos = new Vector2[12];
            dealCardsTempPos = new Vector2[12];
            selectCardOffset = new Vector2(0, 0);
            for (int j = 0; j < 12; ++j)
            {
                switch (j)
                {
                    case 0:
                        playerCardPos[j] = new Vector2(150, 575);
                        break;
                    case 1:
                        playerCardPos[j] = new Vector2(200, 575);
                        break;
                    case 2:
                        playerCardPos[j] = new Vector2(250, 575);
                        break;
                    case 3:
                        playerCardPos[j] = new Vector2(150, 150);
                        break;
                    case 4:
                        playerCardPos[j] = new Vector2(210, 150);
                        break;
                    case 5:
                        playerCardPos[j] = new Vector2(260, 150);
                        break;
                    case 6:
                        playerCardPos[j] = new Vector2(1040, 150);
                        break;
                    case 7:
                        playerCardPos[j] = new Vector2(1100, 150);
                        break;
                    case 8:
                        playerCardPos[j] = new Vector2(1160, 150);
                        break;
                    case 9:
                        playerCardPos[j] = new Vector2(1040, 575);
                        break;
                    case 10:
                        playerCardPos[j] = new Vector2(1100, 575);
                        break;
                    case 11:
                        playerCardPos[j] = new Vector2(1160, 575);
                        break;
                }
            }                     
            for (int j = 0; j < 12; ++j)
            {
                switch (j)
                {
                    case 0:
                        dealCardsTempPos[j] = new Vector2(150, 575);
                        break;
                    case 1:
                        dealCardsTempPos[j] = new Vector2(200, 575);
                        break;
                    case 2:
                        dealCardsTempPos[j] = new Vector2(250, 575);
                        break;
                    case 3:
                        dealCardsTempPos[j] = new Vector2(150, 150);
                        break;
                    case 4:
                        dealCardsTempPos[j] = new Vector2(210, 150);
                        break;
                    case 5:
                        dealCardsTempPos[j] = new Vector2(260, 150);
                        break;
                    case 6:
                        dealCardsTempPos[j] = new Vector2(1040, 150);
                        break;
                    case 7:
                        dealCardsTempPos[j] = new Vector2(1100, 150);
                        break;
                    case 8:
                        dealCardsTempPos[j] = new Vector2(1160, 150);
                        break;
                    case 9:
                        dealCardsTempPos[j] = new Vector2(1040, 575);
                        break;
                    case 10:
                        dealCardsTempPos[j] = new Vector2(1100, 575);
                        break;
                    case 11:
                        dealCardsTempPos[j] = new Vector2(1160, 575);
                        break;
                }
            }  
            opponentsCardPos = new Vector2[9];
           
            oppCardRot = new float[3];
            topCardRot = 0.0f;
            topCardScale = 1.0f;
            clockwisePlay = true;

            this.numPlayers = numPlayers;
            players = new Player[this.numPlayers];
            // Counts the true ready flags to get the number of human players.
            for (int j = 0; j < playerReady.Count(); ++j)
            {
                if (playerReady[j])
                {
                    numHumanPlayers++;
                }
            }
            bool isPlayerOne = true;
            // Controller slot j maps to seat 3*j, so slot 2 becomes seat 6. Only the first ready
            // slot becomes thisPlayer and gets SetDeck; the other humans are created with
            // isPlayerOne false.
            for (int j = 0; j < playerReady.Count(); ++j)
            {
                if (playerReady[j])
                {
                    int loc = 0;
                    if (j == 0)
                    {
                        loc = 0;
                    }
                    else if (j == 1)
                    {
                        loc = 3;
                    }
                    else if (j == 2)
                    {
                        loc = 6;
                    }
                    else if (j == 3)
                    {
                        loc = 9;
                    }

                    players[j] = new Player(true, isPlayerOne, 0, numCards, loc, null,gamerTag[j]);
                    if (isPlayerOne)
                    {
                        thisPlayer = players[j];
                        thisPlayer.SetDeck(deckSize);
                    }
                    isPlayerOne = false;
                }   
            }
            // Converts the local seat to a play position: seat 0 gives 0, 3 gives 3, 6 gives 2 and
            // 9 gives 1. Any other value leaves playPos unchanged.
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
            if (thisPlayer.environment == 0)
            {
                gamertagFontStart = 0;
            }
            else if (thisPlayer.environment == 3)
            {
                gamertagFontStart = 0;
            }
            else if (thisPlayer.environment == 6)
            {
                gamertagFontStart = 0;
            }
            else
            {
                gamertagFontStart = 0;
            }
            // Places each present player's pause screen by seat: 0 lower left, 3 upper left, 6
            // upper right, and any other value lower right.
            for (int j = 0; j < 4; ++j)
            {
                if (players[j] != null)
                {
                    if (players[j].environment == 0)
                    {
                        pauseScreenPos[j] = new Vector2(250, 500);
                    }
                    else if (players[j].environment == 3)
                    {
                        pauseScreenPos[j] = new Vector2(250, 150);
                    }
                    else if (players[j].environment == 6)
                    {
                        pauseScreenPos[j] = new Vector2(1000, 150);
                    }
                    else
                    {
                        pauseScreenPos[j] = new Vector2(1000, 500);
                    }
                }
            }
            // The countdown is tied to the local player's play position.
            countTimerPlayPos = playPos;
            int setEnv = 0;
            // setEnv runs 0, 3, 6, 9 in step with j, so an unready slot j gets a computer player
            // at seat 3*j. The reset above 9 never fires within these four passes. Computer
            // players receive their slot index j where humans receive 0.
            for (int j = 0; j < 4; ++j)
            {
                if (setEnv > 9)
                {
                    setEnv = 0;
                }
                if (!playerReady[j])
                {
                    players[j] = new Player(false, false, j,numCards, setEnv, null, true);
                }
                setEnv += 3;
            }
            // Next(4) returns 0 to 3, and that seat moves first. The step back gives prevTurn; for
            // example, 0 becomes -1 and then wraps to 3.
            int randWho = randNum.Next(4);
            players[randWho].myTurn = true;
            --randWho;
            if (randWho < 0)
            {
                randWho = 3;
            }
            prevTurn = randWho;
            waterRot[0] = 0.0f;
            waterRot[1] = 0.0f;
            winBannerScale = 1.0f;
            bannerPos[0] = new Vector2(145, 430);
            bannerPos[1] = new Vector2(145, 300);
            bannerPos[2] = new Vector2(1145, 300);
            bannerPos[3] = new Vector2(1145, 430);
            // Each gamertag is drawn 5 pixels below its banner; bannerPos index j is used directly
            // as the seat index.
            for (int j = 0; j < gamertagFontPos.Count(); ++j)
            {
                gamertagFontPos[j] = new Vector2(bannerPos[j].X, bannerPos[j].Y + 5);
            }
            for (int j = 0; j < players.Count(); ++j)
            {
                // Half the measured string size, used as the origin so each gamertag is centred on
                // its position.
                gamertagFontOrg[j] = gamertagFont.MeasureString(players[j].gamerTag) / 2;  
            }            
            // Points the hands at the starting player: seat 0 at 0 degrees, 3 at 60, 6 at 180, and
            // anything else at 240. The rotation animation starts off, at index 0.
            for (int j = 0; j < players.Count(); ++j)
            {
                if (players[j].myTurn)
                {
                    animateHandRot = false;
                    handRotIndex = 0;
                    if (players[j].environment == 0)
                    {
                        handsRot = MathHelper.ToRadians(0);
                    }
                    else if (players[j].environment == 3)
                    {
                        handsRot = MathHelper.ToRadians(60);
                    }
                    else if (players[j].environment == 6)
                    {
                        handsRot = MathHelper.ToRadians(180);
                    }
                    else
                    {
                        handsRot = MathHelper.ToRadians(240);
                    }
                }
            }
            // Must run before the lines below, which all read widths and heights from the loaded
            // textures.
            LoadTextures(Content);
            bannerOrigin = new Vector2(banners[0].Width / 2, banners[0].Height / 2);
            winBannerOrigin = new Vector2(winBanners[0].Width / 2, winBanners[0].Height / 2);
            waterOrigin = new Vector2(water[0].Width / 2, water[0].Height / 2);
            handsOrigin = new Vector2(hands[0].Width / 2, hands[0].Height / 2);
            topCardOrigin = new Vector2(playingCards[0].Width / 2, playingCards[0].Height / 2);
            cardOrigin = new Vector2(playingCards[0].Width / 2, playingCards[0].Height / 2);
            cardTintOrigin = new Vector2(cardTint.Width / 2, cardTint.Height / 2);
            anchorOrigin = new Vector2(anchorSkipCard.Width / 2, anchorSkipCard.Height / 2);
            deckOrigin = new Vector2(cardDeck.Width / 2, cardDeck.Height / 2);
            countDownOrigin = new Vector2(countDownTimer[0].Width / 2, countDownTimer[0].Height / 2);
            countDownScale = 0.0f;
            coffeCupOrigin = new Vector2(coffeeCups[0].Width / 2, coffeeCups[0].Height / 2);
            // Cups start at x -600 or 1880, well outside their end columns at x 150 and 1100, and
            // keep the same y on the way in.
            coffeeCupPos[0] = new Vector2(-600, 600);
            coffeeCupPos[1] = new Vector2(-600, 150);
            coffeeCupPos[2] = new Vector2(1880, 150);
            coffeeCupPos[3] = new Vector2(1880, 600);
            coffeeEndPos[0] = new Vector2(150, 600);
            coffeeEndPos[1] = new Vector2(150, 150);
            coffeeEndPos[2] = new Vector2(1100, 150);
            coffeeEndPos[3] = new Vector2(1100, 600);
             
            // Every card slot is moved to 10 pixels left of and above the deck, for example (790,
            // 730). Dealing then animates cards from there toward dealCardsTempPos.
            for (int j = 0; j < playerCardPos.Count();++j )
            {
                playerCardPos[j] = new Vector2(deckPos.X - 10.0f, deckPos.Y - 10.0f);
            }
            flamesOrigin = new Vector2(flames[0].Width / 2, flames[0].Height / 2);
            skipFlameOrigin = new Vector2(skipFlame.Width / 2, skipFlame.Height / 2);
            arrowOrigin = new Vector2(arrowsClockwise.Width / 2, arrowsClockwise.Height / 2);
            topRingOrigin = new Vector2(topRing.Width / 2, topRing.Height / 2);
            backgroundOrigin = new Vector2(background.Width / 2, background.Height / 2);
            tempOrigin = new Vector2(temperatures[0].Width / 2, temperatures[0].Height / 2);
            tempScale = 1.0f;
            pitStickOrigin = new Vector2(pitSticks[0].Width / 2, pitSticks[0].Height / 2);
            largeStickOrigin = new Vector2(largeSticks[0].Width / 2, largeSticks[0].Height / 2);
            portalBackOrigin = new Vector2(portalBackdrop[0].Width / 2, portalBackdrop[0].Height / 2);
            // The second portal backdrop sits 1554 pixels to the right of the first, and both
            // share the background's vertical centre.
            portalBackOneLoc = new Vector2(backgroundOrigin.X + 560, backgroundOrigin.Y);
            portalBackTwoLoc = new Vector2(portalBackOneLoc.X + 1554, backgroundOrigin.Y);
            iceOverOrigin = new Vector2(iceOver.Width / 2, iceOver.Height / 2);
            iceOverLoc = new Vector2(backgroundOrigin.X, backgroundOrigin.Y);
            // White with alpha 0, so the ice overlay starts fully transparent.
            iceOverTrans = new Color(Color.White, 0);
            backgroundLoc = backgroundOrigin;
            topRingLoc = backgroundLoc;
            arrowLoc = new Vector2(backgroundLoc.X, backgroundLoc.Y - 6);
            // The top card starts 140 pixels below the centre and ends 70 below it, a 70-pixel
            // rise.
            topCardStartPos = new Vector2(backgroundLoc.X, backgroundLoc.Y + 140);
            topCardEndPos = new Vector2(backgroundLoc.X, backgroundLoc.Y + 70);
            handsPos = backgroundLoc;
            waterPos[0] = new Vector2(backgroundLoc.X, backgroundLoc.Y + 140);
            waterPos[1] = new Vector2(backgroundLoc.X, backgroundLoc.Y + 138);
            // The win banner waits 600 pixels above the centre and the large stick 600 below it.
            winBannerPos = new Vector2(backgroundLoc.X, backgroundLoc.Y - 600);
            largeStickLoc = new Vector2(backgroundLoc.X, backgroundLoc.Y + 600);
            largeStickScale = 1.0f;
            countDownLoc = new Vector2(backgroundLoc.X, backgroundLoc.Y);
            pauseScreenOrigin = new Vector2(pauseScreen.Width / 2, pauseScreen.Height / 2);
            controlScreenOrg = new Vector2(controlScreen.Width / 2, controlScreen.Height / 2);
            controlScreenPos = new Vector2(backgroundOrigin.X, backgroundOrigin.Y);
            // Called only after all positions, origins and players are set up. The
            // game-in-progress and countdown flags are raised after it returns, with the countdown
            // starting at scale zero and index zero.
            DealCards();
            gameInProgress = true;
           
            countDownActive = true;
            countDownScaleUp = true;
            countTimer = 0;
            countTimerIndex = 0;            
        }
    }
}
