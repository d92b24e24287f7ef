using System;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Media;
using Microsoft.Xna.Framework.GamerServices;

namespace LanvaVik
{
    partial class GameplayScreen
    {
        /// <summary>
        /// enterDanger, overNinetyNine and losePause are not read or written by the input handling.
        /// </summary>
        bool enterDanger;
        bool overNinetyNine;
        bool losePause;

        int deckWaitTime; //Prevent card deck from displaying until other elements are off/on the screen

        bool isPaused;
        Texture2D pauseScreen;
        Texture2D loseScreen;
        Vector2 pauseScreenPos;
        Vector2 pauseScreenOrigin;
        /// <summary>
        /// Choosing either pause-menu option, A or the eliminated player's X, sets this back to 1f.
        /// </summary>
        float pauseScale;

        Texture2D[] coffeeCups; //Falling coffee cups to cup game
        Vector2[] coffeeCupPos;
        Vector2[] coffeeEndPos;
        Vector2 coffeCupOrigin;
        /// <summary>
        /// One flag per seat. The left trigger sets slot 0, 1 or 2 for environment 0, 3 or 6, and
        /// slot 3 for any other environment. A set flag blocks another sip until it is cleared.
        /// </summary>
        bool[] animateCoffee;
        int[] coffeeTimers;
        float[] coffeeSpeed;
        Random coffeeRand;
        int[] coffeeEndTime;

        SpriteFont gamertagFont; //Gamertag text that moves across the screen between certain Temp numbers (brackets)
        Vector2[] gamertagFontPos;
        Vector2[] gamertagFontOrg;
        int gamertagFontStart;

        Random randNum; //For randomly selecting between different textures for an element on the screen

        Texture2D[] portalBackdrop; //Portal transition screen between card games
        Texture2D iceOver;

        Vector2 iceOverLoc;
        Vector2 iceOverOrigin;
        Color iceOverTrans;

        Vector2 portalBackOneLoc;
        Vector2 portalBackTwoLoc;
        Vector2 portalBackOrigin;

        Texture2D[] playingCards; //Playing cards

        Texture2D[] countDownTimer; //Timer bar

        Vector2 countDownLoc;
        Vector2 countDownOrigin;
        float countDownScale;

        Texture2D[] banners; //Banners used to show the temperature brackets in the game
        Vector2[] bannerPos;
        Vector2 bannerOrigin;

        Texture2D[] winBanners; //Win Banners

        Vector2 winBannerPos;
        Vector2 winBannerOrigin;
        float winBannerScale;

        int numBars;

        Texture2D anchorSkipCard; //Anchor, card, and word SKIP graphics for the Skip card effect

        Vector2 anchorOrigin;

        Texture2D[] oneElevenAlts; //One Eleven, but other Characters' faces come up.

        Texture2D[] water; //Water (and clouds) that move around the flames

        Vector2[] waterPos;
        Vector2 waterOrigin;
        float[] waterRot;
        /// <summary>
        /// Set when a played value comes back as -2, or when a oneEleven card is played without an
        /// up/down choice.
        /// </summary>
        bool topCardIsOne; //A flag for hiding the water and making it move faster for the One Eleven card when selected by player

        Texture2D cardGlow; //Card glow to signify that a player can play their card

        Texture2D cardTint; //Draw a tint over the card when in DANGER temp

        Vector2 cardTintLoc;
        Vector2 cardTintOrigin;

        Texture2D[] flames; //Flames and skip card name used to denote the Skip card effect

        Texture2D skipFlame;

        Vector2 skipFlameLoc;
        Vector2 skipFlameOrigin;

        Vector2 flamesOrigin; //The flames

        bool animateFlames;

        int whichFlame;
        int flameTimer;

        Texture2D[] temperatures; //Background images that change according to the temperature brackets (and game state)

        Texture2D[] hands; //Hands displayed below the flames, which are handed back and forth from one player to the other

        Texture2D cardDeck; //The card deck

        Texture2D[] pitSticks; //Pit posts for card deck, and large ribbed posts for the sides

        Texture2D[] largeSticks;

        Vector2[] pitStickLoc;
        Vector2 pitStickOrigin;
        float pitStickScale;

