using System;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Audio;


namespace LanvaVik
{
    class InputManager
    {
        // One Player Game pad states 
        public GamePadState prevState { get; protected set; }
        public GamePadState currentState { get; protected set; }
        // Multiplayer 
        /* For multiplayer, there needs to be an array of 
         * game pad states for multiple contollers
         */
        public GamePadState[] mpPrevState { get; protected set; } // previous state controllers
        public GamePadState[] mpCurrState { get; protected set; } // current state controllers


        public InputManager()
        {
            currentState = new GamePadState();
            // Starting equal means no change is seen before the first Update.
            prevState = currentState;
            
            // Initialize multiplayer states: assume 4 players
            mpPrevState = new GamePadState[4];
            mpCurrState = new GamePadState[4];
            for (int i = 0; i < mpPrevState.Count(); i++)
            {
                mpPrevState[i] = new GamePadState();
                mpCurrState[i] = new GamePadState();
            }
        }
        public void Update(GameTime gameTime, PlayerIndex player, bool mp, int index)
        {
            // Multiplayer
            // Set previous states and mpCurrState to controller states at index
            if (mp == true)
            {
                // Copy before reading so the previous slot holds last frame's state. Comparing the
                // two then shows presses and releases for that controller.
                mpPrevState[index] = mpCurrState[index];
                // index doubles as the PlayerIndex and must be 0 to 3. Anything else falls outside
                // the four-slot arrays. The player argument is ignored here.
                mpCurrState[index] = GamePad.GetState((PlayerIndex)index);
            }

            else if (mp == false)
            {
                // While the Guide is shown, both single-player states stay frozen.
                if (Guide.IsVisible == false)
                {
                    prevState = currentState;
                    currentState = GamePad.GetState(player);
                }
            }

        }
    }
}
