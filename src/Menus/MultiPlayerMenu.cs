/*
 * Runs the local multiplayer lobby, where up to four gamepads join, mark themselves ready and
 * either start a multiplayer game or go back to the main menu. Update binds any pad that presses A
 * or Start and refreshes the name shown above each column. While the Guide is hidden, it then runs
 * UpdateAnimations and HandleInput in that order. HandleInput flips per-player ready flags and, on
 * leaving, sets nextGameState, clears menuActive and starts either the loading-sign drop or the
 * wait timer. UpdateAnimations turns those into the pulsing start prompt and eventually sets
 * smellSelected, and Draw renders everything from the shared arrays by layer depth.
 */
using System;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace LanvaVik.Menus
{
    class MultiPlayerMenu
    {

        #region Private Variables

        Texture2D bBack;

        /// <summary>
        /// Every per-player array is this long, and slot i always belongs to the gamepad whose
        /// PlayerIndex value is i.
        /// </summary>
        const int MAX_PLAYERS = 4;

        Vector2 minTwoPos;
        Vector2 bBackPos;
        Vector2 bBackOrg;

        Vector2 minTwoOrg;
        Vector2 loadSignOrg;
        /// <summary>
        /// Half of each tag's measured size, used as the draw origin so the text is centred on its
        /// column; Update recomputes it each frame because the tag text can change.
        /// </summary>
        Vector2[] gamerTagFontOrg;
        Vector2[] gamerTagFontPos;
        Vector2[] joinAPos;
        Vector2[] startAPos;
        Vector2 joinAOrg;
        Vector2 startAOrg;
        Vector2 backgroundOrg;

        SpriteFont gamerTagFont;

        Texture2D background;
        Texture2D[] mascots;
        Texture2D[] mascotsTwo;
        Texture2D loadSign;
        Texture2D ribbons;
        Texture2D joinA;
        Texture2D startA;
        Texture2D minTwo;

        //AUDIO
        private AudioEngine audioEngine;
        private WaveBank waveBank;
        private SoundBank soundBank;
        private AudioCategory soundCategory;
        private AudioCategory musicCategory;

        int[] menuSelectDraw;

        bool[] mpGamerSet;
        bool[] playSoundOnce;

        /// <summary>
        /// Scale of each player's start prompt: 0 keeps it invisible, and it pulses between about
        /// 0.5 and 1 only while two or more players are ready.
        /// </summary>
        float[] pressAScale;
        bool[] pressAScaleUp;
        /// <summary>
        /// Set by the confirming A press; from then on UpdateAnimations holds every prompt at scale
        /// 0, and no code here clears it.
        /// </summary>
        bool gameStarted;

        /// <summary>
        /// Layer depth for the next draw call; with BackToFront sorting, 1 is furthest back and 0
        /// is frontmost.
        /// </summary>
        float drawLayer;
        #endregion

        #region Public Variables (Properties)

        public Vector2 backgroundPos { get; private set; }
        public Vector2 loadSignPos { get; set; }
        public Vector2 loadSignEndPos { get; set; }
        /// <summary>
        /// While true, UpdateAnimations moves the loading sign one easing step per frame toward
        /// loadSignEndPos.
        /// </summary>
        public bool animateLoadSign { get; set; }
        public float signSpeed { get; set; }
        public bool drawSelected { get; set; }
        public bool smellSelected { get; set; }
        /// <summary>
        /// Frame counter; once it passes 10, UpdateAnimations sets smellSelected.
        /// </summary>
        public int waitTimer { get; set; }
        public bool noSelections { get; set; }

        public InputManager mpInput {get; set;}

        /// <summary>
        /// True once pad i has pressed A or Start; HandleInput ignores pads that are not set, and
        /// nothing here resets it.
        /// </summary>
        public bool[] inputSet { get; set; }

        public PlayerIndex[] mpPlayer { get; set; }

        public Gamer[] mpGamer { get; set; }

        public string[] gamerTag {get; set;}
        public Color[] gamerTagColor { get; set; }

        /// <summary>
        /// Whether each player has pressed A to join; Draw uses it to choose the prompt and mascot
        /// texture.
        /// </summary>
        public bool[] playerReady { get; set; }

        private bool smellMenuActive;
        public bool menuActive
        {
            get { return smellMenuActive; }
            set { smellMenuActive = value; }
        }

        private int smellnextGameState;
        /// <summary>
        /// Holds a PublicEnums.GameplayState value cast to int, written together with menuActive =
        /// false whenever the menu closes.
        /// </summary>
        public int nextGameState
        {
            get { return smellnextGameState; }
            protected set { smellnextGameState = value; }
        }

        private int smellEnvironment;
        public int environment
        {
            get { return smellEnvironment; }
            protected set { smellEnvironment = value; }
        }
        #endregion

        #region Constructor
        /// <summary>
        /// Loads every texture and the font, centres all sprite origins, and lays out the four
        /// player columns. Positions after the background are derived from the screen centre,
        /// except the fixed B-button spot.
        /// </summary>
        public MultiPlayerMenu(ContentManager Content, AudioEngine audioEngine, WaveBank waveBank, SoundBank soundBank, AudioCategory musicCategory, AudioCategory soundCategory, int screenWidth, int screenHeight)
        {
            this.audioEngine = audioEngine;
            this.waveBank = waveBank;
            this.soundBank = soundBank;
            this.soundCategory = soundCategory;
            this.musicCategory = musicCategory;

            menuSelectDraw = new int[4];

            mpInput = new InputManager();
            inputSet = new bool[MAX_PLAYERS];

            mpGamer = new Gamer[MAX_PLAYERS];
            mpGamerSet = new bool[MAX_PLAYERS];
            mpPlayer = new PlayerIndex[MAX_PLAYERS];
            gamerTag = new string[MAX_PLAYERS];

            gamerTagFont = Content.Load<SpriteFont>("CA Traktor");
            gamerTagFontOrg = new Vector2[MAX_PLAYERS];
            gamerTagFontPos = new Vector2[MAX_PLAYERS];
            gamerTagColor = new Color[MAX_PLAYERS];

            playerReady = new bool[MAX_PLAYERS];
            playSoundOnce = new bool[MAX_PLAYERS];

            joinAPos = new Vector2[MAX_PLAYERS];
            startAPos = new Vector2[MAX_PLAYERS];
            pressAScale = new float[MAX_PLAYERS];
            pressAScaleUp = new bool[MAX_PLAYERS];

            for (int i = 0; i < pressAScale.Count(); i++)
            {
                pressAScale[i] = 0;
            }

            for (int i = 0; i < playSoundOnce.Count(); i++)
            {
                playSoundOnce[i] = false;
                pressAScaleUp[i] = true;
            }

            // Column centres shared by the gamer tags, join prompts and start prompts; only the Y
            // differs (144 for names, 180 for prompts).
            gamerTagFontPos[0].X = 205;
            gamerTagFontPos[1].X = 489;
            gamerTagFontPos[2].X = 771;
            gamerTagFontPos[3].X = 1053;

            gamerTagFontPos[0].Y = gamerTagFontPos[1].Y = gamerTagFontPos[2].Y = gamerTagFontPos[3].Y = 144;

            for (int i = 0; i < gamerTag.Count(); i++)
            {
                // Placeholder shown until Update finds a signed-in gamer on that pad, e.g. slot 2
                // reads "PLAYER 3".
                gamerTag[i] = "PLAYER " + (i + 1);
                gamerTagFontOrg[i] = gamerTagFont.MeasureString(gamerTag[i]) / 2;
                gamerTagColor[i] = new Color(234, 229, 187);
            }

            mascots = new Texture2D[MAX_PLAYERS];
            mascotsTwo = new Texture2D[MAX_PLAYERS];
            background = Content.Load<Texture2D>("mpmenu/background");
            mascots[0] = Content.Load<Texture2D>("mpmenu/matterhorn_0");
            mascots[1] = Content.Load<Texture2D>("mpmenu/denali_0");
            mascots[2] = Content.Load<Texture2D>("mpmenu/fiji_0");
            mascots[3] = Content.Load<Texture2D>("mpmenu/cyprus_0");

            mascotsTwo[0] = Content.Load<Texture2D>("mpmenu/matterhorn_1");
            mascotsTwo[1] = Content.Load<Texture2D>("mpmenu/denali_1");
            mascotsTwo[2] = Content.Load<Texture2D>("mpmenu/fiji_1");
            mascotsTwo[3] = Content.Load<Texture2D>("mpmenu/cyprus_1");
            ribbons = Content.Load<Texture2D>("mpmenu/ribbons");
            joinA = Content.Load<Texture2D>("mpmenu/join");
            startA = Content.Load<Texture2D>("mpmenu/start");

            minTwo = Content.Load<Texture2D>("mpmenu/min_two");

            joinAOrg = new Vector2(joinA.Width / 2, joinA.Height / 2);
            startAOrg = new Vector2(startA.Width / 2, startA.Height / 2);
            minTwoOrg = new Vector2(minTwo.Width / 2, minTwo.Height / 2);

            joinAPos[0].X = 205;
            joinAPos[1].X = 489;
            joinAPos[2].X = 771;
            joinAPos[3].X = 1053;

            joinAPos[0].Y = joinAPos[1].Y = joinAPos[2].Y = joinAPos[3].Y = 180;

            startAPos[0].X = 205;
            startAPos[1].X = 489;
            startAPos[2].X = 771;
            startAPos[3].X = 1053;

            startAPos[0].Y = startAPos[1].Y = startAPos[2].Y = startAPos[3].Y = 180;

            backgroundOrg = new Vector2(background.Width / 2, background.Height / 2);
            backgroundPos = new Vector2(screenWidth / 2, screenHeight / 2);

            minTwoPos = new Vector2(backgroundPos.X, backgroundPos.Y - 125);

            loadSign = Content.Load<Texture2D>("menusprites/loading");
            loadSignOrg = new Vector2(loadSign.Width / 2, loadSign.Height / 2);
            // The sign starts 600 px above the centre and stops 305 px above it; on a 720-high
            // screen that is Y -240 (off screen) down to Y 55.
            loadSignPos = new Vector2(backgroundPos.X - 200, backgroundPos.Y - 600);
            loadSignEndPos = new Vector2(backgroundPos.X - 200, backgroundPos.Y - 305);

            bBack = Content.Load<Texture2D>("menusprites/b_cancel_back");
            bBackOrg = new Vector2(bBack.Width / 2, bBack.Height / 2);
            bBackPos = new Vector2(950, 650);

            animateLoadSign = false;
            noSelections = false;
            signSpeed = 0.001f;

            smellSelected = false;
            waitTimer = 0;
        }
        #endregion

        public void Update(GameTime gameTime)
        {
            for (int i = 0; i < MAX_PLAYERS; i++)
            {
                // A pad is bound on its first A or Start press; later presses do nothing here
                // because inputSet is already true.
                if (GamePad.GetState((PlayerIndex)i).Buttons.A == ButtonState.Pressed ||
                    GamePad.GetState((PlayerIndex)i).Buttons.Start == ButtonState.Pressed)
                {
                    if (inputSet[i] == false)
                    {
                        mpPlayer[i] = (PlayerIndex)i;
                        inputSet[i] = true;
                    }
                }
            }

            // Name refresh, animation and input all pause while the Guide overlay is open.
            if (Guide.IsVisible == false)
            {
                for (int i = 0; i < MAX_PLAYERS; i++)
                {
                    if (Gamer.SignedInGamers[(PlayerIndex)i] != null)
                    {
                        if (gamerTag[i] != Gamer.SignedInGamers[(PlayerIndex)i].Gamertag)
                            gamerTag[i] = Gamer.SignedInGamers[(PlayerIndex)i].Gamertag;
                    }
                    else
                        gamerTag[i] = "PLAYER " + (i + 1);
                    // Recomputed even when the tag did not change, so the origin always matches
                    // the current text.
                    gamerTagFontOrg[i] = gamerTagFont.MeasureString(gamerTag[i]) / 2;
                }
                // Animations run before input, so a press handled this frame first affects scaling
                // on the next frame.
                UpdateAnimations();
                HandleInput(gameTime);
            }
        }

        public void Draw(GameTime gameTime, SpriteBatch spriteBatch)
        {
            // BackToFront sorts by the layer depth argument, so the drawLayer values below decide
            // stacking, not the order of the calls.
            spriteBatch.Begin(SpriteSortMode.BackToFront, BlendState.AlphaBlend);

            drawLayer = 1;

            spriteBatch.Draw(background, backgroundPos, null, Color.White, 0f, backgroundOrg, 1.0f, SpriteEffects.None, drawLayer);

            drawLayer = 0.5f;

            spriteBatch.Draw(ribbons, backgroundPos, null, Color.White, 0f, backgroundOrg, 1.0f, SpriteEffects.None, drawLayer);

            drawLayer = 0.49f;

            for (int i = 0; i < playerReady.Count(); i++)
            {
                int readyCount = 0;

                for (int j = 0; j < playerReady.Count(); j++)
                {
                    if (playerReady[j] == true)
                        readyCount++;
                }

                // Tested inside the per-player loop, so with fewer than two ready the notice is
                // drawn on every pass at the same spot and layer.
                if (readyCount < 2)
                    spriteBatch.Draw(minTwo, minTwoPos, null, Color.White, 0f, minTwoOrg, 1.0f, SpriteEffects.None, drawLayer);

                // A ready player's start prompt uses the animated scale, which stays 0 until a
                // second player is ready.
                if (playerReady[i] == true)
                    spriteBatch.Draw(startA, startAPos[i], null, Color.White, 0f, startAOrg, pressAScale[i], SpriteEffects.None, drawLayer);
                else
                    spriteBatch.Draw(joinA, joinAPos[i], null, Color.White, 0f, joinAOrg, 1.0f, SpriteEffects.None, drawLayer);
            }

            for (int i = 0; i < playerReady.Count(); i++)
            {
                // Mascots stack as player 2 (0.9) furthest back, then 3, 0 and 1; all sit behind
                // the ribbons at 0.5.
                if (i == 0)
                    drawLayer = 0.70f;
                else if (i == 1)
                    drawLayer = 0.60f;
                else if (i == 2)
                    drawLayer = 0.90f;
                else if (i == 3)
                    drawLayer = 0.80f;

                // Mascot images are drawn with the background's origin at its position, so each
                // lines up with the full background.
                if (playerReady[i] == true)
                    spriteBatch.Draw(mascotsTwo[i], backgroundPos, null, Color.White, 0f, backgroundOrg, 1.0f, SpriteEffects.None, drawLayer);
                else
                    spriteBatch.Draw(mascots[i], backgroundPos, null, Color.White, 0f, backgroundOrg, 1.0f, SpriteEffects.None, drawLayer);
            }

            drawLayer = 0.10f;
            // At 0.1 the sign covers everything except the B-button graphic drawn at depth 0.
            spriteBatch.Draw(loadSign, loadSignPos, null, Color.White, 0f, loadSignOrg, 1.0f, SpriteEffects.None, drawLayer);

            for (int i = 0; i < MAX_PLAYERS; i++)
            {
                drawLayer = 0.40f;
                spriteBatch.DrawString(gamerTagFont, gamerTag[i], gamerTagFontPos[i], gamerTagColor[i], 0f, gamerTagFontOrg[i], 1.0f, SpriteEffects.None, drawLayer);
            }

            spriteBatch.Draw(bBack, bBackPos, null, Color.White, 0f, bBackOrg, 1.0f, SpriteEffects.None, 0);

            spriteBatch.End();
        }

        private void HandleInput(GameTime gameTime)
        {
            for (int i = 0; i < mpPlayer.Count(); i++)
            {
                if (inputSet[i] == true)
                {
                    // Acts on the frame the button goes down: current Pressed with previous
                    // Released, so holding A counts once.
                    if (mpInput.mpCurrState[i].Buttons.A == ButtonState.Pressed && mpInput.mpPrevState[i].Buttons.A == ButtonState.Released)
                    {
                        if (playerReady[i] == false)
                        {
                            playerReady[i] = true;

                            // Each slot has its own cue, picked by index 0 to 3.
                            if (i == 0)
                                soundBank.PlayCue("goat");
                            else if (i == 1)
                                soundBank.PlayCue("bear");
                            else if (i == 2)
                                soundBank.PlayCue("horse");
                            else if (i == 3)
                                soundBank.PlayCue("femalesigh");
                        }
                        else
                        {
                            // A second A press by an already-ready player starts the game, but
                            // only when at least two players are ready; with one ready it does
                            // nothing.
                            int readyCount = 0;

                            for (int j = 0; j < playerReady.Count(); j++)
                            {
                                if (playerReady[j] == true)
                                    readyCount++;
                            }

                            if (readyCount > 1)
                            {
                                for (int j = 0; j < playSoundOnce.Count(); j++)
                                {
                                    playSoundOnce[j] = false;
                                }

                                nextGameState = (int)PublicEnums.GameplayState.MultiGamePlay;

                                menuActive = false;

                                animateLoadSign = true;
                                // Zeroing this player's scale and direction is followed, from the
                                // next frame, by gameStarted making UpdateAnimations keep every
                                // prompt at 0.
                                pressAScale[i] = 0;
                                pressAScaleUp[i] = false;
                                gameStarted = true;
                            }
                        }
                    }

                    // B backs out of the lobby only for a player who is not ready; a ready
                    // player's B just unreadies them.
                    if (mpInput.mpCurrState[i].Buttons.B == ButtonState.Pressed && mpInput.mpPrevState[i].Buttons.B == ButtonState.Released)
                    {
                        if (playerReady[i] == false)
                        {
                            nextGameState = (int)PublicEnums.GameplayState.MainMenu;

                            menuActive = false;

                            // 360 already exceeds the threshold of 10, so the next
                            // UpdateAnimations sets smellSelected at once, without the sign
                            // animation.
                            waitTimer = 360;

                                pressAScale[i] = 0;
                                pressAScaleUp[i] = true;
                        }
                        else if (playerReady[i] == true)
                        {
                            playerReady[i] = false;
                        }
                    }
                }
            }

            // mpInput.Update runs after all checks, so the states compared above are the ones left
            // by the previous call, and only bound pads are updated.
            for (int i = 0; i < mpPlayer.Count(); i++)
            {
                if (inputSet[i] == true)
                    mpInput.Update(gameTime, mpPlayer[i], true, i);
            }
        }

        private void UpdateAnimations()
        {
            for (int i = 0; i < pressAScale.Count(); i++)
            {
                int readyCount = 0;

                for (int j = 0; j < playerReady.Count(); j++)
                {
                    if (playerReady[j] == true)
                        readyCount++;
                }

                // The pulse runs only with two or more ready and the game not started; otherwise
                // the else branch zeroes all prompts. The count is recomputed on each pass with
                // the same result.
                if (readyCount > 1 && !gameStarted)
                {
                    if (playerReady[i] == true && pressAScaleUp[i] == true)
                    {
                        // From 0, +0.02 a frame reaches 1 in about 50 frames, then falls to 0.5 in
                        // about 25 and rises again, so the prompt grows in once and then breathes
                        // between 0.5 and 1.
                        if (pressAScale[i] < 1)
                            pressAScale[i] += 0.02f;
                        else
                            pressAScaleUp[i] = false;
                    }
                    else if (playerReady[i] == true && pressAScaleUp[i] == false)
                    {
                        if (pressAScale[i] > 0.5f)
                            pressAScale[i] -= 0.02f;
                        else
                            pressAScaleUp[i] = true;
                    }
                }
                else
                {
                    for (int j = 0; j < playerReady.Count(); j++)
                    {
                        pressAScale[j] = 0.00f;
                        pressAScaleUp[j] = true;
                    }
                }
            }

            if (animateLoadSign == true)
            {
                waitTimer += 1;

                // Rounded Ys are compared with a 5-pixel margin, because the proportional easing
                // below slows near the target and would take a long time to cover the last pixels.
                if (Math.Round(loadSignPos.Y) < Math.Round(loadSignEndPos.Y - 5))
                {
                    signSpeed += 0.0005f;
                    // Each frame moves a growing fraction of the remaining distance; on the first
                    // frame signSpeed is 0.0015, so a 295 px gap closes by about 0.44 px, and
                    // later frames move faster as the fraction grows.
                    loadSignPos += (loadSignEndPos - loadSignPos) * signSpeed;
                }
                else
                {
                    // The speed resets to 0.0005, not the constructor's 0.001, so a later drop
                    // would start slightly slower.
                    signSpeed = 0.0005f;
                    animateLoadSign = false;
                    smellSelected = true;
                }
            }
            else
            {
                // After the sign stops, the timer keeps counting only if it has already started;
                // at 0 it stays idle.
                if (waitTimer > 0)
                    waitTimer += 1;
            }

            // waitTimer rises once per frame during the drop, so this can set smellSelected after
            // 11 frames, before the sign reaches its end.
            if (waitTimer > 10)
            {

                smellSelected = true;

            }
        }
    }
}
