/*
 * Plays the single-player game through the running program, pressing pad One frame by frame. Each
 * test makes a GameDriver in a using block, so the pads are released and the game is disposed even
 * when an assert fails. StartGame walks the menus into state 9 and waits for the deal, and
 * PlayUntil keeps pressing on the human's turns. The tests read and set private members by name,
 * so renaming fields in GameplayScreen, Player or Game1 breaks them.
 */
extern alias game;
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using Xunit;
using GamePad = game::Microsoft.Xna.Framework.Input.GamePad;

namespace LanvaVik.Tests
{
    // The single-player game (state 9), played through Game1 on pad One.
    public class GameplayTests
    {
        // main menu, single player, A on Matterhorn (seat 0): the game is dealt and the countdown is over
        static GameplayScreen StartGame(GameDriver game)
        {
            game.ToMainMenu();
            // Each Press holds for three frames and releases for three, so every one counts as a
            // separate press.
            game.Press(PlayerIndex.One, Buttons.DPadDown);
            game.Press(PlayerIndex.One, Buttons.A);
            game.Press(PlayerIndex.One, Buttons.A);
            Assert.True(game.RunUntil(() => game.State == 9, 1200));
            GameplayScreen screen = GameDriver.Field<GameplayScreen>(game.Game, "gamePlayScreen");
            // Waits for the deal animation to end, so the hands are in place before a test reads
            // them.
            Assert.True(game.RunUntil(() => !GameDriver.Field<bool>(screen, "animateDealCards"), 2000));
            return screen;
        }

        // plays on: A on the human's turn (X to watch on once eliminated), until done() holds
        static bool PlayUntil(GameDriver game, GameplayScreen screen, Func<bool> done, int maxFrames)
        {
            Player human = GameDriver.Field<Player>(screen, "thisPlayer");
            // Presses only on even frames, leaving a released frame between presses so that each
            // one reads as new.
            for (int frame = 0; frame < maxFrames && !done(); frame++)
            {
                Buttons? press = null;
                // Pause is checked first, so while the game is paused X is pressed even on the
                // human's turn.
                if (frame % 2 == 0 && GameDriver.Field<bool>(screen, "isPaused"))
                {
                    press = Buttons.X;
                }
                else if (frame % 2 == 0 && human.myTurn)
                {
                    press = Buttons.A;
                }
                GamePad.Press(PlayerIndex.One, press);
                game.Frame();
            }
            // Leaves pad One released for the steps that follow.
            GamePad.Press(PlayerIndex.One, null);
            return done();
        }

        [Fact]
        public void AGameIsDealtPlayedAgainstTheComputerLosesBarsOver99AndEndsWithAWinner()
        {
            using (GameDriver game = new GameDriver())
            {
                GameplayScreen screen = StartGame(game);
                Player[] players = GameDriver.Field<Player[]>(screen, "players");
                Assert.All(players, player => Assert.DoesNotContain(0, player.playerCards));
                // the countdown calls each number once
                Assert.All(new[] { "five", "four", "three", "two", "one", "bellring" },
                    cue => Assert.Equal(1, game.CuesPlayed.GetValueOrDefault(cue)));
                Assert.Single(players, player => player.humanPlayer);

                // Plays in two stages: first until someone loses a bar, then until game over. The
                // frame counts are only upper limits.
                Assert.True(PlayUntil(game, screen, () => players.Any(player => player.lanvaVikBars < 3), 20000));
                Assert.True(PlayUntil(game, screen, () => GameDriver.Field<bool>(screen, "gameOver"), 300000));
                Assert.Single(players, player => !player.eliminated);
                Assert.True(players.Single(player => !player.eliminated).gameWinner);
                // One winner among four players leaves three players with no bars.
                Assert.Equal(3, players.Count(player => player.lanvaVikBars == 0));

                // A plays again, once the winner is cheered
                game.Frames(60);
                game.Press(PlayerIndex.One, Buttons.A);
                Assert.False(GameDriver.Field<bool>(screen, "gameOver"));
                // The players are read again after the restart instead of reusing the earlier
                // array.
                players = GameDriver.Field<Player[]>(screen, "players");
                Assert.All(players, player => Assert.Equal(3, player.lanvaVikBars));

                // near 99 a computer holding -10 and Skip keeps the lowest: the -10
                Assert.Equal(0, GameDriver.ComputerPick(screen, 95, new[] { 10, 9, 5 }));
                // the top card bobs about its place without drifting off
                Assert.InRange(GameDriver.TopCardDrift(screen), 0, 51);
            }
        }

