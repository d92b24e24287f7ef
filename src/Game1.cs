/*
 * Runs the game's screen flow as a state machine on one integer, gameState, which holds a
 * PublicEnums.GameplayState value. Initialize builds the audio engine and one object per screen,
 * and all of them share the same content manager, sound bank and audio categories. Update drives
 * only the screen for the current state. When that screen clears its menuActive or gameInProgress
 * flag, Update copies the screen's nextGameState into gameState and calls SetActiveMenu to arm the
 * next screen. Draw picks the screen to render from the same gameState. A gamer must be signed in
 * through gamer services before the main menu and single-player play, and the PlayerIndex chosen
 * on the press-A screen flows into input handling and the gameplay screen.
 */
using System;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using LanvaVik.Menus;

namespace LanvaVik
{
    /// <summary>
    /// This is the main type for your game
    /// </summary>
    public class Game1 : Microsoft.Xna.Framework.Game
    {
        /// <summary>
        /// Sets the back buffer size in the constructor and is passed to every menu screen, so they
        /// all lay out against 1280 by 720.
        /// </summary>
        int screenWidth = 1280, screenHeight = 720;
        GraphicsDeviceManager graphics;
        SpriteBatch spriteBatch;

        LogoScreen logoScreen;
        PressAMenu pressaMenu;
        MainMenu mainMenu;
        SinglePlayerMenu singlePlayerMenu;
        MultiPlayerMenu multiPlayerMenu;
        GameplayScreen gamePlayScreen;
        MultiplayScreen multiPlayScreen;
        LearnToPlay learnToPlay;
        Credits credits;

        InputManager input;
        int numPlayers = 4;                 // the number of players, set to 4 players = 1 human player and 3 computer AI players
        int deckSize = 52;                  // the number of cards in the deck
        int numCards = 3;                   // the number of cards each player starts with

        PlayerIndex player;
        Gamer gamerProfile;

        /// <summary>
        /// Holds a PublicEnums.GameplayState cast to int; every branch in Update and Draw compares
        /// against it, and each transition writes the finished screen's nextGameState into it.
        /// </summary>
        int gameState;
        /// <summary>
        /// playerIndexSet turns true once the press-A screen has picked a controller, after which
        /// the shared input manager is updated every frame. gameStarted gates Update and Draw of
        /// both gameplay screens and is cleared when a game ends.
        /// </summary>
        bool playerIndexSet, gameStarted = false;
        /// <summary>
        /// Both arrays have four slots, matching numPlayers; Initialize fills every slot with
        /// "temp" and true before handing them to the first MultiplayScreen.
        /// </summary>
        string[] gamerTags = new string[4];
        bool[] playsReady = new bool[4];

        AudioEngine audioEngine;
        SoundBank soundBank;
        WaveBank waveBank;
        AudioCategory audioCategory, musicCategory;
        Cue quitSound;

        /// <summary>
        /// Keeps the quit whistle from being restarted on every frame spent in the Quit state.
        /// </summary>
        bool playSoundOnce;

        public Game1()
        {
            graphics = new GraphicsDeviceManager(this);
            graphics.PreferredBackBufferHeight = screenHeight;
            graphics.PreferredBackBufferWidth = screenWidth;
            Content.RootDirectory = "Content";

            // Gamer.SignedInGamers and Guide, used for sign-in below, need a
            // GamerServicesComponent registered with the game.
            Components.Add(new GamerServicesComponent(this));
        }

