// Items in play: the level's items, picking up, the inventory, using, dropping, readying and firing,
// in a new game started from the main menu (the tutorial's room: hero at (4,7), the rabbit at (11,5)).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using DungeonDeeper.HUD;
using Xunit;

namespace DungeonDeeper.Tests
{
    /// <summary>
    /// Each test opens its own GameRun in a using block, so the game is disposed and the held keys
    /// cleared even when an assertion throws. GameRun puts only Deeper's statics back to their
    /// first values, so statics of other classes, such as HUD_Inventory's page and slot, are not
    /// reset by it.
    /// </summary>
    public class ItemTests
    {
        /// <summary>
        /// A default GameTime, with zero total and elapsed time, passed wherever a game method
        /// called through reflection takes a GameTime.
        /// </summary>
        static readonly GameTime Time = new GameTime();
        /// <summary>
        /// Deeper's arrays of items lying on the map, one per kind. Each element type has fields
        /// ending in _alive and _position, which Part finds by suffix. Gold is not among them: it
        /// shows up in the grid as a character instead.
        /// </summary>
        static readonly string[] Floor = { "mapPotion", "mapScroll", "mapRing", "mapWand", "mapWeapon", "mapArmour", "mapChest" };

        /// <summary>Main menu item 1 (a new game); Space skips the tutorial's intro.</summary>
        static void Play(GameRun run)
        {
            run.ToMainMenu();
            run.Press(Keys.Space);
            run.Press(Keys.Space);
            // Every test goes on from state 4. If the menu or intro ever needs another key press,
            // the test fails here instead of far into its checks.
            Assert.Equal(4, GameRun.GameState);
        }

        /// <summary>Presses keys in the dungeon, each once the hero may act again (move timer run out, nothing flying).</summary>
        static void Act(GameRun run, params Keys[] keys)
        {
            foreach (Keys key in keys)
            {
                // Waits at most 8 frames of 0.15 s each, 1.2 s of game time in all, while
                // heroCurTime is at or below 200 or a projectile is in flight. A projectile whose
                // direction is Pending is ignored, since it waits for the very key about to be
                // pressed. After the cap the key is pressed anyway, so a stuck state shows as a
                // failed assertion, not a hang.
                for (int i = 0; i < 8 && (run.Get<float>("heroCurTime") <= 200 ||
                    run.Get<Projectile[]>("mapProjectile").Any(p => p.prj_alive && p.prj_direction != "Pending")); i++)
                    run.Frames(1, 0.15);
                // Each key is released for a frame before the next one is pressed, so repeated
                // keys, such as eight presses of 1, arrive as separate presses.
                run.Press(key);
            }
        }

        /// <summary>I, then frames until the inventory has slid open or closed.</summary>
        static void Inventory(GameRun run, string status)
        {
            run.Press(Keys.I);
            Assert.True(run.Until(() => HUD_Inventory.InvStatus == status, 80));
        }

        /// <summary>Right and Down in the open inventory up to the page and slot.</summary>
        static void Select(GameRun run, int page, int slot = 0)
        {
            while (HUD_Inventory.InvPage != page) run.Press(Keys.Right);
            while (HUD_Inventory.InvSlot != slot) run.Press(Keys.Down);
        }

        /// <summary>
        /// The hero's object as the game holds it. Tests keep it and read its health, weapon,
        /// armour and position after later actions.
        /// </summary>
        static GameObjectInit Hero(GameRun run) { return run.Get<GameObjectInit>("ourHero"); }

        static object Part(object item, string name)
        {
            // Returns the first public field whose name ends with the suffix, so _alive or
            // _position can be read on every item kind despite their different prefixes. First
            // throws if no field matches.
            return item.GetType().GetFields().First(f => f.Name.EndsWith(name)).GetValue(item);
        }

        /// <summary>Where the items lying on the level are.</summary>
        static List<Vector2> Spots(GameRun run)
        {
            // Concatenates the seven map arrays, keeps the living items and returns their
            // positions in Floor order. Two items on one cell give two equal entries, which is
            // what the distinct-count check in the falling test relies on.
            return Floor.SelectMany(f => run.Get<object[]>(f)).Where(i => (bool)Part(i, "_alive")).Select(i => (Vector2)Part(i, "_position")).ToList();
        }

        /// <summary>The game's CreateTreasure: 1 gold, 2 potion, 3 scroll, 4 weapon, 5 armour, 6 ranged, 7 wand, 8 ring, 9 chest.</summary>
        static void Treasure(GameRun run, int type, float x, float y)
        {
            // Calls the game's CreateTreasure by reflection with a position in grid cells. For
            // example, a potion at (5,7) lies one step right of the tutorial hero at (4,7), so
            // Right then 1 picks it up.
            run.Call("CreateTreasure", Time, new Vector2(x, y), type);
        }

