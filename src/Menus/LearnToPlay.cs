/*
 * Shows one full-screen picture, centred, with a B back sign drawn over it, and leaves the page
 * when B is newly pressed. The public constructor loads the learn-to-play picture, while Credits
 * passes its own picture to the protected constructor, so both pages share the same drawing and
 * input handling. Update compares the input manager's current and previous pad states. On a fresh
 * B press it stores the main menu's state number in nextGameState and clears menuActive, which the
 * owner can poll to switch screens.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace LanvaVik.Menus
{
    class LearnToPlay
    {
        #region Graphics
        Texture2D bBack;
        Vector2 bBackOrg;
        Vector2 bBackPos;

        Texture2D background;
        Vector2 backgroundOrg;
        Vector2 backgroundPos;
        #endregion
        #region Audio
        AudioEngine audioEngine;
        WaveBank waveBank;
        SoundBank soundBank;
        AudioCategory soundCategory;
        AudioCategory musicCategory;
        #endregion
        #region Gameplay
        /// <summary>
        /// Starts false. It is set from outside through the public setter, and Update clears it on
        /// B.
        /// </summary>
        public bool menuActive { get; set; }
        /// <summary>
        /// Holds 0 until the first B press, then the main menu's state number. Nothing in this
        /// class resets it.
        /// </summary>
        public int nextGameState { get; protected set; }
        #endregion
        public LearnToPlay(ContentManager Content, AudioEngine audioEngine, WaveBank waveBank, SoundBank soundBank, AudioCategory musicCategory, AudioCategory soundCategory, int screenWidth, int screenHeight)
            : this(Content, audioEngine, waveBank, soundBank, musicCategory, soundCategory, screenWidth, screenHeight, "menusprites/learn_to_play")
        {
        }

        // a full-screen page with the B back sign
        protected LearnToPlay(ContentManager Content, AudioEngine audioEngine, WaveBank waveBank, SoundBank soundBank, AudioCategory musicCategory, AudioCategory soundCategory, int screenWidth, int screenHeight, string page)
        {
            #region Audio
            this.audioEngine = audioEngine;
            this.waveBank = waveBank;
            this.soundBank = soundBank;
            this.soundCategory = soundCategory;
            this.musicCategory = musicCategory;
            #endregion
            #region Graphics
            background = Content.Load<Texture2D>(page);
            // With the origin at the texture's middle, Draw places the picture by its centre, so a
            // page of any size sits centred on the screen.
            backgroundOrg = new Vector2(background.Width / 2, background.Height / 2);
            backgroundPos = new Vector2(screenWidth / 2, screenHeight / 2);

            bBack = Content.Load<Texture2D>("menusprites/b_back");
            bBackOrg = new Vector2(bBack.Width / 2, bBack.Height / 2);
            bBackPos = new Vector2(950, 650);
            #endregion
            menuActive = false;
        }

        public void Update(GameTime gameTime, InputManager input)
        {
            // The press only counts if B was released in the previous state, so a held B acts
            // once; on later frames both states read Pressed.
            if (input.currentState.Buttons.B == ButtonState.Pressed && input.prevState.Buttons.B == ButtonState.Released)
            {
                nextGameState = (int)PublicEnums.GameplayState.MainMenu;
                menuActive = false;
            }
        }

        public void Draw(GameTime gameTime, SpriteBatch spriteBatch)
        {
            spriteBatch.Begin();
            spriteBatch.Draw(background, backgroundPos, null, Color.White, 0f, backgroundOrg, 1f, SpriteEffects.None, 0f);
            spriteBatch.Draw(bBack, bBackPos, null, Color.White, 0f, bBackOrg, 1f, SpriteEffects.None, 0f);
            spriteBatch.End();
        }
    }
}
