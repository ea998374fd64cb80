// The pause menu, saving and loading a game, the hero's death with the hall of fame, and winning:
// played from the game's start with the keyboard, with the files in the storage folder.
using System;
using System.IO;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Input;
using Xunit;

namespace DungeonDeeper.Tests
{
    public class PauseSaveScoreTests
    {
        /// <summary>
        /// Container names: options and saves are under Player, the score files under Generic.
        /// </summary>
        const string Player = "Denizen Player", Generic = "Denizen Generic";

        /// <summary>A storage folder with the player's options: Normal, play as Natare, endless play.</summary>
        static string NewStorage(bool natare, bool endless = false)
        {
            // Null as the folder lets StoreOptions make the storage that the test then opens.
            return WriteOptions(null, natare, endless);
        }

        static string WriteOptions(string storage, bool natare, bool endless)
        {
            // Eighteen lines laid out as in MenusTests.Stored: natare fills index 12, the eighth
            // award flag, and index 17, the Natare choice; endless fills index 16; the volumes at
            // 13 and 14 are 0.4 and 0.3.
            return GameRun.StoreOptions(storage,
                "Normal", "Tester", "True", "False", "Stone", "False", "False", "False", "False", "False",
                "False", "False", natare.ToString(), "0.4", "0.3", "False", endless.ToString(), natare.ToString());
        }

        /// <summary>A hall of fame: two deaths deep in the dungeon, then eight on the hillside (level 0).</summary>
        static void WriteScores(string storage, string file)
        {
            Directory.CreateDirectory(Path.Combine(storage, Generic));
            // Ten records of three lines each (death note, level, gold), every one with 40 gold.
            string[] lines = new string[30];
            for (int i = 0; i < 10; i++)
            {
                // 3 - i gives level 3 for record 0 and level 2 for record 1; the other eight get
                // level 0.
                int level = i < 2 ? 3 - i : 0;
                lines[3 * i] = "Hero " + i + " died on level " + level;
                lines[3 * i + 1] = level.ToString();
                lines[3 * i + 2] = "40";
            }
            File.WriteAllLines(Path.Combine(storage, Generic, file), lines);
        }

        /// <summary>Main menu, New Game (skipping the hero's intro), until the level is built and played.</summary>
        static void NewGame(GameRun run)
        {
            run.ToMainMenu();
            run.Press(Keys.Enter);
            while (GameRun.GameState == 30)
                run.Press(Keys.Space);
            Assert.True(run.Until(() => GameRun.GameState == 4 && run.Get<int>("buildMap") == 1, 60));
        }

        /// <summary>Escape in play (again while a missile still flies, when the hero takes no input).</summary>
        static void Pause(GameRun run)
        {
            // Up to twenty Escapes; if none opens the pause screen (15), the assertion fails.
            for (int i = 0; i < 20 && GameRun.GameState == 4; i++)
                run.Press(Keys.Escape);
            Assert.Equal(15, GameRun.GameState);
        }

        static void Press(GameRun run, params Keys[] keys)
        {
            foreach (Keys key in keys)
                run.Press(key);
        }

        /// <summary>Runs frames of a quarter second until the condition holds.</summary>
        static bool Wait(GameRun run, Func<bool> condition, int maxFrames = 400)
        {
            // At most maxFrames quarter-second frames, 100 seconds of game time by default; the
            // condition is checked once more after the loop.
            for (int i = 0; i < maxFrames && !condition(); i++)
                run.Frames(1, 0.25);
            return condition();
        }

        static string[] Lines(GameRun run, string container, string file)
        {
            return File.ReadAllLines(run.ContainerFile(container, file));
        }