        /// <summary>CreateTreasure at (x,y) until the item made is the one wanted (the others are taken away again).</summary>
        static T Make<T>(GameRun run, string floor, int type, float x, float y, Func<T, bool> wanted)
        {
            // Finds the _alive field once, so it can be tested and cleared on whichever item kind
            // T is.
            FieldInfo alive = typeof(T).GetFields().First(f => f.Name.EndsWith("_alive"));
            // The slot is taken as the first dead one before any item is made, on the
            // understanding that CreateTreasure fills that same first free slot. Killing an
            // unwanted item frees the slot again for the next try.
            T item = run.Get<T[]>(floor).First(i => !(bool)alive.GetValue(i));
            // There is no limit on tries: a condition that no item of that kind can meet never
            // returns. With p => true, one item is made and kept.
            for (Treasure(run, type, x, y); !wanted(item); Treasure(run, type, x, y))
                alive.SetValue(item, false);
            return item;
        }

        /// <summary>A copy of an item of the game's set in a pack slot, alive (the test's own setup).</summary>
        static T Give<T>(GameRun run, string set, string pack, int slot, Func<T, bool> which)
        {
            // The source is the first item of the game's set that matches, for example the Ring of
            // Strength in gameRing. The target is the existing object in the pack slot, which is
            // overwritten, not replaced.
            T from = run.Get<T[]>(set).First(which), to = run.Get<T[]>(pack)[slot];
            foreach (FieldInfo f in typeof(T).GetFields())
                f.SetValue(to, f.Name.EndsWith("_alive") ? true : f.Name.EndsWith("_quantity") ? 1 : f.GetValue(from));
            return to;
        }

        /// <summary>The back buffer after the last frame.</summary>
        static Color[] Screen(GameRun run)
        {
            // Reads the whole back buffer as the last Draw left it, one Color per pixel, row by
            // row, width times height in all.
            Color[] pixels = new Color[Deeper.gameWidth * Deeper.gameHeight];
            run.Game.GraphicsDevice.GetBackBufferData(new Rectangle(0, 0, Deeper.gameWidth, Deeper.gameHeight), pixels, 0, pixels.Length);
            return pixels;
        }

        /// <summary>How many pixels differ in the lower part of the inventory's column of the screen.</summary>
        static int Changed(Color[] a, Color[] b)
        {
            // The region starts at 37% of the width, is 0.2578125 of the width wide, and runs from
            // 55% of the height to the bottom. For a width of 1024, left is (int)378.88 = 378 and
            // right is 378 + 264 = 642, so columns 378 to 641 count.
            int left = (int)(Deeper.gameWidth * .37f), right = left + (int)(Deeper.gameWidth * .2578125f), top = (int)(Deeper.gameHeight * .55f);
            // Indices start at the first pixel of row top and run to the end of the buffer, and i
            // modulo the width gives the column. Both arrays must have the same length.
            return Enumerable.Range(top * Deeper.gameWidth, a.Length - top * Deeper.gameWidth)
                .Count(i => i % Deeper.gameWidth >= left && i % Deeper.gameWidth < right && a[i] != b[i]);
        }

        [Fact]
        public void FallingThroughTheTutorialGapLandsOnALevelFilledWithItems()
        {
            using (GameRun run = new GameRun())
            {
                Play(run);
                // Three Ups and seven Rights take the hero from (4,7) to (11,4) if every step is
                // taken, right above the rabbit at (11,5). Then come 1 and Up, which by the test's
                // name lead through the gap.
                Act(run, Keys.Up, Keys.Up, Keys.Up, Keys.Right, Keys.Right, Keys.Right, Keys.Right,
                    Keys.Right, Keys.Right, Keys.Right, Keys.D1, Keys.Up);
                // Runs up to 30 frames of 0.25 s, 7.5 s of game time, and stops as soon as level
                // is 1 and buildMap is 1.
                for (int i = 0; i < 30 && !(Deeper.level == 1 && run.Get<int>("buildMap") == 1); i++)
                    run.Frames(1, 0.25);

                Assert.Equal(1, Deeper.level);
                List<Vector2> spots = Spots(run);
                char[,] grid = run.Get<char[,]>("gameGrid");
                // Exactly one living scroll on the new level is named The Tale of Natare.
                Assert.Single(run.Get<ScrollInit[]>("mapScroll"), s => s.scr_alive && s.scr_name == "The Tale of Natare");
                Assert.True(spots.Count >= 2);
                Assert.Equal(spots.Count, spots.Distinct().Count());
                // Items must lie on distinct cells, each on a cell whose grid character is F or a
                // digit from 0 to 8.
                Assert.All(spots, p => Assert.Matches("[F0-8]", grid[(int)p.X, (int)p.Y].ToString()));
            }
        }

