// Stand-in for Xbox LIVE sign-in and marketplace (Microsoft.Xna.Framework.GamerServices), which
// MonoGame does not have. Nobody is signed in at start; ShowSignIn signs one local profile in on
// pad One, named after the OS user. IsTrialMode answers true (unpaid): only a test sets it false.
using System;
using System.Collections.Generic;

namespace Microsoft.Xna.Framework.GamerServices
{
    public class Gamer
    {
        public static SignedInGamerCollection SignedInGamers { get; } = new SignedInGamerCollection();

        public string Gamertag { get; protected set; }
    }

    public class SignedInGamer : Gamer
    {
        public SignedInGamer(string gamertag)
        {
            Gamertag = gamertag;
        }

        public bool IsGuest
        {
            get { return false; }
        }
    }

    public class SignedInGamerCollection
    {
        readonly Dictionary<PlayerIndex, SignedInGamer> gamers = new Dictionary<PlayerIndex, SignedInGamer>();

        public int Count
        {
            get { return gamers.Count; }
        }

        public SignedInGamer this[PlayerIndex index]
        {
            get
            {
                SignedInGamer gamer;
                gamers.TryGetValue(index, out gamer);
                return gamer;
            }
        }

        internal void SignIn(PlayerIndex index, string gamertag)
        {
            gamers[index] = new SignedInGamer(gamertag);
        }
    }

    public static class Guide
    {
        public static bool IsVisible
        {
            get { return false; }
        }

        public static bool IsTrialMode { get; internal set; } = true;

        public static void ShowSignIn(int paneCount, bool onlineOnly)
        {
            Gamer.SignedInGamers.SignIn(PlayerIndex.One, Environment.UserName);
        }
    }

    public class GamerServicesComponent : GameComponent
    {
        public GamerServicesComponent(Game game)
            : base(game)
        {
        }
    }
}
