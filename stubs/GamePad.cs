// Stand-in for the Xbox 360 controllers (Microsoft.Xna.Framework.Input.GamePad): all four pads read
// connected, and the keyboard drives one of them at a time. F1 to F4 choose the pad (One at start);
// arrows = DPad, A B X Y = those buttons, Enter = Start, Q = left trigger, E = right trigger.
namespace Microsoft.Xna.Framework.Input
{
    public static class GamePad
    {
        static readonly Keys[] padKeys = { Keys.F1, Keys.F2, Keys.F3, Keys.F4 };
        static readonly Buttons?[] testButtons = new Buttons?[4];
        static PlayerIndex keyboardPad = PlayerIndex.One;

        public static GamePadState GetState(PlayerIndex playerIndex)
        {
            Buttons? pressed = testButtons[(int)playerIndex];
            if (pressed == null)
            {
                pressed = ReadKeyboard(playerIndex);
            }
            return MakeState(pressed.Value);
        }

        // For tests only: holds these buttons down on the pad until called again (null gives it back to the keyboard).
        internal static void Press(PlayerIndex playerIndex, Buttons? buttons)
        {
            testButtons[(int)playerIndex] = buttons;
        }

        static Buttons ReadKeyboard(PlayerIndex playerIndex)
        {
            KeyboardState keys = Keyboard.GetState();
            for (int i = 0; i < padKeys.Length; i++)
            {
                if (keys.IsKeyDown(padKeys[i]))
                {
                    keyboardPad = (PlayerIndex)i;
                }
            }
            Buttons buttons = 0;
            if (playerIndex != keyboardPad)
            {
                return buttons;
            }
            if (keys.IsKeyDown(Keys.Up)) buttons |= Buttons.DPadUp;
            if (keys.IsKeyDown(Keys.Down)) buttons |= Buttons.DPadDown;
            if (keys.IsKeyDown(Keys.Left)) buttons |= Buttons.DPadLeft;
            if (keys.IsKeyDown(Keys.Right)) buttons |= Buttons.DPadRight;
            if (keys.IsKeyDown(Keys.A)) buttons |= Buttons.A;
            if (keys.IsKeyDown(Keys.B)) buttons |= Buttons.B;
            if (keys.IsKeyDown(Keys.X)) buttons |= Buttons.X;
            if (keys.IsKeyDown(Keys.Y)) buttons |= Buttons.Y;
            if (keys.IsKeyDown(Keys.Enter)) buttons |= Buttons.Start;
            if (keys.IsKeyDown(Keys.Q)) buttons |= Buttons.LeftTrigger;
            if (keys.IsKeyDown(Keys.E)) buttons |= Buttons.RightTrigger;
            return buttons;
        }

        static GamePadState MakeState(Buttons buttons)
        {
            GamePadDPad dPad = new GamePadDPad(
                (buttons & Buttons.DPadUp) != 0 ? ButtonState.Pressed : ButtonState.Released,
                (buttons & Buttons.DPadDown) != 0 ? ButtonState.Pressed : ButtonState.Released,
                (buttons & Buttons.DPadLeft) != 0 ? ButtonState.Pressed : ButtonState.Released,
                (buttons & Buttons.DPadRight) != 0 ? ButtonState.Pressed : ButtonState.Released);
            GamePadTriggers triggers = new GamePadTriggers(
                (buttons & Buttons.LeftTrigger) != 0 ? 1f : 0f,
                (buttons & Buttons.RightTrigger) != 0 ? 1f : 0f);
            return new GamePadState(new GamePadThumbSticks(), triggers, new GamePadButtons(buttons), dPad);
        }
    }
}
