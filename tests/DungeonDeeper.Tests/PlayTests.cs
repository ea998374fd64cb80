// A new game played from the main menu with the keyboard: the tutorial, the dungeon levels, moving,
// searching, the stairs, the keys of play, monsters and combat, and the level files they load.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Xunit;

namespace DungeonDeeper.Tests
{
    public class PlayTests
    {
        /// <summary>
        /// Reflection flags that reach public and private, instance and static members alike; Hold,
        /// Painted and GameRun-free calls into Deeper need them because the fields and methods they
        /// touch are not all public.
        /// </summary>
        const BindingFlags All = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static;
        /// <summary>
        /// Steps and StepKeys are parallel arrays: the step at index s is taken by the key at index
        /// s (up, down, left, right), so a direction found in Steps is pressed with StepKeys[s].
        /// </summary>
        static readonly Vector2[] Steps = { new Vector2(0, -1), new Vector2(0, 1), new Vector2(-1, 0), new Vector2(1, 0) };
        static readonly Keys[] StepKeys = { Keys.Up, Keys.Down, Keys.Left, Keys.Right };
        /// <summary>
        /// A fixed GameTime with zero total time and one sixtieth of a second elapsed, handed to
        /// game methods the tests call directly through run.Call or Draw.
        /// </summary>
        static readonly GameTime Now = new GameTime(TimeSpan.Zero, TimeSpan.FromSeconds(1.0 / 60.0));
        /// <summary>
        /// Painted counts only pixels of exactly this colour, and only Solid textures carry it, so
        /// a count above zero means a swapped-in piece was drawn.
        /// </summary>
        static readonly Color Mark = new Color(1, 254, 3);

        [Fact]
        public void NewGameGoesThroughTheTutorialIntroToPlayOnTheTutorialMap()
        {
            using (GameRun run = new GameRun())
            {
                Begin(run);
                // From the main menu Enter leads to state 30, and Space with two frames after it
                // moves on to state 4 on level 0.
                run.Press(Keys.Enter);
                Assert.Equal(30, GameRun.GameState);
                run.Press(Keys.Space);
                run.Frames(2);

                Assert.Equal(4, GameRun.GameState);
                Assert.Equal(0, Deeper.level);
                // buildMap reads 1 once the map for the current level has been built; the
                // level-file test resets it to 0 to force a rebuild.
                Assert.Equal(1, run.Get<int>("buildMap"));
                GameObjectInit hero = Hero(run);
                Assert.Equal(new Vector2(4, 7), hero.obj_start);
                Assert.Equal(hero.obj_start, hero.obj_position);
                Assert.Equal('F', Grid(run)[4, 7]);
                Assert.Equal('T', Grid(run)[11, 3]);
                // The hero is named after the gamertag of the gamer signed in as player one, and
                // starts with the hit points set in the options.
                Assert.Equal(Gamer.SignedInGamers[PlayerIndex.One].Gamertag, hero.obj_name);
                Assert.Equal(run.Get<OptionSet>("option").opt_Hits, hero.obj_health);
                Assert.Equal("fist", hero.obj_Weapon.wpn_name);
                Assert.Equal("Bad Rabbit", Monsters(run)[0].obj_name);
                // Ten distinct colours across the potion kinds.
                Assert.Equal(10, run.Get<PotionInit[]>("gamePotion").Select(p => p.ptn_color).Distinct().Count());

                MapPieces theme = run.Get<MapPieces>("currentTheme");
                // Swapping the room floor texture for a Solid one makes every floor tile drawn
                // show up in Painted; more than 40 * 40 = 1600 such pixels are expected.
                theme.GameFloorRoom = Solid(run);
                Assert.True(Painted(run) > 40 * 40, "the tutorial room's floor is drawn");
            }
        }

