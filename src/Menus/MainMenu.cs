/*
 * MainMenu shows the main menu over the scene it takes from a PressAMenu. The constructor copies
 * that menu's background, title, boat and two water layers, and loads the menu cards, five
 * highlight overlays and a "not available" sprite. Each Update maps the highlight index to a menu
 * choice and sways the water. It then slides the cards up from below with a splash cue, and once
 * they arrive it fades in the highlight and reads input. HandleInput signals a screen change by
 * setting nextGameState and clearing menuActive; pressing B also writes the water state back into
 * the shared PressAMenu.
 */
using System;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Input;

namespace LanvaVik.Menus
{
    class MainMenu
    {
        /// <summary>
        /// The PressAMenu whose sprites and water state are copied at construction and written back
        /// when B is pressed.
        /// </summary>
        PressAMenu tempPressAMenu;
        #region Graphics
        Texture2D notAvail;
        Vector2 notAvailPos;
        Vector2 notAvailOrig;
        Texture2D background;
        Texture2D boat;
        Texture2D title;
        Texture2D[] water;
        Texture2D menuCards;
        Texture2D[] menuSelect;
        Vector2 backgroundOrg;
        Vector2 backgroundPos;
        Vector2 boatOrg;
        Vector2 boatPos;
        Vector2 titleOrg;
        Vector2 titlePos;
        Vector2[] waterOrg;
        Vector2[] waterPos;
        Vector2 menuCardsOrg;
        Vector2 menuCardsPos;
        Vector2 menuCardsEndPos;
        Vector2 menuSelectOrg;
        Vector2 menuSelectPos;
        Color menuSelectAlpha;
        /// <summary>
        /// Index into menuSelect; HandleInput keeps it between 0 and 4, and Update turns it into a
        /// MainMenuSelect value every frame.
        /// </summary>
        int menuSelectDraw;

