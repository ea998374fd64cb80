/*
 * Handles the hero's dealings with dungeon fixtures and floor items, and moves projectiles each
 * update, as parts of the Deeper game class. All of these routines share class state: the
 * character grid gameGrid, ourHero, the monsters array, the map item lists, the five-slot
 * inventory arrays, and the ticker string, where most messages are built before going to
 * UpdateTicker and the on-screen message queue. The item pickups act only while grabIt is set, and
 * most of their paths clear it once one item is taken or refused. A successful potion, scroll,
 * ring or wand pickup sets monsterMove to 1. InputProjectiles is a per-tick step: a flying shot
 * resolves a hit or miss by setting its direction to empty, and a later tick clears it.
 * NatareSummon and the armor stand reuse dead monster slots through CreateMonster, and the book
 * shelf trap reuses a dead projectile slot.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Media;
using System.IO;
using DungeonDeeper.HUD;

namespace DungeonDeeper
{
    /// <summary>
    /// This is the main type for your game.
    /// </summary>
    public partial class Deeper : Microsoft.Xna.Framework.Game
    {
        #region Natare
        /// <summary>
        /// Acts only when the hero is within 7 tiles of Natare on both axes, and even then only on
        /// one roll in five, where random.Next(0, 5) == 1. It picks a free monster slot and tries
        /// up to 50 random tiles near Natare for an open '4' tile. If both a slot and a tile are
        /// found, the slot comes back there as an awake summoned monster and the summon is
        /// announced.
        /// </summary>
        private void NatareSummon(GameTime gameTime, GameObjectInit natare)
        {
            int x, y;
            // Distance is measured per axis, not diagonally, so a hero 7 tiles left of Natare and
            // 7 tiles above still counts as near.
            x = (int)Math.Abs(ourHero.obj_position.X - natare.obj_position.X);
            y = (int)Math.Abs(ourHero.obj_position.Y - natare.obj_position.Y);

            if (x < 8 && y < 8 && random.Next(0, 5) == 1)
            {
                bool found = false;
                // idx keeps 99 as the marker for no free slot, and cnt counts placement attempts.
                int randX = 0, randY = 0, idx = 99, cnt = 0;

                // The loop does not stop at the first match, so idx ends on the last slot that is
                // neither alive nor stoned.
                for (int i = 0; i < maxItemByType; i++)
                {
                    if (!monsters[i].obj_alive && !monsters[i].obj_stoned)
                    {
                        idx = i;
                    }
                }

                while (!found)
                {
                    cnt++;
                    // random.Next(0, 10) - 5 gives an offset from -5 to 4. With Natare at x = 20
                    // the candidate runs from 15 to 24, and is then clamped into the map bounds.
                    randX = (int)natare.obj_position.X + random.Next(0, 10) - 5;
                    randX = Math.Min(mapWidth - 1, randX);
                    randX = Math.Max(0, randX);

                    randY = (int)natare.obj_position.Y + random.Next(0, 10) - 5;
                    randY = Math.Min(mapHeight - 1, randY);
                    randY = Math.Max(0, randY);

                    // Only tile code '4' is accepted. The checks below then reject it if Natare,
                    // the hero or any monster entry stands there.
                    if (gameGrid[randX, randY] == '4')
                    {
                        found = true;

                        if (natare.obj_position == new Vector2((float)randX, randY)
                            || ourHero.obj_position == new Vector2((float)randX, (float)randY))
                        {
                            found = false;
                        }

                        // This loop does not test obj_alive, so the stored position of any slot
                        // blocks the tile.
                        foreach (GameObjectInit monster in monsters)
                        {
                            if (monster.obj_position == new Vector2((float)randX, (float)randY))
                            {
                                found = false;
                            }
                        }
                    }

                    // After 50 attempts the loop exits even without a tile. cnt then stays at 50
                    // or more, and the test below uses that to skip the spawn.
                    if (cnt >= 50 && !found)
                    {
                        found = true;
                    }
                }

                // The spawn needs cnt under 50 and a real slot index. With no free slot, idx is
                // still 99 and nothing is spawned, even if a tile was found.
                if (cnt < 50 && idx < 99)
                {
                    // Fields assigned after CreateMonster win over any value it set for them:
                    // position, wake state, behavior and sprite.
                    CreateMonster(gameTime, monsters[idx], 0, 20);
                    monsters[idx].obj_position = new Vector2((float)randX, (float)randY);
                    monsters[idx].obj_awake = true;
                    monsters[idx].obj_behavior = "summon";
                    // The sprite path is obj_name followed by " spawn" in the monsters content
                    // folder, so every monster that can be summoned needs such an asset for
                    // Content.Load.
                    monsters[idx].obj_sprite = this.Content.Load<Texture2D>(@"monsters\" + monsters[idx].obj_name + " spawn");
                    UpdateInGameMessage(gameTime, "Arise!", natare.obj_position, Color.White, 0.8f);

                    // The chosen tile is rewritten to '6', so later summons no longer see it as a
                    // '4' tile.
                    gameGrid[randX, randY] = '6';

                    // The summon is announced three ways: the "Arise!" text floats over Natare,
                    // then comes an on-screen message started with "High", then the ticker.
                    ticker = "Natare has summoned a " + monsters[idx].obj_name + "!";
                    DungeonDeeper.HUD.OnScreenMessage.StartMessage(ticker, "High");
                    UpdateTicker(gameTime, ticker);
                }
            }
        }
        #endregion

        #region Input Handlers
        /// <summary>
        /// Searching a book shelf first rewrites the tile directly above the hero to 'p'.
        /// random.Next(0, 3) + 1 then gives 1 to 3, so a scroll, a potion and a trap each have one
        /// chance in three, and every value has a case.
        /// </summary>
        private void InputBookShelf(GameTime gameTime)
        {
            gameGrid[(int)ourHero.obj_position.X, (int)ourHero.obj_position.Y - 1] = 'p';

            int rndTrap = random.Next(0, 3) + 1;
            switch (rndTrap)
            {
                case 1:
                    ticker = "You have found a scroll on the book shelf.";
                    DungeonDeeper.HUD.OnScreenMessage.StartMessage(ticker, "High");
                    UpdateTicker(gameTime, ticker);
                    // CreateTreasure places the item at the hero's own position. Type 3 goes with
                    // the scroll message here, and type 2 below goes with the potion message.
                    CreateTreasure(gameTime, ourHero.obj_position, 3);
                    break;
                case 2:
                    ticker = "You have found a potion on the book shelf.";
                    DungeonDeeper.HUD.OnScreenMessage.StartMessage(ticker, "High");
                    UpdateTicker(gameTime, ticker);
                    CreateTreasure(gameTime, ourHero.obj_position, 2);
                    break;
                case 3:
                    // The trap borrows the first dead entry of mapProjectile as a one-frame
                    // hitspot, and done stops any later dead entries from being used. If every
                    // projectile is alive, the trap does nothing beyond the tile change already
                    // made.
                    bool done = false;
                    foreach (Projectile prj in mapProjectile)
                    {
                        if (!done)
                        {
                            if (!prj.prj_alive)
                            {
                                done = true;
                                prj.prj_alive = true;
                                prj.prj_name = "hitspot";
                                prj.prj_position = ourHero.obj_position;
                                prj.prj_sprite = this.Content.Load<Texture2D>(@"gameobjects\hitspot");
                                prj.prj_direction = "";
                                prj.prj_currentframe = 0;
                                prj.prj_frameCount = 1;
                                prj.prj_interval = 250;
                                prj.prj_timer = 0;
                                ticker = "The book shelf was trapped!";
                                DungeonDeeper.HUD.OnScreenMessage.StartMessage(ticker, "High");
                                UpdateTicker(gameTime, ticker);

                                // The death note is set before the damage is dealt, so it already
                                // names the book shelf if this hit proves fatal.
                                lastScore.deathNote = ourHero.obj_name + " was killed by a book shelf on level " + level.ToString()
                                    + " with " + heroGold + " gold.";
                                // The 1 and 6 sit in the argument positions that InputProjectiles
                                // fills with prj_dieNum and prj_dieSides.
                                MagicHit(gameTime, ourHero, 1, 6, 0);
                                Sound.explode.Play(option.opt_soundVolume, 1.0f, 0f);
                            }
                        }
                    }
                    break;
            }
        }

        /// <summary>
        /// Searching an armor stand finds the 'C' tile around the hero and marks it 'c', then rolls
        /// 1 to 20. A roll of 1 to 10 (half the rolls) gives armor treasure, 11 to 19 gives one of
        /// five junk messages, and 20 animates the armor as a monster on the stand's tile.
        /// </summary>
        private void InputArmorStand(GameTime gameTime)
        {
            int randTrap;
            int randArmor;
            int x, y;
            Vector2 position = new Vector2(0, 0);

            // Scans the 3x3 block around the hero, hero tile included. If several 'C' tiles are
            // there, the last one in x-then-y order wins; with none, position stays (0,0). The ±1
            // offsets are read without bounds checks, so the hero must not stand on the outer edge
            // of the grid.
            for (x = -1; x <= 1; x++)
            {
                for (y = -1; y <= 1; y++)
                {
                    if (gameGrid[(int)ourHero.obj_position.X + x, (int)ourHero.obj_position.Y + y] == 'C')
                    {
                        position = new Vector2((int)ourHero.obj_position.X + x, (int)ourHero.obj_position.Y + y);
                    }
                }
            }

            // The tile is rewritten before the roll, whatever the outcome turns out to be.
            gameGrid[(int)position.X, (int)position.Y] = 'c';
            randTrap = random.Next(0, 20) + 1;

            if (randTrap <= 10)
            {
                ticker = "The armor appears to be in good usable condition.";
                DungeonDeeper.HUD.OnScreenMessage.StartMessage(ticker, "High");
                UpdateTicker(gameTime, ticker);
                // Type 5 goes with the usable-armor message.
                CreateTreasure(gameTime, ourHero.obj_position, 5);
            }

            if (randTrap > 10 && randTrap < 20)
            {
                // randArmor runs from 1 to 5 and every value has a case, so ticker is always
                // replaced before it is shown.
                randArmor = random.Next(0, 5) + 1;
                switch (randArmor)
                {
                    case 1:
                        ticker = "This armor looked better on the stand but its junk.";
                        break;
                    case 2:
                        ticker = "Spiders and slugs are using this armor as a home.";
                        break;
                    case 3:
                        ticker = "This armor is way to small for you to fit in.";
                        break;
                    case 4:
                        ticker = "Unless you grow a foot in the next few minutes, you'll never wear this.";
                        break;
                    case 5:
                        ticker = "This armor was pretty much dust 10 years ago.";
                        break;
                }

                UpdateTicker(gameTime, ticker);
                DungeonDeeper.HUD.OnScreenMessage.StartMessage(ticker, "High");
            }

            if (randTrap == 20)
            {
                // created stops the work after the first slot that is neither alive nor stoned.
                // The loop still runs to maxItemByType but skips the remaining slots.
                bool created = false;
                for (int i = 0; i < maxItemByType; i++)
                {
                    if (!monsters[i].obj_alive && !monsters[i].obj_stoned && !created)
                    {
                        // The armor monster goes on the stand's tile, not the hero's. Its sprite
                        // and four-frame animation are set after CreateMonster, so these are the
                        // values kept.
                        CreateMonster(gameTime, monsters[i], 0, 32);
                        monsters[i].obj_position = position;
                        created = true;
                        monsters[i].obj_special = "";
                        monsters[i].obj_sprite = this.Content.Load<Texture2D>(@"monsters\animated armor");
                        monsters[i].obj_frameCount = 4;
                        ticker = "The armor comes to life!";
                    }
                }

                // With every slot in use, a roll of 20 falls back to the plain no-value message.
                if (!created)
                {
                    ticker = "There seems to be nothing of value here.";
                }

                UpdateTicker(gameTime, ticker);
                DungeonDeeper.HUD.OnScreenMessage.StartMessage(ticker, "High");
            }
        }

        /// <summary>
        /// Advances one projectile by one update. Flying shots (anything but lightning, light,
        /// portal and banish) step one tile per elapsed interval, then test monsters, the hero,
        /// blocking tiles and range. A hit or miss sets prj_direction to "", which shows the hit or
        /// miss sprite for one interval and retires the shot on its next step. The other four stay
        /// in place and use prj_distance as a tick counter. A direction of "Pending" leaves the
        /// projectile untouched.
        /// </summary>
        private void InputProjectiles(GameTime gameTime, Projectile projectile)
        {
            #region Gorogt Dogs and Others That Are In Monster List.

            if (projectile.prj_direction != "Pending")
            {
                if (projectile.prj_name != "lightning" && projectile.prj_name != "light" && 
                    projectile.prj_name != "portal" && projectile.prj_name != "banish")
                {
                    // Example: with prj_interval 250, the timer must pass 250 ms of game time
                    // before the shot moves. The timer then restarts at zero, and any overshoot is
                    // dropped.
                    projectile.prj_timer += (float)gameTime.ElapsedGameTime.TotalMilliseconds;
                    if (projectile.prj_timer > projectile.prj_interval)
                    {
                        projectile.prj_timer = 0.0f;
                        // The frame index wraps to 0 when it reaches prj_frameCount, so frames run
                        // from 0 to frameCount - 1.
                        projectile.prj_currentframe = projectile.prj_currentframe + 1;
                        if (projectile.prj_currentframe == projectile.prj_frameCount)
                        {
                            projectile.prj_currentframe = 0;
                        }

                        switch (projectile.prj_direction)
                        {
                            case "Left":
                                projectile.prj_position.X = projectile.prj_position.X - 1;
                                projectile.prj_distance = projectile.prj_distance + 1;
                                break;
                            case "Right":
                                projectile.prj_position.X = projectile.prj_position.X + 1;
                                projectile.prj_distance = projectile.prj_distance + 1;
                                break;
                            case "Up":
                                projectile.prj_position.Y = projectile.prj_position.Y - 1;
                                projectile.prj_distance = projectile.prj_distance + 1;
                                break;
                            case "Down":
                                projectile.prj_position.Y = projectile.prj_position.Y + 1;
                                projectile.prj_distance = projectile.prj_distance + 1;
                                break;
                            // An empty direction means the previous step already resolved a hit or
                            // miss. This step retires the projectile and clears its name, range
                            // and dice fields.
                            case "":
                                projectile.prj_position = new Vector2(0, 0);
                                projectile.prj_distance = 0;
                                projectile.prj_range = 0;
                                projectile.prj_name = "";
                                projectile.prj_alive = false;
                                projectile.prj_dieNum = 0;
                                projectile.prj_dieSides = 0;
                                break;
                        }

                        // valid records that this step already resolved the shot, so the
                        // blocking-tile and range checks below do not report a second miss.
                        bool valid = false;
                        // Each alive monster on the projectile's tile is tested. The loop does not
                        // stop early, so several monsters sharing the tile would each be tested.
                        foreach (GameObjectInit monster in monsters)
                        {
                            if (monster.obj_position == projectile.prj_position && monster.obj_alive)
                            {
                                valid = true;
                                int attackneed;
                                // attackneed is a roll from 1 to 20. Fireball, Magic Missile and
                                // Tornado force it to 20, which passes the natural-20 test and
                                // always hits.
                                attackneed = random.Next(0, 20) + 1;
                                if (projectile.prj_name == "fireball" || projectile.prj_name == "Magic Missile" || 
                                    projectile.prj_name == "Tornado")
                                {
                                    attackneed = 20;
                                }

                                // A hit needs roll + hero strength + hero weapon hit modifier -
                                // monster strength - both armour values to come out above 10, or a
                                // roll of 20. Example: roll 12, hero strength 2, weapon +1,
                                // monster strength 3, armour 0 and 1 gives 12 + 3 - 3 - 1 = 11, a
                                // hit; a roll of 11 gives 10, a miss. The hero's stats are used
                                // here whatever prj_owner says.
                                if ((attackneed + (ourHero.obj_strength + ourHero.obj_Weapon.wpn_hitModifier) 
                                    - monster.obj_strength - monster.obj_Armour.arm_basemod 
                                    - monster.obj_Armour.arm_modifier > 10) || attackneed == 20)
                                {
                                    // A web deals no damage and only sets obj_entangled. Any other
                                    // shot switches to the hit sprite and passes prj_dieNum and
                                    // prj_dieSides to MagicHit.
                                    if (projectile.prj_name == "web")
                                    {
                                        monster.obj_entangled = true;
                                        if (projectile.prj_owner == "hero")
                                        {
                                            ticker = "You have entangled the " + monster.obj_name + ".";
                                        }
                                        else
                                        {
                                            ticker = projectile.prj_owner + " has entangled the " + monster.obj_name + ".";
                                        }
                                        UpdateTicker(gameTime, ticker);
                                        DungeonDeeper.HUD.OnScreenMessage.StartMessage(ticker, "High");
                                    }
                                    else
                                    {
                                        projectile.prj_sprite = this.Content.Load<Texture2D>(@"gameobjects\hitspot");
                                        MagicHit(gameTime, monster, projectile.prj_dieNum, projectile.prj_dieSides, 0);
                                    }
                                }
                                else
                                {
                                    projectile.prj_sprite = this.Content.Load<Texture2D>(@"gameobjects\miss_spot");
                                    if (projectile.prj_owner == "hero")
                                    {
                                        ticker = "You missed the " + monster.obj_name + ".";
                                    }
                                    else
                                    {
                                        ticker = projectile.prj_owner + " missed the " + monster.obj_name + ".";
                                    }
                                    UpdateTicker(gameTime, ticker);
                                }
                                // Setting the direction to empty ends the flight. The hit or miss
                                // sprite stays up for one more interval, held on a single frame by
                                // frameCount 1.
                                projectile.prj_direction = "";
                                projectile.prj_currentframe = 0;
                                projectile.prj_frameCount = 1;
                            }
                        }

                        // The hero is tested the same way, with the firer's stats taken from
                        // prj_attacker. This check runs even when a monster on the same tile has
                        // already resolved the shot.
                        if (ourHero.obj_position == projectile.prj_position && ourHero.obj_health > 0)
                        {
                            valid = true;
                            int attackneed;
                            attackneed = random.Next(0, 20) + 1;
                            if (projectile.prj_name == "fireball" || projectile.prj_name == "Magic Missile" || 
                                projectile.prj_name == "Tornado")
                            {
                                attackneed = 20;
                            }

                            GameObjectInit attacker = projectile.prj_attacker ?? ourHero;   // a shot loaded from a save does not say who fired it
                            if ((attackneed + (attacker.obj_strength + attacker.obj_Weapon.wpn_hitModifier) 
                                - ourHero.obj_strength - ourHero.obj_Armour.arm_basemod 
                                - ourHero.obj_Armour.arm_modifier > 10) || attackneed == 20)
                            {
                                if (projectile.prj_name == "web")
                                {
                                    ourHero.obj_entangled = true;
                                    ticker = "You have become entangled!";
                                    UpdateTicker(gameTime, ticker);
                                    DungeonDeeper.HUD.OnScreenMessage.StartMessage(ticker, "High");
                                }
                                else
                                {
                                    projectile.prj_sprite = this.Content.Load<Texture2D>(@"gameobjects\hitspot");
                                    MagicHit(gameTime, ourHero, projectile.prj_dieNum, projectile.prj_dieSides, 0);
                                    // The explicit health check makes obj_alive false whenever
                                    // health has dropped to 0 or below. The death record then
                                    // takes this projectile's name, the gold and the level.
                                    if (ourHero.obj_health <= 0)
                                    {
                                        ourHero.obj_alive = false;
                                    }
                                    if (!ourHero.obj_alive)
                                    {
                                        lastScore.deathNote = ourHero.obj_name + " was killed by a " + projectile.prj_name
                                            + " on level " + level.ToString() + " with " + heroGold + " gold.";
                                        lastScore.deathGold = heroGold;
                                        lastScore.deathLevel = level;
                                    }
                                }
                            }
                            else
                            {
                                projectile.prj_sprite = this.Content.Load<Texture2D>(@"gameobjects\miss_spot");
                                // The miss text uses the prj_owner string as is, so that string is
                                // what the player reads.
                                ticker = projectile.prj_owner + " missed.";
                                UpdateTicker(gameTime, ticker);
                            }
                            projectile.prj_direction = "";
                            projectile.prj_currentframe = 0;
                            projectile.prj_frameCount = 1;
                        }

                        // These tile codes stop a flying shot. It is reported as a miss only if
                        // the projectile is still alive and nothing on the tile was already
                        // resolved this step.
                        if (gameGrid[(int)projectile.prj_position.X, (int)projectile.prj_position.Y] == 'D' 
                            || gameGrid[(int)projectile.prj_position.X, (int)projectile.prj_position.Y] == 'd'
                            || gameGrid[(int)projectile.prj_position.X, (int)projectile.prj_position.Y] == '{' 
                            || gameGrid[(int)projectile.prj_position.X, (int)projectile.prj_position.Y] == '}'
                            || gameGrid[(int)projectile.prj_position.X, (int)projectile.prj_position.Y] == '[' 
                            || gameGrid[(int)projectile.prj_position.X, (int)projectile.prj_position.Y] == ']'
                            || gameGrid[(int)projectile.prj_position.X, (int)projectile.prj_position.Y] == 'R' 
                            || gameGrid[(int)projectile.prj_position.X, (int)projectile.prj_position.Y] == 'L'
                            || gameGrid[(int)projectile.prj_position.X, (int)projectile.prj_position.Y] == 'T' 
                            || gameGrid[(int)projectile.prj_position.X, (int)projectile.prj_position.Y] == 'B'
                            || gameGrid[(int)projectile.prj_position.X, (int)projectile.prj_position.Y] == 'u' 
                            || gameGrid[(int)projectile.prj_position.X, (int)projectile.prj_position.Y] == 'i'
                            || gameGrid[(int)projectile.prj_position.X, (int)projectile.prj_position.Y] == 'j' 
                            || gameGrid[(int)projectile.prj_position.X, (int)projectile.prj_position.Y] == 'k'
                            || gameGrid[(int)projectile.prj_position.X, (int)projectile.prj_position.Y] == 'o' 
                            || gameGrid[(int)projectile.prj_position.X, (int)projectile.prj_position.Y] == 'V')
                        {
                            if (projectile.prj_alive && !valid)
                            {
                                projectile.prj_sprite = this.Content.Load<Texture2D>(@"gameobjects\miss_spot");
                                projectile.prj_direction = "";
                                projectile.prj_currentframe = 0;
                                projectile.prj_frameCount = 1;
                                valid = true;
                                ticker = projectile.prj_owner + " missed.";
                                UpdateTicker(gameTime, ticker);
                            }
                        }

                        // Range is checked after the move. With prj_range 4, the shot reaches its
                        // fourth tile and is tested there, and only then misses if it hit nothing.
                        // This message reads "You missed." whoever fired.
                        if (projectile.prj_distance >= projectile.prj_range && projectile.prj_alive && !valid)
                        {
                            projectile.prj_sprite = this.Content.Load<Texture2D>(@"gameobjects\miss_spot");
                            projectile.prj_direction = "";
                            projectile.prj_currentframe = 0;
                            projectile.prj_frameCount = 1;
                            ticker = "You missed.";
                            UpdateTicker(gameTime, ticker);
                        }
                    }

                    // Runs on every call, whether or not the timer elapsed. Once this projectile
                    // is dead and monsterProjectile is set, monsterMove returns to 1 and the flag
                    // is cleared, so this happens only once.
                    if (!projectile.prj_alive && monsterProjectile)
                    {
                        monsterMove = 1;
                        monsterProjectile = false;
                    }
                }
                #endregion
                else
                {
                    // For the stationary effects, prj_distance counts elapsed intervals rather
                    // than tiles, and the position never changes.
                    projectile.prj_timer += (float)gameTime.ElapsedGameTime.TotalMilliseconds;
                    if (projectile.prj_timer > projectile.prj_interval)
                    {
                        projectile.prj_currentframe = projectile.prj_currentframe + 1;
                        if (projectile.prj_currentframe == projectile.prj_frameCount)
                        {
                            projectile.prj_currentframe = 0;
                        }
                        projectile.prj_distance = projectile.prj_distance + 1;
                        projectile.prj_timer = 0.0f;

                        // Every eighth tick, lightning hits each alive monster within one tile of
                        // the hero on both axes, diagonals included. It follows the hero's current
                        // position, not the projectile's.
                        if (projectile.prj_distance % 8 == 0 && projectile.prj_name == "lightning")
                        {
                            foreach (GameObjectInit monster in monsters)
                            {
                                int distX = Math.Abs((int)(ourHero.obj_position.X - monster.obj_position.X));
                                int distY = Math.Abs((int)(ourHero.obj_position.Y - monster.obj_position.Y));

                                if (distX <= 1 && distY <= 1 && monster.obj_alive)
                                {
                                    MagicHit(gameTime, monster, 1, 6, 1);
                                }
                            }
                        }

                        // Every fifth tick, a banish clears obj_alive on monsters[banishedMonster]
                        // and resets the index to the 99 marker, so it removes only one monster.
                        if (projectile.prj_distance % 5 == 0 && projectile.prj_name == "banish" && banishedMonster != 99)
                        {
                            monsters[banishedMonster].obj_alive = false;
                            banishedMonster = 99;
                        }

                        // && binds tighter than ||, so every effect ends at 16 ticks, while portal
                        // and banish end at 8. A banish removes its target at tick 5 and ends at
                        // 8. Lightning strikes at 8 and again at 16, because the strike check runs
                        // before this one.
                        if (projectile.prj_distance >= 16 || 
                            projectile.prj_distance >= 8 && (projectile.prj_name == "portal" || projectile.prj_name == "banish"))
                        {
                            projectile.prj_alive = false;
                            projectile.prj_currentframe = 0;
                            projectile.prj_distance = 0;
                            projectile.prj_dieSides = 0;
                            projectile.prj_dieNum = 0;
                            projectile.prj_name = "";
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Handles gold tiles and potion pickup. Gold is taken whenever the hero stands on a 'G'
        /// tile, which then becomes 'F'; potions also need grabIt. A potion joins an existing stack
        /// of its type with quantity above 0, otherwise fills the first of five slots whose
        /// ptn_alive is false, otherwise it is refused.
        /// </summary>
        private void PickUpTreasure(GameTime gameTime)
        {
            if (gameGrid[(int)ourHero.obj_position.X, (int)ourHero.obj_position.Y] == 'G')
            {
                int gold = 0;
                gameGrid[(int)ourHero.obj_position.X, (int)ourHero.obj_position.Y] = 'F';
                // For level L, gold is random.Next(4(L-1), 9 + 5(L-1)) + 1, and the upper bound is
                // exclusive. Level 1 gives Next(0, 9) + 1, that is 1 to 9; level 3 gives Next(8,
                // 19) + 1, that is 9 to 19.
                gold = random.Next(4 * (level - 1), 9 + (5 * (level - 1))) + 1;
                heroGold = heroGold + gold;
                ticker = ourHero.obj_name + " picked up " + gold.ToString() + " gold.";
                UpdateTicker(gameTime, ticker);
                UpdateInGameMessage(gameTime, "+" + gold.ToString(), ourHero.obj_position, Color.Gold, 1.0f);
                // The coin sound plays at half the configured volume.
                Sound.goldCoin.Play(option.opt_soundVolume / 2f, 0, 0);
            }

            bool couldNot;
            foreach (PotionInit potion in mapPotion)
            {
                if (potion.ptn_alive && potion.ptn_position == ourHero.obj_position && grabIt)
                {
                    // couldNot turns true as soon as the potion is stored, and a true value is
                    // what skips the later steps.
                    couldNot = false;
                    for (int i = 0; i < 5; i++)
                    {
                        // The quantity test skips slots of the right type that are empty. If the
                        // stacked slot is the ready item on page 1, the HUD's ready quantity goes
                        // up too, so the two counts agree.
                        if (invPotion[i].ptn_type == potion.ptn_type && invPotion[i].ptn_quantity > 0)
                        {
                            if (HUD_ReadyItem.readySlot == i && HUD_ReadyItem.readyPage == 1)
                            {
                                HUD_ReadyItem.readyQuantity++;
                            }
                            invPotion[i].ptn_quantity = invPotion[i].ptn_quantity + 1;
                            potion.ptn_alive = false;
                            potion.ptn_position = new Vector2(0, 0);
                            couldNot = true;
                            grabIt = false;
                            if (!potion.ptn_known)
                            {
                                ticker = "You picked up a " + potion.ptn_color + " potion.";
                            }
                            else
                            {
                                ticker = "You picked up a " + potion.ptn_description + " potion.";
                            }
                            UpdateTicker(gameTime, ticker);
                            DungeonDeeper.HUD.OnScreenMessage.StartMessage(ticker, "High");
                        }
                    }

                    // A free slot is filled only if no stack took the potion. The !couldNot test
                    // means at most one slot is filled, and the map potion is cleared so it leaves
                    // the floor.
                    for (int i = 0; i < 5; i++)
                    {
                        if (!invPotion[i].ptn_alive && !couldNot)
                        {
                            invPotion[i].ptn_color = potion.ptn_color;
                            invPotion[i].ptn_type = potion.ptn_type;
                            invPotion[i].ptn_description = potion.ptn_description;
                            invPotion[i].ptn_sprite = potion.ptn_sprite;
                            invPotion[i].ptn_known = potion.ptn_known;
                            invPotion[i].ptn_alive = true;
                            invPotion[i].ptn_quantity = 1;
                            potion.ptn_position = new Vector2(0, 0);
                            potion.ptn_alive = false;
                            grabIt = false;
                            couldNot = true;
                            if (!potion.ptn_known)
                            {
                                ticker = "You picked up a " + potion.ptn_color + " potion.";
                            }
                            else
                            {
                                ticker = "You picked up a " + potion.ptn_description + " potion.";
                            }
                            UpdateTicker(gameTime, ticker);
                            DungeonDeeper.HUD.OnScreenMessage.StartMessage(ticker, "High");
                        }
                    }

                    // Both outcomes clear grabIt, so one grab settles one potion, and other
                    // potions on the tile need another grab. Only a success sets monsterMove to 1
                    // and plays the grab sound.
                    if (!couldNot)
                    {
                        ticker = "You can't carry another potion.";
                        DungeonDeeper.HUD.OnScreenMessage.StartMessage(ticker, "High");
                        grabIt = false;
                        UpdateTicker(gameTime, ticker);
                        Sound.badMove.Play(option.opt_soundVolume, 0f, 0f);
                    }
                    else
                    {
                        monsterMove = 1;
                        Sound.potionGrab.Play(option.opt_soundVolume, 0f, 0f);
                    }
                }
            }
        }

        /// <summary>
        /// Scroll pickup follows the same stack-then-free-slot order as potions, with page 2 for
        /// the ready item. The scroll named "The Tale of Natare" is never stored. When playing as
        /// Natare it adds a charge to type-98 wand items; otherwise it brings up a story message
        /// for the current level.
        /// </summary>
        private void PickUpScroll(GameTime gameTime)
        {
            bool couldNot;

            foreach (ScrollInit scroll in mapScroll)
            {
                if (scroll.scr_alive && scroll.scr_position == ourHero.obj_position && grabIt)
                {
                    if (scroll.scr_name != "The Tale of Natare")
                    {
                        couldNot = false;
                        for (int i = 0; i < 5; i++)
                        {
                            if (invScroll[i].scr_type == scroll.scr_type && invScroll[i].scr_quantity > 0)
                            {
                                if (HUD_ReadyItem.readySlot == i && HUD_ReadyItem.readyPage == 2)
                                {
                                    HUD_ReadyItem.readyQuantity++;
                                }
                                invScroll[i].scr_quantity = invScroll[i].scr_quantity + 1;
                                scroll.scr_alive = false;
                                scroll.scr_position = new Vector2(0, 0);
                                couldNot = true;
                                grabIt = false;
                                if (!scroll.scr_known)
                                {
                                    ticker = "You picked up a scroll labeled '" + scroll.scr_description + "' .";
                                }
                                else
                                {
                                    ticker = "You picked up a " + scroll.scr_name + " scroll.";
                                }
                                DungeonDeeper.HUD.OnScreenMessage.StartMessage(ticker, "High");
                                UpdateTicker(gameTime, ticker);
                            }
                        }

                        // Free-slot fallback as for potions, with slots chosen by scr_alive.
                        for (int i = 0; i < 5; i++)
                        {
                            if (!invScroll[i].scr_alive && !couldNot)
                            {
                                invScroll[i].scr_type = scroll.scr_type;
                                invScroll[i].scr_sprite = scroll.scr_sprite;
                                invScroll[i].scr_description = scroll.scr_description;
                                invScroll[i].scr_name = scroll.scr_name;
                                invScroll[i].scr_known = scroll.scr_known;
                                invScroll[i].scr_alive = true;
                                invScroll[i].scr_quantity = 1;
                                scroll.scr_position = new Vector2(0, 0);
                                scroll.scr_alive = false;
                                grabIt = false;
                                couldNot = true;
                                if (!scroll.scr_known)
                                {
                                    ticker = "You picked up a scroll labeled '" + scroll.scr_description + "' .";
                                }
                                else
                                {
                                    ticker = "You picked up a " + scroll.scr_name + " scroll.";
                                }
                                DungeonDeeper.HUD.OnScreenMessage.StartMessage(ticker, "High");
                                UpdateTicker(gameTime, ticker);
                            }
                        }

                        // Failure and success both clear grabIt. Only a success sets monsterMove
                        // to 1.
                        if (!couldNot)
                        {
                            Sound.badMove.Play(option.opt_soundVolume, 0f, 0f);
                            grabIt = false;
                            ticker = "You can not carry another scroll.";
                            DungeonDeeper.HUD.OnScreenMessage.StartMessage(ticker, "High");
                            UpdateTicker(gameTime, ticker);
                        }
                        else
                        {
                            monsterMove = 1;
                            Sound.scrollGrab.Play(option.opt_soundVolume, 0f, 0f);
                        }
                    }
                    else if (option.opt_playasNatare)
                    {
                        // Playing as Natare, the tale scroll is consumed and each alive inventory
                        // wand of type 98 gains one charge. The loop does not stop, so several
                        // such wands would each gain one. The HUD quantity goes up only when the
                        // ready item on page 4 is of that type.
                        scroll.scr_alive = false;
                        scroll.scr_position = new Vector2(0, 0);
                        scroll.scr_known = true;
                        for (int i = 0; i < 5; i++)
                        {
                            if (invWand[i].wnd_alive && invWand[i].wnd_type == 98)
                            {
                                invWand[i].wnd_charges = invWand[i].wnd_charges + 1;
                                ticker = "You have found a page to your book of healing.";
                                DungeonDeeper.HUD.OnScreenMessage.StartMessage(ticker, "High");
                                if (invWand[HUD_ReadyItem.readySlot].wnd_type == 98 && HUD_ReadyItem.readyPage == 4)
                                {
                                    HUD_ReadyItem.readyQuantity++;
                                }
                                UpdateTicker(gameTime, ticker);
                                monsterMove = 1;
                            }
                        }
                    }
                    else
                    {
                        scroll.scr_alive = false;
                        scroll.scr_position = new Vector2(0, 0);
                        showStoryScroll = true;
                        scroll.scr_known = true;
                        ticker = "You have found a message.";
                        UpdateTicker(gameTime, ticker);
                        monsterMove = 1;
						// Story.DAT holds one line per level. The loop reads level lines and keeps
						// the last, so on level 3 showStoryString is the third line. ReadLine
						// returns null past the end of the file, which would leave showStoryString
						// null.
						string path = String.Format("Content/GameContent/Story.DAT");
						using (StreamReader objReader = new StreamReader(path))
						{
                            for (int i = 0; i < level; i++)
                            {
                                String sLine;
                                sLine = objReader.ReadLine();
                                showStoryString = sLine;
                            }
						}
                    }
                }
            }
        }

        /// <summary>
        /// Rings never stack. Each takes the first of five slots whose rng_alive is false, copying
        /// type, sprite, both texts, known state and cursed state. The map ring's cursed flag is
        /// cleared after the copy, so the curse stays only on the inventory slot.
        /// </summary>
        private void PickUpRing(GameTime gameTime)
        {
            bool couldNot;

            foreach (RingInit ring in mapRing)
            {
                if (ring.rng_alive && ring.rng_position == ourHero.obj_position && grabIt)
                {
                    couldNot = false;

                    for (int i = 0; i < 5; i++)
                    {
                        if (!invRing[i].rng_alive && !couldNot)
                        {
                            invRing[i].rng_type = ring.rng_type;
                            invRing[i].rng_sprite = ring.rng_sprite;
                            invRing[i].rng_description = ring.rng_description;
                            invRing[i].rng_name = ring.rng_name;
                            invRing[i].rng_known = ring.rng_known;
                            invRing[i].rng_cursed = ring.rng_cursed;
                            invRing[i].rng_alive = true;
                            ring.rng_position = new Vector2(0, 0);
                            ring.rng_alive = false;
                            ring.rng_cursed = false;
                            grabIt = false;
                            couldNot = true;
                            if (!ring.rng_known)
                            {
                                ticker = "You picked up a " + ring.rng_description + ".";
                            }
                            else
                            {
                                ticker = "You picked up a " + ring.rng_name + ".";
                            }
                            UpdateTicker(gameTime, ticker);
                            DungeonDeeper.HUD.OnScreenMessage.StartMessage(ticker, "High");
                        }
                    }

                    // A refused ring updates only the ticker, with no on-screen message.
                    if (!couldNot)
                    {
                        ticker = "You can't carry another ring.";
                        grabIt = false;
                        UpdateTicker(gameTime, ticker);
                        Sound.badMove.Play(option.opt_soundVolume, 0f, 0f);
                    }
                    else
                    {
                        Sound.ringGrab.Play(option.opt_soundVolume, 0f, 0f);
                        monsterMove = 1;
                    }
                }
            }
        }

        /// <summary>
        /// Wands never stack either. The first free slot of five gets the wand's charges, animation
        /// timer, interval and frames along with its identity, so a picked-up wand keeps its
        /// remaining charges and animation state.
        /// </summary>
        private void PickUpWand(GameTime gameTime)
        {
            bool couldNot;
            foreach (WandInit wand in mapWand)
            {
                if (wand.wnd_alive && wand.wnd_position == ourHero.obj_position && grabIt)
                {
                    couldNot = false;

                    for (int i = 0; i < 5; i++)
                    {
                        if (!invWand[i].wnd_alive && !couldNot)
                        {
                            invWand[i].wnd_type = wand.wnd_type;
                            invWand[i].wnd_sprite = wand.wnd_sprite;
                            invWand[i].wnd_description = wand.wnd_description;
                            invWand[i].wnd_name = wand.wnd_name;
                            invWand[i].wnd_known = wand.wnd_known;
                            invWand[i].wnd_charges = wand.wnd_charges;
                            invWand[i].wnd_timer = wand.wnd_timer;
                            invWand[i].wnd_interval = wand.wnd_interval;
                            invWand[i].wnd_currentframe = wand.wnd_currentframe;
                            invWand[i].wnd_frameCount = wand.wnd_frameCount;
                            invWand[i].wnd_alive = true;
                            wand.wnd_position = new Vector2(0, 0);
                            wand.wnd_alive = false;
                            grabIt = false;
                            couldNot = true;
                            if (!wand.wnd_known)
                            {
                                ticker = "You picked up a " + wand.wnd_description + ".";
                            }
                            else
                            {
                                ticker = "You picked up a " + wand.wnd_name + ".";
                            }
                            UpdateTicker(gameTime, ticker);
                            DungeonDeeper.HUD.OnScreenMessage.StartMessage(ticker, "High");
                        }
                    }

                    // A refusal clears grabIt and plays the bad-move sound, while a success sets
                    // monsterMove to 1.
                    if (!couldNot)
                    {
                        ticker = "You can't carry another magic item.";
                        grabIt = false;
                        DungeonDeeper.HUD.OnScreenMessage.StartMessage(ticker, "High");
                        UpdateTicker(gameTime, ticker);
                        Sound.badMove.Play(option.opt_soundVolume, 0f, 0f);
                    }
                    else
                    {
                        monsterMove = 1;
                        Sound.wandGrab.Play(option.opt_soundVolume, 0f, 0f);
                    }
                }
            }
        }
        #endregion
    }
}