        [Fact]
        public void TutorialExitOpensWhenSearchedAndDropsTheHeroToTheFirstLevel()
        {
            using (GameRun run = new GameRun())
            {
                Begin(run);
                ToTutorial(run);
                // The first weapon on the map; standing on it and pressing 1 picks it up, which
                // clears wpn_alive and puts a weapon of the same name in the first inventory slot.
                WeaponInit sword = run.Get<WeaponInit[]>("mapWeapon")[0];
                WalkTo(run, sword.wpn_position);
                run.Press(Keys.D1);
                Assert.False(sword.wpn_alive);
                Assert.Equal(sword.wpn_name, run.Get<WeaponInit[]>("invWeapon")[0].wpn_name);

                WalkTo(run, new Vector2(11, 4));
                // Settle first, since while a mark plays the hero takes no step and the blocked
                // move below would pass for the wrong reason.
                Settle(run);
                // Tile (11, 3) is still 'T' here, so the step up is refused and the hero stays at
                // (11, 4).
                Hold(run, Keys.Up);
                Assert.Equal(new Vector2(11, 4), Hero(run).obj_position);

                // Pressing 1 beside the hillside searches it: (11, 3) becomes the stairs tile 'X'
                // and the tutorial records the search.
                run.Press(Keys.D1);
                Assert.Equal('X', Grid(run)[11, 3]);
                Assert.True(run.Get<Tutorial>("tutorial").hasSearched);

                // Only five frames are allowed for this single step; then up to 30 quarter frames
                // wait for the level to change, and one more frame lets the new map settle.
                WalkTo(run, new Vector2(11, 3), 5);
                for (int i = 0; i < 30 && Deeper.level == 0; i++)
                    run.Frames(1, 0.25);
                run.Frames(1);

                Assert.Equal(1, Deeper.level);
                Assert.Equal(1, run.Get<int>("buildMap"));
                // On the freshly built first level the hero stands on its start tile, which is an
                // 'F'.
                Assert.Equal('F', Grid(run)[(int)Hero(run).obj_start.X, (int)Hero(run).obj_start.Y]);
                Assert.Equal(Hero(run).obj_start, Hero(run).obj_position);
            }
        }

        [Fact]
        public void FirstDungeonLevelIsBuiltWithRoomsStairsMonstersAndTreasure()
        {
            using (GameRun run = new GameRun())
            {
                Begin(run);
                ToFirstLevel(run);

                char[,] grid = Grid(run);
                Vector2 exit = run.Get<Vector2>("exitGrid");
                Assert.Equal('X', At(grid, exit));
                // Distances from the hero must give the stairs a positive count; -1 would mean no
                // path over open tiles.
                Assert.True(At(Distances(grid, Hero(run).obj_position), exit) > 0, "the stairs can be reached");
                GameObjectInit[] alive = Array.FindAll(Monsters(run), m => m.obj_alive);
                Assert.NotEmpty(alive);
                // Every living monster and every item below must lie on a tile Open accepts.
                Assert.All(alive, m => Assert.True(Open(At(grid, m.obj_position)), m.obj_name + " stands in the open"));
                List<Vector2> items = new List<Vector2>();
                foreach (PotionInit p in run.Get<PotionInit[]>("mapPotion")) if (p.ptn_alive) items.Add(p.ptn_position);
                foreach (ScrollInit p in run.Get<ScrollInit[]>("mapScroll")) if (p.scr_alive) items.Add(p.scr_position);
                foreach (WeaponInit p in run.Get<WeaponInit[]>("mapWeapon")) if (p.wpn_alive) items.Add(p.wpn_position);
                foreach (ArmourInit p in run.Get<ArmourInit[]>("mapArmour")) if (p.arm_alive) items.Add(p.arm_position);
                foreach (RingInit p in run.Get<RingInit[]>("mapRing")) if (p.rng_alive) items.Add(p.rng_position);
                foreach (WandInit p in run.Get<WandInit[]>("mapWand")) if (p.wnd_alive) items.Add(p.wnd_position);
                foreach (ChestInit p in run.Get<ChestInit[]>("mapChest")) if (p.chest_alive) items.Add(p.chest_position);
                // Treasure counts items on the map plus any 'G' tiles in the grid; together they
                // must reach at least five.
                Assert.True(items.Count + grid.Cast<char>().Count(tile => tile == 'G') >= 5, "treasure");
                Assert.All(items, at => Assert.True(Open(At(grid, at))));
                Assert.Contains(run.Get<ScrollInit[]>("mapScroll"), s => s.scr_alive && s.scr_name == "The Tale of Natare");
                int[,] fog = run.Get<int[,]>("FOWGrid");
                // The fog grid holds 1 on the hero's tile and still 0 somewhere, so part of the
                // level is unseen at the start.
                Assert.Equal(1, At(fog, Hero(run).obj_position));
                Assert.Contains(0, fog.Cast<int>());
            }
        }