        /// <summary>
        /// Allows the game to perform any initialization it needs to before starting to run.
        /// This is where it can query for any required services and load any non-graphic
        /// related content.  Calling base.Initialize will enumerate through any components
        /// and initialize them as well.
        /// </summary>
        protected override void Initialize()
        {
            // Starts at the logo screen; playerIndexSet stays false until the press-A screen has
            // chosen a controller.
            gameState = (int)PublicEnums.GameplayState.LogoScreen;
            playerIndexSet = false;

            spriteBatch = new SpriteBatch(GraphicsDevice);

            // The wave bank and sound bank need the engine created first, and every screen shares
            // these three objects.
            audioEngine = new AudioEngine(@"Content\music\audio.xgs");
            waveBank = new WaveBank(audioEngine, @"Content\music\Wave Bank.xwb");
            soundBank = new SoundBank(audioEngine, @"Content\music\Sound Bank.xsb");

            // Looks up the categories by name from the audio project and hands them to each
            // screen.
            audioCategory = audioEngine.GetCategory(@"Sounds");
            musicCategory = audioEngine.GetCategory(@"Music");

            quitSound = soundBank.GetCue(@"shortwhistle");

            for (int i = 0; i < gamerTags.Count(); i++)
            {
                gamerTags[i] = "temp";
                playsReady[i] = true;
            }
            // These are the first instances only. PressAMenu is rebuilt when the logo ends,
            // MainMenu after sign-in, the single and multiplayer menus each time SetActiveMenu
            // enters them, and the gameplay screens when a mode is chosen; this first
            // GameplayScreen uses environment 0.
            logoScreen = new LogoScreen(Content, audioEngine, waveBank, soundBank, musicCategory, audioCategory,
                                        screenWidth, screenHeight);
            singlePlayerMenu = new SinglePlayerMenu(Content, audioEngine, waveBank, soundBank, musicCategory, audioCategory,
                                        screenWidth, screenHeight);
            multiPlayerMenu = new MultiPlayerMenu(Content, audioEngine, waveBank, soundBank, musicCategory, audioCategory,
                                        screenWidth, screenHeight);
            gamePlayScreen = new GameplayScreen(Content, audioEngine, waveBank, soundBank, audioCategory, musicCategory,
                                                numPlayers, gamerProfile, numCards, deckSize, 0, true, true, player);
            multiPlayScreen = new MultiplayScreen(Content, audioEngine, waveBank, soundBank, audioCategory, musicCategory,
                                                numPlayers, gamerTags, numCards, deckSize, playsReady, multiPlayerMenu.mpPlayer, input);
            // pressaMenu takes logoScreen and mainMenu takes pressaMenu, so each one must be built
            // after the screen it receives.
            pressaMenu = new PressAMenu(Content, audioEngine, waveBank, soundBank, musicCategory, audioCategory,
                                        screenWidth, screenHeight, logoScreen);
            mainMenu = new MainMenu(Content, audioEngine, waveBank, soundBank, musicCategory, audioCategory, 
                                        screenWidth, screenHeight, pressaMenu);
            learnToPlay = new LearnToPlay(Content, audioEngine, waveBank, soundBank, musicCategory, audioCategory,
                                        screenWidth, screenHeight);
            credits = new Credits(Content, audioEngine, waveBank, soundBank, musicCategory, audioCategory,
                                        screenWidth, screenHeight);

            input = new InputManager();

            // base.Initialize initializes the registered components, gamer services among them,
            // and then calls LoadContent.
            base.Initialize();
        }

        /// <summary>
        /// LoadContent will be called once per game and is the place to load
        /// all of your content.
        /// </summary>
        protected override void LoadContent()
        {
        }

        /// <summary>
        /// UnloadContent will be called once per game and is the place to unload
        /// all content.
        /// </summary>
        protected override void UnloadContent()
        {
        }