        [Fact]
        public void TreasureOfEachKindIsMadeFromTheGameSetsUpToTenOfAKind()
        {
            using (GameRun run = new GameRun())
            {
                Play(run);
                char[,] grid = run.Get<char[,]>("gameGrid");
                Treasure(run, 1, 5, 5);
                Treasure(run, 1, 3, 5);
                // Eleven rounds over kinds 2 to 9 ask for 11 items of each, 88 calls in all, every
                // one at (6,5). Weapons and ranged weapons both land in mapWeapon, so 22 calls go
                // there.
                for (int i = 0; i < 11; i++)
                    for (int type = 2; type <= 9; type++)
                        Treasure(run, type, 6, 5);

                // The gold at (5,5) leaves G in the grid, while the gold at (3,5) leaves L.
                Assert.Equal(('G', 'L'), (grid[5, 5], grid[3, 5]));
                // Ten living items in each of the seven arrays, compared in Floor order, show that
                // a cap of ten holds for every kind, whatever the array's length.
                Assert.Equal(new[] { 10, 10, 10, 10, 10, 10, 10 }, Floor.Select(f => run.Get<object[]>(f).Count(i => (bool)Part(i, "_alive"))));
                PotionInit[] potions = run.Get<PotionInit[]>("gamePotion");
                ScrollInit[] scrolls = run.Get<ScrollInit[]>("gameScroll");
                RingInit[] rings = run.Get<RingInit[]>("gameRing");
                WandInit[] wands = run.Get<WandInit[]>("gameWand");
                // Each item on the map must match an entry of the game's own set on its
                // identifying fields.
                Assert.All(run.Get<PotionInit[]>("mapPotion").Where(p => p.ptn_alive), p => Assert.Contains(potions,
                    g => (g.ptn_type, g.ptn_color, g.ptn_description) == (p.ptn_type, p.ptn_color, p.ptn_description)));
                Assert.All(run.Get<ScrollInit[]>("mapScroll").Where(s => s.scr_alive), s => Assert.Contains(scrolls,
                    g => (g.scr_type, g.scr_name) == (s.scr_type, s.scr_name) && g != scrolls[0]));
                Assert.All(run.Get<RingInit[]>("mapRing").Where(r => r.rng_alive), r => Assert.Contains(rings,
                    g => (g.rng_type, g.rng_name, g.rng_cursed) == (r.rng_type, r.rng_name, r.rng_cursed)));
                Assert.All(run.Get<WandInit[]>("mapWand").Where(w => w.wnd_alive), w => Assert.Contains(wands,
                    g => (g.wnd_type, g.wnd_name) == (w.wnd_type, w.wnd_name) && w.wnd_charges >= 1 && w.wnd_charges <= 5));
                WeaponInit[] weapons = run.Get<WeaponInit[]>("mapWeapon").Where(w => w.wpn_alive).ToArray();
                // Melee weapons, with ammoName none, are all of type 6 or lower, and each is
                // cursed exactly when its hit modifier is negative.
                Assert.All(weapons.Where(w => w.wpn_ammoName == "none"), w => Assert.Equal((true, w.wpn_cursed), (w.wpn_type <= 6, w.wpn_hitModifier < 0)));
                // Each ranged weapon is a Sling of type 26 with range 5 and 1 to 5 stones.
                Assert.All(weapons.Where(w => w.wpn_ammoName != "none"), w => Assert.Equal(("Sling", 26, 5, true), (w.wpn_name, w.wpn_type, w.wpn_range, w.wpn_ammo >= 1 && w.wpn_ammo <= 5)));
                // The first living armour in the array is left out. For the others, the base
                // modifier is the type plus one, and cursed means a negative modifier.
                Assert.All(run.Get<ArmourInit[]>("mapArmour").Where(a => a.arm_alive).Skip(1), a => Assert.Equal((a.arm_type + 1, a.arm_cursed), (a.arm_basemod, a.arm_modifier < 0)));

            }
        }

        [Fact]
        public void PickingUpAPotionWithOnePutsItInTheInventoryAndTakesItOffTheMap()
        {
            using (GameRun run = new GameRun())
            {
                Play(run);
                Treasure(run, 2, 5, 7);
                // Single also proves that no other potion was alive on the tutorial level before
                // the one just made.
                PotionInit onFloor = run.Get<PotionInit[]>("mapPotion").Single(p => p.ptn_alive);
                string color = onFloor.ptn_color;

                // Right steps onto (5,7) and 1 picks the potion up.
                Act(run, Keys.Right, Keys.D1);

                PotionInit carried = run.Get<PotionInit[]>("invPotion")[0];
                Assert.Equal((true, 1, color), (carried.ptn_alive, carried.ptn_quantity, carried.ptn_color));
                // The same object read before is now dead, and its position has been reset to
                // Vector2.Zero.
                Assert.Equal((false, Vector2.Zero), (onFloor.ptn_alive, onFloor.ptn_position));
            }
        }