        [Fact]
        public void PauseMenuReturnsToPlayAndOffersHelpButNoSaveInTheTrial()
        {
            using (GameRun run = new GameRun())
            {
                NewGame(run);

                Pause(run);
                Assert.Equal(1, run.Get<int>("menuLine"));
                run.Press(Keys.Enter);                  // Return to Game
                Assert.Equal(4, GameRun.GameState);

                Pause(run);
                // Escape inside the pause menu also resumes play.
                run.Press(Keys.Escape);
                Assert.Equal(4, GameRun.GameState);

                Pause(run);
                run.Press(Keys.Up);                     // wraps past Save and Quit, greyed in the trial
                Assert.Equal(3, run.Get<int>("menuLine"));
                run.Press(Keys.Enter);                  // Help Screen
                Assert.Equal(4, GameRun.GameState);
                // Help opens over play: the state stays 4 and showHelp is set.
                Assert.True(run.Get<bool>("showHelp"));
            }
        }

        [Fact]
        public void SaveAndQuitWritesTheSlotAndTheLoadMenuShowsItsHeader()
        {
            using (GameRun run = new GameRun(NewStorage(natare: true)))
            {
                // Leaving the trial enables Save and Quit, which the trial greys out.
                Guide.IsTrialMode = false;
                NewGame(run);
                Pause(run);
                // The hero's name, health and strength are read before saving, to compare with the
                // slot file and the load menu.
                GameObjectInit hero = run.Get<GameObjectInit>("ourHero");
                string name = hero.obj_name;
                int health = hero.obj_health, strength = hero.obj_strength;
                run.Press(Keys.Up);                     // Save and Quit
                run.Press(Keys.Enter);
                // Screen 20 is the slot chooser; Down, Enter picks the second slot and returns to
                // the main menu.
                Assert.Equal(20, GameRun.GameState);
                Press(run, Keys.Down, Keys.Enter);      // slot 2

                Assert.Equal(1, GameRun.GameState);
                string[] save = Lines(run, Player, "Save2.DAT");
                // The first eight lines of the slot; the name, the Natare hero's weapon and robe,
                // and strength come from this game, and the other four are the values a fresh game
                // on level 1 writes.
                Assert.Equal(new[] { name, "0", "1", "1", "True", "Blessed M. Star", "Cleric's Robe", strength.ToString() }, save[0..8]);
                // Only the chosen slot is written.
                Assert.False(File.Exists(run.ContainerFile(Player, "Save1.DAT")));

                Press(run, Keys.Up, Keys.Up, Keys.Enter);   // Load Game
                Assert.Equal(18, GameRun.GameState);
                // Open slots show as Open Slot with level 999; slot 2, index 1, shows the saved
                // name, level, hit points and Natare flag.
                Assert.Equal(new[] { "Open Slot", name, "Open Slot", "Open Slot" }, run.Get<string[]>("loadgamename"));
                Assert.Equal(new[] { 999, 1, 999, 999 }, run.Get<int[]>("loadgamelevel"));
                Assert.Equal(health, run.Get<int[]>("loadgameHitPts")[1]);
                Assert.True(run.Get<bool[]>("loadgamenatare")[1]);
            }
        }