        Vector2 largeStickLoc;
        Vector2 largeStickOrigin;
        float largeStickScale;

        int whichLargeStick;

        Vector2 deckPos;
        Vector2 deckOrigin;

        Vector2 handsPos;
        Vector2 handsOrigin;
        float handsRot;

        Vector2 tempLoc;
        Vector2 tempOrigin;
        float tempScale;

        Texture2D background; //Background for a normal (no card game) screen

        Vector2 backgroundLoc;
        Vector2 backgroundOrigin;

        Texture2D topRing; //Top ring, showing the temperature brackets

        Vector2 topRingLoc;
        Vector2 topRingOrigin;

        Texture2D arrowsClockwise; //Clockwise and counterclockwise temp arrows (when an opponent forces you to play a card at the temp when they back you down)
        Texture2D arrowsCounter;

        Vector2 arrowLoc;
        Vector2 arrowOrigin;
        float arrowRot;
        float arrowScale;
        bool scaleArrowsUp;

        /// <summary>
        /// Indexed by hand slot plus thisPlayer.environment. With cardSelected 0..2 and environment
        /// 6, entries 6..8 must exist.
        /// </summary>
        Vector2[] playerCardPos; //The positions of the cards the player(s) have

        Vector2[] dealCardsTempPos; //Temp spot for the cards when dealing them out to players
        Vector2 selectCardOffset;

        Vector2[] opponentsCardPos; //The positions of the cards the opponents have

        Vector2 topCardEndPos; //Where the top card ends, starts and is drawn when being played
        Vector2 topCardDrawPos;
        Vector2 topCardStartPos;

        float topCardScale; //The top card's scale

        Vector2 topCardOrigin;

        float topCardRot;

        float cardScale; //Each individual card's scale

        float cardRotation;

        float[] oppCardRot; //Each opponent's card rotation

        Vector2 cardOrigin;

        int numPlayers; //The number of players in this game session of card playing

        Player thisPlayer;
        Player[] players;

        int turnTimer; //The timer for each individual player turn

        int totalTemp; //The total temperature
        int oldTotalTemp; //The last total temperature
        int tempDiff; //Difference (+ or -) between the current total temp and the last

        int pixelDistance; //How far the portal screen travels and how fast

        Vector2 portalMoveEndPos;
        Vector2 portalMoveTwoEndPos;

        float portalBackSpeed;

        bool portalTravel; //Is the portal screen traveling?

        bool sameTemp; //Is the total temperature the same as the last (used for Skip card effect)

        int tempRockTimer; //The timer for the "rocking" of the temps. Rock the temp boxes after a card is played.

        bool tempScaleDown; //Scale the temp boxes down (toggle switch)

        /// <summary>
        /// Zero means no previous top card, so it is never copied into tempTopCardTex[0]. After a
        /// play it holds tempTopCardTex[0] again, not the card just played.
        /// </summary>
        int topCardPlayed; //The last temperature value of a card played before the current one
        /// <summary>
        /// Takes the previous top card when tempTopCardTex[0] is nonzero, otherwise the card just
        /// played.
        /// </summary>
        int tempTopCard;

        bool cardPlayed; //Was the card played?
        bool isSinglePlay;

        bool nextPlayerSet; //Is the "next" player set (clockwise/counterclockwise)?
        bool clockwisePlay;

        bool animateHandRot; //Animate the hands as you hand them back and forth between players (and on hit the water)
        int handRotIndex;
        int handShakeStatus;

        bool animateCardPlayed; //Does the card need to travel to the flames when played? Move it up and down before doing so?

        bool animateCardDown;
        bool animateCardUp;

        /// <summary>
        /// Two slots: [0] is the previous top card and [1] is the value PlaySelectedCard returned
        /// for the card just played.
        /// </summary>
        int[] tempTopCardTex; //The correct temp number to display on the card, should it be changed?

        bool animateCardBobRight; //Animate the water's rapidly changing right offset on the flames and card being dealt

        bool animateWaterRight; //Animate the water's speed

        float waterAnimSpeed;
        bool waterChangeSpeed;
        bool waterStart;

        bool gameOver; //Is the game over? (Someone won, so it's game over)
        /// <summary>
        /// Holds a PublicEnums.GameplayState cast to int. Leaving to the main menu sets MainMenu
        /// here.
        /// </summary>
        public int nextGameState { get; set; } //Based on TemperatureRule

