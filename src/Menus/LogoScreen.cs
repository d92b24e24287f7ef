/*
 * Fades a centred logo in, holds it and fades it out, counting Update calls rather than elapsed
 * time, then clears menuActive so the owner can move on. Update only changes the alpha of the draw
 * colour, and Draw uses non-premultiplied blending so that this alpha fades the picture. The
 * screen centre is kept public as backgroundPos, which PressAMenu copies for its own layout.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;

namespace LanvaVik.Menus
{
    class LogoScreen
    {
        #region Graphics
        Texture2D logo;
        Vector2 logoOrg;
        public Vector2 backgroundPos { get; private set; }
        Color logoAlpha;
        #endregion
        #region Audio
        AudioEngine audioEngine;
        WaveBank waveBank;
        SoundBank soundBank;
        AudioCategory soundCategory;
        AudioCategory musicCategory;
        #endregion
        #region Gameplay
        const int FADE_FRAMES = 60;
        /// <summary>
        /// With 60 frames in, 90 held and 60 out, the logo is done on the 210th Update.
        /// </summary>
        const int HOLD_FRAMES = 90;
        int waitTimer;
        public bool menuActive { get; set; }
        #endregion
        public LogoScreen(ContentManager Content, AudioEngine audioEngine, WaveBank waveBank,
            SoundBank soundBank, AudioCategory musicCategory, AudioCategory soundCategory, int screenWidth, int screenHeight)
        {
            #region Audio
            this.audioEngine = audioEngine;
            this.waveBank = waveBank;
            this.soundBank = soundBank;
            this.soundCategory = soundCategory;
            this.musicCategory = musicCategory;
            #endregion
            #region Graphics
            logo = Content.Load<Texture2D>("menusprites/logo");
            logoOrg = new Vector2(logo.Width / 2, logo.Height / 2);
            backgroundPos = new Vector2(screenWidth / 2, screenHeight / 2);
            logoAlpha = new Color(Color.White, 0);
            #endregion
            waitTimer = 0;
            menuActive = true;
        }
        public void Update(GameTime gameTime)
        {
            waitTimer++;
            // fade in, hold, fade out, then the logo has been shown
            if (waitTimer <= FADE_FRAMES)
            {
                // Multiplies before dividing to keep integer precision: frame 30 gives 255*30/60 =
                // 127, and frame 60 gives 255.
                logoAlpha.A = (byte)(255 * waitTimer / FADE_FRAMES);
            }
            else if (waitTimer > FADE_FRAMES + HOLD_FRAMES)
            {
                // Counts frames since the hold ended: the 151st Update gives 1 and the 210th gives
                // 60.
                int fadeOut = waitTimer - FADE_FRAMES - HOLD_FRAMES;
                if (fadeOut >= FADE_FRAMES)
                {
                    logoAlpha.A = 0;
                    menuActive = false;
                }
                else
                {
                    logoAlpha.A = (byte)(255 - 255 * fadeOut / FADE_FRAMES);
                }
            }
        }
        public void Draw(GameTime gameTime, SpriteBatch spriteBatch)
        {
            // The default blend state takes colours as premultiplied, so white at low alpha would
            // not fade out under it.
            spriteBatch.Begin(SpriteSortMode.Deferred, BlendState.NonPremultiplied);
            spriteBatch.Draw(logo, backgroundPos, null, logoAlpha,
                0.0f, logoOrg, 1.0f, SpriteEffects.None, 0.0f);
            spriteBatch.End();
        }
    }
}
