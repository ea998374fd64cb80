/*
 * Applies the effects of reading a scroll and of putting on a ring, working directly on shared
 * fields of the Deeper game class such as the hero, the inventory lists, the map and fog grids and
 * the projectile pool. ReadScroll switches on the scroll's name. Several cases first check that
 * the effect has something to act on; each case then either changes hero, item or map state, or
 * only reports that the scroll turns to ash. The attack scrolls claim a free slot in
 * mapProjectile, and the directed ones set grabDirection. After the switch one scroll of the stack
 * is consumed, and if the effect took hold the scroll's type is marked known in the game and map
 * lists. WearRing takes off any worn ring through RemoveRing, applies the new ring's stat change
 * or special tag, and marks that ring name known in the map, inventory and game lists.
 */
using System;
using DungeonDeeper.HUD;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Storage;

namespace DungeonDeeper
{
    public partial class Deeper : Game
    {
        /// <summary>
        /// Runs the effect chosen by scr_name, then decrements the scroll's quantity and, when
        /// rightuse ended true, spreads scr_known to every scroll of the same scr_type in
        /// gameScroll and mapScroll. rightuse is the single flag that decides whether reading
        /// identifies the scroll. A name matched by no case does nothing, but it still uses up one
        /// scroll and leaves it unidentified.
        /// </summary>
        private void ReadScroll(GameTime gameTime, ScrollInit readScroll)
        {
            // Starts false so that an unmatched name or a failed check leaves the scroll
            // unidentified at the end.
            var rightuse = false;
            // Set before the switch, so it takes this value on every read, including reads that
            // turn to ash.
            monsterMove = 1;

            // Every case ends in one of two outcomes: rightuse set true with the effect applied,
            // or rightuse left false with the ash message shown.
            switch (readScroll.scr_name)
            {
                case "Enchant Weapon":
                    // determine if we can charge the sword
                    {
                        // Succeeds if at least one equipped weapon in invWeapon has wpn_ammoName
                        // "none" and either modifier below 4. A weapon at damage 4 and hit 3 still
                        // qualifies, because only one modifier has to be under the cap.
                        rightuse = false;
                        foreach (var wpn in invWeapon)
                        {
                            if (wpn.wpn_equiped && (wpn.wpn_ammoName == "none"))
                            {
                                if ((wpn.wpn_damModifier < 4) || (wpn.wpn_hitModifier < 4))
                                {
                                    rightuse = true;
                                }
                            }
                        }
                        if (rightuse)
                        {
                            // Raises whichever modifier of the hero's weapon is lower, and a tie
                            // goes to damage. Example: damage 2 and hit 1 become hit 2, while
                            // damage 2 and hit 2 become damage 3.
                            if (ourHero.obj_Weapon.wpn_damModifier > ourHero.obj_Weapon.wpn_hitModifier)
                            {
                                ourHero.obj_Weapon.wpn_hitModifier += 1;
                                // Applies the same +1 to each equipped entry in invWeapon, so the
                                // inventory record carries the enchantment along with
                                // ourHero.obj_Weapon.
                                foreach (var wpn in invWeapon)
                                {
                                    if (wpn.wpn_equiped)
                                    {
                                        wpn.wpn_hitModifier += 1;
                                    }
                                }
                            }
                            else
                            {
                                ourHero.obj_Weapon.wpn_damModifier += 1;
                                foreach (var wpn in invWeapon)
                                {
                                    if (wpn.wpn_equiped)
                                    {
                                        wpn.wpn_damModifier += 1;
                                    }
                                }
                            }
                            rightuse = true;
                            // SoundEffect.Play takes volume, pitch and pan; pitch and pan stay at
                            // zero here and in the other cases.
                            Sound.enchant.Play(option.opt_soundVolume, 0f, 0f);
                            ticker = "Your " + ourHero.obj_Weapon.wpn_name + " glows in your hand.";
                            OnScreenMessage.StartMessage(ticker, "High");
                            UpdateTicker(gameTime, ticker);

                            // The curse lifts only when both modifiers are non-negative after the
                            // +1. Example: a cursed weapon at damage -1 and hit 0 goes to damage
                            // 0, because -1 is not above 0 and the tie-break goes to damage, so
                            // the curse lifts. At damage -2 it would reach -1 and stay cursed.
                            if (ourHero.obj_Weapon.wpn_cursed && (ourHero.obj_Weapon.wpn_damModifier >= 0) &&
                                (ourHero.obj_Weapon.wpn_hitModifier >= 0))
                            {
                                ourHero.obj_Weapon.wpn_cursed = false;
                                // Clears the flag on the equipped inventory entries as well, so
                                // both records agree.
                                foreach (var wpn in invWeapon)
                                {
                                    if (wpn.wpn_equiped)
                                    {
                                        wpn.wpn_cursed = false;
                                    }
                                }
                            }
                        }
                        else
                        {
                            // Reached when no equipped weapon with wpn_ammoName "none" has room
                            // below 4 on either modifier. Nothing changes and rightuse stays
                            // false, so the scroll is used up without being identified.
                            ticker = "The scroll turns to ash in your hands. ";
                            OnScreenMessage.StartMessage(ticker, "High");
                            UpdateTicker(gameTime, ticker);
                        }
                    }

                    break;

                case "Enchant Armour":
                    //  find out if the armount can be upgraded
                    {
                        var upgradableArmour = false;
                        // Any equipped armour with arm_modifier below 4 allows the enchant. If all
                        // equipped armour is at 4 or more, the scroll fails.
                        foreach (var armour in invArmour)
                        {
                            if (armour.arm_equiped && (armour.arm_modifier < 4))
                            {
                                upgradableArmour = true;
                            }
                        }

                        if (upgradableArmour)
                        {
                            // Adds one to the hero's armour and then to each equipped invArmour
                            // entry, the same two-place update the weapon case uses.
                            ourHero.obj_Armour.arm_modifier += 1;
                            foreach (var armour in invArmour)
                            {
                                if (armour.arm_equiped)
                                {
                                    armour.arm_modifier += 1;
                                }
                            }
                            rightuse = true;
                            Sound.enchant.Play(option.opt_soundVolume, 0f, 0f);
                            ticker = "Your " + ourHero.obj_Armour.arm_name + " glows for a moment.";
                            OnScreenMessage.StartMessage(ticker, "High");
                            UpdateTicker(gameTime, ticker);

                            // As with weapons, the curse is removed once the modifier reaches zero
                            // or above. Cursed armour at -1 becomes 0 and is uncursed, while
                            // armour at -3 becomes -2 and stays cursed.
                            if (ourHero.obj_Armour.arm_cursed && (ourHero.obj_Armour.arm_modifier >= 0))
                            {
                                ourHero.obj_Armour.arm_cursed = false;
                                foreach (var armour in invArmour)
                                {
                                    if (armour.arm_equiped)
                                    {
                                        armour.arm_cursed = false;
                                    }
                                }
                            }
                        }
                        else
                        {
                            ticker = "The scroll turns to ash in your hands. ";
                            OnScreenMessage.StartMessage(ticker, "High");
                            UpdateTicker(gameTime, ticker);
                        }
                    }


                    break;

                case "Reveal Map":
                    // This scroll cannot fail, so rightuse is set before any map work.
                    rightuse = true;
                    Sound.sparklySound.Play(option.opt_soundVolume, 0f, 0f);
                    ticker = "The scroll is actually a map of this level.";
                    OnScreenMessage.StartMessage(ticker, "High");
                    UpdateTicker(gameTime, ticker);

                    //Reveal Map by using FOWGrid
                    {
                        // The first pass writes 1 into every fog cell across mapWidth by
                        // mapHeight, before the room pass raises some of them.
                        for (var xx = 0; xx < mapWidth; xx++)
                        {
                            for (var yy = 0; yy < mapHeight; yy++)
                            {
                                FOWGrid[xx, yy] = 1;
                            }
                        }

                        // The level is scanned as a 3 by 3 grid of rooms. roomLeft gives the
                        // column start, indexed by room % 3, and roomTop gives the row start,
                        // indexed by room / 3.
                        int[] roomLeft = { 0, 16, 33 };
                        int[] roomTop = { 0, 10, 20 };
                        const string hiddenTiles = "UIJKTBLRD{}d[]SNsnWMPuijkp";

                        for (var room = 0; room < 9; room++)
                        {
                            // Example: room 5 gives room % 3 = 2 and room / 3 = 1, so startX is 33
                            // and startY is 10, and the loops below cover x 33 to 49 and y 10 to
                            // 19. Each room is scanned as 17 columns by 10 rows, so the first two
                            // room columns share x 16.
                            var startX = roomLeft[room % 3];
                            var startY = roomTop[room / 3];

                            for (var xx = startX; xx < startX + 17; xx++)
                            {
                                for (var yy = startY; yy < startY + 10; yy++)
                                {
                                    var tile = gameGrid[xx, yy];
                                    // A cell is raised to 2 when its tile is not 'H', is not one
                                    // of the characters in hiddenTiles, and either its room is not
                                    // set in mapRoomVisible or the hero is confused. Cells that
                                    // fail any of these keep the 1 from the first pass.
                                    if (tile != 'H' && (!mapRoomVisible[room] || ourHero.obj_confused) &&
                                        hiddenTiles.IndexOf(tile) < 0)
                                    {
                                        FOWGrid[xx, yy] = 2;
                                    }
                                }
                            }
                        }
                    }

                    break;
                case "Reveal Monsters":
                    //check to see if there are monster on this level

                    {
                        // Counts as success if at least one entry in monsters has obj_alive set.
                        // The loop has no early exit, so it scans the whole collection.
                        var monsterOnLevel = false;

                        foreach (var monster in monsters)
                        {
                            if (monster.obj_alive)
                            {
                                monsterOnLevel = true;
                            }
                        }

                        if (monsterOnLevel)
                        {
                            rightuse = true;
                            Sound.sparklySound.Play(option.opt_soundVolume, 0f, 0f);
                            ticker = "This is a monster reveal scroll.";
                            OnScreenMessage.StartMessage(ticker, "High");
                            UpdateTicker(gameTime, ticker);
                            // Random.Next(25, 99) returns 25 to 98, so the +1 gives a duration
                            // from 26 to 99 turns.
                            monsterRevealTurns = random.Next(25, 99) + 1;
                        }
                        else
                        {
                            ticker = "The scroll turns to ash in your hands. ";
                            OnScreenMessage.StartMessage(ticker, "High");
                            UpdateTicker(gameTime, ticker);
                        }
                    }
                    break;

                case "Detect Magic":
                    {
                        var magicOnLevel = false;
                        // A live map scroll counts unless it is "The Tale of Natare", while live
                        // potions, wands and rings on the map count without exception. Only the
                        // map lists are checked here.
                        foreach (var scroll in mapScroll)
                        {
                            if (scroll.scr_alive && scroll.scr_name != "The Tale of Natare")
                            {
                                magicOnLevel = true;
                            }
                        }

                        foreach (var potion in mapPotion)
                        {
                            if (potion.ptn_alive)
                            {
                                magicOnLevel = true;
                            }
                        }

                        foreach (var wand in mapWand)
                        {
                            if (wand.wnd_alive)
                            {
                                magicOnLevel = true;
                            }
                        }

                        foreach (var ring in mapRing)
                        {
                            if (ring.rng_alive)
                            {
                                magicOnLevel = true;
                            }
                        }

                        if (magicOnLevel)
                        {
                            rightuse = true;
                            Sound.sparklySound.Play(option.opt_soundVolume, 0f, 0f);
                            ticker = "You can sense that magic is near.";
                            OnScreenMessage.StartMessage(ticker, "High");
                            UpdateTicker(gameTime, ticker);
                            // Uses the same 26 to 99 range as monsterRevealTurns, stored in
                            // magicDetectTurns.
                            magicDetectTurns = random.Next(25, 99) + 1;
                        }
                        else
                        {
                            ticker = "The scroll turns to ash in your hands. ";
                            OnScreenMessage.StartMessage(ticker, "High");
                            UpdateTicker(gameTime, ticker);
                        }
                    }
                    break;

                case "Remove Curse":
                    //does the hero have any cursed items?  
                    {
                        // Only the hero's weapon, the hero's armour and worn rings are considered;
                        // an unworn cursed ring in invRing does not count.
                        bool heroWeap, heroArm, heroRing;
                        heroWeap = heroArm = heroRing = false;
                        var whichOne = 0;

                        heroWeap = ourHero.obj_Weapon.wpn_cursed;
                        heroArm = ourHero.obj_Armour.arm_cursed;
                        foreach (var ring in invRing)
                        {
                            if (ring.rng_worn && ring.rng_cursed)
                            {
                                heroRing = true;
                            }
                        }

                        if (heroWeap || heroArm || heroRing)
                        {
                            var foundOne = false;
                            // Keeps drawing 1, 2 or 3 until the draw lands on a category that is
                            // cursed. The loop ends because the check above guarantees at least
                            // one flag is true. Each cursed category is equally likely to be
                            // picked, and with only one cursed category it takes three draws on
                            // average.
                            do
                            {
                                // random.Next(0, 3) yields 0 to 2, so whichOne is 1 for the
                                // weapon, 2 for the armour and 3 for rings.
                                whichOne = random.Next(0, 3) + 1;
                                if (whichOne == 1)
                                {
                                    if (heroWeap)
                                    {
                                        // Clears the curse on ourHero.obj_Weapon and on the
                                        // equipped invWeapon entries together, keeping both in
                                        // step the way the enchant cases do.
                                        ourHero.obj_Weapon.wpn_cursed = false;
                                        foreach (var item in invWeapon)
                                        {
                                            if (item.wpn_equiped)
                                            {
                                                item.wpn_cursed = false;
                                            }
                                        }
                                        ticker = "The curse has been lifted from your " + ourHero.obj_Weapon.wpn_name;
                                        Sound.removeCurse.Play(option.opt_soundVolume, 0f, 0f);
                                        OnScreenMessage.StartMessage(ticker, "High");
                                        UpdateTicker(gameTime, ticker);
                                        foundOne = true;
                                        rightuse = true;
                                    }
                                }
                                if (whichOne == 2)
                                {
                                    if (heroArm)
                                    {
                                        ourHero.obj_Armour.arm_cursed = false;
                                        foreach (var item in invArmour)
                                        {
                                            if (item.arm_equiped)
                                            {
                                                item.arm_cursed = false;
                                            }
                                        }
                                        ticker = "The curse has been lifted from your " + ourHero.obj_Armour.arm_name;
                                        Sound.removeCurse.Play(option.opt_soundVolume, 0f, 0f);
                                        OnScreenMessage.StartMessage(ticker, "High");
                                        UpdateTicker(gameTime, ticker);
                                        foundOne = true;
                                        rightuse = true;
                                    }
                                }
                                if (whichOne == 3)
                                {
                                    if (heroRing)
                                    {
                                        // Every worn cursed ring is uncursed in this pass, not
                                        // just one, and each ring triggers its own message and
                                        // sound.
                                        foreach (var ring in invRing)
                                        {
                                            if (ring.rng_cursed && ring.rng_worn)
                                            {
                                                ring.rng_cursed = false;
                                                ticker = "The curse has been lifted from your " + ring.rng_name;
                                                Sound.removeCurse.Play(option.opt_soundVolume, 0f, 0f);
                                                OnScreenMessage.StartMessage(ticker, "High");
                                                UpdateTicker(gameTime, ticker);
                                                foundOne = true;
                                                rightuse = true;
                                            }
                                        }
                                    }
                                }
                            } while (!foundOne);
                        }
                        else
                        {
                            ticker = "The scroll turns to ash in your hands. ";
                            OnScreenMessage.StartMessage(ticker, "High");
                            UpdateTicker(gameTime, ticker);
                        }
                    }
                    break;

                case "Summon Monster":
                    //1.0.0.8 bugfix - a monster could get summoned onto another monster

                    {
                        // nextMonster uses 99 to mean that no reusable slot was found, and
                        // spotCount bounds the search at 50 tries.
                        var foundMonSpot = false;
                        var badX = 0;
                        var badY = 0;
                        var nextMonster = 99;
                        var spotCount = 0;

                        while (!foundMonSpot)
                        {
                            //     identify open map spot

                            spotCount++;
                            // Each coordinate gets an offset of -1, 0 or +1 from the hero. The
                            // candidates are therefore the nine cells of the surrounding 3 by 3
                            // block, and the hero's own cell stays a candidate until the check
                            // below rejects it.
                            badX = (int)ourHero.obj_position.X + random.Next(0, 3) - 1;
                            badY = (int)ourHero.obj_position.Y + random.Next(0, 3) - 1;
                            //monster preference is given to a floor tile
                            if (gameGrid[badX, badY] == 'F' || gameGrid[badX, badY] == 'H' || gameGrid[badX, badY] == 'X' ||
                                (gameGrid[badX, badY] >= '0' && gameGrid[badX, badY] <= '8'))
                            {
                                //make sure the monster isn't where the hero is
                                if (badX != ourHero.obj_position.X || badY != ourHero.obj_position.Y)
                                {
                                    // Reached only for a tile that is 'F', 'H', 'X' or a digit
                                    // from '0' to '8' and is not the hero's own cell. The spot is
                                    // accepted for now, and the scan below may still reject it.
                                    foundMonSpot = true;

                                    //   pick a monster to be place there (currently picks the last monster it finds that is not alive) nMon
                                    //     loop through monsters and if they are not alive and not stoned, assign the monster index to Nmon
                                    //check the bad spot against the monsters and return false if any match
                                    for (var i = 0; i < maxItemByType; i++)
                                    {
                                        // The same pass picks the highest index that is neither
                                        // alive nor stoned as the slot to reuse. It rejects the
                                        // spot if any entry, alive or not, sits exactly on it,
                                        // which sends the while loop round for another try.
                                        if (!monsters[i].obj_alive && !monsters[i].obj_stoned)
                                        {
                                            nextMonster = i;
                                        }
                                        if (monsters[i].obj_position == new Vector2(badX, badY))
                                        {
                                            foundMonSpot = false;
                                        }
                                    }
                                }
                            }

                            // After 50 tries without a usable spot, the loop is forced to end.
                            // foundMonSpot is set here only to stop the while, and spotCount still
                            // records the failure.
                            if (spotCount >= 50 && !foundMonSpot)
                            {
                                foundMonSpot = true;
                            }
                        }
                        // Success needs both a spot found while spotCount is below 50 and a
                        // reusable slot. A spot found on the 50th try leaves spotCount at 50 and
                        // goes to the ash branch below.
                        if (spotCount < 50 && nextMonster != 99)
                        {
                            // CreateMonster fills the chosen slot first. The position and
                            // obj_awake are written after it returns, using the cell chosen above.
                            CreateMonster(gameTime, (monsters[nextMonster]), 1, 0);
                            monsters[nextMonster].obj_position = new Vector2(badX, badY);
                            monsters[nextMonster].obj_awake = true;

                            {
                                // The article depends only on the first character being an
                                // uppercase vowel, so "Orc" gives "An Orc" and "Bat" gives "A
                                // Bat"; a lowercase first letter gets "A".
                                var vowelCheck = monsters[nextMonster].obj_name.Substring(0, 1);
                                var article = "A";
                                if (vowelCheck == "A" || vowelCheck == "E" || vowelCheck == "I" || vowelCheck == "O" ||
                                    vowelCheck == "U")
                                {
                                    article = "An";
                                }
                                ticker = article + " " + monsters[nextMonster].obj_name + " has appeared!";
                                OnScreenMessage.StartMessage(ticker, "High");
                                UpdateTicker(gameTime, ticker);
                                Sound.summon.Play(option.opt_soundVolume, 0f, 0f);

                                rightuse = true;
                            }
                        }
                        // This test is the exact complement of the success test above, so exactly
                        // one of the two blocks runs.
                        if (spotCount >= 50 || nextMonster == 99)
                        {
                            ticker = "The scroll turns to ash in your hands. ";
                            OnScreenMessage.StartMessage(ticker, "High");
                            UpdateTicker(gameTime, ticker);
                        }
                    }
                    break;

                case "Banish Monster":
                    //look to see if there a monsters adjacent, can be killed by one shot
                    //this situation could "instakill" any monster if it is hurt
                    {
                        var distX = 0;
                        var distY = 0;
                        var whichMonster = 99;

                        // Scans all maxItemByType entries and keeps the last alive monster with
                        // obj_type below 666 that is within one tile on both axes, diagonals
                        // included. Example: with the hero at (10, 5), a monster at (11, 4) gives
                        // distX 1 and distY 1 and qualifies, while one at (12, 5) has distX 2 and
                        // is skipped.
                        for (var i = 0; i < maxItemByType; i++)
                        {
                            distX = Math.Abs((int)(ourHero.obj_position.X - monsters[i].obj_position.X));
                            distY = Math.Abs((int)(ourHero.obj_position.Y - monsters[i].obj_position.Y));
                            if (distX <= 1 && distY <= 1 && monsters[i].obj_alive && monsters[i].obj_type < 666)
                                //<666 is due to the Wobbly thing
                            {
                                whichMonster = i;
                            }
                        }
                        // A value of 99 means no adjacent target was found.
                        if (whichMonster != 99)
                        {
                            rightuse = true;
                            ticker = "You have banished the " + monsters[whichMonster].obj_name;
                            OnScreenMessage.StartMessage(ticker, "High");
                            UpdateTicker(gameTime, ticker);

                            Sound.banish.Play(option.opt_soundVolume, 0f, 0f);
                            // The monster's index is stored in banishedMonster; this method itself
                            // does not change the monster's alive state or position.
                            banishedMonster = whichMonster;

                            //1.0.1.2 fix to the player from putting on the pack as the destroyed monster is dropping
                            var newBanish = false;
                            // Claims the first projectile in mapProjectile whose prj_alive is
                            // false, and newBanish stops later free slots from being claimed too.
                            // If every slot is alive, no effect is spawned, but rightuse and
                            // banishedMonster are already set.
                            foreach (var projectile in mapProjectile)
                            {
                                if (!newBanish && !(projectile.prj_alive))
                                {
                                    newBanish = true;
                                    projectile.prj_alive = true;
                                    projectile.prj_name = "banish";
                                    projectile.prj_position = monsters[whichMonster].obj_position;
                                    // The effect is placed on the monster's cell rather than the
                                    // hero's, with 8 frames at an interval of 200.
                                    projectile.prj_frameCount = 8;
                                    projectile.prj_interval = 200;
                                    //we need to do this because of the monster spawing fireballs and I don't want to muck with the array
                                    projectile.prj_sprite = Content.Load<Texture2D>(@"projectiles\Banish");
                                }
                            }
                        }
                        else
                        {
                            ticker = "The scroll turns to ash in your hands. ";
                            OnScreenMessage.StartMessage(ticker, "High");
                            UpdateTicker(gameTime, ticker);
                        }
                    }
                    break;

                case "Identify":
                    // Raises the inventory by setting InvStatus to "Up" unless it is already
                    // "Open", then sets identify. The scroll counts as identified as soon as it is
                    // read, before any item is picked.
                    if (HUD_Inventory.InvStatus != "Open")
                    {
                        HUD_Inventory.InvStatus = "Up";
                    }
                    rightuse = true;
                    ticker = "The scroll is an identify scroll.";
                    OnScreenMessage.StartMessage(ticker, "High");
                    UpdateTicker(gameTime, ticker);
                    ticker = "Select an item to identify.";
                    OnScreenMessage.StartMessage(ticker, "High");
                    UpdateTicker(gameTime, ticker);
                    identify = true;

                    break;
                case "Lightning":

                    // Attack and movement scrolls lower the inventory by setting "Down" unless it
                    // is already "Closed".
                    if (HUD_Inventory.InvStatus != "Closed")
                    {
                        HUD_Inventory.InvStatus = "Down";
                    }

                    rightuse = true;
                    ticker = "Lightning attack!";
                    Sound.lightning.Play(option.opt_soundVolume, 0f, 0f);
                    OnScreenMessage.StartMessage(ticker, "High");
                    UpdateTicker(gameTime, ticker);

                    UpdateTicker(gameTime, ticker);

                    {
                        var newLightning = false;
                        // Spawns a lightning projectile at the hero's own position in the first
                        // free mapProjectile slot. Unlike the directed scrolls, it sets no
                        // prj_direction and does not set grabDirection.
                        foreach (var projectile in mapProjectile)
                        {
                            if (!newLightning && !(projectile.prj_alive))
                            {
                                newLightning = true;
                                projectile.prj_alive = true;
                                projectile.prj_name = "lightning";
                                projectile.prj_position = ourHero.obj_position;
                                projectile.prj_frameCount = 8;
                                projectile.prj_interval = 200;
                                //we need to do this because of the monster spawing fireballs and I don't want to muck with the array
                                projectile.prj_sprite = Content.Load<Texture2D>(@"projectiles\lightning");
                            }
                        }
                    }

                    if (rightuse == false)
                    {
                        ticker = "The scroll turns to ash in your hands. ";
                        OnScreenMessage.StartMessage(ticker, "High");
                        UpdateTicker(gameTime, ticker);
                        UpdateTicker(gameTime, ticker);
                    }

                    break;
                case "Teleport":
                    rightuse = true;
                    if (HUD_Inventory.InvStatus != "Closed")
                    {
                        HUD_Inventory.InvStatus = "Down";
                    }
                    ticker = "You have been teleported.";
                    OnScreenMessage.StartMessage(ticker, "High");
                    UpdateTicker(gameTime, ticker);
                    Sound.teleport.Play(option.opt_soundVolume, 0f, 0f);
                    UpdateTicker(gameTime, ticker);
                    // FindanEmptySpot picks the destination from the current position.
                    // UpdateHeroQuad and UnveilRoom run after the new position has been stored.
                    ourHero.obj_position = FindanEmptySpot(gameTime, ourHero.obj_position, true);
                    UpdateHeroQuad(gameTime);
                    UnveilRoom(gameTime);

                    {
                        // random.Next(0, 4) gives 0 to 3, so only a 0 avoids confusion; on average
                        // three reads in four end with the hero confused.
                        var rando = random.Next(0, 4);
                        if (rando > 0)
                        {
                            ticker = "You have become confused.";

                            OnScreenMessage.StartMessage(ticker, "High");
                            UpdateTicker(gameTime, ticker);
                            ourHero.obj_confused = true;
                            // Confusion also resets every fog cell on the level to 0.
                            for (var xx = 0; xx < mapWidth; xx++)
                            {
                                for (var yy = 0; yy < mapHeight; yy++)
                                {
                                    FOWGrid[xx, yy] = 0;
                                }
                            }
                        }
                    }
                    break;
                case "Magic Missile":
                    if (HUD_Inventory.InvStatus != "Closed")
                    {
                        HUD_Inventory.InvStatus = "Down";
                    }
                    rightuse = true;
                    ticker = "Magic Missile!";
                    OnScreenMessage.StartMessage(ticker, "High");
                    UpdateTicker(gameTime, ticker);
                    ticker = "Select a direction to cast.";
                    OnScreenMessage.StartMessage(ticker, "High");
                    UpdateTicker(gameTime, ticker);
                    // grabDirection asks for a direction afterwards. The missile is created now
                    // with prj_direction set to "Pending", so its slot is taken before a direction
                    // is chosen.
                    grabDirection = true;

                    {
                        var newMissile = false;
                        foreach (var projectile in mapProjectile)
                        {
                            if (!newMissile && !(projectile.prj_alive))
                            {
                                newMissile = true;
                                projectile.prj_alive = true;
                                projectile.prj_name = "Magic Missile";
                                projectile.prj_direction = "Pending";
                                projectile.prj_position = ourHero.obj_position;
                                projectile.prj_interval = 150;
                                projectile.prj_frameCount = 4;
                                // The die count equals heroLevel, with five sides per die and a
                                // range of 10. At heroLevel 3 the missile carries 3 dice of 5
                                // sides.
                                projectile.prj_dieNum = heroLevel;
                                projectile.prj_dieSides = 5;
                                projectile.prj_range = 10;
                                projectile.prj_sprite = Content.Load<Texture2D>(@"projectiles\Magic Missile");
                            }
                        }
                    }
                    break;
                case "Tornado":
                    if (HUD_Inventory.InvStatus != "Closed")
                    {
                        HUD_Inventory.InvStatus = "Down";
                    }
                    rightuse = true;
                    ticker = "Tornado!";
                    OnScreenMessage.StartMessage(ticker, "High");
                    UpdateTicker(gameTime, ticker);
                    ticker = "Select a direction to cast.";
                    OnScreenMessage.StartMessage(ticker, "High");
                    UpdateTicker(gameTime, ticker);
                    grabDirection = true;

                    {
                        //have to create this object
                        var newTornado = false;
                        foreach (var projectile in mapProjectile)
                        {
                            if (!newTornado && !(projectile.prj_alive))
                            {
                                newTornado = true;
                                projectile.prj_alive = true;
                                projectile.prj_name = "Tornado";
                                projectile.prj_direction = "Pending";
                                projectile.prj_position = ourHero.obj_position;
                                projectile.prj_interval = 150;
                                projectile.prj_frameCount = 10;
                                projectile.prj_dieSides = 4;
                                // Integer division halves heroLevel and rounds down. heroLevel 5
                                // gives 2 + 2 = 4 dice of 4 sides, and heroLevel 1 gives 2 + 0 =
                                // 2.
                                projectile.prj_dieNum = 2 + (heroLevel / 2);
                                projectile.prj_range = 10;
                                projectile.prj_sprite = Content.Load<Texture2D>(@"projectiles\Tornado");
                            }
                        }
                    }
                    break;
                case "Fireball":
                    if (HUD_Inventory.InvStatus != "Closed")
                    {
                        HUD_Inventory.InvStatus = "Down";
                    }
                    rightuse = true;
                    ticker = "Fireball!";
                    OnScreenMessage.StartMessage(ticker, "High");
                    UpdateTicker(gameTime, ticker);
                    ticker = "Select a direction to cast.";
                    OnScreenMessage.StartMessage(ticker, "High");
                    UpdateTicker(gameTime, ticker);
                    grabDirection = true;

                    {
                        var newFireBall = false;
                        foreach (var projectile in mapProjectile)
                        {
                            if (!newFireBall && !(projectile.prj_alive))
                            {
                                newFireBall = true;
                                projectile.prj_alive = true;
                                projectile.prj_name = "fireball";
                                projectile.prj_direction = "Pending";
                                projectile.prj_position = ourHero.obj_position;
                                projectile.prj_interval = 150;
                                projectile.prj_frameCount = 3;
                                // Fireball uses heroLevel dice of 8 sides, so heroLevel 4 gives 4
                                // dice of 8. It has 3 animation frames, against 4 for Magic
                                // Missile and 10 for Tornado.
                                projectile.prj_dieNum = heroLevel;
                                projectile.prj_dieSides = 8;
                                projectile.prj_range = 10;
                                projectile.prj_sprite = Content.Load<Texture2D>(@"projectiles\fireball");
                            }
                        }
                    }
                    break;
            }

            // One scroll of the stack is used up on every read, whatever the outcome. At a
            // quantity of 1, the decrement gives 0 and the scroll stops being alive.
            readScroll.scr_quantity--;
            if (readScroll.scr_quantity == 0)
            {
                readScroll.scr_alive = false;
            }
            if (rightuse)//1.0.1.2 bug fix
            {
                readScroll.scr_known = true;
                // Identification is shared by scr_type. Every entry with the same type among the
                // first maxScrollTypesinWorld of gameScroll and the first maxItemByType of
                // mapScroll becomes known.
                for (var ent = 0; ent < maxScrollTypesinWorld; ent++)
                {
                    if (gameScroll[ent].scr_type == readScroll.scr_type)
                    {
                        gameScroll[ent].scr_known = true;
                    }
                }
                for (var i = 0; i < maxItemByType; i++)
                {
                    if (mapScroll[i].scr_type == readScroll.scr_type)
                    {
                        mapScroll[i].scr_known = true;
                    }
                }
            }
        }