        [Fact]
        public void EveryLevelFileLoadsAsAPlayableMapWithWhatItsLevelExpects()
        {
            // With the stored profile Enter leads straight to state 4 on level 1 with intro state
            // 0 and the named wand in the first wand slot.
            using (GameRun run = new GameRun(NatareProfile()))
            {
                Begin(run);
                run.Press(Keys.Enter);
                Assert.Equal(4, GameRun.GameState);
                Assert.Equal(0, run.Get<int>("introState"));
                Assert.Equal(1, Deeper.level);
                Assert.Equal("Sphere of Souls", run.Get<WandInit[]>("invWand")[0].wnd_name);

                // Each listed level is loaded by setting Deeper.level, clearing buildMap and
                // running one frame, which rebuilds the map from that level's file.
                foreach (int special in new[] { 0, 6, 11, 16, 21, 25 })
                {
                    Deeper.level = special;
                    run.Set("buildMap", 0);
                    run.Frames(1);
                    char[,] grid = Grid(run);
                    int[,] d = Distances(grid, Hero(run).obj_start);
                    Assert.Equal('F', At(grid, Hero(run).obj_start));
                    // The first monster of each listed level must be reachable from the hero's
                    // start.
                    Assert.True(At(d, Monsters(run)[0].obj_position) > 0, "level " + special + ": its monster can be reached");
                    if (special == 0)
                    {
                        Assert.True(At(d, new Vector2(11, 4)) > 0, "the hillside to search");
                        // On level 0 the hillside tile (11, 4) is reachable while (11, 3) above it
                        // is not open until searched.
                        Assert.False(Open(grid[11, 3]), "the rock the search opens");
                        continue;
                    }
                    if (special == 25)
                    {
                        Assert.True(At(d, new Vector2(14, 26)) > 0, "where CynoMex revives");
                        // Tile (41, 17) is set to 'n', one of the tiles Open accepts, and
                        // distances are recomputed, so the stairs check on level 25 runs as if
                        // that tile could be crossed.
                        grid[41, 17] = 'n';
                        d = Distances(grid, Hero(run).obj_start);
                    }
                    Assert.True(At(d, run.Get<Vector2>("exitGrid")) > 0, "level " + special + ": the stairs can be reached");
                }
                foreach (string random in new[] { "1", "2", "3", "4", "5", "6" })
                {
                    // LoadaMap is called directly with each map name from "1" to "6"; every one
                    // must put the hero on an 'F' with the stairs reachable.
                    run.Call("LoadaMap", Now, random, true);
                    Assert.Equal('F', At(Grid(run), Hero(run).obj_start));
                    Assert.True(At(Distances(Grid(run), Hero(run).obj_start), run.Get<Vector2>("exitGrid")) > 0, "map " + random);
                }
            }
        }

