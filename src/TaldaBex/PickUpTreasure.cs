/*
 * Handles what happens when the hero meets things in the dungeon: a lich summoning monsters near
 * the hero, searching a book shelf, drinking from the fountain opened through InputArmorStand,
 * moving projectiles and settling their hits, and picking up gold, potions, scrolls and rings. All
 * methods are static members of the partial Deeper class and share its static state: the char grid
 * gameGrid, ourHero, the monsters array, the mapProjectile pool, the map item and inventory
 * arrays, the random generator and the ticker string. Player messages go through UpdateTicker and
 * OnScreenMessage. Grid cells are rewritten in place to mark spent furniture or collected gold.
 * Projectiles are pooled by prj_alive: InputBookShelf arms a free entry, and InputProjectiles,
 * given one projectile per call, moves it and frees it again. Pickups need grabIt to be true,
 * clear it after one item, and set monsterMove to 1 on success.
 */
#region // Available Namespaces

using System;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using TaldaBex.HUD;
using System.IO;

#endregion

namespace TaldaBex
{
    // The main game - XNA handles additional game initializations in Deeper.cs
    public partial class Deeper : Microsoft.Xna.Framework.Game
    {
        /// <summary>
        /// Makes two to five summon attempts for the given lich, because random.Next(0, 4) yields 0
        /// to 3 and 2 is added. Each attempt goes ahead only when the hero is close and a 1-in-5
        /// roll succeeds. A successful attempt revives a free monster slot as one of three monster
        /// types on a tile holding '2' near the lich. The monster is woken, given the "summon"
        /// behaviour and its spawn sprite, and announced.
        /// </summary>
        public static void LichSummon(GameTime gameTime, GameObjectInit lich)
        {
            // Variables
            int summonAmount = random.Next(0, 4) + 2;
            for (int index = 0; index < summonAmount; index++)
            {
                // Both axis distances must be under 8, so the trigger area is a 15 by 15 square
                // centred on the lich. A hero outside it never sees a summon, however many
                // attempts are rolled.
                int distanceToHeroX = (int)Math.Abs(ourHero.obj_position.X - lich.obj_position.X);
                int distanceToHeroY = (int)Math.Abs(ourHero.obj_position.Y - lich.obj_position.Y);

                // If hero is in the vicinity and summon is "lucky" summon a monster
                if (distanceToHeroX < 8 && distanceToHeroY < 8 && random.Next(0,5) == 1)
                {
                    // Determines if the monstersummon was successful
                    bool monsterSummon = false;

                    // The chosen tile is kept outside the search loop because it is needed after
                    // the loop to place the monster.
                    int summonX = 0;
                    int summonY = 0;

                    // Sets the monster slot that Lich will summon to unused
                    int monsterSlot = 99;

                    // Summon counter
                    int whileCount = 0;

                    // The scan keeps overwriting monsterSlot, so the last slot that is neither
                    // alive nor stoned wins. The value stays at 99 only when no slot qualifies,
                    // and the monsterSlot < 99 test below then blocks the summon. Stoned monsters
                    // count as taken even when not alive.
                    for (int iter = 0; iter < maxItemByType; iter++)
                    {
                        if (monsters[iter].obj_alive == false && monsters[iter].obj_stoned == false)
                            monsterSlot = iter;
                    }
                    // Find a random place that a monster can be placed (in a 10x10 square) around the lich
                    while (monsterSummon == false)
                    {
                        // whileCount bounds the search. After 50 draws the failsafe below ends the
                        // loop whether or not a usable tile was found.
                        whileCount++;

                        // random.Next(0, 10) - 5 gives an offset of -5 to +4, so the square is 10
                        // tiles wide and sits one tile off-centre toward lower X. Example: a lich
                        // at X = 3 with a draw of 0 gives -2, which the clamp below raises to 0.
                        summonX = (int)lich.obj_position.X + random.Next(0, 10) - 5;
                        // Clamping to 0 .. mapWidth - 1 keeps the gameGrid index in range. Near a
                        // map edge many draws collapse onto the edge column, which only costs
                        // extra draws.
                        summonX = (int)Math.Min(Deeper.mapWidth - 1, summonX);
                        summonX = (int)Math.Max(0, summonX);

                        // Same offset and clamp on the Y axis, bounded by mapHeight.
                        summonY = (int)lich.obj_position.Y + random.Next(0, 10) - 5;
                        summonY = (int)Math.Min(Deeper.mapHeight - 1, summonY);
                        summonY = (int)Math.Max(0, summonY);

                        // Only cells holding '2' are candidates. Any other character leaves
                        // monsterSummon false, so another point is drawn.
                        if (gameGrid[summonX, summonY] == '2')
                        {
                            // Makes sure monster can fit on said square
                            monsterSummon = true;
                            // A '2' cell is still refused if it is the lich's own tile or the
                            // hero's tile.
                            if (lich.obj_position == new Vector2(summonX, summonY) || ourHero.obj_position == new Vector2(summonX, summonY))
                                monsterSummon = false;
                            // Every entry in monsters is compared, dead ones included, so a tile
                            // that matches any stored monster position is refused.
                            foreach (GameObjectInit monster in monsters)
                            {
                                if (monster.obj_position == new Vector2(summonX, summonY))
                                    monsterSummon = false;
                            }
                        }
                        // Failsafe
                        if (whileCount >= 50 && monsterSummon == false)
                        {
                            // Setting the flag here only breaks the loop. The whileCount < 50 test
                            // below is what stops a monster being placed on a tile that failed the
                            // checks.
                            monsterSummon = true;
                        }
                    }
                    // The summon needs both a search that ended before the 50th draw and a free
                    // slot found by the scan above.
                    if (whileCount < 50 && monsterSlot < 99)
                    {
                        // The 0 to 2 draw is replaced by one of three type codes, which
                        // CreateMonster receives as its last argument; the switch covers every
                        // value the draw can give.
                        int summonedMonster = random.Next(0, 3);
                        switch (summonedMonster)
                        {
                            case 0:
                                {
                                    summonedMonster = 12;
                                    break;
                                }
                            case 1:
                                {
                                    summonedMonster = 18;
                                    break;
                                }
                            case 2:
                                {
                                    summonedMonster = 29;
                                    break;
                                }
                        }
                        // Create monster
                        Deeper.CreateMonster(gameTime, Deeper.monsters[monsterSlot], 0, summonedMonster);
                        // Set monster position
                        Deeper.monsters[monsterSlot].obj_position = new Vector2(summonX, summonY);
                        // Wake up monster
                        Deeper.monsters[monsterSlot].obj_awake = true;
                        // Set behavior for a happy monster
                        Deeper.monsters[monsterSlot].obj_behavior = "summon";
                        // Summon will have summoning graphic
                        Deeper.monsters[monsterSlot].obj_sprite =
                            content.Load<Texture2D>(@"monsters\" + Deeper.monsters[monsterSlot].obj_name + " spawn");
                        // Display message
                        UpdateInGameMessage(gameTime, "Live!", lich.obj_position, Color.White, 0.8f);
                        // Set this square in the matrix to empty.
                        gameGrid[summonX, summonY] = 'F';
                        
                        // Update Chat Window
                        ticker = "The Lich has summoned a " + monsters[monsterSlot].obj_name + "!";
                        // The same announcement is sent both to the high-priority on-screen
                        // message and to the ticker history.
                        OnScreenMessage.StartMessage(ticker, "High");
                        UpdateTicker(gameTime, ticker);
                    }
                }
            }
        }

        /// <summary>
        /// Settles a search of the shelf above the hero. The outcome table depends on the dungeon
        /// level: levels 2 to 11 give juice or a trap, and every other level gives a scroll, a
        /// potion or a trap. Found items are placed with CreateTreasure at the hero's position, not
        /// on the shelf cell.
        /// </summary>
        public static void InputBookShelf(GameTime gameTime)
        {
            // Y - 1 is the tile directly above the hero, and it is not checked before it is
            // written. It becomes 'p' before the outcome is rolled, so every outcome uses up the
            // shelf.
            gameGrid[(int)ourHero.obj_position.X, (int)ourHero.obj_position.Y - 1] = 'p';

            // random.Next(0, 3) + 1 gives 1, 2 or 3 with equal odds.
            int hasBook = random.Next(0, 3) + 1;

            // Levels 2 to 11 inclusive use the wine-rack table: a roll of 1 or 2 (two chances in
            // three) gives juice, and a roll of 3 springs the trap.
            if(level >= 2 && level <=11)
            {
                if (hasBook < 3)
                {
                    ticker = "You have found a bottle of juice on the wine rack.";
                    OnScreenMessage.StartMessage(ticker, "High");
                    UpdateTicker(gameTime, ticker);
                    // Treasure type 9 is the juice outcome and is given the hero's position, so it
                    // lands on the tile the hero is standing on.
                    CreateTreasure(gameTime, ourHero.obj_position, 9);
                }
                else
                {
                    // The trap borrows the first free entry in mapProjectile, and readyProj stops
                    // later free entries from being armed as well. If every entry is alive, the
                    // trap does nothing: no message, no death note and no damage.
                    bool readyProj = false;
                    foreach (Projectile proj in mapProjectile)
                    {
                        if (readyProj == false)
                        {
                            if (proj.prj_alive == false)
                            {
                                #region //Projectile being made ready
                                readyProj = true;
                                proj.prj_alive = true;
                                proj.prj_name = "hitspot";
                                // The hitspot sits on the hero with an empty direction and a
                                // single frame. InputProjectiles therefore shows it for one 250 ms
                                // interval and then clears it through its empty-direction branch.
                                proj.prj_position = ourHero.obj_position;
                                proj.prj_sprite = content.Load<Texture2D>(@"gameobjects\hitspot");
                                proj.prj_direction = "";
                                proj.prj_currentframe = 0;
                                proj.prj_frameCount = 1;
                                proj.prj_interval = 250f;
                                proj.prj_timer = 0f;
                                ticker = "The book shelf was trapped!";
                                OnScreenMessage.StartMessage(ticker, "High");
                                UpdateTicker(gameTime, ticker);
                                // The death note is written before MagicHit runs, so it is already
                                // in place if this hit kills the hero.
                                lastScore.deathNote = ourHero.obj_name + " was killed by a book shelf on level "
                                    + level.ToString() + " with " + heroGold + " gold.";
                                #endregion
                                // MagicHit takes, in these argument positions, what
                                // InputProjectiles fills from prj_dieNum and prj_dieSides. The
                                // trap therefore rolls 1 die of 6 sides, with 0 as the final
                                // argument.
                                MagicHit(gameTime, Deeper.ourHero, 1, 6, 0);
                                Sound.explode.Play(option.opt_soundVolume, 1f, 0f);
                            }
                        }
                    }
                }
            }
            else
            {
                // Outside levels 2 to 11 the roll maps straight to the outcome: 1 gives a scroll
                // (treasure type 3), 2 gives a potion (type 2), and 3 springs the trap.
                switch (hasBook)
                {
                    case 1:
                        {
                            ticker = "You have found a scroll on the book shelf.";
                            OnScreenMessage.StartMessage(ticker, "High");
                            UpdateTicker(gameTime, ticker);
                            CreateTreasure(gameTime, ourHero.obj_position, 3);
                            break;
                        }
                    case 2:
                        {
                            ticker = "You have found a potion on the book shelf.";
                            OnScreenMessage.StartMessage(ticker, "High");
                            UpdateTicker(gameTime, ticker);
                            CreateTreasure(gameTime, ourHero.obj_position, 2);
                            break;
                        }
                    case 3:
                        {
                            // This trap block is identical to the one in the wine-rack branch,
                            // including the pool search, the death note and the damage roll.
                            bool readyProj = false;
                            foreach (Projectile proj in mapProjectile)
                            {
                                if (readyProj == false)
                                {
                                    if (proj.prj_alive == false)
                                    {
                                        #region //Projectile being made ready
                                        readyProj = true;
                                        proj.prj_alive = true;
                                        proj.prj_name = "hitspot";
                                        proj.prj_position = ourHero.obj_position;
                                        proj.prj_sprite = content.Load<Texture2D>(@"gameobjects\hitspot");
                                        proj.prj_direction = "";
                                        proj.prj_currentframe = 0;
                                        proj.prj_frameCount = 1;
                                        proj.prj_interval = 250f;
                                        proj.prj_timer = 0f;
                                        ticker = "The book shelf was trapped!";
                                        OnScreenMessage.StartMessage(ticker, "High");
                                        UpdateTicker(gameTime, ticker);
                                        lastScore.deathNote = ourHero.obj_name + " was killed by a book shelf on level "
                                            + level.ToString() + " with " + heroGold + " gold.";
                                        #endregion
                                        MagicHit(gameTime, Deeper.ourHero, 1, 6, 0);
                                        Sound.explode.Play(option.opt_soundVolume, 1f, 0f);
                                    }
                                }
                            }
                            break;
                        }
                }
            }
        }

        /// <summary>
        /// Finds a 'C' cell next to the hero and turns it into 'c', then rolls fountainMood from 1
        /// to 5. The five outcomes are healing, poison, +1 strength, a poison cure or plain water.
        /// A mood that would have no effect on the hero's current state falls back to plain water.
        /// </summary>
        public static void InputArmorStand(GameTime gameTime)
        {
            // armorStand defaults to (0, 0). If no adjacent cell holds 'C', cell (0, 0) is the one
            // rewritten to 'c'.
            Vector2 armorStand = new Vector2(0, 0);

            // Change armor stand to empty
            for (int x = -1; x <= 1; x++)
            {
                for (int y = -1; y <= 1; y++)
                {
                    // Together the two loops cover the 3 by 3 block centred on the hero, the
                    // hero's own tile included. When several cells hold 'C', the last one in
                    // x-then-y order is kept.
                    if (gameGrid[(int)ourHero.obj_position.X + x, (int)ourHero.obj_position.Y + y] == 'C')
                    {
                        armorStand = new Vector2((int)ourHero.obj_position.X + x, (int)ourHero.obj_position.Y + y);
                    }
                }
            }
            gameGrid[(int)armorStand.X, (int)armorStand.Y] = 'c';

            // random.Next(0, 5) + 1 gives 1 to 5 with equal odds. Each mood block below may set
            // fountainMood to 5, and because the blocks are separate ifs in rising order, that
            // hands control to the plain-water block at the end.
            int fountainMood = random.Next(0, 5) + 1;

            if (fountainMood == 1)
            {
                // Healing
                if (ourHero.obj_health < maxHitPoints)
                {
                    int healing = 0;
                    // One roll per hero level, each random.Next(1, 6) + 1 giving 2 to 6. A level 3
                    // hero therefore heals 6 to 18 before the cap.
                    for (int hitSum = 0; hitSum < heroLevel; hitSum++)
                    {
                        healing = healing + random.Next(1, 6) + 1;
                    }
                    // The cap stops health going past maxHitPoints. Example: rolls totalling 13
                    // with health at 20 of 25 give a healing of 5, and the capped figure is what
                    // the messages show.
                    healing = (int)MathHelper.Min(healing, (maxHitPoints - ourHero.obj_health));
                    ticker = "The fountain healed " + healing.ToString() + " hit points.";
                    UpdateInGameMessage(gameTime, "+" + healing.ToString(),
                        ourHero.obj_position, Color.LightGreen, 1.0f);
                    OnScreenMessage.StartMessage(ticker, "High");
                    UpdateTicker(gameTime, ticker);
                    ourHero.obj_health = ourHero.obj_health + healing;
                    Sound.gulping.Play(option.opt_soundVolume, 0f, 0f);
                }
                else
                    fountainMood = 5;
            }
            if (fountainMood == 2)
            {
                // Poison
                if (ourHero.obj_poisoned == false)
                {
                    // Poison applies only to a hero who is not already poisoned; otherwise the
                    // roll becomes plain water.
                    ticker = "The fountain was poisoned!";
                    UpdateTicker(gameTime, ticker);
                    // The single point of damage can take health to 0 or below. The check further
                    // down records that as a poison death.
                    ourHero.obj_health -= 1;
                    // ticker is overwritten before OnScreenMessage is called. The on-screen
                    // message therefore shows only the damage line, while the ticker receives both
                    // lines.
                    ticker = "Poison does 1 HP of damage.";
                    OnScreenMessage.StartMessage(ticker, "High");
                    Sound.choking.Play(option.opt_soundVolume / 2f, 0f, 0f);
                    UpdateTicker(gameTime, ticker);
                    ourHero.obj_poisoned = true;
                    // InvStatus is changed to "Down" only when it is not "Closed".
                    if (HUD.HUD_Inventory.InvStatus != "Closed")
                        HUD.HUD_Inventory.InvStatus = "Down";
                    // Only the lastScore death fields are filled in here. The hero's obj_alive
                    // flag is not touched in this method.
                    if (ourHero.obj_health <= 0)
                    {
                        lastScore.deathNote = ourHero.obj_name +
                                        " died from poison on level " + level.ToString() +
                                        " with " + heroGold + " gold.";
                        Deeper.lastScore.deathGold = Deeper.heroGold;
                        Deeper.lastScore.deathLevel = Deeper.level;
                        if (HUD.HUD_Inventory.InvStatus != "Closed")
                            HUD.HUD_Inventory.InvStatus = "Down";
                    }
                }
                else
                    fountainMood = 5;
            }
            // Strength rises by one only while it is below maxStrength, so it can reach
            // maxStrength but never pass it here.
            if (fountainMood == 3)
            {
                // Strength Enhance
                if (ourHero.obj_strength < maxStrength)
                {
                    ticker = "You no longer feel so weak.";
                    UpdateTicker(gameTime, ticker);
                    OnScreenMessage.StartMessage(ticker, "High");
                    ourHero.obj_strength = ourHero.obj_strength + 1;
                    Sound.gulping.Play(option.opt_soundVolume, 0f, 0f);
                }
                else
                    fountainMood = 5;
            }
            // The cure applies only to a poisoned hero. For an unpoisoned one the roll becomes
            // plain water.
            if (fountainMood == 4)
            {
                // Remove poison
                if (ourHero.obj_poisoned == true)
                {
                    ticker = "The fountain cured your poison.";
                    UpdateTicker(gameTime, ticker);
                    OnScreenMessage.StartMessage(ticker, "High");
                    ourHero.obj_poisoned = false;
                    Sound.gulping.Play(option.opt_soundVolume, 0f, 0f);
                }
                else
                    fountainMood = 5;
            }
            // Reached either from a direct roll of 5 or from any of the fallbacks above. It only
            // reports and changes no stats.
            if (fountainMood == 5)
            {
                // Normal water
                ticker = "The water is refreshing, but does nothing special.";
                UpdateTicker(gameTime, ticker);
                OnScreenMessage.StartMessage(ticker, "High");
            }
        }

        /// <summary>
        /// Advances one projectile by one timer step and settles what it runs into. Any projectile
        /// not named lightning, light, portal, banish or prize moves one tile per prj_interval
        /// milliseconds. After each move it is checked against monsters, the hero, a set of
        /// blocking grid characters and its range. The five named ones stay put and instead count
        /// timer ticks in prj_distance until they expire. A finished projectile goes back to the
        /// pool when prj_alive is cleared.
        /// </summary>
        public static void InputProjectiles(GameTime gameTime, Projectile projectile)
        {

            // A "Pending" direction holds the projectile completely still: its timer, frame and
            // position do not change while the direction keeps that value.
            if (projectile.prj_direction != "Pending")
            {
                if (projectile.prj_name != "lightning" && projectile.prj_name != "light" && projectile.prj_name != "portal"
                    && projectile.prj_name != "banish" && projectile.prj_name != "prize")
                {
                    // Elapsed milliseconds build up until they pass prj_interval, and only then
                    // does the projectile step. Its speed therefore follows prj_interval, not the
                    // frame rate.
                    projectile.prj_timer += (float)gameTime.ElapsedGameTime.TotalMilliseconds;

                    if (projectile.prj_timer > projectile.prj_interval)
                    {
                        // The timer is reset to 0 rather than reduced by the interval, so any time
                        // past the interval is dropped.
                        projectile.prj_timer = 0f;
                        projectile.prj_currentframe = projectile.prj_currentframe + 1;

                        // The animation frame wraps back to 0 when it reaches prj_frameCount.
                        if (projectile.prj_currentframe == projectile.prj_frameCount)
                        {
                            projectile.prj_currentframe = 0;
                        }

                        // Each direction moves exactly one tile on one axis and adds one to
                        // prj_distance, which the range test below compares with prj_range.
                        switch (projectile.prj_direction)
                        {
                            case "Left":
                                {
                                    projectile.prj_position.X = projectile.prj_position.X - 1;
                                    projectile.prj_distance = projectile.prj_distance + 1;
                                    break;
                                }
                            case "Right":
                                {
                                    projectile.prj_position.X = projectile.prj_position.X + 1;
                                    projectile.prj_distance = projectile.prj_distance + 1;
                                    break;
                                }
                            case "Up":
                                {
                                    projectile.prj_position.Y = projectile.prj_position.Y - 1;
                                    projectile.prj_distance = projectile.prj_distance + 1;
                                    break;
                                }
                            case "Down":
                                {
                                    projectile.prj_position.Y = projectile.prj_position.Y + 1;
                                    projectile.prj_distance = projectile.prj_distance + 1;
                                    break;
                                }
                            // An empty direction marks a projectile that has already hit or
                            // missed. On its next step its fields are reset and prj_alive is
                            // cleared, which returns the entry to the pool.
                            case "":
                                {
                                    #region //Projectile Cleanup
                                    projectile.prj_position = new Vector2(0f, 0f);
                                    projectile.prj_distance = 0;
                                    projectile.prj_range = 0;
                                    projectile.prj_name = "";
                                    projectile.prj_alive = false;
                                    projectile.prj_dieNum = 0;
                                    projectile.prj_dieSides = 0;
                                    #endregion
                                    break;
                                }
                        }

                        #region Monster Hit Detection
                        // hit records whether something was struck on this step, so the
                        // blocking-cell and range tests below do not report a second miss.
                        bool hit = false;
                        foreach (GameObjectInit monster in monsters)
                        {
                            // Only living monsters on the projectile's new tile are tested.
                            // Several monsters sharing the tile would each be rolled against in
                            // turn.
                            if (monster.obj_position == projectile.prj_position && monster.obj_alive == true)
                            {
                                hit = true;
                                // hitRoll is a d20 roll from 1 to 20.
                                int hitRoll = random.Next(0, 20) + 1;

                                // Fireball, Magic Missile and Tornado force a 20, so they always
                                // hit.
                                if (projectile.prj_name == "fireball" || projectile.prj_name == "Magic Missile" || projectile.prj_name == "Tornado")
                                    hitRoll = 20;

                                // The attacking side always uses ourHero's strength and weapon
                                // modifier, whoever fired. Example: roll 8, hero strength 3,
                                // weapon +1, monster strength 2, armour 0 and 0 gives 8 + 4 - 2 =
                                // 10. That is not above 10, so it misses; a natural 20 always
                                // hits.
                                if ((hitRoll + (Deeper.ourHero.obj_strength
                                    + Deeper.ourHero.obj_Weapon.wpn_hitModifier)
                                    - monster.obj_strength - monster.obj_Armour.arm_basemod
                                    - monster.obj_Armour.arm_modifier > 10) || hitRoll == 20)
                                {
                                    // A web entangles the monster instead of dealing damage, and
                                    // its sprite is left unchanged.
                                    if (projectile.prj_name == "web")
                                    {
                                        monster.obj_entangled = true;
                                        if (projectile.prj_owner == "hero")
                                            ticker = "You have entangled the " + monster.obj_name + ".";
                                        else
                                            ticker = projectile.prj_owner + " has entangled the " + monster.obj_name + ".";
                                        UpdateTicker(gameTime, ticker);
                                        OnScreenMessage.StartMessage(ticker, "High");
                                    }
                                    else
                                    {
                                        projectile.prj_sprite = content.Load<Texture2D>(@"gameobjects\hitspot");
                                        // The damage dice come from the projectile's own
                                        // prj_dieNum and prj_dieSides.
                                        MagicHit(gameTime, monster, projectile.prj_dieNum,
                                            projectile.prj_dieSides, 0);
                                    }
                                }
                                else
                                {
                                    projectile.prj_sprite = content.Load<Texture2D>(@"gameobjects\miss_spot");
                                    if (projectile.prj_owner == "hero")
                                        ticker = "You missed the " + monster.obj_name + ".";
                                    else
                                        ticker = projectile.prj_owner + " missed the " + monster.obj_name + ".";
                                    UpdateTicker(gameTime, ticker);
                                }

                                // Hit or miss, the projectile stops here. The empty direction and
                                // single frame send the next step into the cleanup branch, so the
                                // hit or miss sprite stays visible for one interval.
                                projectile.prj_direction = "";
                                projectile.prj_currentframe = 0;
                                projectile.prj_frameCount = 1;
                            }
                        }
                        #endregion

                        #region Hero Hit Detection
                        // The hero is tested against the same moved position, and only while
                        // health is above 0.
                        if (ourHero.obj_position == projectile.prj_position && ourHero.obj_health > 0)
                        {
                            // With the deflect special, one time in four the projectile turns to a
                            // random direction and keeps flying. hit stays false and the
                            // projectile is not stopped, so the blocking-cell and range tests
                            // still apply to it this step.
                            if (ourHero.obj_special == "deflect" && random.Next(0, 4) == 0)
                            {
                                OnScreenMessage.StartMessage("Your amulet deflected the " + projectile.prj_name + "!", "High");
                                // random.Next(0, 4) + 1 gives 1 to 4, mapped to left, right, up
                                // and down.
                                switch (random.Next(0, 4) + 1)
                                {
                                    case 1:
                                        {
                                            projectile.prj_direction = "Left";
                                            break;
                                        }
                                    case 2:
                                        {
                                            projectile.prj_direction = "Right";
                                            break;
                                        }
                                    case 3:
                                        {
                                            projectile.prj_direction = "Up";
                                            break;
                                        }
                                    case 4:
                                        {
                                            projectile.prj_direction = "Down";
                                            break;
                                        }
                                }
                            }
                            else
                            {
                                hit = true;
                                int hitRoll = random.Next(0, 20) + 1;
                               
                                if (projectile.prj_name == "fireball" || projectile.prj_name == "Magic Missile" || projectile.prj_name == "Tornado")
                                    hitRoll = 20;

                                GameObjectInit attacker = projectile.prj_attacker ?? ourHero;   // a shot loaded from a save does not say who fired it
                                // This is the same test as the monster one, but here the
                                // attacker's strength and weapon modifier are set against the
                                // hero's strength and armour.
                                if (hitRoll + (attacker.obj_strength + attacker.obj_Weapon.wpn_hitModifier)
                                    - ourHero.obj_strength - ourHero.obj_Armour.arm_basemod - ourHero.obj_Armour.arm_modifier > 10 || hitRoll == 20)
                                {
                                    if (projectile.prj_name == "web")
                                    {
                                        ourHero.obj_entangled = true;
                                        ticker = "You have become entangled!";
                                        UpdateTicker(gameTime, ticker);
                                        OnScreenMessage.StartMessage(ticker, "High");
                                    }
                                    else
                                    {
                                        projectile.prj_sprite = content.Load<Texture2D>(@"gameobjects\hitspot");
                                        MagicHit(gameTime, Deeper.ourHero, projectile.prj_dieNum,
                                            projectile.prj_dieSides, 0);
                                        // MagicHit can leave health at 0 or below. obj_alive is
                                        // cleared here so that the next test records the death
                                        // note, gold and level.
                                        if (ourHero.obj_health <= 0)
                                            ourHero.obj_alive = false;
                                        if (ourHero.obj_alive == false)
                                        {
                                            lastScore.deathNote = ourHero.obj_name +
                                                " was killed by a " + projectile.prj_name + " on level "
                                                + level.ToString() + " with " + heroGold + " gold.";
                                            Deeper.lastScore.deathGold = Deeper.heroGold;
                                            Deeper.lastScore.deathLevel = Deeper.level;
                                        }
                                    }
                                }
                                else
                                {
                                    projectile.prj_sprite = content.Load<Texture2D>(@"gameobjects\miss_spot");
                                    // A miss against the hero uses the owner string as it stands,
                                    // with no special wording for "hero".
                                    ticker = projectile.prj_owner + " missed.";
                                    UpdateTicker(gameTime, ticker);
                                }

                                projectile.prj_direction = "";
                                projectile.prj_currentframe = 0;
                                projectile.prj_frameCount = 1;
                            }
                        }
                        #endregion

                        // Missed target
                        if (gameGrid[(int)projectile.prj_position.X, (int)projectile.prj_position.Y] == 'D' ||
                            gameGrid[(int)projectile.prj_position.X, (int)projectile.prj_position.Y] == 'd' ||
                            gameGrid[(int)projectile.prj_position.X, (int)projectile.prj_position.Y] == '{' ||
                            gameGrid[(int)projectile.prj_position.X, (int)projectile.prj_position.Y] == '}' ||
                            gameGrid[(int)projectile.prj_position.X, (int)projectile.prj_position.Y] == '[' ||
                            gameGrid[(int)projectile.prj_position.X, (int)projectile.prj_position.Y] == ']' ||
                            gameGrid[(int)projectile.prj_position.X, (int)projectile.prj_position.Y] == 'R' ||
                            gameGrid[(int)projectile.prj_position.X, (int)projectile.prj_position.Y] == 'L' ||
                            gameGrid[(int)projectile.prj_position.X, (int)projectile.prj_position.Y] == 'T' ||
                            gameGrid[(int)projectile.prj_position.X, (int)projectile.prj_position.Y] == 'B' ||
                            gameGrid[(int)projectile.prj_position.X, (int)projectile.prj_position.Y] == 'u' ||
                            gameGrid[(int)projectile.prj_position.X, (int)projectile.prj_position.Y] == 'i' ||
                            gameGrid[(int)projectile.prj_position.X, (int)projectile.prj_position.Y] == 'j' ||
                            gameGrid[(int)projectile.prj_position.X, (int)projectile.prj_position.Y] == 'k' ||
                            gameGrid[(int)projectile.prj_position.X, (int)projectile.prj_position.Y] == 'o' ||
                            gameGrid[(int)projectile.prj_position.X, (int)projectile.prj_position.Y] == 'V')
                        { 
                            // The listed grid characters stop the projectile on their tile.
                            // Because the cell is read after the move, the projectile ends on the
                            // blocking cell itself. A projectile that already hit something this
                            // step, or has already been cleared, gets no second miss.
                            if (projectile.prj_alive == true && hit == false)
                            {
                                projectile.prj_sprite = content.Load<Texture2D>(@"gameobjects\miss_spot");
                                projectile.prj_direction = "";
                                projectile.prj_currentframe = 0;
                                projectile.prj_frameCount = 1;
                                hit = true;
                                ticker = projectile.prj_owner + " missed.";
                                UpdateTicker(gameTime, ticker);
                            }
                        }
                        // Running out of range also stops the projectile, always reported as "You
                        // missed." whoever fired it. prj_distance counts tiles moved, so a range
                        // of 5 stops it on its fifth step unless it hit something first.
                        if (projectile.prj_distance >= projectile.prj_range && projectile.prj_alive == true && hit == false)
                        {
                            projectile.prj_sprite = content.Load<Texture2D>(@"gameobjects\miss_spot");
                            projectile.prj_direction = "";
                            projectile.prj_currentframe = 0;
                            projectile.prj_frameCount = 1;
                            ticker = "You missed.";
                            UpdateTicker(gameTime, ticker);
                        }
                    }

                    // This test runs on every call that reaches the moving branch, not only on
                    // steps. It fires for any projectile passed in with prj_alive false while
                    // monsterProjectile is set, not only the one the monster fired.
                    if ((projectile.prj_alive == false) && (monsterProjectile == true))
                    {
                        // Give monster's a turn when a Magic Missle spell is complete.
                        monsterMove = 1;
                        monsterProjectile = false;
                    }
                }
                else
                {
                    #region // Projectiles that handle timers
                    // Timed projectiles count ticks instead of moving: each time prj_interval
                    // passes, prj_distance rises by one.
                    projectile.prj_timer += (float)gameTime.ElapsedGameTime.TotalMilliseconds;

                    if (projectile.prj_timer > projectile.prj_interval)
                    {
                        projectile.prj_currentframe = projectile.prj_currentframe + 1;

                        // A prize lasts exactly one pass through its animation. On reaching
                        // prj_frameCount it clears mapChest[0].chest_alive and its own prj_alive.
                        if (projectile.prj_currentframe == projectile.prj_frameCount)
                        {
                            if (projectile.prj_name == "prize")
                            {
                                mapChest[0].chest_alive = false;
                                projectile.prj_alive = false;
                                projectile.prj_currentframe = 0;
                                projectile.prj_distance = 0;
                            }
                            projectile.prj_currentframe = 0;
                        }

                        // prj_distance does double duty as prj_timerCount
                        projectile.prj_distance = projectile.prj_distance + 1;

                        // Next event
                        projectile.prj_timer = 0f;

                        // Lightning pulses every 8th tick, striking each living monster within one
                        // tile of the hero, diagonals included. With the 16-tick limit below it
                        // pulses at ticks 8 and 16, because this check comes before the expiry
                        // check.
                        if (projectile.prj_distance % 8 == 0 && projectile.prj_name == "lightning")
                        {
                            #region // Monster Hit Detection
                            foreach (GameObjectInit monster in monsters)
                            {
                                int distanceToHeroX = (int)Math.Abs(ourHero.obj_position.X - monster.obj_position.X);
                                int distanceToHeroY = (int)Math.Abs(ourHero.obj_position.Y - monster.obj_position.Y);
                        
                                if ((distanceToHeroX <= 1 && distanceToHeroY <= 1) && monster.obj_alive == true)
                                {
                                    // The pulse calls MagicHit with 1 and 6 and a final argument
                                    // of 1, whereas projectile hits pass 0.
                                    MagicHit(gameTime, monster, 1, 6, 1);
                                }
                            }
                            #endregion
                        }
                        // Banish acts on the 5th tick: the monster at index banishedMonster dies
                        // and the index goes back to the sentinel 99. Banish expires at tick 8, so
                        // tick 10 is never reached and it acts only once.
                        if (projectile.prj_distance % 5 == 0 && projectile.prj_name == "banish")
                        {
                            if(banishedMonster != 99)
                            {
                                monsters[banishedMonster].obj_alive = false;
                                banishedMonster = 99;
                            }
                        }
                        // Prizes are left out because they end through the animation branch above.
                        // Other timed projectiles end after 16 ticks, or after 8 for portal and
                        // banish; light runs the full 16.
                        if (projectile.prj_name != "prize")
                        {
                            if (projectile.prj_distance >= 16 ||
                                (projectile.prj_distance >= 8 && (projectile.prj_name == "portal" ||
                                projectile.prj_name == "banish")))
                            {
                                // Only these fields are reset. Position, sprite and direction keep
                                // their values until the entry is armed again.
                                projectile.prj_alive = false;
                                projectile.prj_currentframe = 0;
                                projectile.prj_distance = 0;
                                projectile.prj_dieSides = 0;
                                projectile.prj_dieNum = 0;
                                projectile.prj_name = "";
                            }
                        }
                    }
                    #endregion
                }
            }
        }

        /// <summary>
        /// First collects any gold on the hero's tile, which needs no grabIt, turns the 'G' cell
        /// into 'F' and does not set monsterMove. Then, if grabIt is set, it takes at most one
        /// potion from mapPotion on that tile. A potion stacks onto an inventory slot already
        /// holding its type; otherwise it takes the first free one of five slots, and with all five
        /// taken it is refused. A successful potion grab sets monsterMove to 1 and may show the
        /// training-mode item tip once.
        /// </summary>
        public static void PickUpTreasure(GameTime gameTime)
        {
            // In this method potionsPicked holds the gold amount.
            int potionsPicked;

            #region // Gold pick up code

            if (gameGrid[(int)ourHero.obj_position.X, (int)ourHero.obj_position.Y] == 'G')
            {
                potionsPicked = 0;
                gameGrid[(int)ourHero.obj_position.X, (int)ourHero.obj_position.Y] = 'F';

                // The upper bound of random.Next is exclusive, so after the + 1 the amount runs
                // from 4(level - 1) + 1 to 9 + 5(level - 1). Level 1 gives 1 to 9 gold; level 3
                // gives 9 to 19.
                potionsPicked = random.Next(4 * (level - 1), 9 + (5 * (level - 1))) + 1;
                heroGold = heroGold + potionsPicked;

                ticker = ourHero.obj_name + " picked up " + potionsPicked + " gold.";
                UpdateTicker(gameTime, ticker);

                UpdateInGameMessage(gameTime, "+" + potionsPicked.ToString(),
                    ourHero.obj_position, Color.Gold, 1.0f);

                Sound.goldCoin.Play(option.opt_soundVolume / 2f, 0f, 0f);
            }
            #endregion

            #region // Potion pick up code
            // Each branch that settles a potion clears grabIt, so the grabIt test lets this loop
            // take at most one potion per call. Other potions on the same tile need another grab.
            foreach (PotionInit potion in Deeper.mapPotion)
            {
                if (potion.ptn_alive == true && potion.ptn_position == Deeper.ourHero.obj_position && grabIt == true)
                {
                    bool slotFound = false;
                    int existingSlot;

                    // First pass: stack onto a slot of the same type. The quantity > 0 test keeps
                    // an emptied slot of that type from being used as a stack.
                    for (existingSlot = 0; existingSlot < 5; existingSlot++)
                    {
                        if (Deeper.invPotion[existingSlot].ptn_type == potion.ptn_type && invPotion[existingSlot].ptn_quantity > 0)
                        {
                            // If the stacked slot is the one shown in the ready-item HUD on page
                            // 1, the HUD count goes up too, so it matches the inventory.
                            if (HUD.HUD_ReadyItem.readySlot == existingSlot && HUD.HUD_ReadyItem.readyPage == 1)
                                HUD.HUD_ReadyItem.readyQuantity++;

                            Deeper.invPotion[existingSlot].ptn_quantity += 1;
                            potion.ptn_alive = false;
                            potion.ptn_position = new Vector2(0f, 0f);
                            slotFound = true;
                            grabIt = false;

                            // An unidentified potion is named by its colour and an identified one
                            // by its description; Grape Juice is worded as a bottle.
                            if (potion.ptn_known == false)
                                ticker = "You picked up a " + potion.ptn_color + " potion.";
                            else
                                if (potion.ptn_description != "Grape Juice")
                                    ticker = "You picked up a " + potion.ptn_description + " potion.";
                                else
                                    ticker = "You picked up a bottle of grape juice.";
                            UpdateTicker(gameTime, ticker);
                            OnScreenMessage.StartMessage(ticker, "High");
                        }
                    }

                    // The second pass only acts when no stack was found. Setting slotFound on the
                    // first free slot keeps any later free slot from being filled as well.
                    for (int newSlot = 0; newSlot < 5; newSlot++)
                    {
                        if (invPotion[newSlot].ptn_alive == false && slotFound == false)
                        {
                            // Only these fields are copied across. The map potion is then marked
                            // dead and moved to (0, 0) so it no longer matches the hero's tile.
                            invPotion[newSlot].ptn_color = potion.ptn_color;
                            invPotion[newSlot].ptn_type = potion.ptn_type;
                            invPotion[newSlot].ptn_description = potion.ptn_description;
                            invPotion[newSlot].ptn_sprite = potion.ptn_sprite;
                            invPotion[newSlot].ptn_known = potion.ptn_known;
                            invPotion[newSlot].ptn_alive = true;
                            invPotion[newSlot].ptn_quantity = 1;
                            potion.ptn_position = new Vector2(0f, 0f);
                            potion.ptn_alive = false;
                            grabIt = false;
                            slotFound = true;
                            if (potion.ptn_known == false)
                                ticker = "You picked up a " + potion.ptn_color + " potion.";
                            else
                                if (potion.ptn_description != "Grape Juice")
                                    ticker = "You picked up a " + potion.ptn_description + " potion.";
                                else
                                    ticker = "You picked up a bottle of grape juice.";

                                UpdateTicker(gameTime, ticker);
                                OnScreenMessage.StartMessage(ticker, "High");
                        }
                    }
                    // Reached only when no slot took the potion. The potion stays alive on the
                    // floor, but grabIt is still cleared, so picking it up needs a fresh grab.
                    if (slotFound == false)
                    {
                        ticker = "You can't carry another potion.";
                        OnScreenMessage.StartMessage(ticker, "High");
                        grabIt = false;
                        UpdateTicker(gameTime, ticker);
                        Sound.badMove.Play(option.opt_soundVolume, 0f, 0f);
                    }
                    else
                    {
                        // Get item sound
                        Sound.potionGrab.Play(option.opt_soundVolume, 0f, 0f);

                        // Remove supporting counters
                        monsterMove = 1;

                        // The tip is shown at most once, because showPotionorScroll is set when
                        // the text is first queued. Scroll pickups test and set the same flag.
                        if (option.opt_trainingMode == true)
                        {
                            if (tutorial.showPotionorScroll == false)
                            {
                                tutorial.showPotionorScroll = true;
                                showStoryString = "When you pick up items like potions and scrolls, they are added to your inventory.  You won't know what these items do until you use them.  Once you have figured out what a certain type of potion or scroll is, you will know from then on.  But be careful!  Not all potions and scrolls will be helpful.";
                                showStoryScroll = true;
                            }
                        }
                    }
                }
            }
            #endregion
        }

        /// <summary>
        /// Takes at most one scroll from mapScroll on the hero's tile while grabIt is set,
        /// following the same stack-then-free-slot rule as potions. The ready-item HUD page here is
        /// 2. One scroll name is treated differently: it is never stored, and the story line for
        /// the current level is shown instead.
        /// </summary>
        public static void PickUpScroll(GameTime gameTime)
        {
            #region // Scroll pick up code
            foreach (ScrollInit scroll in Deeper.mapScroll)
            {
                if (scroll.scr_alive == true && scroll.scr_position == Deeper.ourHero.obj_position && grabIt == true)
                {
                    // Any scroll except "The Tale of Natare" goes into the five inventory scroll
                    // slots.
                    if (scroll.scr_name != "The Tale of Natare")
                    {
                        bool slotFound = false;
                        int scrHasSlot;

                        for (scrHasSlot = 0; scrHasSlot < 5; scrHasSlot++)
                        {
                            // Stacking needs the same scr_type and a positive quantity, as with
                            // potions.
                            if (invScroll[scrHasSlot].scr_type == scroll.scr_type && invScroll[scrHasSlot].scr_quantity > 0)
                            {
                                // Keeps the ready-item count on HUD page 2 in step when the
                                // stacked slot is the ready one.
                                if (HUD.HUD_ReadyItem.readySlot == scrHasSlot && HUD.HUD_ReadyItem.readyPage == 2)
                                    HUD.HUD_ReadyItem.readyQuantity++;

                                invScroll[scrHasSlot].scr_quantity++;
                                scroll.scr_alive = false;
                                scroll.scr_position = new Vector2(0f, 0f);
                                slotFound = true;
                                grabIt = false;
                                // An unidentified scroll is reported by its label
                                // (scr_description) and an identified one by scr_name.
                                if (scroll.scr_known == false)
                                    ticker = "You picked up a scroll labeled '" + scroll.scr_description + "' .";
                                else
                                    ticker = "You picked up a " + scroll.scr_name + " scroll.";
                                OnScreenMessage.StartMessage(ticker, "High");
                                UpdateTicker(gameTime, ticker);
                            }
                        }
                        for (int scrNeedSlot = 0; scrNeedSlot < 5; scrNeedSlot++)
                        {
                            // slotFound keeps this pass from filling a free slot once a stack was
                            // made, and from filling more than one free slot.
                            if (invScroll[scrNeedSlot].scr_alive == false && slotFound == false)
                            {
                                invScroll[scrNeedSlot].scr_type = scroll.scr_type;
                                invScroll[scrNeedSlot].scr_sprite = scroll.scr_sprite;
                                invScroll[scrNeedSlot].scr_description = scroll.scr_description;
                                invScroll[scrNeedSlot].scr_name = scroll.scr_name;
                                invScroll[scrNeedSlot].scr_known = scroll.scr_known;
                                invScroll[scrNeedSlot].scr_alive = true;
                                invScroll[scrNeedSlot].scr_quantity = 1;
                                scroll.scr_position = new Vector2(0f, 0f);
                                scroll.scr_alive = false;
                                grabIt = false;
                                slotFound = true;
                                if (scroll.scr_known == false)
                                    ticker = "You picked up a scroll labeled '" + scroll.scr_description + "' .";
                                else
                                    ticker = "You picked up a " + scroll.scr_name + " scroll.";
                                OnScreenMessage.StartMessage(ticker, "High");
                                UpdateTicker(gameTime, ticker);
                            }
                        }
                        // With five slots taken, the scroll stays alive on the floor, but grabIt
                        // is cleared.
                        if (slotFound == false)
                        {
                            Sound.badMove.Play(option.opt_soundVolume, 0, 0);
                            grabIt = false;
                            ticker = "You can not carry another scroll.";
                            OnScreenMessage.StartMessage(ticker, "High");
                            UpdateTicker(gameTime, ticker);
                        }
                        else
                        {
                            // Get item sound
                            Sound.scrollGrab.Play(option.opt_soundVolume, 0f, 0f);

                            // Remove supporting counters
                            monsterMove = 1;

                            // This shares the potion tip flag, so whichever item is picked up
                            // first shows the tip.
                            if (option.opt_trainingMode == true)
                            {
                                if (tutorial.showPotionorScroll == false)
                                {
                                    tutorial.showPotionorScroll = true;
                                    showStoryString = "When you pick up items like potions and scrolls, they are added to your inventory.  You won't know what these items do until you use them.  Once you have figured out what a certain type of potion or scroll is, you will know from then on.  But be careful!  Not all potions and scrolls will be helpful.";
                                    showStoryScroll = true;
                                }
                            }
                        }
                    }
                    else
                    {
                        // The story scroll is used up on pickup and marked known, and grabIt is
                        // left unchanged in this branch.
                        scroll.scr_alive = false;
                        scroll.scr_position = new Vector2(0f, 0f);
                        showStoryScroll = true;
                        scroll.scr_known = true;
                        ticker = "You have found a message.";
                        UpdateTicker(gameTime, ticker);
                        monsterMove = 1;
                        // Story.DAT is read line by line up to the current level, keeping only the
                        // last line read, so level 3 shows the third line. At level 0 the loop
                        // does not run and showStoryString keeps its earlier value. The using
                        // block closes the reader when reading ends.
                        string indexFile = string.Format(@"Content/GameContent/Story.DAT");
                        using (StreamReader sr = new StreamReader(indexFile))
                        {
                            for (int index = 0; index < level; index++)
                            {
                                string storyLine = sr.ReadLine();
                                showStoryString = storyLine;
                            }
                        }
                    }
                }
            }
            #endregion
        }

        /// <summary>
        /// Moves a ring from the hero's tile into the first free of five ring slots while grabIt is
        /// set. Unlike potions and scrolls, rings never stack, so each ring needs its own slot. A
        /// successful pickup plays the ring sound and sets monsterMove to 1.
        /// </summary>
        public static void PickUpRing(GameTime gameTime)
        {
            #region // Ring Pick Up
            foreach (RingInit ring in Deeper.mapRing)
            {
                if (ring.rng_alive == true && ring.rng_position == Deeper.ourHero.obj_position && grabIt == true)
                {
                    bool slotFound = false;

                    for (int newSlot = 0; newSlot < 5; newSlot++)
                    {
                        // slotFound keeps later free slots from also receiving this ring.
                        if (invRing[newSlot].rng_alive == false && slotFound == false)
                        {
                            invRing[newSlot].rng_type = ring.rng_type;
                            invRing[newSlot].rng_sprite = ring.rng_sprite;
                            invRing[newSlot].rng_description = ring.rng_description;
                            invRing[newSlot].rng_name = ring.rng_name;
                            invRing[newSlot].rng_known = ring.rng_known;
                            invRing[newSlot].rng_cursed = ring.rng_cursed;
                            invRing[newSlot].rng_alive = true;
                            ring.rng_position = new Vector2(0f, 0f);
                            ring.rng_alive = false;
                            // The curse flag was copied to the inventory ring just above. Clearing
                            // it afterwards leaves the carried ring as cursed as before and the
                            // emptied map entry uncursed.
                            ring.rng_cursed = false;
                            grabIt = false;
                            slotFound = true;
                            // An unidentified ring is reported by its description and an
                            // identified one by its name.
                            if (ring.rng_known == false)
                                ticker = "You picked up a " + ring.rng_description + ".";
                            else
                                ticker = "You picked up a " + ring.rng_name + ".";
                            UpdateTicker(gameTime, ticker);
                            OnScreenMessage.StartMessage(ticker, "High");
                        }
                    }
                    // With all five ring slots taken, the ring stays on the floor and grabIt is
                    // cleared. The refusal message calls it an amulet.
                    if (slotFound == false)
                    {
                        ticker = "You can't carry another amulet.";
                        grabIt = false;
                        UpdateTicker(gameTime, ticker);
                        OnScreenMessage.StartMessage(ticker, "High");
                        Sound.badMove.Play(option.opt_soundVolume, 0f, 0f);
                    }
                    else
                    {
                        // Play sound
                        Sound.ringGrab.Play(option.opt_soundVolume, 0f, 0f);

                        // Remove supporting counters
                        monsterMove = 1;
                    }
                }
            }
            #endregion
        }
    }
}
