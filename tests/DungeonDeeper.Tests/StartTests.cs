/*
 * Drives a run started from a storage folder of saved options to the main menu, then checks that
 * state 1 is reached, a gamer is signed in for player one, and the option set holds the stored
 * difficulty, hit points and music volume.
 */
using System.IO;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.GamerServices;
using Xunit;

namespace DungeonDeeper.Tests
{
    public class StartTests
    {
        [Fact]
        public void IntroAndSplashReachTheMainMenuSignedInWithStoredOptions()
        {
            string storage = GameRun.StoreOptions(null,
                "Hard", "Tester", "True", "False", "Stone", "False", "False", "False", "False",
                "False", "False", "False", "False", "0.4", "0.3", "True", "False", "False");

            using (GameRun run = new GameRun(storage))
            {
                run.ToMainMenu();

                Assert.Equal(1, GameRun.GameState);
                Assert.NotNull(Gamer.SignedInGamers[PlayerIndex.One]);
                OptionSet option = run.Get<OptionSet>("option");
                Assert.Equal("Hard", option.opt_dificulty);
                // With "Hard" stored, the option set reads 15 hit points, and 0.3 carries through
                // as the music volume.
                Assert.Equal(15, option.opt_Hits);
                Assert.Equal(0.3f, option.opt_musicVolume);
            }
        }
    }
}