        [Fact]
        public void ArrowKeysMoveTheHeroIntoARoomInTheFogAndUnveilIt()
        {
            using (GameRun run = new GameRun(NatareProfile()))
            {
                Begin(run);
                run.Press(Keys.Enter);
                char[,] grid = Grid(run);
                int[,] fog = run.Get<int[,]>("FOWGrid");
                int[,] d = Distances(grid, Hero(run).obj_position);
                Vector2 goal = Vector2.Zero;
                // Picks the fogged 'F' tile nearest the hero by walking distance; ties keep the
                // first found in column-then-row order, and Vector2.Zero stands for none found
                // yet.
                for (int x = 0; x < 50; x++)
                    for (int y = 0; y < 30; y++)
                        if (grid[x, y] == 'F' && fog[x, y] == 0 && d[x, y] > 0 && (goal == Vector2.Zero || d[x, y] < At(d, goal)))
                            goal = new Vector2(x, y);
                // Tiles already unveiled before the walk, to compare against afterwards.
                int unveiled = fog.Cast<int>().Count(f => f == 1);

                WalkTo(run, goal);

                Assert.Equal(1, At(fog, goal));
                // Reaching the goal must unveil more than nine further tiles, more than the goal
                // and its neighbours alone.
                Assert.True(fog.Cast<int>().Count(f => f == 1) > unveiled + 9, "a room has been unveiled");
            }
        }

        [Fact]
        public void SearchingFindsAHiddenTrapAndSteppingOnOneSpringsIt()
        {
            using (GameRun run = new GameRun(NatareProfile()))
            {
                Begin(run);
                run.Press(Keys.Enter);
                char[,] grid = Grid(run);
                GameObjectInit hero = Hero(run);
                // The first direction from the hero onto an 'F' tile with no living monster on it;
                // the trap is planted there.
                int s = Array.FindIndex(Steps, step => At(grid, hero.obj_position + step) == 'F' &&
                    !Array.Exists(Monsters(run), m => m.obj_alive && m.obj_position == hero.obj_position + step));
                Vector2 trap = hero.obj_position + Steps[s];
                // 'Q' is a hidden trap; searching should turn it into 'q'.
                grid[(int)trap.X, (int)trap.Y] = 'Q';
                int moves = run.Get<int>("moves");

                Settle(run);
                // Searching with 1 changes the trap to 'q' and costs exactly one move.
                run.Press(Keys.D1);
                Assert.Equal('q', At(grid, trap));
                Assert.Equal(moves + 1, run.Get<int>("moves"));

                // The trap is hidden again so that stepping on it springs it rather than being
                // avoided.
                grid[(int)trap.X, (int)trap.Y] = 'Q';
                int health = hero.obj_health;
                Settle(run);
                Hold(run, StepKeys[s]);
                Assert.NotEqual('Q', At(grid, trap));
                // A sprung trap leaves the tile changed and the hero hurt, frozen or on fire; any
                // one of the three passes.
                Assert.True(hero.obj_health < health || hero.obj_frozen || hero.obj_onfire, "the trap has sprung on the hero");
            }
        }

        [Fact]
        public void OneOnTheStairsTakesTheHeroToANewMapOneLevelDeeper()
        {
            using (GameRun run = new GameRun(NatareProfile()))
            {
                Begin(run);
                run.Press(Keys.Enter);
                char[,] before = (char[,])Grid(run).Clone();
                // Up to 300 frames, since the stairs may lie far from the start of a random level.
                WalkTo(run, run.Get<Vector2>("exitGrid"), 300);
                Settle(run);
                // Pressing 1 on the stairs descends to level 2; the old grid, cloned beforehand,
                // must differ from the new one.
                run.Press(Keys.D1);

                Assert.Equal(2, Deeper.level);
                Assert.Equal(1, run.Get<int>("buildMap"));
                Assert.False(before.Cast<char>().SequenceEqual(Grid(run).Cast<char>()), "a new map");
                Assert.Equal(Hero(run).obj_start, Hero(run).obj_position);
                Assert.Equal('F', At(Grid(run), Hero(run).obj_position));
                Assert.Equal('X', At(Grid(run), run.Get<Vector2>("exitGrid")));
            }
        }