        /// <summary>
        /// Cleared together with nextGameState whenever the player leaves to the main menu.
        /// </summary>
        public bool gameInProgress { get; protected set; } //Is the game in progress?

        public bool gameIsLoading { get; set; }

        bool animateCardOff; //Move the card off the screen for playing one eleven, so nobody cheats
        bool animateTopCard; //Same with the top card, below...

        bool animateDealCard; //Deal cards out to players at the start of the game

        bool animateTempRise; //Make the temperature increases happen slowly and not drastically, so everyone sees the change in temp

        bool slidePitStickOff; //Slide off the pit stick, hand, and deck off the screen for game over state
        bool slidePitStickTop;

        Vector2 tempCardSelectPos; //The card position when a player plays it

        /// <summary>
        /// Already offset by environment, so it indexes playerCardPos rather than the three-card
        /// hand.
        /// </summary>
        int tempCardSelected; //The last card selected

        /// <summary>
        /// Set to 0 when the local player plays a card.
        /// </summary>
        int whoPlayedLast; //The last person to play a card (for Backdown card)

        Vector2 dealCardPos; //When dealing a card, this is it's position

        bool dontMoveHand; //Don't move the hand...

        float cardDealSpeed; //Speed for dealing cards
        int animateDealPlayerNum; //The number of people going around in a circle playing the card game
        bool dealOnce; //Deal the cards once (toggle switch)
        int dealCardPlayerIndex;

        bool dontDrawSelected; //Don't draw selected card.

        int nextTurn; //The next player turn

        bool changeDirection; //The direction of the turn changed

        /// <summary>
        /// Holds the value read from the selected hand slot before PlaySelectedCard runs.
        /// </summary>
        int prevDealOffCard; //The previous pool of cards dealt
        int currDealOffCard; //Current pool of cards dealt

        bool newRound; //Start a new round after someone wins

        bool animateDealCards; //Deal the cards

        bool animateReshuffle; //Reshuffle the cards after new round (animate the reshuffling before hand)

        int dealCardsIndex;
        float dealCardSpeed; //Speed at which cards are dealt

        int playPos; //The position of the card while being played

        Vector2 tempDeckPos; //Temp deck position

        bool countDownActive; //Is the countdown timer active?
        bool countDownScaleUp; //Scale up toggle switch
        int countTimer; //The timer
        int countTimerIndex; //A timer index for counting has started

        int countTimerPlayPos; //The card position while being played

        bool animateTempReset; //Star toggle switch for animating the total temp variables when a new round starts (nobody wins)

        bool compTurnDone; //Is the computer's turn done?

        /// <summary>
        /// Cleared as soon as a card is played. It gates left/right selection only, not the
        /// oneEleven up/down choice or the A press.
        /// </summary>
        bool cardSelectAllow; //Allow the player to select a card during their turn

        int waitTime;

        int compPlayTimer; //The computer's wait time before making a move

        /// <summary>
        /// Kept so ResetGame can rebuild the same match, from game over or from the eliminated
        /// player's pause menu.
        /// </summary>
        int newNumPlayers; //How many players and what not to process before the game's start
        Gamer newGamerProfile;
        int newNumCards;
        int newDeckSize;
        int newEnvironment;
        bool newIsHost;
        bool newIsSinglePlay;

        AudioEngine audioEngine;
        WaveBank waveBank;
        SoundBank soundBank;
        AudioCategory soundCategory;
        AudioCategory musicCategory;
        Cue gameMusic;
        Cue gameMusicTwo;
        Cue clapSound;
        /// <summary>
        /// Reset to false on every restart or exit so the music can be started again.
        /// </summary>
        bool playMusicOnce;
        bool playMusicTwoOnce;
        bool playSoundOnce;

        bool playScrape; //"Scratching" sound

        /// <summary>
        /// Shown only while isPaused is true. While it is open, B closes it and the pause menu's
        /// A/B/X actions are ignored.
        /// </summary>
        bool isControlScreen; //Is the controls screen drawn?
        Texture2D controlScreen;

        Vector2 controlScreenOrg;
        Vector2 controlScreenPos;
    }
}
