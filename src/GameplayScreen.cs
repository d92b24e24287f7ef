using System;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
namespace LanvaVik {
    partial class GameplayScreen {

        Vector2 endPos = Vector2.Zero;
        int prevTurn = -1;

        #region Constructor

        //An instance of the gameplay screen class
        public GameplayScreen(ContentManager Content, AudioEngine audioEngine,
                              WaveBank waveBank, SoundBank soundBank, AudioCategory soundCategory,
                              AudioCategory musicCategory, int numPlayers, Gamer gamerProfile, int numCards,
                              int deckSize,
                              int environment, bool isHost, bool isSinglePlay, PlayerIndex playerIndex) {
            //Instance of the gameplay class and it's parameters
            newNumPlayers = numPlayers;
            // The Player constructors below read newNumCards, newEnvironment and newGamerProfile,
            // so these must be assigned before the players are created.
            newGamerProfile = gamerProfile;
            newNumCards = numCards;
            newDeckSize = deckSize;
            newEnvironment = environment;
            newIsHost = isHost;
            newIsSinglePlay = isSinglePlay;

            //Audio
            this.audioEngine = audioEngine;
            this.waveBank = waveBank;
            this.soundBank = soundBank;
            this.soundCategory = soundCategory;
            this.musicCategory = musicCategory;
            // GetCue only fetches the cues, and this constructor doesn't start either one playing.
            gameMusicTwo = soundBank.GetCue("thefreshseaman_2"); // Gets the second music cue for gameplay
            gameMusic = soundBank.GetCue("thefreshseaman_1");

            arrowScale = 1f; //grabs the default scale of the arrows

            // This constructor never clears this flag, even though gameInProgress is set true at
            // the end.
            gameIsLoading = true; //Sets the game to loading
        //------------------------------------------------------------------------------
            #region Intit Gameplay Elements

            gamertagFont = Content.Load<SpriteFont>("CA Traktor"); //Grabs the text font to be used on the banners under players

            // These per-player arrays are always sized 4, regardless of numPlayers.
            gamertagFontPos = new Vector2[4]; //Sets the vector array for the text to have 4 items for each player.

            gamertagFontOrg = new Vector2[4]; //Sets the vector array for the text to have 4 items for each player

            animateCoffee = new bool[4]; // Sets the boolean for the 'Give Coffee' action

            cardSelectAllow = true; // Sets boolean for selecting cards

            randNum = new Random(); // Sets seed for rand num

            animateCardOff = true; // sets the boolean for animating the top card off

            animateTopCard = false; // sets boolean for animating the top card

            animateDealCard = false; // sets boolean for animating dealing the cards at the start of the game

            animateTempRise = false; // sets boolean for animating the temp gauge

            slidePitStickOff = false; // Sets boolean for animating the pit stick off the screen

            slidePitStickTop = false; // Sets boolean for animating the pit stick to the top of the screen

            // Don't confuse this with animateDealCard above. The two flags start with opposite
            // values.
            animateDealCards = true; // Sets boolean for dealing cards at the start of the game.

            pauseScale = 1f; // Sets the pause screen scale to 1f

            coffeeCups = new Texture2D[4]; // Creates the array of coffee cup textures for choosing a random cup each turn

            coffeeCupPos = new Vector2[4]; // Creates the array of vector locations for each of the coffee cups

            coffeeEndPos = new Vector2[4]; // Creates the array of vector locations for each of the ending of the vector locations

            coffeeSpeed = new float[4]; // Creates the array of floats for coffee speed
            for (int i = 0; i < coffeeSpeed.Count(); i++) {
                coffeeSpeed[i] = .005f;
            }

            coffeeTimers = new int[4]; // Creates the array of timer integers for Coffee Cups.
            for(int i = 0; i < coffeeTimers.Count(); i++){
                coffeeTimers[i] = 0;
            }

            coffeeEndTime = new int[4]; // Creates the array of "end time" integers for coffee cups
            for(int i =0; i < coffeeEndTime.Count(); i++){
                coffeeEndTime[i] = 720; //Default value of the time it takes for the cup to go across the screen and off
            }


            // The cups draw from their own Random, separate from randNum.
            coffeeRand = new Random(); //creates the Random seed for the coffee cups
            //-----------------------------------------------------------------------
            portalBackdrop = new Texture2D[2]; // Array of textures for the background for the ice and heat environments
            //-----------------------------------------------------------------------
            tempTopCardTex = new int[2]; // Array of integers for the Top card tint textures


            //Array of textures for the different playing cards (One of each suit from square D3 - Star A0)
            playingCards = new Texture2D[13];

            //Array of textures for the countDownTimer
            countDownTimer = new Texture2D[6];

            //Array of textures for the flames for the winner
            flames = new Texture2D[5];

            //Array of banners for each player (Players banner tints)
            banners = new Texture2D[4];

            //Array of positions for each player's banner
            bannerPos = new Vector2[4];

            //Array of winner banners for each player (Rotated to fit around the player)
            winBanners = new Texture2D[12];

            //Array of textures for the age transition from 11 to?
            oneElevenAlts = new Texture2D[4];

            //Array of textures for the temperature gauge
            //Ice underside temp gauge are indexes 0-75, Top gauge are 76-150
            temperatures = new Texture2D[151];

            //Array of textures for the pit zone sticks
            pitSticks = new Texture2D[4];

            //Array of textures for the large stick that brings up the pit sticks
            largeSticks = new Texture2D[4];

            //Array of textures for the side chaos textures
            water = new Texture2D[2];

            //Array of vector locations for the water chaos textures
            waterPos = new Vector2[2];

            //Array of floats for the rotation of the chaos textures
            waterRot = new float[2];
            
            //Array of textures for the player card intution hands
            hands = new Texture2D[7];

            handShakeStatus = 3; //Sets the status of what hand to be played 3 = closed hand

            animateCardDown = true;

            animateCardUp = false;

            animateWaterRight = true;

            waterChangeSpeed = false;

            waterAnimSpeed = 0f;

            waterStart = true;

            dealCardSpeed = .02f; // Sets the amount of time between dealing cards at the start of the game.


            //Sets the pit sticks scale
            pitStickScale = .5f;

            //Array of vector2s for the pit sticks locations
            pitStickLoc = new Vector2[12];

            //Creates for loop to set the pit sticks locations to their proper locations.
            for (int i = 0; i < 12; i++) {
                // Sticks come in groups of three, one group per player. The left groups step 30 px
                // leftward (285, 255, 225) and the right groups step 30 px rightward (1000, 1030,
                // 1060), so each row grows outward from the centre.
                switch (i) {
                    case 0:
                        pitStickLoc[i] = new Vector2(285f, 425f);
                        break;
                    case 1:
                        pitStickLoc[i] = new Vector2(255f, 425f);
                        break;
                    case 2:
                        pitStickLoc[i] = new Vector2(225f, 425f);
                        break;

                    case 3:
                        pitStickLoc[i] = new Vector2(285f, 295f);
                        break;
                    case 4:
                        pitStickLoc[i] = new Vector2(255f, 295f);
                        break;
                    case 5:
                        pitStickLoc[i] = new Vector2(225f, 295f);
                        break;

                    case 6:
                        pitStickLoc[i] = new Vector2(1000f, 295f);
                        break;
                    case 7:
                        pitStickLoc[i] = new Vector2(1030f, 295f);
                        break;
                    case 8:
                        pitStickLoc[i] = new Vector2(1060f, 295f);
                        break;

                    case 9:
                        pitStickLoc[i] = new Vector2(1000f, 425f);
                        break;
                    case 10:
                        pitStickLoc[i] = new Vector2(1030f, 425f);
                        break;
                    case 11:
                        pitStickLoc[i] = new Vector2(1060f, 425f);
                        break;
                }
            }

            tempLoc = new Vector2(635f, 185f); //Sets the tempLoc to it's default

            //----------------------------------------------
            arrowRot = MathHelper.ToRadians(0f); //The current rotation of the direction arrow
            //----------------------------------------------
            deckPos = new Vector2(800f, 740f); //Sets the deck position

            // This is 10 px above the deck: (800, 730) for a deck at (800, 740).
            dealCardPos = new Vector2(deckPos.X, deckPos.Y - 10f); //Sets the card deal position

            cardScale = .9f; //Sets the card scale

            cardRotation = 0f;
            //Set the Position for each of the Player Cards
            playerCardPos = new Vector2[12]; // Sets the vectors for each player.
            dealCardsTempPos = new Vector2[12]; // Sets the temp location for each card that is dealt to the player.
            for (int i = 0; i < 12; i++) {
                // There are 12 slots, 3 cards for each of 4 players, with each player's slots in
                // consecutive indices. The spacing is not uniform: the first player's cards are 50
                // px apart, while the second player's are 60 then 50.
                switch (i) {
                    //First Player
                    case 0:
                        playerCardPos[i] = new Vector2(150f, 575f);
                        break;
                    case 1:
                        playerCardPos[i] = new Vector2(200f, 575f);
                        break;
                    case 2:
                        playerCardPos[i] = new Vector2(250f, 575f);
                        break;

                    //Second Player
                    case 3:
                        playerCardPos[i] = new Vector2(150f, 150f);
                        break;
                    case 4:
                        playerCardPos[i] = new Vector2(210f, 150f);
                        break;
                    case 5:
                        playerCardPos[i] = new Vector2(260f, 150f);
                        break;

                    //Third Player
                    case 6:
                        playerCardPos[i] = new Vector2(1040f, 150f);
                        break;
                    case 7:
                        playerCardPos[i] = new Vector2(1100f, 150f);
                        break;
                    case 8:
                        playerCardPos[i] = new Vector2(1160f, 150f);
                        break;

                    //Fourth Player
                    case 9:
                        playerCardPos[i] = new Vector2(1040f, 575f);
                        break;
                    case 10:
                        playerCardPos[i] = new Vector2(1100f, 575f);
                        break;
                    case 11:
                        playerCardPos[i] = new Vector2(1160f, 575f);
                        break;
                }
            }

            //Creates the temp location for each card when being dealt
            for (int i = 0; i < 12; i++) {
                // This copy of the final card slots has the same values as the playerCardPos
                // layout above. It is the only copy still holding them once playerCardPos is reset
                // to the deck further down.
                switch (i) {
                    //First Player
                    case 0:
                        dealCardsTempPos[i] = new Vector2(150f, 575f);
                        break;
                    case 1:
                        dealCardsTempPos[i] = new Vector2(200f, 575f);
                        break;
                    case 2:
                        dealCardsTempPos[i] = new Vector2(250f, 575f);
                        break;

                    //Second Player
                    case 3:
                        dealCardsTempPos[i] = new Vector2(150f, 150f);
                        break;
                    case 4:
                        dealCardsTempPos[i] = new Vector2(210f, 150f);
                        break;
                    case 5:
                        dealCardsTempPos[i] = new Vector2(260f, 150f);
                        break;

                    //Third Player
                    case 6:
                        dealCardsTempPos[i] = new Vector2(1040f, 150f);
                        break;
                    case 7:
                        dealCardsTempPos[i] = new Vector2(1100f, 150f);
                        break;
                    case 8:
                        dealCardsTempPos[i] = new Vector2(1160f, 150f);
                        break;

                    //Fourth Player
                    case 9:
                        dealCardsTempPos[i] = new Vector2(1040f, 575f);
                        break;
                    case 10:
                        dealCardsTempPos[i] = new Vector2(1100f, 575f);
                        break;
                    case 11:
                        dealCardsTempPos[i] = new Vector2(1160f, 575f);
                        break;
                }
            }
            //Set the position for each of the Opponent Cards
            opponentsCardPos = new Vector2[9];

            selectCardOffset = new Vector2(0f, 0f); // Sets the default select card offset
            //Set the default rotaion for each of the opponents cards
            oppCardRot = new float[3];

            topCardRot = 0f; //Sets the default rotation for the top card
            topCardScale = 1f; //Sets the top card scale

            clockwisePlay = true; //Sets the direction of play to clockwise

            //Player count
            this.numPlayers = numPlayers;
            this.isSinglePlay = isSinglePlay;

            //Initialize the local player and set its deck size
            thisPlayer = new Player(true, isHost, 0, newNumCards, newEnvironment, newGamerProfile, playerIndex);
            // SetDeck gets the raw deckSize parameter, not newDeckSize, though both hold the same
            // value here.
            thisPlayer.SetDeck(deckSize);

            //Set the players to an array
            players = new Player[this.numPlayers];
            // Slot 0 is always the local player, and opponents take slots 1 to 3.
            players[0] = thisPlayer;


            //Set the play position for the player based on the environment they are playing in
            if (thisPlayer.environment == 0) {
                // The playPos numbering differs from gamertagFontStart: environment 3 maps to 3
                // here but to 1 there, and 9 maps to 1 here but to 3 there. Keep the two mappings
                // separate. An environment other than 0, 3, 6 or 9 leaves playPos unchanged.
                playPos = 0; //Bottom player
            } else if (thisPlayer.environment == 3) {
                playPos = 3; //Top player
            } else if (thisPlayer.environment == 6) {
                playPos = 2; //Right player
            } else if (thisPlayer.environment == 9) {
                playPos = 1; //Left player
            }

            //Set the position for the gamertag based on what environment it is
            if (thisPlayer.environment == 0) {
                // Unlike playPos, any environment other than 0, 3 or 6 falls into the last branch
                // and is treated as the left player.
                gamertagFontStart = 0; //Bottom player
            } else if (thisPlayer.environment == 3) {
                gamertagFontStart = 1; //Top player
            } else if (thisPlayer.environment == 6) {
                gamertagFontStart = 2; //Right player
            } else {
                gamertagFontStart = 3; //Left player
            }


            //Set the position for the pause screen based on what environment it is.
            if (thisPlayer.environment == 0) {
                pauseScreenPos = new Vector2(250f, 500f); //Bottom player
            } else if (thisPlayer.environment == 3) {
                pauseScreenPos = new Vector2(250f, 150f); //Top player
            } else if (thisPlayer.environment == 6) {
                pauseScreenPos = new Vector2(1000f, 150f); //Right player
            } else {
                pauseScreenPos = new Vector2(1000f, 500f); // Left player
            }

            // This replaces the -1 from the field initializer, so prevTurn is 3 for the rest of
            // setup.
            prevTurn = 3; // Sets the previous turn for the count down timer environment


            // This must run after playPos is chosen above, or the countdown timer would take a
            // stale position.
            countTimerPlayPos = playPos; //Sets the play positon of the count down timer to the local player.
            // Opponent environments step by 3 from the local player's and wrap past 9 back to 0.
            // For example, a local environment of 6 gives opponents 9, 0 and 3, and a local 9
            // gives 0, 3 and 6.
            int setEnv = thisPlayer.environment + 3;
            //Set the environments of the 'Opponents'
            for (int i = 1; i < 4; i++) {
                if (setEnv > 9) {
                    setEnv = 0;
                }
                // The players array was sized from numPlayers, but this loop always fills slots 1
                // to 3. So numPlayers must be at least 4 when this constructor runs.
                players[i] = new Player(false, false, i, newNumCards, setEnv, null, false);
                setEnv += 3;
            }

            //Check if the current connection is the host
            if (isHost) {
                // Only the host starts with the turn. Every other connection begins waiting.
                thisPlayer.myTurn = true; //Set the host to be the first to take a turn
            }


            //Set the default rotaions of the water textures
            waterRot[0] = 0f;
            waterRot[1] = 0f;


            //Sets the scale of the win banner
            winBannerScale = 1f;

            //------------------------------------------
            bannerPos[0] = new Vector2(145f, 430f); // Bottom
            // Index 1 is the upper-left banner, and indexes 2 and 3 mirror 1 and 0 at x 1145.
            bannerPos[1] = new Vector2(145f, 300f); // Top Left
            bannerPos[2] = new Vector2(1145f, 300f);

            bannerPos[3] = new Vector2(1145f, 430f);
            // Each name sits 5 px below its banner's position. For example, banner 0 at (145, 430)
            // puts its name at (145, 435).
            for (int i = 0; i < gamertagFontPos.Count(); i++) {
                gamertagFontPos[i] = new Vector2(bannerPos[i].X, bannerPos[i].Y + 5f); // Sets the position for the player banner nama
            }

            //Sets the origins for each custom font text for the gamertag font
            for (int i = 0; i < players.Count(); i++) {
                // Half the measured text size is used as the origin, so each name is drawn centred
                // on its gamertagFontPos. This array holds only 4 entries, so more than 4 players
                // would overrun it.
                gamertagFontOrg[i] = gamertagFont.MeasureString(players[i].gamerTag) / 2;
            }

            // Only a player whose myTurn is already set changes the hand fields. If no player
            // holds the turn, animateHandRot, handRotIndex and handsRot keep whatever values they
            // had.
            for (int i = 0; i < players.Count(); i++) {
                if (players[i].myTurn) { // Checks if it's the player's turn
                    animateHandRot = false; // Sets boolean for animating the hand's rotation
                    handRotIndex = 0; //Sets the interger for the index of the hand animation
                    //Sets the start of the hands rotation
                    if (players[i].environment == 0) {
                        // The start angles are 0, 60, 180 and 240 degrees for environments 0, 3, 6
                        // and 9. They are not evenly spaced, so they can't be derived as
                        // environment × 30.
                        handsRot = MathHelper.ToRadians(0f); //Bottom player
                    } else if (players[i].environment == 3) {
                        handsRot = MathHelper.ToRadians(60f); //Top player
                    } else if (players[i].environment == 6) {
                        handsRot = MathHelper.ToRadians(180f); //Right player
                    } else {
                        handsRot = MathHelper.ToRadians(240f); //Left player
                    }

                }
            }



            //Load all of the textures for the gameplay screen
            LoadTextures(Content);

            

            //Set the origins for the textures for each banner origin
            bannerOrigin = new Vector2(banners[0].Width / 2, banners[0].Height / 2);

            //Set the origin for teh winning banners
            winBannerOrigin = new Vector2(winBanners[0].Width / 2, winBanners[0].Height / 2);

            //Set the origin for the water textures
            waterOrigin = new Vector2(water[0].Width / 2, water[0].Height / 2);

            //Set the origin for the player hand animations
            handsOrigin = new Vector2(hands[0].Width / 2, hands[0].Height / 2);

            //Set the origin for the top card in deck
            topCardOrigin = new Vector2(playingCards[0].Width / 2, playingCards[0].Height / 2);

            //Set the origin for the default card scene
            cardOrigin = new Vector2(playingCards[0].Width / 2, playingCards[0].Height / 2);

            //Sets the origin for the card tints
            cardTintOrigin = new Vector2(cardTint.Width / 2, cardTint.Height / 2);

            //Sets the origin for the anchor/skip texture
            anchorOrigin = new Vector2(anchorSkipCard.Width / 2, anchorSkipCard.Height / 2);

            //Sets the origin for the card deck texture
            deckOrigin = new Vector2(cardDeck.Width / 2, cardDeck.Height / 2);

            //Sets the origin for the count down timer texture
            countDownOrigin = new Vector2(countDownTimer[0].Width / 2, countDownTimer[0].Height / 2);

            //Sets country down timer scale
            countDownScale = 0f;

            //Sets the origin for the coffee cups
            coffeCupOrigin = new Vector2(coffeeCups[0].Width / 2, coffeeCups[0].Height / 2);

            //Sets each of the coffee cups positions along the screen
            coffeeCupPos[0] = new Vector2(-600f, 600f);  // Bottom
            // Each cup starts off-screen at x -600 or 1880 and ends on the same row. The left-side
            // cups travel 750 px to x 150, and the right-side cups travel 780 px to x 1100.
            coffeeCupPos[1] = new Vector2(-600f, 150f); // Left
            coffeeCupPos[2] = new Vector2(1880f, 150f); // Top
            coffeeCupPos[3] = new Vector2(1880f, 600f);

            //Sets the end positions for each of the coffee cups
            coffeeEndPos[0] = new Vector2(150f, 600f);  // bottom
            coffeeEndPos[1] = new Vector2(150f, 150f); // left
            coffeeEndPos[2] = new Vector2(1100f, 150f); // top
            coffeeEndPos[3] = new Vector2(1100f, 600f);

            // This overwrites the per-slot layout set above, so every card starts stacked 10 px up
            // and left of the deck. With deckPos (800, 740) each card starts at (790, 730).
            for (int i = 0; i < playerCardPos.Count(); i++) {

                //Sets the start for each of the playing cards to the deck for animation purposes
                playerCardPos[i] = new Vector2(deckPos.X - 10f, deckPos.Y - 10f);
            }

            //Sets the flames origin
            flamesOrigin = new Vector2(flames[0].Width / 2, flames[0].Height / 2);

            //Sets the skip flame origin
            skipFlameOrigin = new Vector2(skipFlame.Width / 2, skipFlame.Height / 2);

            //Sets the arrow origin
            arrowOrigin = new Vector2(arrowsClockwise.Width / 2, arrowsClockwise.Height / 2);

            //sets the top ring origin
            topRingOrigin = new Vector2(topRing.Width / 2, topRing.Height / 2);

            //Sets the background origin
            backgroundOrigin = new Vector2(background.Width / 2, background.Height / 2);
            
            //sets temperature origin
            tempOrigin = new Vector2(temperatures[0].Width / 2, temperatures[0].Height / 2);
            
            //Sets the temp scale
            tempScale = 1f;

            //Sets the pit stick origin
            pitStickOrigin = new Vector2(pitSticks[0].Width / 2, pitSticks[0].Height / 2);
            
            //Sets the large stick origin
            largeStickOrigin = new Vector2(largeSticks[0].Width / 2, largeSticks[0].Height / 2);
            
            //Sets the portal origin and the positions on the background
            portalBackOrigin = new Vector2(portalBackdrop[0].Width / 2, portalBackdrop[0].Height / 2);
            // These are offsets from the background's centre, so they depend on the background
            // texture loaded above. The second portal is always 1554 px to the right of the first.
            portalBackOneLoc = new Vector2(backgroundOrigin.X + 560f, backgroundOrigin.Y);
            portalBackTwoLoc = new Vector2(portalBackOneLoc.X + 1554, backgroundOrigin.Y);

            //Sets the ice over background extension origin and location
            iceOverOrigin = new Vector2(iceOver.Width / 2, iceOver.Height / 2);
            iceOverLoc = new Vector2(backgroundOrigin.X, backgroundOrigin.Y);

            //Sets the ice over backgounds transparency value
            iceOverTrans = new Color(Color.White, 0);

            #endregion


            #region Set gameplay element locations

            //Set the location of the background
            backgroundLoc = backgroundOrigin;

            //Set the top ring location
            topRingLoc = backgroundLoc;

            //set the location for the direction arrow
            arrowLoc = new Vector2(backgroundLoc.X, backgroundLoc.Y - 6f);

            //Set the location of the top card when viewed in the deck
            topCardStartPos = new Vector2(backgroundLoc.X, backgroundLoc.Y + 140f);

            // The top card rises 70 px, from 140 px below the background centre to 70 px below it.
            topCardEndPos = new Vector2(backgroundLoc.X, backgroundLoc.Y + 70f);


            //Set the location of the hand textures
            handsPos = backgroundLoc;

            //Set the locations of the water textures
            waterPos[0] = new Vector2(backgroundLoc.X, backgroundLoc.Y + 140f); //Bottom CW
            // The two water textures sit 2 px apart vertically, one for each direction of play.
            waterPos[1] = new Vector2(backgroundLoc.X, backgroundLoc.Y + 138f); //Bottom CCW

            //Sets the win banner location
            winBannerPos = new Vector2(backgroundLoc.X, backgroundLoc.Y - 600f);

            //Sets the large stick location
            largeStickLoc = new Vector2(backgroundLoc.X, backgroundLoc.Y + 600f);

            //Sets the large stick scale
            largeStickScale = 1f;

            //Sets the count down timer location
            countDownLoc = new Vector2(backgroundLoc.X, backgroundLoc.Y);

            //Sets the pause screen origin
            pauseScreenOrigin = new Vector2(pauseScreen.Width / 2, pauseScreen.Height / 2);

            //Sets the control screen origin
            controlScreenOrg = new Vector2(controlScreen.Width / 2, controlScreen.Height / 2);

            //Sets the control screen position
            controlScreenPos = new Vector2(backgroundOrigin.X, backgroundOrigin.Y);

            #endregion

            //------------------------------------------------------------------------------


            //------------------------------------------------------------

            //Payer's hand is deailt cards
            DealCards();


            //Start the gameplay
            gameInProgress = true;

            // The countdown starts active at scale 0, and the scale-up flag makes it grow from
            // there.
            countDownActive = true;
            countDownScaleUp = true;

            // Both counters start from zero, so the countdown begins on its first texture.
            countTimer = 0;

            countTimerIndex = 0;


        }



        #endregion


    }
}