        [Fact]
        public void MinimapPauseMenuHelpAndAutoplayAnswerTheKeyboardWithTheHudShown()
        {
            using (GameRun run = new GameRun(NatareProfile()))
            {
                Begin(run);
                run.Press(Keys.Enter);
                // With the minimap frame made Solid, Painted shows whether the minimap is drawn:
                // above zero after M, zero after M again.
                HUD.HUD_Skin.InvMapFrame = Solid(run);
                run.Press(Keys.M);
                Assert.True(Painted(run) > 0, "the minimap is shown");
                run.Press(Keys.M);
                Assert.Equal(0, Painted(run));
                // The stat window is then made Solid, and it is drawn with the minimap closed.
                HUD.HUD_Skin.StatWindow = Solid(run);
                Assert.True(Painted(run) > 0, "the hero's stats are drawn");

                // Escape opens state 15; two downs and Space pick the entry that returns to state
                // 4 with help shown.
                run.Press(Keys.Escape);
                Assert.Equal(15, GameRun.GameState);
                run.Press(Keys.Down);
                run.Press(Keys.Down);
                run.Press(Keys.Space);
                Assert.Equal(4, GameRun.GameState);
                Assert.True(run.Get<bool>("showHelp"));
                Vector2 at = Hero(run).obj_position;
                // The first direction from the hero onto an open tile; while help is shown holding
                // its key must leave the hero in place.
                int s = Array.FindIndex(Steps, step => Open(At(Grid(run), at + step)));
                Settle(run);
                Hold(run, StepKeys[s]);
                Assert.Equal(at, Hero(run).obj_position);
                // Escape closes help without leaving state 4, and after that the same step
                // succeeds within five frames.
                run.Press(Keys.Escape);
                Assert.False(run.Get<bool>("showHelp"));
                Assert.Equal(4, GameRun.GameState);
                WalkTo(run, at + Steps[s], 5);

                // F9 toggles autoplay; three quarter frames with it on must move the hero off the
                // tile it stood on.
                run.Press(Keys.F9);
                Assert.True(run.Get<bool>("autoPlay"));
                run.Frames(3, 0.25);
                Assert.NotEqual(at + Steps[s], Hero(run).obj_position);
                run.Press(Keys.F9);
                Assert.False(run.Get<bool>("autoPlay"));
            }
        }

        [Fact]
        public void MovingIntoAMonsterFightsItWithTheHerosWeapon()
        {
            using (GameRun run = new GameRun())
            {
                Begin(run);
                ToTutorial(run);
                // From (10, 5) the first monster is reached with a step to the right; holding
                // Right attacks instead of moving, so the hero stays put.
                WalkTo(run, new Vector2(10, 5));
                GameObjectInit rabbit = Monsters(run)[0];
                Settle(run);
                Hold(run, Keys.Right);

                Assert.Equal(new Vector2(10, 5), Hero(run).obj_position);
                // The rabbit's health ends at -1 or 0 (1 - 2 to 1 - 1), it is no longer alive, and
                // the hero's experience equals the rabbit's award.
                Assert.InRange(rabbit.obj_health, 1 - 2, 1 - 1);
                Assert.False(rabbit.obj_alive);
                Assert.Equal(rabbit.obj_experience, Hero(run).obj_experience);
            }
        }

        [Fact]
        public void AMonstersMissileHitsTheHeroByTheMonstersStrengthAndNotTheHeros()
        {
            using (GameRun run = new GameRun())
            {
                Begin(run);
                ToTutorial(run);
                GameObjectInit thrower = Monsters(run)[1];
                // The second monster slot is filled by CreateMonster with the arguments 0 and 34,
                // then made alive with strength 40.
                run.Call("CreateMonster", Now, thrower, 0, 34);
                (thrower.obj_alive, thrower.obj_strength) = (true, 40);
                // The hero is placed at (6, 6) with health 999 and armour base 12, so several hits
                // can land without killing it.
                Hero(run).obj_position = new Vector2(6, 6);
                Hero(run).obj_health = 999;
                Hero(run).obj_Armour.arm_basemod = 12;
                for (int shot = 0; shot < 3; shot++)
                {
                    int health = Hero(run).obj_health;
                    // InputMonsters is called until some projectile is alive, with the thrower put
                    // back at (9, 6) each time, three tiles to the hero's right on the same row.
                    while (!Array.Exists(run.Get<Projectile[]>("mapProjectile"), p => p.prj_alive))
                    {
                        thrower.obj_position = new Vector2(9, 6);
                        run.Call("InputMonsters", Now);
                    }
                    // Settle lets the boulder fly out; each of the three shots must then have
                    // lowered the hero's health.
                    Settle(run);
                    Assert.True(Hero(run).obj_health < health, "boulder " + shot + " hit");
                }
            }
        }