        [Fact]
        public void LeftAndRightPickACardAndUpOrDownChooseElevenOrOneForAOneCard()
        {
            using (GameDriver game = new GameDriver())
            {
                GameplayScreen screen = StartGame(game);
                Player human = GameDriver.Field<Player>(screen, "thisPlayer");
                // The selection starts on the first card after the deal.
                Assert.Equal(0, human.cardSelected);
                game.Press(PlayerIndex.One, Buttons.DPadRight);
                Assert.Equal(1, human.cardSelected);
                game.Press(PlayerIndex.One, Buttons.DPadRight);
                game.Press(PlayerIndex.One, Buttons.DPadRight);
                // Two more presses to the right stop at index 2, the last of the three cards.
                Assert.Equal(2, human.cardSelected);
                game.Press(PlayerIndex.One, Buttons.DPadLeft);
                Assert.Equal(1, human.cardSelected);

                // The card is set directly, so the check does not depend on the deal.
                human.playerCards[1] = (int)PublicEnums.CardTypes.OneEleven;
                game.Press(PlayerIndex.One, Buttons.DPadUp);
                Assert.True(human.oneElevenChoice);
                Assert.True(human.oneCardSelect);
                // Pressing Down picks the other value, so oneCardSelect goes false.
                game.Press(PlayerIndex.One, Buttons.DPadDown);
                Assert.False(human.oneCardSelect);

                // moving onto another one card takes the choice away again
                human.playerCards[2] = (int)PublicEnums.CardTypes.OneEleven;
                game.Press(PlayerIndex.One, Buttons.DPadRight);
                Assert.False(human.oneElevenChoice);
            }
        }

        [Fact]
        public void CoffeeControlsPageAndPauseWithResumeAndQuit()
        {
            using (GameDriver game = new GameDriver())
            {
                GameplayScreen screen = StartGame(game);
                // the left trigger takes a sip: the cup's next swig is timed anew
                Assert.Equal(720, GameDriver.Field<int[]>(screen, "coffeeEndTime")[0]);
                game.Press(PlayerIndex.One, Buttons.LeftTrigger);
                Assert.InRange(GameDriver.Field<int[]>(screen, "coffeeEndTime")[0], 1200, 2400);

                game.Press(PlayerIndex.One, Buttons.Y);
                Assert.True(GameDriver.Field<bool>(screen, "isControlScreen"));
                // B closes the controls page without leaving the game paused.
                game.Press(PlayerIndex.One, Buttons.B);
                Assert.False(GameDriver.Field<bool>(screen, "isControlScreen"));
                Assert.False(GameDriver.Field<bool>(screen, "isPaused"));

                game.Press(PlayerIndex.One, Buttons.Start);
                Assert.True(GameDriver.Field<bool>(screen, "isPaused"));
                // A on the pause screen resumes play, and the game stays in state 9.
                game.Press(PlayerIndex.One, Buttons.A);
                Assert.False(GameDriver.Field<bool>(screen, "isPaused"));
                Assert.Equal(9, game.State);

                game.Press(PlayerIndex.One, Buttons.Start);
                // Start then B quits to state 1, the main menu, which ToMainMenu also waits for.
                game.Press(PlayerIndex.One, Buttons.B);
                Assert.Equal(1, game.State);
            }
        }
    }
}
