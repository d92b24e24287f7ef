extern alias game;
using System;
using System.Collections.Generic;
using System.Reflection;
using LanvaVik.Menus;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Input;
using Xunit;
using GamePad = game::Microsoft.Xna.Framework.Input.GamePad;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace LanvaVik.Tests
{
    // Runs Game1 frame by frame (under Xvfb), as Program.Main runs it, and presses pads through the GamePad stand-in.
    sealed class GameDriver : IDisposable
    {
        public Game1 Game { get; }

        public GameDriver()
        {
            // each game starts as a fresh program does: nobody signed in
            Field<System.Collections.IDictionary>(Gamer.SignedInGamers, "gamers").Clear();
            Game = new Game1();
            // Frames must not wait on the clock: no fixed step to wait out, and no sleep while the
            // window under Xvfb is inactive.
            Game.IsFixedTimeStep = false;
            Game.InactiveSleepTime = TimeSpan.Zero;
            // The first frame runs the game's start-up, so the fields the tests read exist before
            // any test touches them.
            Game.RunOneFrame();
        }

        public int State
        {
            get { return Field<int>(Game, "gameState"); }
        }

        public static T Field<T>(object owner, string name)
        {
            // Each type is searched up to object because private members of a base class are not
            // found through the derived type. At each level a field is taken before a property of
            // the same name.
            for (Type type = owner.GetType(); type != null; type = type.BaseType)
            {
                FieldInfo field = type.GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
                if (field != null)
                {
                    return (T)field.GetValue(owner);
                }
                PropertyInfo property = type.GetProperty(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
                if (property != null)
                {
                    return (T)property.GetValue(owner);
                }
            }
            throw new MissingMemberException(owner.GetType().Name, name);
        }

        public static void SetField(object owner, string name, object value)
        {
            // Unlike Field, this looks only at non-public instance fields of the runtime type
            // itself, with no base types and no properties.
            owner.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(owner, value);
        }

        // the computer in seat 2 (the third) alone is on its turn, at the given temperature and hand, and picks its card
        public static int ComputerPick(object screen, int totalTemp, int[] hand)
        {
            Player[] players = Field<Player[]>(screen, "players");
            // Every seat's turn is cleared first so seat 2 is the only one on its turn.
            foreach (Player player in players)
            {
                player.myTurn = false;
            }
            players[2].myTurn = true;
            players[2].eliminated = false;
            players[2].playerCards = hand;
            SetField(screen, "totalTemp", totalTemp);
            // The turn is marked not done and no animation is running, so HandleAI starts as at
            // the beginning of a computer's turn.
            SetField(screen, "compTurnDone", false);
            SetField(screen, "animateCardPlayed", false);
            SetField(screen, "animateHandRot", false);
            // GetMethod without binding flags finds only public methods, so HandleAI must stay
            // public.
            screen.GetType().GetMethod("HandleAI").Invoke(screen, null);
            // This is an index into hand, not a card value.
            return players[2].cardSelected;
        }

        // the top card bobs while it waits, many times over: how far it ends from where it began
        public static float TopCardDrift(object screen)
        {
            SetField(screen, "animateTopCard", false);
            float start = Field<Vector2>(screen, "topCardDrawPos").Y;
            MethodInfo bob = screen.GetType().GetMethod("AnimateTopCardBob", BindingFlags.Instance | BindingFlags.NonPublic);
            // Many steps are run so that a small bias in each bob adds up to a drift the tests'
            // bound can catch.
            for (int i = 0; i < 4000; i++)
            {
                bob.Invoke(screen, null);
            }
            return Math.Abs(Field<Vector2>(screen, "topCardDrawPos").Y - start);
        }

        // one frame; the software renderer is slow, so only one frame a second is drawn
        public void Frame()
        {
            // The count is pre-incremented, so frames 60, 120 and so on are drawn and the other 59
            // of every 60 only update.
            if (++frameCount % 60 != 0)
            {
                Game.SuppressDraw();
            }
            Game.RunOneFrame();
            // after a frame, the engine's active cues hold every cue that the frame started
            List<Cue> active = Field<List<Cue>>(Field<AudioEngine>(Game, "audioEngine"), "ActiveCues");
            foreach (Cue cue in active)
            {
                // A cue is counted in the frame it first appears. One that stays active over
                // several frames is counted once, and it counts again only if it left the list in
                // between.
                if (!lastActiveCues.Contains(cue))
                {
                    CuesPlayed[cue.Name] = CuesPlayed.GetValueOrDefault(cue.Name) + 1;
                }
            }
            // A copy is kept because the engine's list changes in later frames.
            lastActiveCues = new HashSet<Cue>(active);
        }

        int frameCount;

        // how many times each cue has been played, frame by frame
        public Dictionary<string, int> CuesPlayed { get; } = new Dictionary<string, int>();

        HashSet<Cue> lastActiveCues = new HashSet<Cue>();

        public void Frames(int count)
        {
            for (int i = 0; i < count; i++)
            {
                Frame();
            }
        }

        // runs frames until done() holds; false when maxFrames pass first
        public bool RunUntil(Func<bool> done, int maxFrames)
        {
            // done() is checked before each frame, so no frame runs if it already holds. The last
            // check catches a final frame that makes it hold.
            for (int i = 0; i < maxFrames && !done(); i++)
            {
                Frame();
            }
            return done();
        }

        // holds buttons on a pad for a few frames, then lets go for a few frames
        public void Press(PlayerIndex pad, Buttons buttons)
        {
            // The press is held over several updates, and the release frames let the next Press
            // begin with no buttons down.
            GamePad.Press(pad, buttons);
            Frames(3);
            GamePad.Press(pad, null);
            Frames(3);
        }

        // from the first frame to the main menu, with pad One pressing A, until its cards are in place
        public void ToMainMenu()
        {
            // The game starts at the logo (state 11) and passes by itself to Press-A (state 0)
            // within 600 frames.
            Assert.True(RunUntil(() => State == 0, 600));
            GamePad.Press(PlayerIndex.One, Buttons.A);
            Assert.True(RunUntil(() => State == 1, 60));
            // A is let go before waiting, so it is not still held when the main menu's cards stop
            // moving.
            GamePad.Press(PlayerIndex.One, null);
            MainMenu menu = Field<MainMenu>(Game, "mainMenu");
            Assert.True(RunUntil(() => !Field<bool>(menu, "animateMenuCards"), 600));
        }

        public void Dispose()
        {
            // Pad states are static and outlive the game, so all four are released for the next
            // test.
            for (int i = 0; i < 4; i++)
            {
                GamePad.Press((PlayerIndex)i, null);
            }
            Game.Dispose();
            // MonoGame shuts its sound down with the game and would not start it again in this process
            FieldInfo soundState = typeof(SoundEffect).GetField("_systemState", BindingFlags.Static | BindingFlags.NonPublic);
            // This sets the static state back to its zero value so that the next GameDriver can
            // start sound again.
            soundState.SetValue(null, Enum.ToObject(soundState.FieldType, 0));
        }
    }
}
