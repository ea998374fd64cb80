// Stand-in for Microsoft.Xna.Framework.GamerServices, the Xbox LIVE sign-in and marketplace
// service that MonoGame does not have. Only the members the game calls. Sign-in signs a local
// profile in (named after the user); the game is always unpaid: IsTrialMode answers true and
// ShowMarketplace buys nothing. Only a test's own call may change IsTrialMode.
using System;
using System.Runtime.CompilerServices;

[assembly: InternalsVisibleTo("DungeonDeeper.Tests")]

namespace Microsoft.Xna.Framework.GamerServices
{
    public class GamerServicesComponent : GameComponent
    {
        public GamerServicesComponent(Game game) : base(game) { }
    }

    public class GamerPrivileges
    {
        public bool AllowPurchaseContent { get { return true; } }
    }

    public class Gamer
    {
        static readonly SignedInGamerCollection signedInGamers = new SignedInGamerCollection();

        public string Gamertag { get; internal set; }

        public static SignedInGamerCollection SignedInGamers { get { return signedInGamers; } }
    }

    public class SignedInGamer : Gamer
    {
        readonly GamerPrivileges privileges = new GamerPrivileges();

        public GamerPrivileges Privileges { get { return privileges; } }
    }

    public class SignedInGamerCollection
    {
        readonly SignedInGamer[] gamers = new SignedInGamer[4];

        public SignedInGamer this[PlayerIndex index] { get { return gamers[(int)index]; } }

        internal void SignIn(PlayerIndex index)
        {
            if (gamers[(int)index] == null)
                gamers[(int)index] = new SignedInGamer { Gamertag = Environment.UserName };
        }
    }

    public static class Guide
    {
        /// <summary>Unpaid: the game runs as its trial. Set only by tests.</summary>
        public static bool IsTrialMode { get; internal set; } = true;

        public static bool IsVisible { get { return false; } }

        /// <summary>Signs a local profile in on each of the first paneCount players.</summary>
        public static void ShowSignIn(int paneCount, bool onlineOnly)
        {
            for (int i = 0; i < paneCount && i < 4; i++)
                Gamer.SignedInGamers.SignIn((PlayerIndex)i);
        }

        /// <summary>There is no marketplace: nothing is bought and the game stays a trial.</summary>
        public static void ShowMarketplace(PlayerIndex player) { }
    }
}
