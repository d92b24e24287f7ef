namespace LanvaVik
{
    class PublicEnums
    {
        // top to bottom order must match ui indeces
        public enum CardTypes
        {
            OneEleven = 1,
            Two,
            Three,
            Reverse,
            Five,
            Six,
            Seven,
            Eight,
            Skip,
            MinusTen,
            PlusTen,
            NinetyNine
        }
        //index of scents in array
        public enum PlayerScents
        {
            Matterhorn,
            Fiji,
            Denali,
            Cyprus
        }
        //index in array other UI elements
        public enum EnviroChoice
        {
            Matterhorn = ((int)PlayerScents.Matterhorn * 3),
            Denali = 3,
            Fiji = 6,
            Cyprus = ((int)PlayerScents.Cyprus * 3)
        }
        //use as array indexes
        //order matters, but not matter which cards or scents
        public enum CompPlayerNames
        {
            WWWWWWWWWWWWWWW,
            WWWWWWWWWWWWWWY,
            WWWWWWWWWWWWWWM,
            WWWWWWWWWWWWWWX,
            WWWWWWWWWWWWWWZ,
            YWWWWWWWWWWWWWW,
            ZWWWWWWWWWWWWWW,
            XWWWWWWWWWWWWWW,
            MWWWWWWWWWWWWWW,
            WWYWWWWWWWWWWWW,
            WWWWWZWWWWWWWWW,
            WWWWWWWXWWWWWWW,
            WWWWWMWWWWWWWWW,
            WWWWWWWWWWZWWWW,
            WWWWWWWWWXWWWWW
        }
        //make sure this order doesn't change
        public enum GameplayState
        {
            PressA,
            MainMenu,
            SinglePlayer,
            MultiPlayer,
            LearnToPlay,
            Credits,
            Quit,
            CreateSession,
            JoinSession,
            SingleGamePlay,
            MultiGamePlay,
            LogoScreen
        }
        public enum MessageType
        {
            StartGame = 1,
            EndGame,
            InitSetup,
            SetPlayer,
            CardPlayed
        }

        public enum MPGameStates
        {
            //enter here after joining session
            InLobby = 1,
            InJoin,
            InGame,
            InitGame
        }
    }
}