        /// <summary>
        /// Allows the game to run logic such as updating the world,
        /// checking for collisions, gathering input, and playing audio.
        /// </summary>
        /// <param name="gameTime">Provides a snapshot of timing values.</param>
        protected override void Update(GameTime gameTime)
        {
            // audioEngine.Update has to run every frame for cues to advance and for cue state such
            // as IsStopped, checked in the Quit branch, to change.
            audioEngine.Update();
            soundBank.PlayCue(@"ocean");

            if (playerIndexSet && (gameState != (int)PublicEnums.GameplayState.MultiPlayer || gameState != (int)PublicEnums.GameplayState.MultiGamePlay))
            {
                // Feeds the shared InputManager with the chosen controller index; it only runs
                // once press-A has set player.
                input.Update(gameTime, player, false, 0);
            }

            // exit, press A, main menu, single player, multiplayer
            if (gameState == (int)PublicEnums.GameplayState.LogoScreen)
            {
                logoScreen.Update(gameTime);
                if (!logoScreen.menuActive)
                {
                    // Builds a new PressAMenu each time the logo finishes, so the press-A screen
                    // starts from its initial state with the current logoScreen.
                    pressaMenu = new PressAMenu(Content, audioEngine, waveBank, soundBank, musicCategory, audioCategory, screenWidth, screenHeight, logoScreen);
                   
                    gameState = (int)PublicEnums.GameplayState.PressA;
                    SetActiveMenu((PublicEnums.GameplayState)gameState);
                }
            }
            // This is a separate if rather than part of the chain below, so on the frame the logo
            // finishes, the new press-A menu is also updated once.
            if (gameState == (int)PublicEnums.GameplayState.PressA)
            {
                pressaMenu.Update(gameTime);
                // Copies the menu's chosen controller every frame, so player always matches what
                // the press-A screen last picked.
                player = pressaMenu.player;

                // Leaves press-A only when the menu is done, at least one gamer is signed in and
                // the Guide overlay is closed. The profile for the chosen index is stored, and
                // input is updated at once so the main menu reads this frame's state.
                if (!pressaMenu.menuActive && Gamer.SignedInGamers.Count > 0 && !Guide.IsVisible)
                {
                    mainMenu = new MainMenu(Content, audioEngine, waveBank, soundBank, musicCategory, audioCategory,
                                        screenWidth, screenHeight, pressaMenu);
                    gamerProfile = Gamer.SignedInGamers[player];
                    gameState = (int)PublicEnums.GameplayState.MainMenu;
                    playerIndexSet = true;
                    input.Update(gameTime, player, false, 0);
                    SetActiveMenu((PublicEnums.GameplayState)gameState);
                }
                else if (!Guide.IsVisible && Gamer.SignedInGamers.Count == 0)
                {
                    // With nobody signed in and the Guide hidden, opens sign-in for one pane with
                    // onlineOnly false; the Guide.IsVisible test stops it from being reopened
                    // while already shown.
                    Guide.ShowSignIn(1, false);
                }
            }
            else if (gameState == (int)PublicEnums.GameplayState.MainMenu)
            {
                // MainMenu, LearnToPlay and Credits share one pattern: update with the shared
                // input, and when menuActive goes false, switch to the state named by that
                // screen's nextGameState.
                mainMenu.Update(gameTime, input);

                if (!mainMenu.menuActive)
                {
                    gameState = mainMenu.nextGameState;
                    SetActiveMenu((PublicEnums.GameplayState)gameState);
                }
            }
            else if (gameState == (int)PublicEnums.GameplayState.LearnToPlay)
            {
                learnToPlay.Update(gameTime, input);

                if (!learnToPlay.menuActive)
                {
                    gameState = learnToPlay.nextGameState;
                    SetActiveMenu((PublicEnums.GameplayState)gameState);
                }
            }
            else if (gameState == (int)PublicEnums.GameplayState.Credits)
            {
                credits.Update(gameTime, input);

                if (!credits.menuActive)
                {
                    gameState = credits.nextGameState;
                    SetActiveMenu((PublicEnums.GameplayState)gameState);
                }
            }
            else if (gameState == (int)PublicEnums.GameplayState.SinglePlayer)
            {
                singlePlayerMenu.Update(gameTime, input);

                if (!singlePlayerMenu.menuActive)
                {
                    // Builds the single-player GameplayScreen only on the update where waitTimer
                    // is exactly 1, using the environment picked in the menu and the profile
                    // signed in for player.
                    if (singlePlayerMenu.waitTimer == 1)
                    {
                        gamerProfile = Gamer.SignedInGamers[player];
                        gamePlayScreen = new GameplayScreen(Content, audioEngine, waveBank, soundBank, audioCategory, musicCategory,
                                                            numPlayers, gamerProfile, numCards, deckSize, singlePlayerMenu.environment, true, true, player);
                    }
                    if (gamePlayScreen != null)
                    {
                        // Waits both for the new screen to finish loading and for waitTimer to
                        // reach 240 before leaving, so the loading sign stays up at least that
                        // long.
                        if (!gamePlayScreen.gameIsLoading && singlePlayerMenu.waitTimer >= 240)
                        {
                            // Resets the menu's selection and sign-animation fields and puts the
                            // load sign 200 left of the background; with a background at (640,
                            // 360) the sign ends at (440, 55) and restarts at (440, -240).
                            singlePlayerMenu.smellSelected = false;
                            singlePlayerMenu.noSelections = false;
                            singlePlayerMenu.animateDropSign = true;
                            singlePlayerMenu.armSwayRight = true;
                            singlePlayerMenu.animateLoadSign = false;
                            singlePlayerMenu.drawSelected = false;
                            singlePlayerMenu.waitTimer = 0;
                            singlePlayerMenu.loadSignEndPos = new Vector2(singlePlayerMenu.backgroundPos.X - 200, singlePlayerMenu.backgroundPos.Y - 305);
                            singlePlayerMenu.loadSignPos = new Vector2(singlePlayerMenu.backgroundPos.X - 200, singlePlayerMenu.backgroundPos.Y - 600);
                            gameState = singlePlayerMenu.nextGameState;
                            SetActiveMenu((PublicEnums.GameplayState)gameState);
                        }
                    }
                    else if (!singlePlayerMenu.menuActive && singlePlayerMenu.waitTimer >= 360)
                    {
                        singlePlayerMenu.smellSelected = false;
                        singlePlayerMenu.noSelections = false;
                        singlePlayerMenu.animateDropSign = true;
                        singlePlayerMenu.armSwayRight = true;
                        singlePlayerMenu.animateLoadSign = false;
                        singlePlayerMenu.drawSelected = false;
                        singlePlayerMenu.waitTimer = 0;
                        singlePlayerMenu.loadSignEndPos = new Vector2(singlePlayerMenu.backgroundPos.X - 200, singlePlayerMenu.backgroundPos.Y - 305);
                        singlePlayerMenu.loadSignPos = new Vector2(singlePlayerMenu.backgroundPos.X - 200, singlePlayerMenu.backgroundPos.Y - 600);
                        gameState = singlePlayerMenu.nextGameState;
                        SetActiveMenu((PublicEnums.GameplayState)gameState);
                    }
                }
            }
            else if (gameState == (int)PublicEnums.GameplayState.SingleGamePlay)
            {
                // Sets gameStarted once someone is signed in, and it then stays true; with nobody
                // signed in and the Guide hidden, the sign-in pane opens.
                if (!gameStarted && Gamer.SignedInGamers.Count > 0)
                {
                    gameStarted = true;
                }
                else if (!Guide.IsVisible && Gamer.SignedInGamers.Count == 0)
                {
                    Guide.ShowSignIn(1, false);
                }
                if (gameStarted)
                {
                    gamePlayScreen.Update(gameTime, input);
                }
                // Acts on the end of a game only while a gamer is signed in; clearing gameStarted
                // makes the next single-player session wait for sign-in again.
                if (Gamer.SignedInGamers.Count > 0)
                {
                    if (!gamePlayScreen.gameInProgress)
                    {
                        gameState = gamePlayScreen.nextGameState;
                        SetActiveMenu((PublicEnums.GameplayState)gameState);
                        gameStarted = false;
                    }
                }
            }
            else if (gameState == (int)PublicEnums.GameplayState.MultiPlayer)
            {
                // Updated without the shared input manager; the menu's own mpPlayer and mpInput
                // are later passed to the multiplayer screen.
                multiPlayerMenu.Update(gameTime);

                if (!multiPlayerMenu.menuActive)
                {
                    // As in single player, the MultiplayScreen is built once, at waitTimer 1, from
                    // the menu's gamer tags, ready flags, player and input.
                    if (multiPlayerMenu.waitTimer == 1)
                    {
                        multiPlayScreen = new MultiplayScreen(Content, audioEngine, waveBank, soundBank, audioCategory, musicCategory,                                       
                                                numPlayers, multiPlayerMenu.gamerTag, numCards, deckSize, multiPlayerMenu.playerReady, multiPlayerMenu.mpPlayer, multiPlayerMenu.mpInput);
                    }
                    if (multiPlayScreen != null)
                    {
                        // Leaves for the match only after the screen has loaded and waitTimer has
                        // reached 240; unlike single player, there is no branch for a null screen.
                        if (!multiPlayScreen.gameIsLoading && multiPlayerMenu.waitTimer >= 240)
                        {
                            multiPlayerMenu.smellSelected = false;
                            multiPlayerMenu.noSelections = false;
                            multiPlayerMenu.animateLoadSign = false;
                            multiPlayerMenu.drawSelected = false;
                            multiPlayerMenu.waitTimer = 0;
                            multiPlayerMenu.loadSignEndPos = new Vector2(multiPlayerMenu.backgroundPos.X - 200, multiPlayerMenu.backgroundPos.Y - 305);
                            multiPlayerMenu.loadSignPos = new Vector2(multiPlayerMenu.backgroundPos.X - 200, multiPlayerMenu.backgroundPos.Y - 600);
                            // Clears the join and ready flags for each index of inputSet;
                            // playerReady is indexed the same way, so it must be at least as long
                            // as inputSet.
                            for (int i = 0; i < multiPlayerMenu.inputSet.Count(); i++)
                            {
                                multiPlayerMenu.inputSet[i] = false;
                                multiPlayerMenu.playerReady[i] = false;
                            }
                            gameState = multiPlayerMenu.nextGameState;
                            SetActiveMenu((PublicEnums.GameplayState)gameState);
                        }
                    }
                }
            }
            else if (gameState == (int)PublicEnums.GameplayState.MultiGamePlay)
            {
                // Multiplayer play starts at once, with no sign-in check.
                if (!gameStarted)
                {
                    gameStarted = true;
                }
                if (gameStarted)
                {
                    multiPlayScreen.Update(gameTime, input);
                }
                if (!multiPlayScreen.gameInProgress)//end game in MP?
                {
                    // When the match ends, switches to the state the screen names and clears
                    // gameStarted for the next session.
                    gameState = multiPlayScreen.nextGameState;
                    SetActiveMenu((PublicEnums.GameplayState)gameState);
                    gameStarted = false;
                }
            }
            else if (gameState == (int)PublicEnums.GameplayState.Quit) // quit game
            {
                // Starts the whistle on the first Quit update only; Exit waits until the cue
                // reports stopped, so the sound finishes before the game closes.
                if (!playSoundOnce)
                {
                    quitSound.Play();
                    playSoundOnce = true;
                }

                if (quitSound.IsStopped)
                {
                    Exit();
                }
            }

            base.Update(gameTime);
        }

