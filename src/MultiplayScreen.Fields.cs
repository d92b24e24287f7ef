/*
 * Holds the private state of the multiplayer card-game screen: drawing data (textures, positions,
 * origins, scales and rotations), game logic and animation flags, computer-player timing, settings
 * for a new game, XACT audio objects, and per-player input and readiness. Three public
 * auto-properties expose game-state values to outside code. No methods are declared, so every
 * value starts at its language default until assigned: false for each bool, zero for each number,
 * and null for every array, texture, font, random generator and audio object. Arrays must
 * therefore be allocated before anything indexes them.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
namespace LanvaVik
{
	internal partial class MultiplayScreen
	{
		///////////////////////////////////////////////////////////////////
		// GRAPHICS
		///////////////////////////////////////////////////////////////////
		// PAUSE SCREEN

		// Input for all Players
		private PlayerIndex[] playerIndex;

		// pause texture
		private bool enterDanger;
		private bool overNinetyNine;
		private int deckWaitTime;
		/// <summary>
		/// Once allocated with new bool[n], every element starts false, so no player is paused
		/// until code sets an entry.
		/// </summary>
		private bool[] isPaused;
		private Texture2D pauseScreen;
		private Texture2D loseScreen;
		/// <summary>
		/// Positions are kept per element, while the origin and scale below are single values that
		/// every pause-screen copy would share.
		/// </summary>
		private Vector2[] pauseScreenPos;
		private Vector2 pauseScreenOrigin;
		private float pauseScale;
		private Texture2D[] coffeeCups;
		private Vector2[] coffeeCupPos;
		private Vector2[] coffeeEndPos;
		private Vector2 coffeCupOrigin;
		private bool[] animateCoffee;
		private int[] coffeeTimers;
		private float[] coffeeSpeed;
		private Random coffeeRand;
		private int[] coffeeEndTime;

		// gamertag
		private SpriteFont gamertagFont;
		private Vector2[] gamertagFontPos;
		private Vector2[] gamertagFontOrg; 
		private int gamertagFontStart;
		private Random randNum;

		// portal background
		private Texture2D[] portalBackdrop;
		private Texture2D iceOver;
		private Vector2 iceOverLoc;
		private Vector2 iceOverOrigin;
		/// <summary>
		/// XNA Color packs red, green, blue and alpha bytes, each in the range 0 to 255.
		/// </summary>
		private Color iceOverTrans;
		private Vector2 portalBackOneLoc;
		private Vector2 portalBackTwoLoc;
		private Vector2 portalBackOrigin;

		//card texture
		private Texture2D[] playingCards;

		// count down
		private Texture2D[] countDownTimer;
		private Vector2 countDownLoc;
		private Vector2 countDownOrigin;
		/// <summary>
		/// When used as a SpriteBatch scale, 1f draws the texture at its native size and 0.5f at
		/// half size.
		/// </summary>
		private float countDownScale;

		// banner textures
		private Texture2D[] banners;
		private Vector2[] bannerPos;
		private Vector2 bannerOrigin;
		private Texture2D[] winBanners;
		private Vector2 winBannerPos;
		private Vector2 winBannerOrigin;
		private float winBannerScale;

		// card take bar textures
		private int numBars;
		private Texture2D anchorSkipCard;
		private Vector2 anchorOrigin;

		// no card take textures
		private Texture2D[] oneElevenAlts;

		// water textures
		private Texture2D[] water;
		private Vector2[] waterPos;
		private Vector2 waterOrigin;
		/// <summary>
		/// XNA SpriteBatch rotations are in radians, so a half turn is about 3.14159f rather than
		/// 180.
		/// </summary>
		private float[] waterRot;

		// top card
		private bool topCardIsOne;
		private Texture2D cardGlow;
		private Texture2D cardTint;
		private Vector2 cardTintLoc;
		private Vector2 cardTintOrigin;

		//flame textures
		private Texture2D[] flames;
		private Texture2D skipFlame;
		private Vector2 skipFlameLoc;
		private Vector2 skipFlameOrigin;
		private Vector2 flamesOrigin;
		private bool animateFlames;
		private int whichFlame;
		private int flameTimer;

		//temperature screen texture
		private Texture2D[] temperatures;
		private Texture2D[] hands;
		private Texture2D cardDeck;
		private Texture2D[] pitSticks;
		private Texture2D[] largeSticks;

		//pit stick and large stick positions
		private Vector2[] pitStickLoc;
		private Vector2 pitStickOrigin;
		private float pitStickScale;
		private Vector2 largeStickLoc;
		private Vector2 largeStickOrigin;
		private float largeStickScale;
		private int whichLargeStick;

		//deck position
		private Vector2 deckPos;
		private Vector2 deckOrigin;

		//hand position
		private Vector2 handsPos;
		private Vector2 handsOrigin;
		private float handsRot;

		//temperature position
		private Vector2 tempLoc;
		private Vector2 tempOrigin;
		private float tempScale;

		//background texture
		private Texture2D background;
		private Vector2 backgroundLoc;
		private Vector2 backgroundOrigin;

		//ground blocks, two rows along the bottom
		private Texture2D[][] groundBlocks;
		/// <summary>
		/// Mirrors groundBlocks row by row, so its shape should match for paired indexing to stay
		/// in range.
		/// </summary>
		private Vector2[][] groundBlockLoc;
		private Vector2 groundOrigin;

		//top ring texture
		private Texture2D topRing;
		private Vector2 topRingLoc;
		private Vector2 topRingOrigin;

		//arrows textures
		private Texture2D arrowsClockwise;
		private Texture2D arrowsCounter;
		private Vector2 arrowLoc;
		private Vector2 arrowOrigin;
		/// <summary>
		/// Also in radians when passed to SpriteBatch.Draw.
		/// </summary>
		private float arrowRot;
		private float arrowScale;
		private bool scaleArrowsUp;

		// card origins
		private Vector2[] playerCardPos;
		private Vector2[] dealCardsTempPos;
		private Vector2 selectCardOffset;
		private Vector2[] opponentsCardPos;
		private Vector2 topCardEndPos;
		private Vector2 topCardDrawPos;
		private Vector2 topCardStartPos;
		private float topCardScale;
		private Vector2 topCardOrigin;
		private float topCardRot;
		private float cardScale;
		private float cardRotation;
		private float[] oppCardRot;
		private Vector2 cardOrigin;


		///////////////////////////////////////////////////////////////////
		// LOGIC
		///////////////////////////////////////////////////////////////////

		private int numPlayers;
		private Player thisPlayer;
		/// <summary>
		/// Kept as a separate reference from thisPlayer; nothing here ties thisPlayer to an element
		/// of this array.
		/// </summary>
		private Player[] players;
		private int turnTimer;
		private int totalTemp;
		private int oldTotalTemp;
		private int tempDiff;
		private int pixelDistance;
		private Vector2 portalMoveEndPos;
		private Vector2 portalMoveTwoEndPos;
		private float portalBackSpeed;
		private bool portalTravel;
		private bool sameTemp;
		private int tempRockTimer;
		private bool tempScaleDown;
		private int topCardPlayed;
		private int tempTopCard;
		private bool cardPlayed;
		private bool isSinglePlay;
		private bool nextPlayerSet;
		private bool clockwisePlay;

		// animation values
		private bool animateHandRot;
		private int handRotIndex;
		private int handShakeStatus;
		private bool animateCardPlayed;
		private bool animateCardDown;
		private bool animateCardUp;
		private int[] tempTopCardTex;
		private bool animateCardBobRight;
		private bool animateWaterRight;
		private float waterAnimSpeed;
		private bool waterChangeSpeed;
		private bool waterStart;
		private bool gameOver;
		private bool animateCardOff;
		private bool animateTopCard;
		private bool animateDealCard;
		private bool animateTempRise;
		private bool slidePitStickOff;
		private bool slidePitStickTop;
		private Vector2 tempCardSelectPos;
		private int tempCardSelected;
		private int whoPlayedLast;
        private Vector2 dealCardPos;
		private bool dontMoveHand;
        private float cardDealSpeed;
		private int animateDealPlayerNum;
        private bool dealOnce;
		private int dealCardPlayerIndex;
        private bool dontDrawSelected;
        private int nextTurn;
        private bool changeDirection;
        private int prevDealOffCard;
        private int currDealOffCard;
        private bool newRound;
        private bool animateDealCards;
        private bool animateReshuffle;
        private int dealCardsIndex;
        private float dealCardSpeed;
        private int playPos;
        private Vector2 tempDeckPos;
        private bool countDownActive;
        private bool countDownScaleUp;
        private int countTimer;
        private int countTimerIndex;
        private int countTimerPlayPos;
        private bool animateTempReset;


		//////////////////////////////////////////////////////////////////
		// CPU LOGIC
		//////////////////////////////////////////////////////////////////

		// for computer control
		private bool compTurnDone;

		// for computer waiting turn
		private bool[] cardSelectAllow;
		/// <summary>
		/// Plain int counters start at zero, so any comparison against a threshold begins from zero
		/// unless code sets a starting value.
		/// </summary>
		private int waitTime;
		private int compPlayTimer;


		///////////////////////////////////////////////////////////////////
		// RESUME SCREEN LOGIC
		///////////////////////////////////////////////////////////////////

		//New Game Settings
		private int newNumPlayers;
		/// <summary>
		/// Gamer is the XNA GamerServices profile type. The array starts null, and its elements
		/// start null until filled.
		/// </summary>
		private Gamer[] newGamerProfile;
		private int newNumCards;
		private int newDeckSize;
		private int newEnvironment;
		private bool newIsHost;
		private bool newIsSinglePlay;

		// SoundEffects
        private AudioEngine audioEngine;
        private WaveBank waveBank;
        private SoundBank soundBank;
		/// <summary>
		/// AudioCategory is a struct that groups sounds defined in the XACT project, so volume can
		/// be set for a whole category at once.
		/// </summary>
		private AudioCategory soundCategory;
		private AudioCategory musicCategory;
		/// <summary>
		/// An XACT Cue cannot be restarted once it has stopped. Playing the sound again needs a
		/// fresh Cue from SoundBank.GetCue.
		/// </summary>
		private Cue gameMusic;
		private Cue gameMusicTwo;
		private Cue clapSound;
		/// <summary>
		/// Bools start false, so each once-only flag begins in its unset state.
		/// </summary>
		private bool playMusicOnce;
		private bool playMusicTwoOnce;
		private bool playSoundOnce;
		private bool playScrape;


		//////////////////////////////////////////////////////////////////////
		// MULTIPLE PLAYER VARIABLES
		//////////////////////////////////////////////////////////////////////


		// Number of Human Players
		private int numHumanPlayers;

		// Instantiate and have new inputs for all the different parties involved
		private InputManager mpInput;

		// show cards when needed
		private bool[] showCards;

		// waits for players to be ready
		private bool[] newPlayerReady;

		// Gamer Tags at start
		private string[] newGamerTag;

		// control screen
		private bool isControlScreen;
		private Texture2D controlScreen;
		private Vector2 controlScreenOrg;
		private Vector2 controlScreenPos;
		/// <summary>
		/// Public auto-property with an int backing value that reads 0 until something assigns it.
		/// </summary>
		public int nextGameState
		{
			get;
			set;
		}
		/// <summary>
		/// Anyone can read it, but the protected setter means only MultiplayScreen or a type
		/// derived from it can change it. It reads false until set.
		/// </summary>
		public bool gameInProgress
		{
			get;
			protected set;
		}
		/// <summary>
		/// Both accessors are public, so any caller holding the screen can change this flag. It
		/// reads false until set.
		/// </summary>
		public bool gameIsLoading
		{
			get;
			set;
		}
	}
}