        /// <summary>
        /// True while the cards slide into place; input is not read until it turns false.
        /// </summary>
        bool animateMenuCards;
        /// <summary>
        /// Fraction of the remaining gap the cards close each frame; it grows by 0.001 on every
        /// frame they move.
        /// </summary>
        float menuSpeed;
        #endregion
        #region Audio
        AudioEngine audioEngine;
        WaveBank waveBank;
        SoundBank soundBank;
        AudioCategory soundCategory;
        AudioCategory musicCategory;
        /// <summary>
        /// Limits the splash cue to one play per card slide.
        /// </summary>
        bool playSoundOnce;
        #endregion
        #region Water
        public bool animateWaterRight { get; private set; }
        public bool waterChangeSpeed { get; private set; }
        /// <summary>
        /// While true, water layer 0 passing the background's X does not start the slowdown; it is
        /// cleared at each change of direction.
        /// </summary>
        public bool waterStart { get; private set; }
        public float waterAnimSpeed { get; private set; }
        #endregion
        #region Gameplay
        /// <summary>
        /// Counts frames of the card slide; the splash plays once it passes 30.
        /// </summary>
        int waitTimer = 0;
        public bool menuActive { get; set; }
        public int nextGameState { get; protected set; }
        int menuSelected { get; set; }
        #endregion
        public MainMenu(ContentManager Content, AudioEngine audioEngine, WaveBank waveBank,
            SoundBank soundBank, AudioCategory musicCategory, AudioCategory soundCategory, int screenWidth, int screenHeight,
            PressAMenu pressAMenu)
        {
            #region Audio
            this.audioEngine = audioEngine;
            this.waveBank = waveBank;
            this.soundBank = soundBank;
            this.soundCategory = soundCategory;
            this.musicCategory = musicCategory;
            #endregion
            tempPressAMenu = pressAMenu;
            #region Graphics
            background = pressAMenu.background;
            backgroundOrg = pressAMenu.backgroundOrigin;
            backgroundPos = pressAMenu.backgroundPos;

            boat = pressAMenu.boat;
            boatOrg = pressAMenu.boatOrg;
            boatPos = pressAMenu.boatPos;

            title = pressAMenu.title;
            titleOrg = pressAMenu.titleOrg;
            titlePos = pressAMenu.titlePos;

            // New arrays are made and the Vector2 structs are copied into them, so moving the
            // water here leaves the PressAMenu's positions unchanged until B is pressed.
            water = new Texture2D[2];
            waterOrg = new Vector2[2];
            waterPos = new Vector2[2];
            water[0] = pressAMenu.water[0];
            water[1] = pressAMenu.water[1];
            waterOrg[0] = pressAMenu.waterOrg[0];
            waterOrg[1] = pressAMenu.waterOrg[1];
            waterPos[0] = pressAMenu.waterPos[0];
            waterPos[1] = pressAMenu.waterPos[1];
            #endregion
            #region Water
            animateWaterRight = pressAMenu.animateWaterRight;
            waterChangeSpeed = pressAMenu.waterChangeSpeed;
            waterStart = pressAMenu.waterStart;
            waterAnimSpeed = pressAMenu.waterAnimSpeed;
            #endregion
            #region Menu Cards
            menuCards = Content.Load<Texture2D>("menusprites/cards");
            menuCardsOrg = new Vector2(menuCards.Width / 2, menuCards.Height / 2);
            // Cards start 1000 pixels below the background position and stop 200 below it, 255 to
            // the right.
            menuCardsPos = new Vector2(backgroundPos.X + 255, backgroundPos.Y + 1000);
            menuCardsEndPos = new Vector2(backgroundPos.X + 255, backgroundPos.Y + 200);
            #endregion
            #region Not Available
            notAvail = Content.Load<Texture2D>("menusprites/not_available");
            notAvailOrig = new Vector2(notAvail.Width / 2, notAvail.Height / 2);
            notAvailPos = new Vector2(backgroundPos.X + 80, backgroundPos.Y+120);
            #endregion
            #region Menu Select
            menuSelect = new Texture2D[5];
            menuSelect[0] = Content.Load<Texture2D>("menusprites/nav_1");
            menuSelect[1] = Content.Load<Texture2D>("menusprites/nav_2");
            menuSelect[2] = Content.Load<Texture2D>("menusprites/nav_3");
            menuSelect[3] = Content.Load<Texture2D>("menusprites/nav_4");
            menuSelect[4] = Content.Load<Texture2D>("menusprites/nav_5");

            //we're using nav_1 as our origin for the other navs
            menuSelectOrg = new Vector2(menuSelect[0].Width / 2, menuSelect[0].Height / 2);
            // Placed relative to the cards' end position, so the highlight lines up with the cards
            // only after their slide is done.
            menuSelectPos = new Vector2( menuCardsEndPos.X + 105, menuCardsEndPos.Y - 75);
            // Starts fully transparent; Update adds 5 alpha per frame after the cards arrive,
            // reaching 255 in 51 frames.
            menuSelectAlpha = new Color(Color.White, 0);
            menuSelectDraw = 0;
            #endregion
            animateMenuCards = true;
            menuSpeed = 0.001f;
            menuActive = false;
            // The first Update overwrites this from menuSelectDraw, which starts at 0, so the
            // first choice in effect is COOP.
            menuSelected = (int)Menu.MainMenuSelect.NEW_GAME;
        }
        public void Update(GameTime gameTime, InputManager input)
        {
            // Index order: 0 COOP, 1 NEW_GAME, 2 MULTIPLAYER, 3 OPTIONS, and any other value EXIT.
            if (menuSelectDraw == 0)
                menuSelected = (int)Menu.MainMenuSelect.COOP;
            else if (menuSelectDraw == 1)
                menuSelected = (int)Menu.MainMenuSelect.NEW_GAME;
            else if (menuSelectDraw == 2)
                menuSelected = (int)Menu.MainMenuSelect.MULTIPLAYER;
            else if (menuSelectDraw == 3)
                menuSelected = (int)Menu.MainMenuSelect.OPTIONS;
            else
                menuSelected = (int)Menu.MainMenuSelect.EXIT;
            // The water keeps moving during the card slide and while the menu waits for input.
            AnimateWater();
            if (animateMenuCards)
            {
                waitTimer++;
                if (!playSoundOnce && waitTimer > 30)
                {
                    soundBank.PlayCue("splash");
                    playSoundOnce = true;
                }

                // Each frame the cards close menuSpeed of the remaining gap. For example, on the
                // first frame the speed becomes 0.002, so an 800 pixel gap shrinks by 1.6.
                // Comparing rounded values ends the slide once the cards are within half a pixel.
                if (Math.Round(menuCardsPos.Y) > Math.Round(menuCardsEndPos.Y))
                {
                    menuSpeed += 0.001f;
                    menuCardsPos += (menuCardsEndPos - menuCardsPos) * menuSpeed;
                }
                else
                {
                    // Resetting these means a later slide would count again and replay the splash.
                    waitTimer = 0;
                    playSoundOnce = false;
                    animateMenuCards = false;
                }
            }
            else
            {
                // Alpha is a byte. Stepping by 5 from 0 lands exactly on 255, and the else branch
                // holds it there.
                if (menuSelectAlpha.A < 255)
                    menuSelectAlpha.A += 5;
                else
                    menuSelectAlpha.A = 255;

                // Input is read only after the cards have arrived.
                HandleInput(input);
            }


        }
        public void Draw(GameTime gameTime, SpriteBatch spriteBatch)
        {
            // Draw order sets the layering: back water, boat, cards, then the highlight, with the
            // front water layer over them.
            spriteBatch.Begin();
            spriteBatch.Draw(background, backgroundPos, null, Color.White,
                0.0f, backgroundOrg, 1.0f, SpriteEffects.None, 0.0f);

            spriteBatch.Draw(title, titlePos, null, Color.White,
                0.0f, titleOrg, 1.0f, SpriteEffects.None, 0.0f);

            spriteBatch.Draw(water[0], waterPos[0], null, Color.White,
                0.0f, waterOrg[0], 1.0f, SpriteEffects.None, 0.0f);

            spriteBatch.Draw(boat, boatPos, null, Color.White,
                0.0f, boatOrg, 1.0f, SpriteEffects.None, 0.0f);

            spriteBatch.Draw(menuCards, menuCardsPos, null, Color.White,
                0.0f, menuCardsOrg, 1.0f, SpriteEffects.None, 0.0f);

            // The highlight sprite for the current index is drawn with the fading alpha, so it
            // fades in over the cards.
            spriteBatch.Draw(menuSelect[menuSelectDraw], menuSelectPos, null, menuSelectAlpha, 0.0f, menuSelectOrg, 1.0f, SpriteEffects.None, 0.0f);

            spriteBatch.Draw(water[1], waterPos[1], null, Color.White,
                0.0f, waterOrg[1], 1.0f, SpriteEffects.None, 0.0f);

            // In trial mode, highlighting Multiplayer shows the "not available" sprite instead of
            // leaving the option silently inactive.
            if (Guide.IsTrialMode && menuSelected == (int)Menu.MainMenuSelect.MULTIPLAYER)
            {
                spriteBatch.Draw(notAvail, notAvailPos, null, Color.White, 0.0f, notAvailOrig, 1.0f, SpriteEffects.None, 0.0f);
            }
            spriteBatch.End();
        }
        public void HandleInput(InputManager input)
        {
            // Edge detection: the D-pad Down must be newly pressed, or the stick must move from
            // exactly zero to below zero. Holding either does not repeat.
            if ((input.currentState.DPad.Down == ButtonState.Pressed && input.prevState.DPad.Down == ButtonState.Released) || (input.currentState.ThumbSticks.Left.Y < 0 && input.prevState.ThumbSticks.Left.Y == 0))
            {
                menuSelectDraw++;
                // The cue plays only if the index was 3 or less before the step. At 4 it goes to 5
                // silently and is clamped back.
                if (menuSelectDraw <= 4)
                    soundBank.PlayCue("menucard");
                if (menuSelectDraw > 4)
                    menuSelectDraw = 4;
            }
            if ((input.currentState.DPad.Up == ButtonState.Pressed && input.prevState.DPad.Up == ButtonState.Released) || (input.currentState.ThumbSticks.Left.Y > 0 && input.prevState.ThumbSticks.Left.Y == 0))
            {
                menuSelectDraw--;
                // Same as moving down, mirrored: at index 0 it drops to -1 with no cue and is
                // clamped back to 0.
                if (menuSelectDraw >= 0)
                    soundBank.PlayCue("menucard");
                if (menuSelectDraw < 0)
                    menuSelectDraw = 0;
            }
            // The A press acts on menuSelected as mapped at the start of this frame's Update.
            if (input.currentState.Buttons.A == ButtonState.Pressed && input.prevState.Buttons.A == ButtonState.Released)
            {
                // The cue is skipped only for Multiplayer in trial mode, the one case where A
                // changes no state.
                if (menuSelected != (int)Menu.MainMenuSelect.MULTIPLAYER || !Guide.IsTrialMode)
                {
                    soundBank.PlayCue("carddeal");
                }
                if (menuSelected == (int)Menu.MainMenuSelect.NEW_GAME)
                {
                    nextGameState = (int)Menu.GameStates.GAME;
                    menuActive = false;
                }
                else if (menuSelected == (int)Menu.MainMenuSelect.MULTIPLAYER && !Guide.IsTrialMode)
                {
                    nextGameState = (int)Menu.GameStates.MULTIPLAYER;
                    menuActive = false;
                }
                else if (menuSelected == (int)Menu.MainMenuSelect.COOP)
                {
                    nextGameState = (int)Menu.GameStates.COOP;
                    menuActive = false;
                }
                else if(menuSelected == (int)Menu.MainMenuSelect.OPTIONS)
                {
                    nextGameState = (int)Menu.GameStates.OPTIONS;
                    menuActive = false;
                }
                else if (menuSelected == (int)Menu.MainMenuSelect.EXIT)
                {
                    nextGameState = (int)Menu.GameStates.EXIT;
                    menuActive = false;
                }
            }
            // B returns to the press-A screen. It copies the water position, direction and speed
            // state back so the water carries on from where it is now.
            if (input.currentState.Buttons.B == ButtonState.Pressed && input.prevState.Buttons.B == ButtonState.Released)
            {
                tempPressAMenu.waterPos[0] = waterPos[0];//save position
                tempPressAMenu.waterPos[1] = waterPos[1];
                tempPressAMenu.animateWaterRight = animateWaterRight;
                tempPressAMenu.waterAnimSpeed = waterAnimSpeed;
                tempPressAMenu.waterChangeSpeed = waterChangeSpeed;
                tempPressAMenu.waterStart = waterStart;
                nextGameState = (int)Menu.GameStates.PRESS_A;
                menuActive = false;
            }
        }
        /// <summary>
        /// Sways the two water layers in opposite directions between 30 pixels either side of the
        /// background's X. Speed rises by 0.001 per frame toward 0.25 until layer 0 crosses the
        /// centre; after that it falls toward 0.05. At the edge the direction flips and the speed
        /// mode resets.
        /// </summary>
        void AnimateWater()
        {
            if (animateWaterRight)
            {
                if (!waterChangeSpeed)
                {
                    if (waterAnimSpeed < 0.25f)
                        waterAnimSpeed += 0.001f;
                }
                else
                {
                    if (waterAnimSpeed > 0.05f)
                        waterAnimSpeed -= 0.001f;
                }
                if (waterPos[0].X < backgroundPos.X + 30)
                {
                    // The movement comes from the compound assignments in the last argument: layer
                    // 0 moves right and layer 1 moves left by waterAnimSpeed.
                    MathHelper.Clamp(backgroundPos.X, backgroundPos.X, waterPos[0].X += waterAnimSpeed);
                    MathHelper.Clamp(backgroundPos.X - 30, backgroundPos.X - 30, waterPos[1].X -= waterAnimSpeed);
                    // Rounded positions are compared, so the slowdown starts when layer 0 is
                    // within half a pixel of the centre.
                    if (!waterStart && Math.Round(waterPos[0].X) == Math.Round(backgroundPos.X))
                    {
                        waterChangeSpeed = true;
                    }
                }
                else
                {
                    // Layer 0 has reached the right edge, so the sway reverses and speeds up again
                    // from its current speed.
                    animateWaterRight = false;
                    waterChangeSpeed = false;
                    waterStart = false;
                }
            }
            else
            {
                if (!waterChangeSpeed)
                {
                    if (waterAnimSpeed < 0.25f)
                        waterAnimSpeed += 0.001f;
                }
                else
                {
                    if (waterAnimSpeed > 0.05f)
                        waterAnimSpeed -= 0.001f;
                }
                if (waterPos[0].X > backgroundPos.X - 30)
                {
                    // Mirror of the rightward step: layer 0 moves left and layer 1 moves right.
                    MathHelper.Clamp(backgroundPos.X, backgroundPos.X, waterPos[0].X -= waterAnimSpeed);
                    MathHelper.Clamp(backgroundPos.X, backgroundPos.X - 30, waterPos[1].X += waterAnimSpeed);

                    if (!waterStart && Math.Round(waterPos[0].X) == Math.Round(backgroundPos.X))
                    {
                        waterChangeSpeed = true;
                    }
                }
                else
                {
                    // Layer 0 has reached the left edge, so the sway turns back to the right.
                    animateWaterRight = true;
                    waterChangeSpeed = false;
                    waterStart = false;
                }
            }
        }
    }
}