        /// <summary>
        /// This is called when the game should draw itself.
        /// </summary>
        /// <param name="gameTime">Provides a snapshot of timing values.</param>
        protected override void Draw(GameTime gameTime)
        {
            // Clears to black every frame; only the screen for the current gameState is drawn over
            // it.
            GraphicsDevice.Clear(Color.Black);

            // This is a separate if from the chain below, but gameState holds one value, so at
            // most one screen draws per frame.
            if (gameState == (int)PublicEnums.GameplayState.LogoScreen)
            {
                logoScreen.Draw(gameTime, spriteBatch);
            }

            if (gameState == (int)PublicEnums.GameplayState.PressA)
            {
                pressaMenu.Draw(gameTime, spriteBatch);
            }
            else if (gameState == (int)PublicEnums.GameplayState.MainMenu)
            {
                mainMenu.Draw(gameTime, spriteBatch);
            }
            else if (gameState == (int)PublicEnums.GameplayState.LearnToPlay)
            {
                learnToPlay.Draw(gameTime, spriteBatch);
            }
            else if (gameState == (int)PublicEnums.GameplayState.Credits)
            {
                credits.Draw(gameTime, spriteBatch);
            }
            else if (gameState == (int)PublicEnums.GameplayState.SinglePlayer)
            {
                singlePlayerMenu.Draw(gameTime, spriteBatch);
            }
            else if (gameState == (int)PublicEnums.GameplayState.SingleGamePlay)
            {
                // Draws the single-player screen only after Update has set gameStarted; before
                // that, only the black clear shows.
                if (gameStarted)
                {
                    gamePlayScreen.Draw(gameTime, spriteBatch);
                }
            }
            else if (gameState == (int)PublicEnums.GameplayState.MultiPlayer)
            {
                multiPlayerMenu.Draw(gameTime, spriteBatch);
            }
            else if (gameState == (int)PublicEnums.GameplayState.MultiGamePlay)
            {
                // Draws the multiplayer screen only after Update has set gameStarted.
                if (gameStarted)
                {
                    multiPlayScreen.Draw(gameTime, spriteBatch);
                }
            }

            base.Draw(gameTime);
        }