        [Fact]
        public void PickingUpStacksPotionsStopsWhenThePackIsFullAddsAmmoAndTakesGoldChestsShelvesAndStands()
        {
            using (GameRun run = new GameRun())
            {
                Play(run);
                // The first potion may be of any kind, and its type is kept as kinds[0].
                List<int> kinds = new List<int> { Make<PotionInit>(run, "mapPotion", 2, 5, 7, p => true).ptn_type };
                // A second potion of that same kind, which the quantities below show stacking onto
                // the first.
                Make<PotionInit>(run, "mapPotion", 2, 5, 7, p => p.ptn_type == kinds[0]);
                // Five more potions, each of a kind not yet made, so kinds ends with six distinct
                // types and seven potions lie at (5,7).
                for (int i = 0; i < 5; i++)
                    kinds.Add(Make<PotionInit>(run, "mapPotion", 2, 5, 7, p => !kinds.Contains(p.ptn_type)).ptn_type);
                Treasure(run, 6, 5, 6);
                Treasure(run, 6, 5, 6);
                // Two Slings are made at (5,6), and their stones are summed before either is
                // picked up.
                int ammo = run.Get<WeaponInit[]>("mapWeapon").Where(w => w.wpn_ammoName == "stone").Sum(w => w.wpn_ammo);
                // Eight presses of 1 on (5,7): one per potion plus one more.
                Act(run, Keys.Right, Keys.D1, Keys.D1, Keys.D1, Keys.D1, Keys.D1, Keys.D1, Keys.D1, Keys.D1);
                // Up to (5,6), then two presses of 1 for the two Slings.
                Act(run, Keys.Up, Keys.D1, Keys.D1);

                PotionInit[] carried = run.Get<PotionInit[]>("invPotion");
                Assert.Equal(kinds.Take(5), carried.Select(p => p.ptn_type));
                // The pack has exactly five potion slots. The two potions of kinds[0] share the
                // first slot with quantity 2, kinds[1] to kinds[4] fill the rest, and kinds[5]
                // stays on the map.
                Assert.Equal(new[] { 2, 1, 1, 1, 1 }, carried.Select(p => p.ptn_quantity));
                Assert.Single(run.Get<PotionInit[]>("mapPotion"), p => p.ptn_alive && p.ptn_type == kinds[5]);
                // Picking up the second Sling adds its stones to the one in the pack, and that
                // second Sling stays on the map, alive with no stones.
                Assert.Equal(ammo, run.Get<WeaponInit[]>("invWeapon").Single(w => w.wpn_alive).wpn_ammo);
                Assert.Single(run.Get<WeaponInit[]>("mapWeapon"), w => w.wpn_alive && w.wpn_ammoName == "stone" && w.wpn_ammo == 0);

                // The test moves on to level 1 by setting level and clearing buildMap before a
                // frame runs, and then kills every monster.
                Deeper.level = 1;
                run.Set("buildMap", 0);
                run.Frames(1);
                foreach (GameObjectInit monster in run.Get<GameObjectInit[]>("monsters")) monster.obj_alive = false;
                GameObjectInit hero = Hero(run);
                int x = (int)hero.obj_position.X, y = (int)hero.obj_position.Y;
                char[,] grid = run.Get<char[,]>("gameGrid");
                // A C is put right beside the hero, and after 1 is pressed it must read c.
                grid[x + 1, y] = 'C';
                run.Frames(1);
                Act(run, Keys.D1);
                Assert.Equal('c', grid[x + 1, y]);
                // If that left an armour on the hero's own cell, a second 1 picks it up, and
                // exactly one armour is then in the pack.
                if (run.Get<ArmourInit[]>("mapArmour").Any(a => a.arm_alive && a.arm_position == hero.obj_position))
                {
                    Act(run, Keys.D1);
                    Assert.Single(run.Get<ArmourInit[]>("invArmour"), a => a.arm_alive);
                }
                grid[x, y - 1] = 'P';
                int health = hero.obj_health, items = Spots(run).Count;
                run.Frames(1);
                Act(run, Keys.D1);
                Assert.Equal('p', grid[x, y - 1]);
                // A P above the hero becomes p. Afterwards either one more item lies on the level
                // or the hero has lost health, and either outcome passes.
                Assert.True(Spots(run).Count == items + 1 || hero.obj_health < health);

                // A chest of kind 9 on the hero's own cell is opened by 1, and between none and
                // four new items appear on the level.
                Treasure(run, 9, x, y);
                items = Spots(run).Count;
                run.Frames(1);
                Act(run, Keys.D1);
                Assert.True(run.Get<ChestInit[]>("mapChest").Single(c => c.chest_alive && c.chest_position == hero.obj_position).chest_open);
                Assert.InRange(Spots(run).Count - items, 0, 4);
                // Gold on the hero's own cell is taken within one frame, with no key pressed. The
                // cell goes back to F, and heroGold, starting from its first value in this run,
                // ends between 1 and 9.
                Treasure(run, 1, x, y);
                run.Frames(1);
                Assert.Equal('F', grid[x, y]);
                Assert.InRange(Deeper.heroGold, 1, 9);
            }
        }