        [Fact]
        public void HeroWhoseHealthFallsToNothingStartsDying()
        {
            using (GameRun run = new GameRun())
            {
                Begin(run);
                ToTutorial(run);
                Hero(run).obj_health = 1;
                // With one hit point and poison, the loop steps right and left up to ten times
                // while the state stays 4; the hero must then be in state 5 with health 0 and a
                // death note naming poison.
                Hero(run).obj_poisoned = true;
                for (int i = 0; i < 10 && GameRun.GameState == 4; i++)
                    Hold(run, i % 2 == 0 ? Keys.Right : Keys.Left);

                Assert.Equal(5, GameRun.GameState);
                Assert.Equal(0, Hero(run).obj_health);
                Assert.Contains("died from poison", run.Get<HighScore>("lastScore").deathNote);
            }
        }

        [Fact]
        public void ExperienceRaisesTheHeroALevelAtEachThreshold()
        {
            using (GameRun run = new GameRun())
            {
                Begin(run);
                ToTutorial(run);
                WalkTo(run, new Vector2(10, 5));
                // With experience 9, the rabbit's kill from (10, 5) lifts the hero to level 2, the
                // next threshold becomes 20 and maximum hit points rise by 4 to 10.
                Hero(run).obj_experience = 9;
                int hits = Deeper.maxHitPoints;
                Settle(run);
                Hold(run, Keys.Right);
                Assert.Equal(2, Deeper.heroLevel);
                Assert.Equal(20, Deeper.nextLevelUp);
                Assert.InRange(Deeper.maxHitPoints - hits, 4, 10);

                // 19 stays below the threshold of 20 and leaves level 2; 20 reaches level 3 within
                // one frame and moves the threshold to 30.
                Hero(run).obj_experience = 19;
                run.Frames(1);
                Assert.Equal(2, Deeper.heroLevel);
                Hero(run).obj_experience = 20;
                run.Frames(1);
                Assert.Equal(3, Deeper.heroLevel);
                Assert.Equal(30, Deeper.nextLevelUp);
            }
        }

        [Fact]
        public void NatareMovesAttacksAndSummonsGhoulsFromTheGravesOfHerLair()
        {
            using (GameRun run = new GameRun())
            {
                Begin(run);
                ToTutorial(run);
                // Level 25 is built the same way as in the level-file test; its first monster must
                // be named Natare.
                Deeper.level = 25;
                run.Set("buildMap", 0);
                run.Frames(1);
                GameObjectInit natare = Monsters(run)[0];
                Assert.Equal("Natare", natare.obj_name);
                Hero(run).obj_position = new Vector2(8, 24);
                Hero(run).obj_health = 999;
                Vector2 from = natare.obj_position;
                // InputMonsters runs up to 500 times until the hero has been hurt and a living
                // ghoul exists; the ghoul must stand on a '6' tile and Natare must have left her
                // start.
                for (int i = 0; i < 500 && (Hero(run).obj_health == 999 || !Array.Exists(Monsters(run), m => m.obj_alive && m.obj_name == "Ghoul")); i++)
                    run.Call("InputMonsters", Now);

                GameObjectInit ghoul = Array.Find(Monsters(run), m => m.obj_alive && m.obj_name == "Ghoul");
                Assert.NotNull(ghoul);
                Assert.Equal('6', At(Grid(run), ghoul.obj_position));
                Assert.NotEqual(from, natare.obj_position);
                Assert.True(Hero(run).obj_health < 999, "Natare has struck the hero");
            }
        }