        /// <summary>
        /// Arms the screen for a new state. Menus kept across visits just get menuActive set again,
        /// while the single and multiplayer menus are rebuilt so their selections and animations
        /// start over. States not listed here, such as the gameplay ones, change nothing.
        /// </summary>
        private void SetActiveMenu(PublicEnums.GameplayState currentState)
        {
            if (currentState == PublicEnums.GameplayState.PressA)
            {
                pressaMenu.menuActive = true;
            }
            else if (currentState == PublicEnums.GameplayState.MainMenu)
            {
                mainMenu.menuActive = true;
            }
            else if (currentState == PublicEnums.GameplayState.LearnToPlay)
            {
                learnToPlay.menuActive = true;
            }
            else if (currentState == PublicEnums.GameplayState.Credits)
            {
                credits.menuActive = true;
            }
            else if (currentState == PublicEnums.GameplayState.SinglePlayer)
            {
                singlePlayerMenu = new SinglePlayerMenu(Content, audioEngine, waveBank, soundBank, musicCategory, audioCategory,
                                        screenWidth, screenHeight);
                singlePlayerMenu.menuActive = true;
            }
            else if (currentState == PublicEnums.GameplayState.MultiPlayer)
            {
                multiPlayerMenu = new MultiPlayerMenu(Content, audioEngine, waveBank, soundBank, musicCategory, audioCategory,
                                        screenWidth, screenHeight);
                multiPlayerMenu.menuActive = true;
            }
            else if (currentState == PublicEnums.GameplayState.Quit)
            {
                // Only stores Quit in gameState; the Quit branch of Update plays the whistle and
                // exits.
                gameState = (int)PublicEnums.GameplayState.Quit;
            }

        }
    }
}