        [Fact]
        public void LoadingASlotResumesTheSameLevelHeroMapAndMonstersAndFreesTheSlot()
        {
            string storage = NewStorage(natare: true);
            char[,] map;
            string monsters;
            Vector2 position;
            int health, strength;
            using (GameRun run = new GameRun(storage))
            {
                Guide.IsTrialMode = false;
                NewGame(run);
                Pause(run);
                GameObjectInit hero = run.Get<GameObjectInit>("ourHero");
                position = hero.obj_position;
                health = hero.obj_health;
                strength = hero.obj_strength;
                // A copy, so the later comparison is made against the grid as it was when saved.
                map = (char[,])run.Get<char[,]>("gameGrid").Clone();
                // One string holds every monster's alive flag, name, position and health.
                monsters = Monsters(run);
                Press(run, Keys.Up, Keys.Enter, Keys.Down, Keys.Down, Keys.Enter);  // save in slot 3
                Assert.Equal(1, GameRun.GameState);
            }

            // With Natare off in the options, the next start uses the default hero, so loading has
            // to bring Natare back from the slot.
            WriteOptions(storage, natare: false, endless: false);       // the next start plays the hero
            using (GameRun run = new GameRun(storage))
            {
                run.ToMainMenu();
                // Before loading, the default hero carries the fist.
                Assert.Equal("fist", run.Get<GameObjectInit>("ourHero").obj_Weapon.wpn_name);
                // Load Game, then Down, Down, Enter picks slot 3.
                Press(run, Keys.Up, Keys.Up, Keys.Enter, Keys.Down, Keys.Down, Keys.Enter);

                Assert.Equal(4, GameRun.GameState);
                Assert.Equal(1, Deeper.level);
                Assert.Equal(3, Deeper.activeSave);                    // the whole file was read
                GameObjectInit hero = run.Get<GameObjectInit>("ourHero");
                Assert.Equal(position, hero.obj_position);
                Assert.Equal(health, hero.obj_health);
                Assert.Equal(strength, hero.obj_strength);
                Assert.Equal("Blessed M. Star", hero.obj_Weapon.wpn_name);
                WeaponInit carried = run.Get<WeaponInit[]>("invWeapon")[0];
                Assert.True(carried.wpn_alive);
                Assert.Equal("Blessed M. Star", carried.wpn_name);
                // Loading the slot sets the Natare choice in the options again.
                Assert.True(run.Get<OptionSet>("option").opt_playasNatare);
                Assert.Equal(map, run.Get<char[,]>("gameGrid"));
                Assert.Equal(monsters, Monsters(run));

                // Loading frees the slot: its first three lines go back to Open Slot, 0 and 999.
                string[] slot = Lines(run, Player, "Save3.DAT");
                Assert.Equal(new[] { "Open Slot", "0", "999" }, slot[0..3]);
                // Ten more frames show that play goes on after loading.
                run.Frames(10);
                Assert.Equal(4, GameRun.GameState);
            }
        }

        static string Monsters(GameRun run)
        {
            // Monsters in array order, joined by ';' and using Vector2's ToString for the
            // position, so equal strings mean the same monsters in the same slots.
            return string.Join(";", Array.ConvertAll(run.Get<GameObjectInit[]>("monsters"),
                m => m.obj_alive + " " + m.obj_name + " " + m.obj_position + " " + m.obj_health));
        }

        [Fact]
        public void SavedGamesMenuLoadsNoOpenSlotAndItsExitGoesBack()
        {
            using (GameRun run = new GameRun(NewStorage(natare: true)))
            {
                Guide.IsTrialMode = false;
                run.ToMainMenu();
                Press(run, Keys.Up, Keys.Up, Keys.Enter);
                Assert.Equal(18, GameRun.GameState);
                run.Press(Keys.Enter);                  // slot 1 is open: nothing to load
                Assert.Equal(18, GameRun.GameState);
                Press(run, Keys.Up, Keys.Enter);        // Exit
                Assert.Equal(1, GameRun.GameState);

                // Two frames pass on the menu before New Game is chosen.
                run.Frames(2);
                run.Press(Keys.Enter);                  // New Game
                Assert.True(run.Until(() => GameRun.GameState == 4 && run.Get<int>("buildMap") == 1, 60));
                Pause(run);
                Press(run, Keys.Up, Keys.Enter);
                Assert.Equal(20, GameRun.GameState);
                Press(run, Keys.Up, Keys.Enter);        // Exit: back to play, nothing saved
                Assert.Equal(4, GameRun.GameState);
                // No Save file was written in the player's container.
                Assert.Empty(Directory.GetFiles(Path.Combine(run.Storage, Player), "Save*"));

                Pause(run);
                Press(run, Keys.Down, Keys.Enter);      // Exit to Main Menu
                Assert.Equal(1, GameRun.GameState);
            }
        }