        static GameObjectInit Hero(GameRun run) { return run.Get<GameObjectInit>("ourHero"); }
        static GameObjectInit[] Monsters(GameRun run) { return run.Get<GameObjectInit[]>("monsters"); }
        static char[,] Grid(GameRun run) { return run.Get<char[,]>("gameGrid"); }
        /// <summary>
        /// X is the first index and Y the second; both are cut to whole tiles.
        /// </summary>
        static T At<T>(T[,] grid, Vector2 at) { return grid[(int)at.X, (int)at.Y]; }

        /// <summary>A storage folder whose stored options play as Natare.</summary>
        static string NatareProfile()
        {
            // Stores eighteen values through StoreOptions and returns what the GameRun constructor
            // takes as its storage folder.
            return GameRun.StoreOptions(null,
                "Normal", "Tester", "False", "False", "Stone", "False", "False", "False", "False",
                "False", "False", "False", "False", "0.4", "0.3", "False", "False", "True");
        }

        /// <summary>To the main menu, with the same dice each run.</summary>
        static void Begin(GameRun run)
        {
            // A fixed seed makes random levels, traps and dice the same on every run, so exact
            // outcomes can be asserted.
            Deeper.random = new Random(7);
            run.ToMainMenu();
        }

        /// <summary>New game from the menu, the tutorial intro skipped: play on the tutorial level.</summary>
        static void ToTutorial(GameRun run)
        {
            // Enter starts the game, Space skips the tutorial intro and one frame builds the
            // tutorial map.
            run.Press(Keys.Enter);
            run.Press(Keys.Space);
            run.Frames(1);
        }

        /// <summary>Through the tutorial as a player goes: to the hillside, search it, squeeze through the gap.</summary>
        static void ToFirstLevel(GameRun run)
        {
            ToTutorial(run);
            WalkTo(run, new Vector2(11, 4));
            run.Press(Keys.D1);
            WalkTo(run, new Vector2(11, 3), 5);
            // Waits up to 30 quarter frames until both the level has changed and its map has been
            // built.
            for (int i = 0; i < 30 && (Deeper.level == 0 || run.Get<int>("buildMap") == 0); i++)
                run.Frames(1, 0.25);
            Assert.Equal(1, Deeper.level);
        }

        /// <summary>Holds keys down for one frame long enough for the hero to take a step.</summary>
        static void Hold(GameRun run, params Keys[] keys)
        {
            // The Keyboard class's private static list of keys held down; adding to it makes the
            // game read those keys as pressed on its next frame.
            List<Keys> down = (List<Keys>)typeof(Keyboard).GetField("_keys", All).GetValue(null);
            down.AddRange(keys);
            run.Frames(1, 0.25);
            // Keys are released after the frame so a later Hold or Press starts from an empty
            // keyboard.
            foreach (Keys key in keys)
                down.Remove(key);
        }

        /// <summary>Lets the hit and miss marks of a fight play out: while one shows, the hero takes no step.</summary>
        static void Settle(GameRun run)
        {
            // At most ten quarter frames, so a projectile that never dies cannot hang the test.
            for (int i = 0; i < 10 && Array.Exists(run.Get<Projectile[]>("mapProjectile"), p => p.prj_alive); i++)
                run.Frames(1, 0.25);
        }

        /// <summary>Tiles the hero can step on (hidden traps 'Q' left out: the walker goes round them).</summary>
        static bool Open(char tile) { return "FHXqDsSnN{}G".IndexOf(tile) >= 0 || tile >= '0' && tile <= '8'; }