        [Fact]
        public void TheInventoryOpensWithIClosesWithFourAndIsDrawnOverPagesAndSlots()
        {
            using (GameRun run = new GameRun())
            {
                Play(run);
                // Screens are taken with the inventory closed and then open, and their difference
                // is checked only at the end.
                Color[] closed = Screen(run);
                Vector2 at = Hero(run).obj_position;

                Inventory(run, "Open");
                Color[] open = Screen(run);
                run.Press(Keys.Left);
                // Left from the page the inventory opens on gives page 6, and two Rights then give
                // page 2, so the six pages wrap around: 6, 1, 2.
                Assert.Equal(6, HUD_Inventory.InvPage);
                run.Press(Keys.Right);
                run.Press(Keys.Right);
                run.Press(Keys.Up);
                // Up gives slot 4, and two Downs then give slot 1, so the five slots wrap too: 4,
                // 0, 1.
                Assert.Equal((2, 4), (HUD_Inventory.InvPage, HUD_Inventory.InvSlot));
                run.Press(Keys.Down);
                run.Press(Keys.Down);
                Assert.Equal(1, HUD_Inventory.InvSlot);
                // While the inventory is open, the arrow keys move its cursor and not the hero.
                Assert.Equal(at, Hero(run).obj_position);

                run.Press(Keys.D4);
                Assert.True(run.Until(() => HUD_Inventory.InvStatus == "Closed", 80));
                // More than 1000 pixels in the inventory's region must differ between the closed
                // and open screens.
                Assert.True(Changed(closed, open) > 1000);
            }
        }

        [Fact]
        public void DrinkingAHealingPotionFromTheInventoryRaisesHealth()
        {
            using (GameRun run = new GameRun())
            {
                Play(run);
                // A potion with one of the two healing descriptions is made at (5,7), and the hero
                // is then set 10 below maximum health.
                Make<PotionInit>(run, "mapPotion", 2, 5, 7, p => p.ptn_description == "Lt Healing" || p.ptn_description == "Hlth Restore");
                GameObjectInit hero = Hero(run);
                hero.obj_health = Deeper.maxHitPoints - 10;
                Act(run, Keys.Right, Keys.D1);

                Inventory(run, "Open");
                Select(run, 1);
                run.Press(Keys.Space);

                // Drinking from page 1, slot 0 heals at least 2 without going above the maximum,
                // and uses up the only potion.
                Assert.InRange(hero.obj_health, Deeper.maxHitPoints - 8, Deeper.maxHitPoints);
                Assert.False(run.Get<PotionInit[]>("invPotion")[0].ptn_alive);
            }
        }

