extern alias game;
using System;
using System.Collections.Generic;
using System.Linq;
using LanvaVik.Menus;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Xunit;
using GamePad = game::Microsoft.Xna.Framework.Input.GamePad;

namespace LanvaVik.Tests
{
    // The multiplayer lobby (state 3) and game (state 10), played through Game1 with pads One and Two.
    // Both begin behind the trial check: the test's own call makes this a paid copy.
    public class MultiplayerTests : IDisposable
    {
        public MultiplayerTests()
        {
            // xUnit makes a new instance for each test, so every test here starts as a paid copy.
            // Dispose sets trial mode back, which MenuTests relies on. Tests do not run in
            // parallel, so no other test sees this flag mid-run.
            Guide.IsTrialMode = false;
        }

        public void Dispose()
        {
            Guide.IsTrialMode = true;
        }

        // main menu, Multiplayer: the lobby
        static MultiPlayerMenu Lobby(GameDriver game)
        {
            game.ToMainMenu();
            // Row 2 is Multiplayer. In a paid copy A opens the lobby (state 3) at once.
            game.Press(PlayerIndex.One, Buttons.DPadDown);
            game.Press(PlayerIndex.One, Buttons.DPadDown);
            game.Press(PlayerIndex.One, Buttons.A);
            Assert.Equal(3, game.State);
            return GameDriver.Field<MultiPlayerMenu>(game.Game, "multiPlayerMenu");
        }

        // pads One and Two join and ready, One starts
        static MultiplayScreen StartGame(GameDriver game)
        {
            MultiPlayerMenu lobby = Lobby(game);
            // One A from a pad both joins and readies its seat. With two pads ready, a further A
            // from pad One starts the game.
            game.Press(PlayerIndex.One, Buttons.A);
            game.Press(PlayerIndex.Two, Buttons.A);
            Assert.Equal(new[] { true, true, false, false }, lobby.playerReady);
            game.Press(PlayerIndex.One, Buttons.A);
            Assert.True(game.RunUntil(() => game.State == 10, 1200));
            return GameDriver.Field<MultiplayScreen>(game.Game, "multiPlayScreen");
        }

        [Fact]
        public void PadsJoinAndReadyInTheLobbyTwoReadyStartAndBLeaves()
        {
            using (GameDriver game = new GameDriver())
            {
                MultiPlayerMenu lobby = Lobby(game);
                game.Press(PlayerIndex.One, Buttons.A);
                Assert.True(lobby.inputSet[0]);
                Assert.True(lobby.playerReady[0]);
                // pad One's gamertag is centred on its seat
                SpriteFont font = GameDriver.Field<SpriteFont>(lobby, "gamerTagFont");
                Assert.Equal(Environment.UserName, lobby.gamerTag[0]);
                // The origin is half the measured size of the gamertag, which centres it on its
                // seat.
                Assert.Equal(font.MeasureString(lobby.gamerTag[0]) / 2, GameDriver.Field<Vector2[]>(lobby, "gamerTagFontOrg")[0]);

                // one ready pad cannot start; B un-readies, B again leaves for the main menu
                game.Press(PlayerIndex.One, Buttons.A);
                // With only one pad ready, A does not start the game and the lobby stays active.
                Assert.True(lobby.menuActive);
                game.Press(PlayerIndex.One, Buttons.B);
                Assert.False(lobby.playerReady[0]);
                game.Press(PlayerIndex.One, Buttons.B);
                Assert.True(game.RunUntil(() => game.State == 1, 60));

                game.Press(PlayerIndex.One, Buttons.A);
                Assert.Equal(3, game.State);
                // The lobby is read again rather than reusing the earlier one.
                lobby = GameDriver.Field<MultiPlayerMenu>(game.Game, "multiPlayerMenu");
                game.Press(PlayerIndex.One, Buttons.A);
                game.Press(PlayerIndex.Two, Buttons.A);
                // Pad Two's second A starts the game, so pad One is not the only pad that can
                // start it.
                game.Press(PlayerIndex.Two, Buttons.A);
                Assert.True(game.RunUntil(() => game.State == 10, 1200));
            }
        }

        [Fact]
        public void TwoPadsPlayTheirTurnsAgainstComputerSeatsUntilABarIsLostAndTheCardsAreDealtAgain()
        {
            using (GameDriver game = new GameDriver())
            {
                MultiplayScreen screen = StartGame(game);
                Player[] players = GameDriver.Field<Player[]>(screen, "players");
                // Seats 0 and 1 are the two pads; seats 2 and 3 are computers.
                Assert.Equal(new[] { true, true, false, false }, players.Select(player => player.humanPlayer));
                Assert.All(players, player => Assert.DoesNotContain(0, player.playerCards));

                // A on pad One or Two when it is that seat's turn; a played card takes the choice away until the deal
                bool[] cardSelectAllow = GameDriver.Field<bool[]>(screen, "cardSelectAllow");
                int humanPlays = 0;
                // The loop stops as soon as any player has lost a bar.
                for (int frame = 0; frame < 20000 && players.All(player => player.lanvaVikBars == 3); frame++)
                {
                    // The live array changes during the frame. A seat whose permission goes from
                    // true to false in that frame has just played a card.
                    bool[] couldChoose = (bool[])cardSelectAllow.Clone();
                    for (int pad = 0; pad < 2; pad++)
                    {
                        bool press = frame % 2 == 0 && players[pad].myTurn;
                        GamePad.Press((PlayerIndex)pad, press ? Buttons.A : (Buttons?)null);
                    }
                    game.Frame();
                    humanPlays += Enumerable.Range(0, 2).Count(pad => couldChoose[pad] && !cardSelectAllow[pad]);
                }
                Assert.True(humanPlays > 0);
                // Exactly one player has lost exactly one bar.
                Assert.Single(players, player => player.lanvaVikBars == 2);
                for (int pad = 0; pad < 2; pad++)
                {
                    GamePad.Press((PlayerIndex)pad, null);
                }

                // the cards go back on the deck and a new round is dealt, counted down once
                Assert.True(game.RunUntil(() => GameDriver.Field<bool>(screen, "animateDealCards"), 5000));
                // The tally is cleared once the new deal starts, so only the new countdown is
                // counted.
                game.CuesPlayed.Clear();
                Assert.True(game.RunUntil(() => !GameDriver.Field<bool>(screen, "animateDealCards"), 5000));
                Assert.All(players, player => Assert.DoesNotContain(0, player.playerCards));
                Assert.All(new[] { "five", "four", "three", "two", "one", "bellring" },
                    cue => Assert.Equal(1, game.CuesPlayed.GetValueOrDefault(cue)));

                // pad One chooses on a one card, then moves onto another one card: the choice is taken away
                players[0].playerCards = new[] { 1, 1, 5 };
                // Two presses of Left reach index 0 from anywhere in three cards, since the cursor
                // does not wrap.
                game.Press(PlayerIndex.One, Buttons.DPadLeft);
                game.Press(PlayerIndex.One, Buttons.DPadLeft);
                game.Press(PlayerIndex.One, Buttons.DPadUp);
                Assert.True(players[0].oneElevenChoice);
                game.Press(PlayerIndex.One, Buttons.DPadRight);
                Assert.Equal(1, players[0].cardSelected);
                Assert.False(players[0].oneElevenChoice);

                // near 99 a computer holding -10 and Skip keeps the lowest: the -10
                Assert.Equal(0, GameDriver.ComputerPick(screen, 95, new[] { 10, 9, 5 }));
                // the top card bobs about its place without drifting off
                Assert.InRange(GameDriver.TopCardDrift(screen), 0, 51);
            }
        }
    }
}
