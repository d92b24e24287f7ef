/*
 * Draws the title screen, with a background, a title, a boat between two water strips and a
 * press-A sign, and waits for any of the four pads to press A or Start. The layout is built around
 * the logo screen's centre, so the logo screen must be constructed first. Update moves the water
 * every frame, even while menuActive is false, and checks the pads only while it is true. The
 * first pad in index order found pressing becomes player and clears menuActive. AnimateWater rocks
 * the two strips in opposite directions and keeps its state in the public water properties.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace LanvaVik.Menus
{
    class PressAMenu
    {
        #region Graphics
        public Texture2D background { get; private set; }
        public Texture2D boat { get; private set; }
        public Texture2D title { get; private set; }
        /// <summary>
        /// There are two strips: one is drawn behind the boat and one in front of it.
        /// </summary>
        public Texture2D[] water { get; private set; }
        Texture2D pressA;
        public Vector2 backgroundOrigin { get; private set; }
        public Vector2 backgroundPos { get; private set; }
        public Vector2 boatOrg { get; private set; }
        public Vector2 boatPos { get; private set; }
        public Vector2 titleOrg { get; private set; }
        public Vector2 titlePos { get; private set; }
        public Vector2[] waterOrg { get; private set; }
        public Vector2[] waterPos { get; private set; }
        Vector2 pressAOrg;
        Vector2 pressAPos;
        #endregion
        #region Audio
        AudioEngine audioEngine;
        WaveBank waveBank;
        SoundBank soundBank;
        AudioCategory soundCategory;
        AudioCategory musicCategory;
        #endregion
        #region Water
        /// <summary>
        /// Sets which way strip 0 is moving. Strip 1 always moves the opposite way by the same
        /// step.
        /// </summary>
        public bool animateWaterRight { get; set; }
        /// <summary>
        /// False while the water speeds up, and true once it has crossed the centre and slows
        /// towards the turn.
        /// </summary>
        public bool waterChangeSpeed { get; set; }
        /// <summary>
        /// True until the first turn, so the centre the water starts on is not taken as a crossing.
        /// </summary>
        public bool waterStart { get; set; }
        public float waterAnimSpeed { get; set; }
        #endregion
        #region Gameplay
        public bool menuActive { get; set; }
        public PlayerIndex player { get; private set; }
        #endregion
        public PressAMenu(ContentManager Content, AudioEngine audioEngine, WaveBank waveBank,
            SoundBank soundBank, AudioCategory musicCategory, AudioCategory soundCategory, int screenWidth, int screenHeight,
            LogoScreen logoScreen)
        {
            #region Audio
            this.audioEngine = audioEngine;
            this.waveBank = waveBank;
            this.soundBank = soundBank;
            this.soundCategory = soundCategory;
            this.musicCategory = musicCategory;
            #endregion
            #region Graphics
            background = Content.Load<Texture2D>("menusprites/background");
            backgroundOrigin = new Vector2(background.Width / 2, background.Height / 2);
            // The constructor needs the logo screen only for this centre point.
            backgroundPos = logoScreen.backgroundPos;

            title = Content.Load<Texture2D>("menusprites/title");
            titleOrg = new Vector2(title.Width / 2, title.Height / 2);
            titlePos = new Vector2(backgroundPos.X, backgroundPos.Y - 220);

            boat = Content.Load<Texture2D>("menusprites/boat");
            boatOrg = new Vector2(boat.Width / 2, boat.Height / 2);
            boatPos = new Vector2(backgroundPos.X - 300, backgroundPos.Y + 150);

            water = new Texture2D[2];
            waterOrg = new Vector2[2];
            waterPos = new Vector2[2];
            for (int i = 0; i < water.Length; i++)
            {
                water[i] = Content.Load<Texture2D>("menusprites/water_" + i);
                waterOrg[i] = new Vector2(water[i].Width / 2, water[i].Height / 2);
                // Strip 0 lies 200 pixels below the centre and strip 1 lies 260 below it.
                waterPos[i] = new Vector2(backgroundPos.X, backgroundPos.Y + 200 + 60 * i);
            }

            pressA = Content.Load<Texture2D>("menusprites/press_a");
            pressAOrg = new Vector2(pressA.Width / 2, pressA.Height / 2);
            pressAPos = new Vector2(backgroundPos.X, backgroundPos.Y + 60);
            #endregion
            #region Water
            animateWaterRight = true;
            waterChangeSpeed = false;
            waterStart = true;
            waterAnimSpeed = 0f;
            #endregion
            // Starts off: Update animates the water but ignores the pads until menuActive is set
            // from outside.
            menuActive = false;
        }
        public void Update(GameTime gameTime)
        {
            AnimateWater();
            if (menuActive)
            {
                // Checks pads One to Four in turn and takes the lowest one that is pressing. It
                // reads raw states, not fresh presses, so a button already held when the menu
                // turns on counts at once.
                for (int i = 0; i < 4; i++)
                {
                    if (GamePad.GetState((PlayerIndex)i).Buttons.A == ButtonState.Pressed ||
                        GamePad.GetState((PlayerIndex)i).Buttons.Start == ButtonState.Pressed)
                    {
                        player = (PlayerIndex)i;
                        menuActive = false;
                        break;
                    }
                }
            }
        }
        public void Draw(GameTime gameTime, SpriteBatch spriteBatch)
        {
            spriteBatch.Begin();
            spriteBatch.Draw(background, backgroundPos, null, Color.White,
                0.0f, backgroundOrigin, 1.0f, SpriteEffects.None, 0.0f);

            spriteBatch.Draw(title, titlePos, null, Color.White,
                0.0f, titleOrg, 1.0f, SpriteEffects.None, 0.0f);

            // The boat is drawn between the two strips, so strip 1 is drawn over it.
            spriteBatch.Draw(water[0], waterPos[0], null, Color.White,
                0.0f, waterOrg[0], 1.0f, SpriteEffects.None, 0.0f);

            spriteBatch.Draw(boat, boatPos, null, Color.White,
                0.0f, boatOrg, 1.0f, SpriteEffects.None, 0.0f);

            spriteBatch.Draw(water[1], waterPos[1], null, Color.White,
                0.0f, waterOrg[1], 1.0f, SpriteEffects.None, 0.0f);

            spriteBatch.Draw(pressA, pressAPos, null, Color.White,
                0.0f, pressAOrg, 1.0f, SpriteEffects.None, 0.0f);
            spriteBatch.End();
        }
        // the water rocks 30 pixels either way, speeding up and slowing down as on the main menu
        void AnimateWater()
        {
            float direction = animateWaterRight ? 1f : -1f;
            // Speed climbs by 0.001 a frame to about 0.25 until the centre is crossed, then falls
            // by 0.001 a frame to about 0.05 until the turn.
            if (!waterChangeSpeed)
            {
                if (waterAnimSpeed < 0.25f)
                    waterAnimSpeed += 0.001f;
            }
            else if (waterAnimSpeed > 0.05f)
            {
                waterAnimSpeed -= 0.001f;
            }
            // The offset times direction is how far the strip has gone the way it is moving. For
            // example, moving left at 30.1 left of centre gives -1 * -30.1 = 30.1, so the strip
            // turns instead of stepping.
            if (direction * (waterPos[0].X - backgroundPos.X) < 30)
            {
                waterPos[0].X += direction * waterAnimSpeed;
                waterPos[1].X -= direction * waterAnimSpeed;
                // Rounding lets fractional positions match the centre, and waterStart skips the
                // centre the strip starts on.
                if (!waterStart && Math.Round(waterPos[0].X) == Math.Round(backgroundPos.X))
                {
                    waterChangeSpeed = true;
                }
            }
            else
            {
                // The speed is kept, so after each turn it climbs again from its slowed value.
                animateWaterRight = !animateWaterRight;
                waterChangeSpeed = false;
                waterStart = false;
            }
        }
    }
}