        [Fact]
        public void ASlotThatCannotBeReadIsKeptAndTheGameStaysInTheMenu()
        {
            string storage = NewStorage(natare: false);
            // Eleven lines shaped like a saved game's header, with nothing after them.
            string[] header = { "Tester", "40", "3", "2", "False", "fist", "none", "12", "12", "25", "25" };
            File.WriteAllLines(Path.Combine(storage, Player, "Save1.DAT"), header);
            using (GameRun run = new GameRun(storage))
            {
                Guide.IsTrialMode = false;
                run.ToMainMenu();
                // Load Game, then Enter on slot 1 tries to read it.
                Press(run, Keys.Up, Keys.Up, Keys.Enter, Keys.Enter);

                Assert.Equal(1, GameRun.GameState);
                // The failed load leaves the file unchanged, unlike a successful load, which
                // resets the slot to Open Slot.
                Assert.Equal(header, Lines(run, Player, "Save1.DAT"));
                run.Frames(10);
                Assert.Equal(1, GameRun.GameState);
            }
        }

        [Fact]
        public void DeathRanksTheScoreAboveLowerOnesSavesItAndTheNextStartReadsItBack()
        {
            string storage = NewStorage(natare: true);
            // Records 0 and 1 of the table are deeper than level 1, and the other eight have 40
            // gold on level 0.
            WriteScores(storage, "HighScores.DAT");
            string note;
            using (GameRun run = new GameRun(storage))
            {
                Guide.IsTrialMode = false;
                NewGame(run);
                GameObjectInit hero = run.Get<GameObjectInit>("ourHero");
                hero.obj_health = 1;                    // at death's door, carrying the game's poison
                // The potion at gamePotion index 2 is copied into the first inventory slot: type,
                // colour, description and sprite.
                PotionInit potion = run.Get<PotionInit[]>("invPotion")[0], poison = run.Get<PotionInit[]>("gamePotion")[2];
                potion.ptn_alive = true;
                potion.ptn_quantity = 1;
                potion.ptn_type = poison.ptn_type;
                potion.ptn_color = poison.ptn_color;
                potion.ptn_description = poison.ptn_description;
                potion.ptn_sprite = poison.ptn_sprite;
                run.Press(Keys.I, 35);
                run.Press(Keys.D1);                     // drink it

                // With health at 1, drinking the poison moves the game to state 5.
                Assert.Equal(5, GameRun.GameState);
                run.Frames(12, 0.2);                    // the hero falls
                Assert.Equal(3, run.Get<int>("deathState"));
                // Monster 14 is alive at the hero's position once the fall is over.
                GameObjectInit skeleton = run.Get<GameObjectInit[]>("monsters")[14];
                Assert.True(skeleton.obj_alive);
                Assert.Equal(hero.obj_position, skeleton.obj_position);
                // Space after the fall ranks the score and shows screen 7.
                run.Press(Keys.Space);

                Assert.Equal(7, GameRun.GameState);
                // Level 1 with 0 gold outranks the level-0 records with 40 gold, since the level
                // counts first, so it lands at rank 2 under levels 3 and 2.
                Assert.Equal(2, run.Get<int>("highScoreRank"));
                HighScore[] scores = run.Get<HighScore[]>("highScore");
                note = scores[2].deathNote;
                Assert.Equal(hero.obj_name + " died from poison on level 1 with 0 gold.", note);
                Assert.Equal("Hero 1 died on level 2", scores[1].deathNote);
                Assert.Equal("Hero 2 died on level 0", scores[3].deathNote);
                string[] file = Lines(run, Generic, "HighScores.DAT");
                // Records are three lines each, so rank 2 starts at index 6: note, level 1, gold
                // 0, then the note of the record moved down to rank 3.
                Assert.Equal(new[] { note, "1", "0", "Hero 2 died on level 0" }, file[6..10]);
                // The file still holds ten records; index 27 is the last record's note, now Hero
                // 8, so Hero 9 has dropped out.
                Assert.Equal("Hero 8 died on level 0", file[27]);    // the last one drops out
                run.Frames(2);
            }
            // A new start on the same folder reads the saved note back at rank 2.
            using (GameRun run = new GameRun(storage))
            {
                run.ToMainMenu();
                Assert.Equal(note, run.Get<HighScore[]>("highScore")[2].deathNote);
            }
        }

