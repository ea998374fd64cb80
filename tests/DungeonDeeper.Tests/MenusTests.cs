/*
 * Drives the game's main menu, options screen, awards screen and trial through a GameRun, pressing
 * keys frame by frame and reading the game's private fields by name to check which screen
 * (GameRun.GameState) and menu line it reaches. Stored builds a storage folder whose options file
 * sets the awards won and the music volume before the game starts. A test that needs options
 * carried over opens a second GameRun on the same folder. Presses, IdleUntil and Fade wrap the
 * harness's Press, Frames and Call, so each assertion sees the state after the last of them.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using Xunit;

namespace DungeonDeeper.Tests
{
    public class MenusTests
    {
        /// <summary>A storage folder holding an options file: awards won as 'T'/'F' (opt_achieve1..8) and the music volume.</summary>
        static string Stored(string won, string music)
        {
            // Indices 0 to 4 of the options file; the options test later reads index 0 back as the
            // difficulty and index 4 as the skin.
            List<string> lines = new List<string> { "Normal", "Tester", "False", "False", "stone" };
            // Each character of won becomes one line, so won must have eight characters to keep
            // the later lines where the tests read them; "TFFFFTTT" writes True, False, False,
            // False, False, True, True, True at indices 5 to 12.
            lines.AddRange(won.Select(c => c == 'T' ? "True" : "False"));
            // Index 13 is the sound volume (0.5, read back as opt_soundVolume) and index 14 the
            // music volume; the three closing flags start False.
            lines.AddRange(new[] { "0.5", music, "False", "False", "False" });
            // The returned folder path is what GameRun's constructor takes, so the game reads
            // these options when it starts.
            return GameRun.StoreOptions(null, lines.ToArray());
        }

        /// <summary>Presses the keys one after the other, one frame each; a key pressed twice in a row is let go in between.</summary>
        static void Presses(GameRun run, params Keys[] keys)
        {
            // The second argument is 1 where the same key comes next or the list ends, and 0
            // otherwise; Down, Down, Enter passes 1, 0, 1.
            for (int i = 0; i < keys.Length; i++)
                run.Press(keys[i], i + 1 < keys.Length && keys[i + 1] != keys[i] ? 0 : 1);
        }

        /// <summary>Leaves the game alone, in frames of ten seconds, until it shows the given screen.</summary>
        static bool IdleUntil(GameRun run, int state)
        {
            // At most twenty frames of ten seconds, 200 seconds of game time; the state is checked
            // again after the loop, so a screen reached on the last frame still counts.
            for (int i = 0; i < 20 && GameRun.GameState != state; i++)
                run.Frames(1, 10);
            return GameRun.GameState == state;
        }

        /// <summary>
        /// The trial's fades go one step an update, 150 and 255 steps: they run through the game's own Update alone,
        /// as drawing their up to 75 full-screen layers in software takes most of a second a frame.
        /// </summary>
        static void Fade(GameRun run, int steps)
        {
            // Each call passes 0.06 seconds of elapsed time against a total of eight minutes, and
            // nothing is drawn in between.
            for (int i = 0; i < steps; i++)
                run.Call("Update", new GameTime(TimeSpan.FromMinutes(8), TimeSpan.FromSeconds(0.06)));
        }

        /// <summary>
        /// The game's option field, fetched by name; tests that keep the returned object read its
        /// fields after later key presses.
        /// </summary>
        static OptionSet Options(GameRun run) { return run.Get<OptionSet>("option"); }

        /// <summary>The game asked MonoGame to end the program (Game.Exit).</summary>
        static bool Exiting(GameRun run)
        {
            // Reflection on MonoGame's Game base type reads the private _shouldExit flag of the
            // game instance.
            return (bool)typeof(Game).GetField("_shouldExit", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(run.Game);
        }

        [Fact]
        public void MainMenuMovesOverItsItemsReachesEachScreenAndIdlesToTheHallOfFameAndCredits()
        {
            using (GameRun run = new GameRun())
            {
                // Once at the menu, the level behind it is already built (buildMap 1) and its
                // level number lies between 1 and 20.
                run.ToMainMenu();
                Assert.Equal(1, run.Get<int>("buildMap"));
                Assert.InRange(Deeper.level, 1, 20);
                // Up to twenty quarter-second frames are run until the hero's position changes, so
                // the hero moves while the menu is shown.
                GameObjectInit hero = run.Get<GameObjectInit>("ourHero");
                Vector2 start = hero.obj_position;
                for (int i = 0; i < 20 && hero.obj_position == start; i++)
                    run.Frames(1, 0.25);
                Assert.NotEqual(start, hero.obj_position);

                Presses(run, Keys.Up);
                Assert.Equal(5, Deeper.menuLine);
                Presses(run, Keys.Down);
                Assert.Equal(1, Deeper.menuLine);

                // The second item is the options screen (2); Escape returns to the menu (1).
                Presses(run, Keys.Down, Keys.Enter);
                Assert.Equal(2, GameRun.GameState);
                Presses(run, Keys.Escape);
                Assert.Equal(1, GameRun.GameState);

                // The third item opens screen 51, the awards screen tested in
                // AchievementsShowTheWonAwardsAndBrowseBothWays.
                Presses(run, Keys.Down, Keys.Down, Keys.Enter);
                Assert.Equal(51, GameRun.GameState);
                Presses(run, Keys.Escape);
                Assert.Equal(1, GameRun.GameState);

                // The fourth item opens screen 18; Up from its first line reaches the line that
                // returns to the menu.
                Presses(run, Keys.Down, Keys.Down, Keys.Down, Keys.Enter);
                Assert.Equal(18, GameRun.GameState);
                Presses(run, Keys.Up, Keys.Enter);
                Assert.Equal(1, GameRun.GameState);

                // Left alone, the menu moves on to 7, then 26, then back to 1, with up to 200
                // seconds of game time allowed for each.
                Assert.True(IdleUntil(run, 7));
                Assert.True(IdleUntil(run, 26));
                Assert.True(IdleUntil(run, 1));
                run.Frames(1);
                Assert.Equal(1, run.Get<int>("buildMap"));

                Presses(run, Keys.Enter);
                Assert.Equal(30, GameRun.GameState);
            }
        }

        [Fact]
        public void OptionsChangedWithTheKeysAreSavedAndAppliedAtTheNextStart()
        {
            // Awards 1, 6, 7 and 8 are stored as won, and music starts at 0.01.
            string storage = Stored("TFFFFTTT", "0.01");
            using (GameRun run = new GameRun(storage))
            {
                run.ToMainMenu();
                Presses(run, Keys.Down, Keys.Enter);
                // Each row gets one Left or Right, then Down moves to the next; Escape writes the
                // options file and returns to the menu.
                Presses(run, Keys.Left, Keys.Down, Keys.Right, Keys.Down, Keys.Left, Keys.Down, Keys.Left, Keys.Down, Keys.Left,
                    Keys.Down, Keys.Right, Keys.Down, Keys.Left, Keys.Down, Keys.Left, Keys.Down, Keys.Left, Keys.Escape);
                Assert.Equal(1, GameRun.GameState);
                Assert.Equal(MediaState.Stopped, MediaPlayer.State);
                // Read back by index: 0 is the difficulty, 2 and 3 are flags, 4 is the skin, and
                // 13 to 17 hold the two volumes and the three closing flags as Stored laid them
                // out.
                string[] saved = File.ReadAllLines(run.ContainerFile("Denizen Player", "Options.DAT"));
                Assert.Equal(new[] { "Hard", "True", "True", "rock" }, new[] { saved[0], saved[2], saved[3], saved[4] });
                // Sound went from 0.5 to 0.49 and music from 0.01 to 0, so one press changes a
                // volume by 0.01.
                Assert.Equal(new[] { "0.49", "0", "True", "True", "True" }, saved.Skip(13).Take(5));
            }

            // A second run on the same folder shows the saved options are applied at start, not
            // only kept in the file.
            using (GameRun run = new GameRun(storage))
            {
                run.ToMainMenu();
                OptionSet option = Options(run);
                // Hard brings 15 hits and 12 strength, the pairing the next test checks for every
                // difficulty.
                Assert.Equal(("Hard", 15, 12), (option.opt_dificulty, option.opt_Hits, option.opt_Strength));
                Assert.True(option.opt_trainingMode && option.opt_expansion && option.opt_continuousPlay && option.opt_playasNatare);
                Assert.True(run.Get<bool>("showEnemyHP"));
                Assert.Equal("rock", run.Get<string>("currentBG"));
                // The skin and the Natare choice show in the loaded assets: the HUD background and
                // the hero sprite names.
                Assert.Contains("SS_rock", HUD.HUD_Skin.GameBG.Name);
                Assert.Contains("natare", run.Get<GameObjectInit>("ourHero").obj_sprite.Name);
                Assert.Equal(0.49f, option.opt_soundVolume, 3);
                // With the music volume at 0, MediaPlayer is stopped from the start, not just
                // silent.
                Assert.Equal(0f, MediaPlayer.Volume);
                Assert.Equal(MediaState.Stopped, MediaPlayer.State);
            }
        }

        [Fact]
        public void OptionRowsWrapCycleDifficultyBothWaysAndKeepLockedChoicesLocked()
        {
            // The hits and strength each difficulty must set, checked after every press on the
            // difficulty row.
            Dictionary<string, (int, int)> strength = new Dictionary<string, (int, int)> {
                { "Easy", (25, 15) }, { "Normal", (18, 14) }, { "Hard", (15, 12) } };
            using (GameRun run = new GameRun())
            {
                run.ToMainMenu();
                Presses(run, Keys.Down, Keys.Enter, Keys.Up);
                Assert.Equal(10, Deeper.menuLine);
                Presses(run, Keys.Down, Keys.Down);
                Assert.Equal(3, Deeper.menuLine);

                OptionSet option = Options(run);
                List<string> seen = new List<string>();
                // Right goes Normal, Hard, Easy, Normal and Left the other way, so the six presses
                // end on Normal again.
                foreach (Keys key in new[] { Keys.Right, Keys.Right, Keys.Right, Keys.Left, Keys.Left, Keys.Left })
                {
                    run.Press(key);
                    seen.Add(option.opt_dificulty);
                    Assert.Equal(strength[option.opt_dificulty], (option.opt_Hits, option.opt_Strength));
                }
                Assert.Equal(new[] { "Hard", "Easy", "Normal", "Easy", "Hard", "Normal" }, seen);

                // The skin row now shows rock, but currentBG stays stone.
                Presses(run, Keys.Down, Keys.Down, Keys.Down, Keys.Down, Keys.Right);
                Assert.Equal("rock", option.opt_skin);
                Assert.Equal("stone", run.Get<string>("currentBG"));
                // Escape writes the options file, and index 4 still holds stone even though
                // opt_skin was set to rock.
                Presses(run, Keys.Down, Keys.Left, Keys.Down, Keys.Left, Keys.Down, Keys.Left, Keys.Escape);
                Assert.False(option.opt_expansion || option.opt_continuousPlay || option.opt_playasNatare);
                Assert.Equal("stone", File.ReadAllLines(run.ContainerFile("Denizen Player", "Options.DAT"))[4]);
            }
        }

        [Fact]
        public void AchievementsShowTheWonAwardsAndBrowseBothWays()
        {
            // Only the first of the eight awards is stored as won.
            using (GameRun run = new GameRun(Stored("TFFFFFFF", "0")))
            {
                run.ToMainMenu();
                Presses(run, Keys.Down, Keys.Down, Keys.Enter);
                Assert.Equal(51, GameRun.GameState);
                // The eight awards sit at indices 1 to 8, so Skip(1) lines them up with the stored
                // flags.
                Award[] awards = run.Get<Award[]>("gameAwards");
                Assert.Equal("That's one", run.Get<Award>("awardCenter").awardName1);
                Assert.Equal(new[] { true, false, false, false, false, false, false, false }, awards.Skip(1).Select(a => a.awardUnlocked));

                // Left from the first award wraps to award 8; the slide must finish (awardMoving
                // false, within 200 frames) before the centre is checked.
                Presses(run, Keys.Left);
                Assert.True(run.Until(() => !run.Get<bool>("awardMoving"), 200));
                Assert.Same(awards[8], run.Get<Award>("awardCenter"));
                Assert.Equal("Killed'em all...", awards[8].awardName1);
                // Right reverses the wrap: menuLine is back to 1 and the left slot holds
                // awards[1].
                Presses(run, Keys.Right);
                Assert.Equal((1, "Right"), (Deeper.menuLine, run.Get<string>("awardDirection")));
                Assert.Same(awards[1], run.Get<Award>("awardLeft"));

                Presses(run, Keys.Escape);
                Assert.Equal(1, GameRun.GameState);
            }
        }

        [Fact]
        public void IdleMenuShowsEndlessScoresAndCreditsAndExitSavesTheOptionsAndEnds()
        {
            using (GameRun run = new GameRun(Stored("FFFFFFTF", "0")))
            {
                run.ToMainMenu();
                string file = run.ContainerFile("Denizen Player", "Options.DAT");
                // Deleting the options file shows that Exit writes it again.
                File.Delete(file);
                // Idling now goes 7, then 27, the endless-play table that the score tests reach,
                // then 26.
                Assert.True(IdleUntil(run, 7));
                Assert.True(IdleUntil(run, 27));
                Assert.True(IdleUntil(run, 26));
                // Space on screen 26 goes straight back to the menu, with its level built.
                Presses(run, Keys.Space);
                Assert.Equal(1, GameRun.GameState);
                Assert.Equal(1, run.Get<int>("buildMap"));

                Presses(run, Keys.Up, Keys.Enter);
                Assert.Equal(99, GameRun.GameState);
                Assert.True(Exiting(run));
                // The seventh award, stored as won, is at index 11 of the rewritten file.
                Assert.Equal("True", File.ReadAllLines(file)[11]);
            }
        }

        [Fact]
        public void TrialEndsPlayAfterSevenMinutesOfGameTimeAndARefusedPurchaseLeavesItATrial()
        {
            using (GameRun run = new GameRun())
            {
                run.ToMainMenu();
                // Enter, then Space past screen 30, starts play (4).
                Presses(run, Keys.Enter, Keys.Space);
                Assert.Equal(4, GameRun.GameState);
                // Escape opens the pause screen (15), and a second Escape resumes.
                Presses(run, Keys.Escape);
                Assert.Equal(15, GameRun.GameState);
                Presses(run, Keys.Escape);
                Assert.Equal(4, GameRun.GameState);

                // The trial timer holds seconds of game time left; 410 to 419 remain once play
                // starts, after the frames already run.
                float left = run.Get<float>("demoTimeRemaining");
                Assert.InRange(left, 410, 419);
                // One frame of left - 1 seconds leaves exactly 1 second with demoState still 0; a
                // further 1-second frame runs it out and sets demoState to 1.
                run.Frames(1, left - 1);
                Assert.Equal((0, 1f), (run.Get<int>("demoState"), run.Get<float>("demoTimeRemaining")));
                run.Frames(1, 1);
                Assert.Equal(1, run.Get<int>("demoState"));

                // 150 updates of the first fade reach demoState 2; Space then starts the 255-step
                // fade that ends in state 4.
                Fade(run, 150);
                Assert.Equal(2, run.Get<int>("demoState"));
                Presses(run, Keys.Space);
                Fade(run, 255);
                Assert.Equal(4, run.Get<int>("demoState"));
                // Escape does not leave play while the trial's end is shown.
                Presses(run, Keys.Escape);
                Assert.Equal(4, GameRun.GameState);

                // The buy offer is the gamepad's X: the game calls Guide.ShowMarketplace, which buys nothing.
                Guide.ShowMarketplace(Deeper.controllingPlayer);
                // Two frames after the marketplace call, demoMode is still true and demoState
                // still 4, so the game stays a trial.
                run.Frames(2);
                Assert.True(run.Get<bool>("demoMode"));
                Assert.Equal(4, run.Get<int>("demoState"));
                // Space on the trial's end screen makes the game exit.
                Presses(run, Keys.Space);
                Assert.True(Exiting(run));
            }
        }

        [Fact]
        public void MusicPlaysAboveZeroVolumeAndStopsWhenMutedInOptions()
        {
            // At a music volume of 0.02 the menu plays gameMusic9.
            using (GameRun run = new GameRun(Stored("FFFFFFFF", "0.02")))
            {
                run.ToMainMenu();
                Assert.Equal(MediaState.Playing, MediaPlayer.State);
                Assert.Same(MusicPlayer.gameMusic9, MediaPlayer.Queue.ActiveSong);
                Assert.Equal(0.02f, MediaPlayer.Volume, 4);

                // Down, Enter opens options and three Downs reach the music row.
                Presses(run, Keys.Down, Keys.Enter, Keys.Down, Keys.Down, Keys.Down);
                run.Press(Keys.Left, 0);
                // Two Lefts take 0.02 down to 0, and at 0 the player stops.
                run.Press(Keys.Left);
                Assert.Equal(0f, Options(run).opt_musicVolume);
                Assert.Equal(MediaState.Stopped, MediaPlayer.State);

                // One Right raises the music to 0.01 and starts one of the nine game songs again.
                run.Press(Keys.Right);
                Assert.Equal(MediaState.Playing, MediaPlayer.State);
                Song[] songs = { MusicPlayer.gameMusic1, MusicPlayer.gameMusic2, MusicPlayer.gameMusic3, MusicPlayer.gameMusic4,
                    MusicPlayer.gameMusic5, MusicPlayer.gameMusic6, MusicPlayer.gameMusic7, MusicPlayer.gameMusic8, MusicPlayer.gameMusic9 };
                Assert.Contains(MediaPlayer.Queue.ActiveSong, songs);
                Assert.Equal(0.01f, MediaPlayer.Volume, 4);
            }
        }
    }
}
