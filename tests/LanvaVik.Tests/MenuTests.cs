/*
 * Drives Game1 through GameDriver by pressing pad buttons and checking Game1's state number after
 * each press, from the logo through the main menu, the single-player menu, the two pages and exit.
 * Each test owns its driver in a using block, and MainMenu hands back one already standing on the
 * main menu. Private fields are read by their names through GameDriver.Field, so renaming those
 * fields in the game breaks these tests. Screens that animate before switching are waited on with
 * RunUntil, which runs frames up to a limit and reports whether the condition came true.
 */
using System;
using LanvaVik.Menus;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Input;
using Xunit;

namespace LanvaVik.Tests
{
    // The start, the main menu, the single-player menu, the two pages and quitting, played through Game1.
    public class MenuTests
    {
        // to the main menu, its cards in place, the cursor on row 0
        static GameDriver MainMenu()
        {
            GameDriver game = new GameDriver();
            game.ToMainMenu();
            return game;
        }

        [Fact]
        public void TheGameStartsWithTheLogoThenPressASignsInAndOpensTheMainMenu()
        {
            using (GameDriver game = new GameDriver())
            {
                // Before ToMainMenu the game sits in state 11 with nobody signed in; signing in
                // happens on the way to the main menu.
                Assert.Equal(11, game.State);
                Assert.Equal(0, Gamer.SignedInGamers.Count);
                game.ToMainMenu();
                Assert.Equal(Environment.UserName, Gamer.SignedInGamers[PlayerIndex.One].Gamertag);

                // B goes back to Press-A with the water where the main menu left it
                PressAMenu pressA = GameDriver.Field<PressAMenu>(game.Game, "pressaMenu");
                // The main menu's first water position is taken before B, so the Press-A screen
                // can be checked to carry it on; the two-unit margin allows for a little movement.
                Vector2 water = GameDriver.Field<Vector2[]>(GameDriver.Field<MainMenu>(game.Game, "mainMenu"), "waterPos")[0];
                game.Press(PlayerIndex.One, Buttons.B);
                Assert.Equal(0, game.State);
                Assert.InRange(pressA.waterPos[0].X, water.X - 2, water.X + 2);
                game.Press(PlayerIndex.One, Buttons.Start);
                Assert.Equal(1, game.State);
            }
        }

        [Fact]
        public void MainMenuRowsGiveGame1TheirStatesAndMultiplayerIsRefusedInTrialMode()
        {
            using (GameDriver game = MainMenu())
            {
                // Two presses down put the cursor on row 2, the multiplayer row, which A leaves at
                // state 1 while trial mode is on.
                game.Press(PlayerIndex.One, Buttons.DPadDown);
                game.Press(PlayerIndex.One, Buttons.DPadDown);
                Assert.True(Guide.IsTrialMode);
                game.Press(PlayerIndex.One, Buttons.A);
                Assert.Equal(1, game.State);

                // One up from row 2 is row 1, which opens the single-player menu, state 2.
                game.Press(PlayerIndex.One, Buttons.DPadUp);
                game.Press(PlayerIndex.One, Buttons.A);
                Assert.Equal(2, game.State);
            }
        }

        [Fact]
        public void SinglePlayerMenuPicksASeatOrGoesBack()
        {
            using (GameDriver game = MainMenu())
            {
                game.Press(PlayerIndex.One, Buttons.DPadDown);
                game.Press(PlayerIndex.One, Buttons.A);
                Assert.Equal(2, game.State);
                game.Press(PlayerIndex.One, Buttons.B);
                // Going back animates, so the state changes over frames; 600 is the most frames
                // allowed.
                Assert.True(game.RunUntil(() => game.State == 1, 600));

                game.Press(PlayerIndex.One, Buttons.A);
                Assert.Equal(2, game.State);
                // Two presses right move the choice to the seat whose environment the test expects
                // to be Fiji.
                game.Press(PlayerIndex.One, Buttons.DPadRight);
                game.Press(PlayerIndex.One, Buttons.DPadRight);
                game.Press(PlayerIndex.One, Buttons.A);
                Assert.True(game.RunUntil(() => game.State == 9, 1200));
                Player seat = GameDriver.Field<Player>(GameDriver.Field<GameplayScreen>(game.Game, "gamePlayScreen"), "thisPlayer");
                Assert.Equal((int)PublicEnums.EnviroChoice.Fiji, seat.environment);
            }
        }

        /// <summary>
        /// Row 0 opens page state 4 and row 3 opens page state 5.
        /// </summary>
        [Theory]
        [InlineData(0, 4)]
        [InlineData(3, 5)]
        public void LearnToPlayAndCreditsPagesGoBackToTheMainMenuWithB(int row, int page)
        {
            using (GameDriver game = MainMenu())
            {
                for (int i = 0; i < row; i++)
                {
                    game.Press(PlayerIndex.One, Buttons.DPadDown);
                }
                // Each page is visited twice, so reopening it after B is covered too.
                for (int visit = 0; visit < 2; visit++)
                {
                    game.Press(PlayerIndex.One, Buttons.A);
                    Assert.Equal(page, game.State);
                    game.Press(PlayerIndex.One, Buttons.B);
                    Assert.Equal(1, game.State);
                }
            }
        }

        [Fact]
        public void ExitPlaysTheWhistleAndClosesTheGame()
        {
            using (GameDriver game = MainMenu())
            {
                bool exited = false;
                // The handler is attached before the exit row is chosen, so the Exiting event
                // cannot be missed.
                game.Game.Exiting += (sender, args) => exited = true;
                for (int i = 0; i < 4; i++)
                {
                    game.Press(PlayerIndex.One, Buttons.DPadDown);
                }
                game.Press(PlayerIndex.One, Buttons.A);
                // the whistle plays out in real time, however fast the frames run
                Assert.True(game.RunUntil(() => exited, 100000));
                // State 6 is the one Game1 holds while closing.
                Assert.Equal(6, game.State);
            }
        }
    }
}
