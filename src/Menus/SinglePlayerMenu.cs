/*
 * Runs a four-choice selection screen. Update is called each frame: it steps whichever sign
 * animations its flags turn on, then reads the gamepad through HandleInput. Draw renders the
 * current choice with the signs on top. A hanging arm sign eases down on entry and then sways.
 * Pressing A lifts the arm away, drops a loading sign, sets environment and nextGameState, and
 * clears menuActive; pressing B sets nextGameState to the main menu instead. The animation flags,
 * signSpeed and waitTimer are publicly settable, and menuSelectDraw indexes both background arrays
 * while staying clamped to 0 through 3.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace LanvaVik.Menus
{
    class SinglePlayerMenu
    {
        /// <summary>
        /// The back-button prompt, drawn centred on its own middle at a fixed 950,650 whatever the
        /// screen size.
        /// </summary>
        Texture2D bBack;
        Vector2 bBackOrg;
        Vector2 bBackPos;

        /// <summary>
        /// Both arrays are indexed by menuSelectDraw: background holds each choice's idle picture,
        /// and backgroundTwo holds the picture shown once A sets drawSelected. Each needs four
        /// entries because the index is clamped to 0 through 3.
        /// </summary>
        Texture2D[] background;
        Texture2D[] backgroundTwo;
        Texture2D armSign;
        Texture2D loadSign;
        Vector2 backgroundOrg;
        public Vector2 backgroundPos { get; private set; }
        Vector2 armSignOrg;
        Vector2 armSignPos;
        Vector2 armSignEndPos;
        /// <summary>
        /// Rotation in radians, passed straight to SpriteBatch.Draw; the sway in Update keeps it
        /// between about -0.05 and 0.05.
        /// </summary>
        float armSignRot;
        public Vector2 loadSignPos { get; set; }
        Vector2 loadSignOrg;
        public Vector2 loadSignEndPos { get; set; }
        public bool armSwayRight { get; set; }
        public bool animateDropSign { get; set; }
        public bool animateSignUp { get; set; }
        public bool animateLoadSign { get; set; }
        /// <summary>
        /// One easing factor shared by the drop, rise and load-sign animations. Each adds a small
        /// step per frame and resets the factor when it finishes. In the A-driven sequence they run
        /// one after another.
        /// </summary>
        public float signSpeed { get; set; }
        public bool drawSelected { get; set; }
        /// <summary>
        /// Current choice from 0 to 3; it picks the cues, the background pair and the environment
        /// value.
        /// </summary>
        int menuSelectDraw;
        public bool smellSelected { get; set; }
        /// <summary>
        /// Counts frames from the start of the load-sign drop, and Update raises smellSelected once
        /// it passes 10. B jumps it to 360, so the flag goes up on the next Update.
        /// </summary>
        public int waitTimer { get; set; }
        public bool noSelections { get; set; }
        public bool menuActive { get; set; }
        public int nextGameState { get; protected set; }
        int menuSelected { get; set; }
        /// <summary>
        /// Set only on A: 0, 3, 6 or 9 for choices 0 to 3.
        /// </summary>
        public int environment { get; protected set; }

        AudioEngine audioEngine;
        WaveBank waveBank;
        SoundBank soundBank;
        AudioCategory soundCategory;
        AudioCategory musicCategory;
        /// <summary>
        /// Lets the entry cue play only on the first frame of a drop; it is cleared again when the
        /// drop ends.
        /// </summary>
        bool playSoundOnce;

        public SinglePlayerMenu(ContentManager Content, AudioEngine audioEngine, WaveBank waveBank, SoundBank soundBank, AudioCategory musicCategory, AudioCategory soundCategory, int screenWidth, int screenHeight)
        {
            this.audioEngine = audioEngine;
            this.waveBank = waveBank;
            this.soundBank = soundBank;
            this.soundCategory = soundCategory;
            this.musicCategory = musicCategory;

            //Load Textures
            background = new Texture2D[4];
            backgroundTwo = new Texture2D[4];
            background[0] = Content.Load<Texture2D>("menusprites/select_matterhorn_0");
            background[1] = Content.Load<Texture2D>("menusprites/select_denali_0");
            background[2] = Content.Load<Texture2D>("menusprites/select_fiji_0");
            background[3] = Content.Load<Texture2D>("menusprites/select_cyprus_0");
            backgroundTwo[0] = Content.Load<Texture2D>("menusprites/select_matterhorn_1");
            backgroundTwo[1] = Content.Load<Texture2D>("menusprites/select_denali_1");
            backgroundTwo[2] = Content.Load<Texture2D>("menusprites/select_fiji_1");
            backgroundTwo[3] = Content.Load<Texture2D>("menusprites/select_cyprus_1");
            // One origin for all eight backgrounds, taken from the first, so each picture is
            // centred on screen only if it shares that size.
            backgroundOrg = new Vector2(background[0].Width / 2, background[0].Height / 2);
            backgroundPos = new Vector2(screenWidth / 2, screenHeight / 2);

            armSign = Content.Load<Texture2D>("menusprites/arm");
            armSignOrg = new Vector2(armSign.Width / 2, armSign.Height / 2);
            // The arm starts 600 pixels above the screen centre and hangs at 300 above; the load
            // sign starts level with it, 200 to the left, and ends 305 above centre.
            armSignPos = new Vector2(backgroundPos.X, backgroundPos.Y - 600);
            armSignEndPos = new Vector2(backgroundPos.X, backgroundPos.Y - 300);
            armSignRot = 0f;

            loadSign = Content.Load<Texture2D>("menusprites/loading");
            loadSignOrg = new Vector2(loadSign.Width / 2, loadSign.Height / 2);
            loadSignPos = new Vector2(backgroundPos.X - 200, backgroundPos.Y - 600);
            loadSignEndPos = new Vector2(backgroundPos.X - 200, backgroundPos.Y - 305);

            bBack = Content.Load<Texture2D>("menusprites/b_back");
            bBackOrg = new Vector2(bBack.Width / 2, bBack.Height / 2);
            bBackPos = new Vector2(950, 650);

            //booleans to animate menu avatar drop sequence
            armSwayRight = true;
            animateDropSign = true;
            animateSignUp = false;
            animateLoadSign = false;
            noSelections = false;
            signSpeed = 0.001f;
            smellSelected = false;
            waitTimer = 0;

            //int to switch background images for avatar selected
            menuSelectDraw = 0;
        }

        /// <summary>
        /// Steps the animations in a fixed order (drop or sway, then rise, then load sign, then the
        /// timer) and reads input last, so a press changes the animation from the next frame on.
        /// </summary>
        public void Update(GameTime gameTime, InputManager input)
        {
            if (animateDropSign)
            {
                // The cue matches the current choice; any index other than 0 to 2 plays the sigh.
                if (!playSoundOnce)
                {
                    if (menuSelectDraw == 0)
                    {
                        soundBank.PlayCue("goat");
                    }
                    else if (menuSelectDraw == 1)
                    {
                        soundBank.PlayCue("bear");
                    }
                    else if (menuSelectDraw == 2)
                    {
                        soundBank.PlayCue("horse");
                    }
                    else
                    {
                        soundBank.PlayCue("femalesigh");
                    }
                    playSoundOnce = true;
                }
                // Eased drop: each frame signSpeed grows by 0.001 and the arm moves that fraction
                // of the remaining gap. From a 300-pixel gap, the first frame moves 0.002 × 300 =
                // 0.6 pixels and the next 0.003 × 299.4 ≈ 0.9. Rounding both Y values ends the
                // drop once they land on the same whole pixel.
                if (Math.Round(armSignPos.Y) < Math.Round(armSignEndPos.Y))
                {
                    signSpeed += 0.001f;
                    armSignPos += ((armSignEndPos - armSignPos) * signSpeed);
                }
                else
                {
                    playSoundOnce = false;
                    signSpeed = 0.001f;
                    animateDropSign = false;
                    // Points the end back at the starting height so that a later rise, started by
                    // A, lifts the arm off screen.
                    armSignEndPos = new Vector2(backgroundPos.X, backgroundPos.Y - 600);
                }
            }
            else
            {
                // Sway runs whenever the drop is off, including during the rise and the loading.
                // Each frame turns ToRadians(0.05) ≈ 0.00087 radians and shifts 0.5 pixels, so
                // swinging from 0 past -0.05 takes 58 frames and about 29 pixels, and a full swing
                // across takes about 115. Converting both sides with ToRadians only scales them,
                // so each test compares the raw angles.
                if (armSwayRight)
                {
                    if (MathHelper.ToRadians(armSignRot) > MathHelper.ToRadians(-0.05f))
                    {
                        armSignRot -= MathHelper.ToRadians(0.05f);
                        armSignPos.X += 0.5f;
                    }
                    else
                    {
                        armSwayRight = false;
                    }
                }
                else
                {
                    if (MathHelper.ToRadians(armSignRot) < MathHelper.ToRadians(0.05f))
                    {
                        armSignRot += MathHelper.ToRadians(0.05f);
                        armSignPos.X -= 0.5f;
                    }
                    else
                    {
                        armSwayRight = true;
                    }
                }
            }

            // Uses the same easing upward; when it ends, it starts the load sign and points the
            // arm's end back at its hanging height.
            if (animateSignUp)
            {
                if (Math.Round(armSignPos.Y) > Math.Round(armSignEndPos.Y))
                {
                    signSpeed += 0.001f;
                    armSignPos += ((armSignEndPos - armSignPos) * signSpeed);
                }
                else
                {
                    signSpeed = 0.001f;
                    animateSignUp = false;
                    animateLoadSign = true;
                    armSignEndPos = new Vector2(backgroundPos.X, backgroundPos.Y - 300);
                }
            }

            // Enters with signSpeed at 0.001, left by the rise, then adds 0.0005 per frame. The
            // drop stops once Y rounds to 5 pixels above loadSignEndPos.
            if (animateLoadSign)
            {
                waitTimer++;
                if (Math.Round(loadSignPos.Y) < Math.Round(loadSignEndPos.Y - 5))
                {
                    signSpeed += 0.0005f;
                    loadSignPos += ((loadSignEndPos - loadSignPos) * signSpeed);
                }
                else
                {
                    signSpeed = 0.0005f;
                    animateLoadSign = false;
                    smellSelected = true;
                }
            }
            else
            {
                // Once started, the timer keeps counting after the load sign stops; B's value of
                // 360 also keeps counting here.
                if (waitTimer > 0)
                {
                    waitTimer++;
                }
            }

            // On the eleventh frame of the load-sign drop this turns smellSelected on. By then
            // signSpeed has only reached 0.0065, so the sign has moved about 12 of its 290 pixels.
            if (waitTimer > 10)
            {
                smellSelected = true;
            }
            HandleInput(input);
        }

        public void Draw(GameTime gameTime, SpriteBatch spriteBatch)
        {
            // Begin with defaults draws in call order, so the back prompt ends up on top, over the
            // load sign, the arm and then the background.
            spriteBatch.Begin();
            if (drawSelected)
            {
                spriteBatch.Draw(backgroundTwo[menuSelectDraw], backgroundPos, null, Color.White, 0f, backgroundOrg, 1f, SpriteEffects.None, 0f);
            }
            else
            {
                spriteBatch.Draw(background[menuSelectDraw], backgroundPos, null, Color.White, 0f, backgroundOrg, 1f, SpriteEffects.None, 0f);
            }
            spriteBatch.Draw(armSign, armSignPos, null, Color.White, armSignRot, armSignOrg, 1f, SpriteEffects.None, 0f);
            spriteBatch.Draw(loadSign, loadSignPos, null, Color.White, 0f, loadSignOrg, 1f, SpriteEffects.None, 0f);
            spriteBatch.Draw(bBack, bBackPos, null, Color.White, 0f, bBackOrg, 1f, SpriteEffects.None, 0f);
            spriteBatch.End();
        }

        private void HandleInput(InputManager input)
        {
            if (!noSelections)
            {
                // Right counts only on a new D-pad press or on the stick leaving exactly 0.0, so
                // holding does not repeat. A stick swung from left to right without a frame at 0.0
                // does not count.
                if ((input.currentState.DPad.Right == ButtonState.Pressed && input.prevState.DPad.Right == ButtonState.Released) || (input.currentState.ThumbSticks.Left.X > 0.0f && input.prevState.ThumbSticks.Left.X == 0.0f))
                {
                    menuSelectDraw++;
                    if (menuSelectDraw == 1)
                    {
                        soundBank.PlayCue("bear");
                    }
                    else if (menuSelectDraw == 2)
                    {
                        soundBank.PlayCue("horse");
                    }
                    else if (menuSelectDraw == 3)
                    {
                        soundBank.PlayCue("femalesigh");
                    }
                    // Stepping past 3 reaches 4, which plays no cue, and is clamped back, so
                    // pushing beyond the last choice is silent.
                    if (menuSelectDraw > 3)
                    {
                        menuSelectDraw = 3;
                    }
                }
                if ((input.currentState.DPad.Left == ButtonState.Pressed && input.prevState.DPad.Left == ButtonState.Released) || (input.currentState.ThumbSticks.Left.X < 0.0f && input.prevState.ThumbSticks.Left.X == 0.0f))
                {
                    menuSelectDraw--;
                    if (menuSelectDraw == 0)
                    {
                        soundBank.PlayCue("goat");
                    }
                    else if (menuSelectDraw == 1)
                    {
                        soundBank.PlayCue("bear");
                    }
                    else if (menuSelectDraw == 2)
                    {
                        soundBank.PlayCue("horse");
                    }
                    // Likewise, stepping below 0 reaches -1, which plays no cue, before it is
                    // clamped to 0.
                    if (menuSelectDraw < 0)
                    {
                        menuSelectDraw = 0;
                    }
                }
                // A locks further choices through noSelections, swaps to the selected backgrounds
                // and starts the rise from wherever the sway left the arm.
                if ((input.currentState.Buttons.A == ButtonState.Pressed && input.prevState.Buttons.A == ButtonState.Released))
                {
                    animateSignUp = true;
                    animateDropSign = false;
                    armSignEndPos = new Vector2(backgroundPos.X, backgroundPos.Y - 600);
                    signSpeed = 0.001f;
                    noSelections = true;
                    drawSelected = true;
                    if (menuSelectDraw == 0)
                    {
                        soundBank.PlayCue("mselectsmell");
                        environment = 0;
                    }
                    else if (menuSelectDraw == 1)
                    {
                        soundBank.PlayCue("dselectsmell");
                        environment = 3;
                    }
                    else if (menuSelectDraw == 2)
                    {
                        soundBank.PlayCue("fselectsmell");
                        environment = 6;
                    }
                    else
                    {
                        soundBank.PlayCue("cselectsmell");
                        environment = 9;
                    }
                    nextGameState = (int)PublicEnums.GameplayState.SingleGamePlay;
                    menuActive = false;
                }
                // B does not set noSelections, so input is still read afterwards. If A and B are
                // pressed on the same frame, B's nextGameState wins because it is written later.
                if ((input.currentState.Buttons.B == ButtonState.Pressed && input.prevState.Buttons.B == ButtonState.Released))
                {
                    nextGameState = (int)PublicEnums.GameplayState.MainMenu;
                    menuSelected = 0;
                    waitTimer = 360;
                    menuActive = false;
                }
            }
        }
    }
}