        /// <summary>Steps from every tile to the goal over open tiles, -1 where it cannot be reached.</summary>
        static int[,] Distances(char[,] grid, Vector2 goal)
        {
            // Breadth-first search out from the goal, which holds 0; each open neighbour gets one
            // more than the tile it was reached from, so (11, 4) next to a goal at (11, 3) gets 1.
            int[,] d = new int[grid.GetLength(0), grid.GetLength(1)];
            for (int x = 0; x < d.GetLength(0); x++)
                for (int y = 0; y < d.GetLength(1); y++)
                    d[x, y] = -1;
            Queue<Vector2> queue = new Queue<Vector2>();
            // The goal's own tile is not checked with Open, so a goal on a closed tile still gets
            // 0.
            d[(int)goal.X, (int)goal.Y] = 0;
            queue.Enqueue(goal);
            while (queue.Count > 0)
            {
                Vector2 at = queue.Dequeue();
                foreach (Vector2 step in Steps)
                {
                    Vector2 n = at + step;
                    // Neighbours outside the grid, already counted, or not open are skipped; each
                    // tile is queued once.
                    if (n.X >= 0 && n.Y >= 0 && n.X < d.GetLength(0) && n.Y < d.GetLength(1) &&
                        d[(int)n.X, (int)n.Y] < 0 && Open(grid[(int)n.X, (int)n.Y]))
                    {
                        d[(int)n.X, (int)n.Y] = d[(int)at.X, (int)at.Y] + 1;
                        queue.Enqueue(n);
                    }
                }
            }
            return d;
        }

        /// <summary>Walks the hero with the arrow keys along a shortest way to the goal, fighting what stands on it.</summary>
        static void WalkTo(GameRun run, Vector2 goal, int maxFrames = 200)
        {
            for (int i = 0; i < maxFrames && Hero(run).obj_position != goal && GameRun.GameState == 4; i++)
            {
                // Distances are recomputed every frame, so tiles the game changes along the way,
                // such as a rock opened or a trap sprung, are taken into account.
                int[,] d = Distances(Grid(run), goal);
                Vector2 at = Hero(run).obj_position;
                for (int s = 0; s < Steps.Length; s++)
                {
                    Vector2 n = at + Steps[s];
                    // Takes the first step in up, down, left, right order that lowers the
                    // distance; a monster standing there is not in the grid, so the same key is
                    // held again each frame until it falls.
                    if (d[(int)n.X, (int)n.Y] >= 0 && d[(int)n.X, (int)n.Y] < d[(int)at.X, (int)at.Y])
                    {
                        Hold(run, StepKeys[s]);
                        break;
                    }
                }
            }
            // If no step lowers the distance, as when the hero stands where the goal cannot be
            // reached, frames run out and this assertion fails.
            Assert.Equal(goal, Hero(run).obj_position);
        }

        static Texture2D Solid(GameRun run)
        {
            // A one-pixel texture of the Mark colour, swapped into a skin or theme slot so that
            // Painted can count where it was drawn.
            Texture2D texture = new Texture2D(run.Game.GraphicsDevice, 1, 1);
            texture.SetData(new[] { Mark });
            return texture;
        }

        /// <summary>Draws a frame of the game into a picture and counts the pixels painted by a Solid texture.</summary>
        static int Painted(GameRun run)
        {
            GraphicsDevice device = run.Game.GraphicsDevice;
            // The picture matches the back buffer's size so the whole screen fits in it.
            using (RenderTarget2D picture = new RenderTarget2D(device, device.PresentationParameters.BackBufferWidth, device.PresentationParameters.BackBufferHeight))
            {
                device.SetRenderTarget(picture);
                // Draw is invoked by reflection with the fixed GameTime, and the render target is
                // set back to null afterwards so later frames draw to the screen again.
                typeof(Deeper).GetMethod("Draw", All).Invoke(run.Game, new object[] { Now });
                device.SetRenderTarget(null);
                Color[] pixels = new Color[picture.Width * picture.Height];
                picture.GetData(pixels);
                return Array.FindAll(pixels, c => c == Mark).Length;
            }
        }
    }
}