        //rings are part of this shape

        private void WearRing(GameTime gameTime, RingInit wearRing)
        {
            // Remove Existing Worn Ring
            foreach (var ring in invRing)
            {
                // Every ring in invRing that is currently worn is passed to RemoveRing before the
                // new ring's effect is applied below.
                if (ring.rng_worn)
                {
                    RemoveRing(gameTime, ring);
                }
                // rng_worn is cleared on every inventory ring, including the one about to be worn,
                // and is set again for wearRing after the switch.
                ring.rng_worn = false;
            }

                // Stat rings adjust the maximum and the current value together. The other rings
                // write a single tag into obj_special, replacing whatever tag is already there. A
                // name matched by no case changes nothing, but the ring is still marked worn and
                // known below.
                switch (wearRing.rng_name)
                {
                    case "Ring of Health":
                        // Maximum and current health rise together, so a hero at 12 of 20 goes to
                        // 17 of 25.
                        maxHitPoints += 5;
                        ourHero.obj_health = ourHero.obj_health + 5;
                        ticker = "You have gained 5 hit points.";
                        UpdateTicker( gameTime, ticker);
                        break;
                    case "Ring of Harm":
                        maxHitPoints -= 5;
                        // MathHelper.Max keeps current health at 1 or more: at 3 health the ring
                        // leaves 1, and at 20 it leaves 15. maxHitPoints drops by 5 with no floor.
                        ourHero.obj_health = (int)MathHelper.Max(1, ourHero.obj_health - 5);
                        ticker = "The ring has drained 5 hit points.";
                        UpdateTicker( gameTime, ticker);
                        break;
                    case "Ring of Strength":
                        // Strength rings change maxStrength and obj_strength by the same single
                        // step, up for Strength and down for Weakness.
                        maxStrength = maxStrength + 1;
                        ourHero.obj_strength = ourHero.obj_strength + 1;
                        ticker = "The ring has given you strength.";
                        UpdateTicker( gameTime, ticker);
                        break;
                    case "Ring of Weakness":
                        maxStrength = maxStrength - 1;
                        // Unlike Harm, Weakness puts no lower bound on obj_strength or
                        // maxStrength.
                        ourHero.obj_strength = ourHero.obj_strength - 1;
                        ticker = "The ring has weakend you.";
                        UpdateTicker( gameTime, ticker);
                        break;
                    case "Ring of Slumber":
                        ourHero.obj_special = "sleep";
                        ticker = "You are now wearing a ring of slumber.";
                        UpdateTicker( gameTime, ticker);
                        break;
                    case "Ring of Resist Poison":
                        ourHero.obj_special = "no_poison";
                        ticker = "You are now wearing a ring of poison resistance.";
                        UpdateTicker( gameTime, ticker);
                        break;
                    case "Ring of Resist Fire":
                        ourHero.obj_special = "no_fire";
                        ticker = "You are now wearing a ring of fire resistance.";
                        UpdateTicker( gameTime, ticker);
                        break;
                    case "Ring of Wounds":
                        ourHero.obj_special = "wounds";
                        ticker = "You are now wearing a ring of wounds.";
                        UpdateTicker( gameTime, ticker);
                        break;
                    case "Ring of Healing":
                        ourHero.obj_special = "healer";
                        ticker = "You are now wearing a ring of healing.";
                        UpdateTicker( gameTime, ticker);
                        break;
                    case "Ring of Second Sight":
                        ourHero.obj_special = "search";
                        ticker = "You are now wearing a ring of second sight.";
                        UpdateTicker( gameTime, ticker);
                        break;
                    case "Ring of Slowing":
                        ourHero.obj_special = "slow";
                        ticker = "You are now wearing a ring of slowing.";
                        UpdateTicker( gameTime, ticker);
                        break;
                    case "Ring of Haste":
                        ourHero.obj_special = "haste";
                        ticker = "You are now wearing a ring of haste.";
                        UpdateTicker( gameTime, ticker);
                        break;
                }

                // The ring is identified as soon as it is put on, whatever its effect.
                wearRing.rng_worn = true;
                wearRing.rng_known = true;
                // Knowledge spreads by rng_name rather than by a type field across mapRing,
                // invRing and gameRing, so every ring with the same name shows as known.
                foreach (var ring in mapRing)
                {
                    if (wearRing.rng_name == ring.rng_name)
                    {
                        ring.rng_known = true;
                    }
                }
                foreach (var ring in invRing)
                {
                    if (wearRing.rng_name == ring.rng_name)
                    {
                        ring.rng_known = true;
                    }
                }
                foreach (var ring in gameRing)
                {
                    if (wearRing.rng_name == ring.rng_name)
                    {
                        ring.rng_known = true;
                    }
                }
            }
        }

    }