        [Fact]
        public void RingsWeaponsArmourScrollsAndWandsHaveTheirEffectsAndCursesHold()
        {
            using (GameRun run = new GameRun())
            {
                Play(run);
                // From (4,7) the hero picks things up at (6,7) and (8,7) and ends at (10,6),
                // diagonally next to the rabbit at (11,5). The pack then holds the Rusty Sword and
                // Clothing used below.
                Act(run, Keys.Right, Keys.Right, Keys.D1, Keys.Right, Keys.Right, Keys.D1, Keys.Up, Keys.Right, Keys.Right);
                GameObjectInit hero = Hero(run);
                WeaponInit cursed = run.Get<WeaponInit[]>("invWeapon")[1];
                // Pack weapon slot 1 becomes the weapon of kind 25, which the last checks show to
                // be a cursed Knight's Sword, and is set alive.
                run.Call("CreateWeapon", Time, Vector2.Zero, cursed, 25);
                cursed.wpn_alive = true;
                Give<RingInit>(run, "gameRing", "invRing", 0, r => r.rng_name == "Ring of Strength");
                RingInit harm = Give<RingInit>(run, "gameRing", "invRing", 1, r => r.rng_name == "Ring of Harm");
                Give<ScrollInit>(run, "gameScroll", "invScroll", 0, s => s.scr_name == "Enchant Weapon");
                Give<ScrollInit>(run, "gameScroll", "invScroll", 1, s => s.scr_name == "Identify");
                PotionInit potion = Give<PotionInit>(run, "gamePotion", "invPotion", 0, p => true);
                WandInit wand = Give<WandInit>(run, "gameWand", "invWand", 0, w => w.wnd_name == "Wand of Harm");
                // The Wand of Harm gets 2 charges so its use can be checked going down to 1.
                wand.wnd_charges = 2;
                WandInit[] magic = run.Get<WandInit[]>("invWand");
                // Two more wands are made by hand, using 100 - i and 38 - 18i. For i = 1 that
                // gives type 99 with 20 charges, and 99 is WndType.SphereOfDominion. For i = 2 it
                // gives type 98 with 2 charges.
                for (int i = 1; i <= 2; i++)
                {
                    magic[i].wnd_alive = true;
                    magic[i].wnd_type = 100 - i;
                    magic[i].wnd_charges = 38 - 18 * i;
                }
                GameObjectInit[] monsters = run.Get<GameObjectInit[]>("monsters");
                int maxHits = Deeper.maxHitPoints, strength = hero.obj_strength;

                Inventory(run, "Open");
                Select(run, 4, 0);
                run.Press(Keys.Space);
                // The Wand of Harm on page 4 kills the rabbit, uses one charge and becomes known.
                // The inventory is then opened again, since using the wand leaves it closed.
                Assert.False(monsters[0].obj_alive);
                Assert.Equal((1, true), (wand.wnd_charges, wand.wnd_known));
                Inventory(run, "Open");
                hero.obj_health = maxHits - 12;
                hero.obj_poisoned = true;
                Select(run, 4, 2);
                run.Press(Keys.Space);
                // The type 98 wand, used at 12 below maximum while poisoned, brings health to
                // within 8 of maximum, cures the poison and drops from 2 charges to 1.
                Assert.Equal((true, false, 1), (hero.obj_health >= maxHits - 8, hero.obj_poisoned, magic[2].wnd_charges));
                Select(run, 5, 0);
                run.Press(Keys.Space);
                // Space on page 5 wields the Rusty Sword, with a damage die of 3. On page 6 it
                // wears the Clothing, base modifier 1, and a second Space takes it off again,
                // leaving armour None.
                Assert.Equal(("Rusty Sword", 3), (hero.obj_Weapon.wpn_name, hero.obj_Weapon.wpn_damageDie));
                Select(run, 6, 0);
                run.Press(Keys.Space);
                Assert.Equal(("Clothing", 1), (hero.obj_Armour.arm_name, hero.obj_Armour.arm_basemod));
                run.Press(Keys.Space);
                Assert.Equal("None", hero.obj_Armour.arm_name);
                Select(run, 2, 0);
                run.Press(Keys.Space);
                // Enchant Weapon on page 2 raises the damage modifier to 1, both on the hero's
                // weapon and on the pack copy in invWeapon[0], and makes that scroll known in the
                // game's set.
                Assert.Equal((1, 1), (hero.obj_Weapon.wpn_damModifier, run.Get<WeaponInit[]>("invWeapon")[0].wpn_damModifier));
                Assert.True(run.Get<ScrollInit[]>("gameScroll").Single(s => s.scr_name == "Enchant Weapon").scr_known);
                Select(run, 2, 1);
                run.Press(Keys.Space);
                Select(run, 1, 0);
                run.Press(Keys.Space);
                // Identify is read first and the potion on page 1 chosen next. Afterwards the
                // potion is known and Deeper.identify is false.
                Assert.Equal((true, false), (potion.ptn_known, Deeper.identify));

                Select(run, 3, 0);
                run.Press(Keys.Space);
                // The Ring of Strength raises strength and maxStrength by one when put on, and the
                // next Space takes both back down.
                Assert.Equal((strength + 1, strength + 1), (hero.obj_strength, Deeper.maxStrength));
                run.Press(Keys.Space);
                Assert.Equal((strength, strength), (hero.obj_strength, Deeper.maxStrength));
                Select(run, 3, 1);
                run.Press(Keys.Space);
                run.Press(Keys.Space);
                // After two presses, the Ring of Harm is still worn and maximum health is 5 lower,
                // so the second press does not take it off.
                Assert.Equal((true, maxHits - 5), (harm.rng_worn, Deeper.maxHitPoints));
                Select(run, 5, 1);
                run.Press(Keys.Space);
                run.Press(Keys.Space);
                Select(run, 5, 0);
                run.Press(Keys.Space);
                // The cursed Knight's Sword is wielded, and then neither a second Space nor
                // choosing the Rusty Sword replaces it.
                Assert.Equal(("Knight's Sword", true), (hero.obj_Weapon.wpn_name, cursed.wpn_equiped));
                // A new monster is made in slot 1 and put at (13,7). The type 99 wand on page 4,
                // slot 1 kills it, and all 20 of its charges are gone.
                run.Call("CreateMonster", Time, monsters[1], 0, 8);
                monsters[1].obj_position = new Vector2(13, 7);
                Select(run, 4, 1);
                run.Press(Keys.Space);
                Assert.Equal((false, 0), (monsters[1].obj_alive, magic[1].wnd_charges));
            }
        }

        [Fact]
        public void ASummonScrollReadWithEveryMonsterSlotTakenTurnsToAsh()
        {
            using (GameRun run = new GameRun())
            {
                Play(run);
                ScrollInit scroll = Give<ScrollInit>(run, "gameScroll", "invScroll", 0, s => s.scr_name == "Summon Monster");
                char[,] grid = run.Get<char[,]>("gameGrid");
                // Every cell of the grid, with the first index as X; i / GetLength(1) and i %
                // GetLength(1) walk the grid column by column. Only floor cells more than 3 from
                // the hero are kept.
                Vector2[] floor = Enumerable.Range(0, grid.Length).Select(i => new Vector2(i / grid.GetLength(1), i % grid.GetLength(1)))
                    .Where(v => grid[(int)v.X, (int)v.Y] == 'F' && Vector2.Distance(v, Hero(run).obj_position) > 3).ToArray();
                GameObjectInit[] monsters = run.Get<GameObjectInit[]>("monsters");
                // Every monster slot except the rabbit's slot 0 gets a new monster, each on its
                // own floor cell. The floor list needs at least as many cells as there are slots.
                for (int i = 1; i < monsters.Length; i++)
                {
                    run.Call("CreateMonster", Time, monsters[i], 0, 8);
                    monsters[i].obj_position = floor[i];
                }

                Inventory(run, "Open");
                Select(run, 2);
                run.Press(Keys.Space);

                // With every slot taken, the read scroll is used up and the ticker holds a line
                // starting The scroll turns to ash.
                Assert.False(scroll.scr_alive);
                Assert.Contains(run.Get<string[]>("sTicker"), t => t != null && t.StartsWith("The scroll turns to ash"));
            }
        }