        /// <summary>The hero fully dead, with the given score: ranked, saved and shown as the game does.</summary>
        static int Rank(GameRun run, int level, int gold)
        {
            // 999 is the value HeroDeath leaves when the score does not enter the table.
            run.Set("highScoreRank", 999);
            run.Set("lastScore", new HighScore { deathNote = "Last " + level + "/" + gold, deathLevel = level, deathGold = gold });
            // fullyDead and gameState 5 put the game where HeroDeath ranks and saves lastScore;
            // HeroDeath is called directly with an empty GameTime.
            run.Set("fullyDead", true);
            Deeper.gameState = 5;
            run.Call("HeroDeath", new GameTime());
            return run.Get<int>("highScoreRank");
        }

        [Fact]
        public void ScoresRankByLevelThenGoldAndEndlessPlayHasItsOwnTable()
        {
            string storage = NewStorage(natare: false);
            WriteScores(storage, "HighScores.DAT");
            WriteScores(storage, "EndScores.DAT");
            using (GameRun run = new GameRun(storage))
            {
                run.ToMainMenu();
                HighScore[] scores = run.Get<HighScore[]>("highScore");

                // Against records of 40 gold on level 0, a score of 40 ties and 39 is lower;
                // neither ranks, and Hero 9 keeps the last place.
                Assert.Equal(999, Rank(run, 0, 40));    // a tie stays below
                Assert.Equal(999, Rank(run, 0, 39));
                Assert.Equal("Hero 9 died on level 0", scores[9].deathNote);
                // 41 gold beats the level-0 records and takes rank 2; then level 2 with 0 gold has
                // less gold than Hero 1's level 2 but beats everything below, so it also takes 2
                // and pushes 0/41 to 3.
                Assert.Equal(2, Rank(run, 0, 41));      // more gold on the same level
                Assert.Equal(2, Rank(run, 2, 0));       // a deeper level, whatever the gold
                Assert.Equal(new[] { "Hero 0 died on level 3", "Hero 1 died on level 2", "Last 2/0", "Last 0/41", "Hero 2 died on level 0" },
                    Array.ConvertAll(scores[0..5], s => s.deathNote));
                Assert.Equal(7, GameRun.GameState);
                Assert.Equal("Last 2/0", Lines(run, Generic, "HighScores.DAT")[6]);

                // With endless play on, the death is ranked in endlessScore, saved to
                // EndScores.DAT and shown on screen 27; highScore is left as it was.
                run.Get<OptionSet>("option").opt_continuousPlay = true;
                // Level 4 beats every record in EndScores.DAT, so it takes rank 0.
                Assert.Equal(0, Rank(run, 4, 0));
                Assert.Equal(27, GameRun.GameState);
                Assert.Equal("Last 4/0", run.Get<HighScore[]>("endlessScore")[0].deathNote);
                Assert.Equal(new[] { "Last 4/0", "4", "0", "Hero 0 died on level 3" }, Lines(run, Generic, "EndScores.DAT")[0..4]);
                Assert.Equal("Hero 0 died on level 3", scores[0].deathNote);
                run.Frames(2);
            }
        }

