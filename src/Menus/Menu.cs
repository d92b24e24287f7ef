namespace LanvaVik.Menus
{
    class Menu
    {
        // top to bottom order of the main menu's rows
        public enum MainMenuSelect
        {
            COOP,
            NEW_GAME,
            MULTIPLAYER,
            OPTIONS,
            EXIT
        }

        // Game1's state numbers
        public enum GameStates
        {
            PRESS_A = 0,
            /// <summary>
            /// No member has the value 1, so a state number of 1 has no name here.
            /// </summary>
            GAME = 2,
            MULTIPLAYER = 3,
            COOP = 4,
            OPTIONS = 5,
            EXIT = 6
        }
    }
}