        [Fact]
        public void ADroppedRingOrArmourKeepsItsTypeWhenPickedUpAgain()
        {
            using (GameRun run = new GameRun())
            {
                Play(run);
                // A ring at (5,7) and an armour at (5,6) are remade until neither has type 0, so a
                // type lost to 0 on the way would fail the checks instead of matching.
                int ring = Make<RingInit>(run, "mapRing", 8, 5, 7, r => r.rng_type != 0).rng_type;
                int armour = Make<ArmourInit>(run, "mapArmour", 5, 5, 6, a => a.arm_type != 0).arm_type;
                Act(run, Keys.Right, Keys.D1, Keys.Up, Keys.D1);

                Inventory(run, "Open");
                Select(run, 3);
                // 2 drops the selected item: the ring on page 3 and the armour on page 6.
                run.Press(Keys.D2);
                Select(run, 6);
                run.Press(Keys.D2);
                Inventory(run, "Closed");
                // Finds where the dropped armour lies, leaving out any armour at (8,7). It may be
                // a cell other than the hero's.
                Vector2 to = run.Get<ArmourInit[]>("mapArmour").Single(a => a.arm_alive && a.arm_position != new Vector2(8, 7)).arm_position;
                // 1 picks the ring up again. The hero then steps at most once along X and once
                // along Y to the armour, and picks it up.
                Act(run, Keys.D1);
                to -= Hero(run).obj_position;
                if (to.X != 0) Act(run, to.X > 0 ? Keys.Right : Keys.Left);
                if (to.Y != 0) Act(run, to.Y > 0 ? Keys.Down : Keys.Up);
                Act(run, Keys.D1);

                Assert.Equal(ring, run.Get<RingInit[]>("invRing")[0].rng_type);
                Assert.Equal((true, armour), (run.Get<ArmourInit[]>("invArmour")[0].arm_alive, run.Get<ArmourInit[]>("invArmour")[0].arm_type));
            }
        }

        [Fact]
        public void DroppingTakesOffWornAndHeldItemsFirstButNotCursedOnes()
        {
            using (GameRun run = new GameRun())
            {
                Play(run);
                // Right, Right and 1 put the Rusty Sword from (6,7) into the pack.
                Act(run, Keys.Right, Keys.Right, Keys.D1);
                GameObjectInit hero = Hero(run);
                PotionInit potion = Give<PotionInit>(run, "gamePotion", "invPotion", 0, p => true);
                potion.ptn_quantity = 2;
                Give<RingInit>(run, "gameRing", "invRing", 0, r => r.rng_name == "Ring of Health");
                ArmourInit plate = run.Get<ArmourInit[]>("invArmour")[0];
                // Pack armour slot 0 becomes the Knight's Plate, of kind 9, and is set alive.
                run.Call("CreateArmour", Time, Vector2.Zero, plate, 9);
                plate.arm_alive = true;
                int maxHits = Deeper.maxHitPoints;

                Inventory(run, "Open");
                Select(run, 1);
                // 2 drops one of the two potions.
                run.Press(Keys.D2);
                // On each of pages 3, 5 and 6, the first item is put on, wielded or worn with
                // Space and then dropped with 2.
                foreach (int page in new[] { 3, 5, 6 })
                {
                    Select(run, page);
                    run.Press(Keys.Space);
                    run.Press(Keys.D2);
                }

                Assert.Equal(1, potion.ptn_quantity);
                Assert.Single(run.Get<PotionInit[]>("mapPotion"), p => p.ptn_alive && p.ptn_type == potion.ptn_type && p.ptn_position == hero.obj_position);
                // Dropping the worn Ring of Health first takes it off, so maximum health is back
                // where it was.
                Assert.Equal(maxHits, Deeper.maxHitPoints);
                Assert.Single(run.Get<RingInit[]>("mapRing"), r => r.rng_alive && r.rng_name == "Ring of Health");
                // The dropped sword leaves the hero with the fist.
                Assert.Equal("fist", hero.obj_Weapon.wpn_name);
                Assert.Single(run.Get<WeaponInit[]>("mapWeapon"), w => w.wpn_alive && w.wpn_name == "Rusty Sword");
                // The plate stays in the pack, equiped and worn, and never reaches the map.
                Assert.Equal((true, true, "Knight's Plate"), (plate.arm_alive, plate.arm_equiped, hero.obj_Armour.arm_name));
                Assert.DoesNotContain(run.Get<ArmourInit[]>("mapArmour"), a => a.arm_alive && a.arm_name == "Knight's Plate");
            }
        }