        [Fact]
        public void TheSphereUsedWithTheBossDeadWinsRanksTheWinAndKeepsItsAwards()
        {
            using (GameRun run = new GameRun(NewStorage(natare: false)))
            {
                Guide.IsTrialMode = false;
                NewGame(run);
                // Setting level 25 and clearing buildMap makes the next two frames build that
                // level.
                Deeper.level = 25;                      // down to the last level
                run.Set("buildMap", 0);
                run.Frames(2);
                // On this level the boss is monster 0 and the Sphere of Souls is the first map
                // wand.
                GameObjectInit boss = run.Get<GameObjectInit[]>("monsters")[0];
                WandInit sphere = run.Get<WandInit[]>("mapWand")[0];
                Assert.Equal("Sphere of Souls", sphere.wnd_name);
                boss.obj_alive = false;                 // slain
                // With the boss's alive flag cleared and the hero standing on the Sphere, 1 picks
                // it up.
                run.Get<GameObjectInit>("ourHero").obj_position = sphere.wnd_position;
                run.Frames(1);
                run.Press(Keys.D1);                     // pick the Sphere up
                WandInit carried = run.Get<WandInit[]>("invWand")[0];
                // The Sphere is carried with 20 charges, and play goes on.
                Assert.Equal(20, carried.wnd_charges);
                Assert.Equal(4, GameRun.GameState);     // not won until it is used

                run.Press(Keys.I, 35);
                // In the inventory, three Rights reach the wand and 1 uses it: all 20 charges go
                // at once, the state becomes 80 and the seventh award is set.
                Press(run, Keys.Right, Keys.Right, Keys.Right, Keys.D1);
                Assert.Equal(0, carried.wnd_charges);
                Assert.Equal(80, GameRun.GameState);
                Assert.True(run.Get<OptionSet>("option").opt_achieve7);

                // The win scene runs on quarter-second frames until winState 6; Space then ranks
                // the win.
                Assert.True(Wait(run, () => run.Get<int>("winState") == 6));
                run.Press(Keys.Space);
                Assert.Equal(7, GameRun.GameState);
                Assert.Equal(0, run.Get<int>("highScoreRank"));
                string note = run.Get<HighScore[]>("highScore")[0].deathNote;
                Assert.EndsWith(" saved the world with the Sphere of Souls and 0 gold.", note);
                // The win is saved as the first record: level 25, 0 gold.
                Assert.Equal(new[] { note, "25", "0" }, Lines(run, Generic, "HighScores.DAT")[0..3]);
                string[] options = Lines(run, Player, "Options.DAT");
                Assert.Equal("True", options[9]);       // Easy is for chumps
                Assert.Equal("True", options[11]);      // We have a winner!
                run.Frames(2);
            }
        }

        [Fact]
        public void NatareWinsOnlyWhenTheWokenBossDiesAndTheWinIsRanked()
        {
            using (GameRun run = new GameRun(NewStorage(natare: true)))
            {
                Guide.IsTrialMode = false;
                NewGame(run);
                Deeper.level = 25;
                run.Set("buildMap", 0);
                run.Frames(3);
                GameObjectInit boss = run.Get<GameObjectInit[]>("monsters")[0];
                // On this level the Natare hero's boss lies stoned, and the game stays in play.
                Assert.True(boss.obj_stoned);           // asleep in stone: no win yet
                Assert.Equal(4, GameRun.GameState);

                boss.obj_stoned = false;                // woken, then slain
                run.Frames(1);
                // One frame after the boss is woken the state is 85, not the 80 the Sphere gives.
                Assert.Equal(85, GameRun.GameState);
                // This win scene waits for winState 5 instead of 6.
                Assert.True(Wait(run, () => run.Get<int>("winState") == 5));
                run.Press(Keys.Space);

                Assert.Equal(7, GameRun.GameState);
                Assert.Equal(0, run.Get<int>("highScoreRank"));
                Assert.EndsWith(" will guard the Sphere of Souls and 0 gold forever.", run.Get<HighScore[]>("highScore")[0].deathNote);
                // Index 1 of the file is the first record's level, 25.
                Assert.Equal("25", Lines(run, Generic, "HighScores.DAT")[1]);
                run.Frames(2);
            }
        }
    }
}