        [Fact]
        public void AnArrowFiredWithLeftControlTravelsAndHitsAMonsterInLine()
        {
            using (GameRun run = new GameRun())
            {
                Play(run);
                // A dead map weapon slot is reused for a bow, made with CreateRanged of kind 2 at
                // (5,5).
                WeaponInit bow = run.Get<WeaponInit[]>("mapWeapon").First(w => !w.wpn_alive);
                bow.wpn_alive = true;
                run.Call("CreateRanged", Time, new Vector2(5, 5), bow, 2);
                // Up, Up, Right reach (5,5), 1 picks the bow up, and Right leaves the hero at
                // (6,5), in the rabbit's row.
                Act(run, Keys.Up, Keys.Up, Keys.Right, Keys.D1, Keys.Right);
                WeaponInit carried = run.Get<WeaponInit[]>("invWeapon")[0];
                // Only one arrow is left to fire.
                carried.wpn_ammo = 1;

                Inventory(run, "Open");
                Select(run, 5);
                run.Press(Keys.Space);
                Inventory(run, "Closed");
                run.Press(Keys.LeftControl);
                // LeftControl nocks the arrow and Right sends it. With no frames after, the next
                // LeftControl comes at once.
                run.Press(Keys.Right, 0);
                run.Press(Keys.LeftControl);                    // at once again: the last arrow is gone
                Projectile arrow = run.Get<Projectile[]>("mapProjectile").Single(p => p.prj_alive);
                Assert.Equal("arrow", arrow.prj_name);
                List<float> path = new List<float> { arrow.prj_position.X };
                for (int i = 0; i < 10 && arrow.prj_alive; i++)
                {
                    run.Frames(1, 0.16);
                    path.Add(arrow.prj_position.X);
                }

                // Tracked every 0.16 s, the arrow's X passes each cell from 7 to 11 in turn and
                // stops on the rabbit at (11,5), which dies. No ammo is left afterwards.
                Assert.Equal(new float[] { 7, 8, 9, 10, 11 }, path.Where(x => x > 6).Distinct());
                Assert.False(run.Get<GameObjectInit[]>("monsters")[0].obj_alive);
                Assert.Equal(0, carried.wpn_ammo);
            }
        }

        [Fact]
        public void ThreeReadiesAScrollLeftControlCastsItAndArrowsAimWhileLeftControlTakesBackANockedArrow()
        {
            using (GameRun run = new GameRun())
            {
                Play(run);
                WeaponInit bow = run.Get<WeaponInit[]>("invWeapon")[0];
                run.Call("CreateRanged", Time, Vector2.Zero, bow, 2);
                bow.wpn_alive = true;
                // Ammo is read after CreateRanged has set it, so the counts below are relative to
                // that value.
                int ammo = bow.wpn_ammo;
                ScrollInit scroll = Give<ScrollInit>(run, "gameScroll", "invScroll", 0, s => s.scr_name == "Magic Missile");
                Act(run, Keys.Up, Keys.Up, Keys.Right, Keys.Right);
                Projectile[] flying = run.Get<Projectile[]>("mapProjectile");
                GameObjectInit rabbit = run.Get<GameObjectInit[]>("monsters")[0];

                Inventory(run, "Open");
                Select(run, 5);
                run.Press(Keys.Space);
                Inventory(run, "Closed");
                run.Press(Keys.LeftControl);
                // The first LeftControl nocks an arrow and takes one ammo. The second takes it
                // back, with nothing in flight.
                Assert.Equal(ammo - 1, bow.wpn_ammo);
                run.Press(Keys.LeftControl);
                Assert.Equal(ammo, bow.wpn_ammo);
                Assert.DoesNotContain(flying, p => p.prj_alive);
                run.Press(Keys.LeftControl);
                run.Press(Keys.Up);
                run.Frames(4, 0.16);
                // Fired upward, the arrow uses one ammo and misses the rabbit, which lies to the
                // right. Within 4 frames of 0.16 s nothing is flying any more.
                Assert.Equal((ammo - 1, true), (bow.wpn_ammo, rabbit.obj_alive));
                Assert.DoesNotContain(flying, p => p.prj_alive);

                Inventory(run, "Open");
                Select(run, 2);
                run.Press(Keys.D3);
                // 3 readies the selected scroll, so the ready page and slot become 2 and 0.
                Assert.Equal((2, 0), (HUD_ReadyItem.readyPage, HUD_ReadyItem.readySlot));
                Inventory(run, "Closed");
                run.Press(Keys.LeftControl);
                Projectile missile = flying.Single(p => p.prj_alive);
                // LeftControl now casts the readied scroll, and the missile waits with direction
                // Pending until an arrow key is pressed.
                Assert.Equal(("Magic Missile", "Pending"), (missile.prj_name, missile.prj_direction));
                run.Press(Keys.Right);
                run.Frames(8, 0.16);
                // Sent right, the missile kills the rabbit, the scroll is used up and the ready
                // page goes back to 0.
                Assert.Equal((false, false, 0), (rabbit.obj_alive, scroll.scr_alive, HUD_ReadyItem.readyPage));
            }
        }
    }
}
