/*
 * Applies the effect of a read scroll, chosen by its name, and handles putting on a ring, working
 * directly on the static game state of the partial Deeper class. ReadScroll changes the hero, the
 * inventory lists, FOWGrid, the monster slots and the shared projectile pool, reporting each
 * outcome through ticker, HUD.OnScreenMessage and UpdateTicker. After any case it uses up one
 * scroll, and only when the case set foundScroll does it mark that scroll type known across
 * gameScroll and mapScroll. The aimed spells only prepare a projectile with direction "Pending"
 * and set grabDirection. WearRing takes off every worn ring through RemoveRing, applies the new
 * ring's effect and marks that ring name known in the map, inventory and game ring lists.
 */
using System;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace TaldaBex
{
    public partial class Deeper : Microsoft.Xna.Framework.Game
    {
        /// <summary>
        /// Read a scroll.  
        /// </summary>
        public static void ReadScroll(GameTime gameTime, ScrollInit readScroll)
        {
            // foundScroll decides at the end whether this scroll type becomes known; every "turns
            // to ash" path leaves it false, so a failed read uses up the scroll without teaching
            // its type.
            bool foundScroll = false;
            // Runs before the switch, so monsterMove is set to 1 for every read, including failed
            // reads and names that match no case.
            monsterMove = 1;
            // Cases are matched on the exact scr_name text. There is no default case, so an
            // unmatched name does nothing here but still loses one from scr_quantity below.
            switch (readScroll.scr_name){
                case "Enchant Weapon":
                    //enchant weapon, increases the hit or damage modifier by 1
                    bool upgradeMe = false;
                    // The weapon can be upgraded if any equipped weapon whose wpn_ammoName is
                    // "none" has either modifier below 4. It can still be upgraded when only one
                    // of the two modifiers is below the cap: damage 4 and hit 2 qualifies.
                    foreach (WeaponInit ammoIdentify in invWeapon)
                    {
                        if (ammoIdentify.wpn_equiped && ammoIdentify.wpn_ammoName == "none")
                        {
                            if (ammoIdentify.wpn_damModifier < 4 || ammoIdentify.wpn_hitModifier < 4)
                            {
                                upgradeMe = true;
                            }
                        }
                    }
                    // The upgrade itself is applied to ourHero.obj_Weapon and to every equipped
                    // entry in invWeapon, not only the entry that passed the check above.
                    if (upgradeMe)
                    {
                        // Raises the lower of the two modifiers, or damage on a tie. Damage 2 and
                        // hit 1 raises hit to 2; damage 2 and hit 2 raises damage to 3; damage 1
                        // and hit 3 raises damage to 2.
                        if (ourHero.obj_Weapon.wpn_damModifier > ourHero.obj_Weapon.wpn_hitModifier)
                        {
                            ourHero.obj_Weapon.wpn_hitModifier++;
                            // Repeats the same increment on every equipped inventory weapon, so
                            // their modifiers stay in step with the hero's weapon.
                            foreach (WeaponInit melee in invWeapon)
                            {
                                if (melee.wpn_equiped)
                                {
                                    melee.wpn_hitModifier++;
                                }
                            }
                        }
                        else
                        {
                            ourHero.obj_Weapon.wpn_damModifier++;
                            foreach (WeaponInit melee in invWeapon)
                            {
                                if (melee.wpn_equiped)
                                {
                                    melee.wpn_damModifier++;
                                }
                            }
                        }
                        // The upgrade counts as a successful read, so the Enchant Weapon type
                        // becomes known at the end of the method.
                        foundScroll = true;
                        Sound.enchant.Play(option.opt_soundVolume, 0.0f, 0.0f);
                        ticker = "Your " + ourHero.obj_Weapon.wpn_name + " glows in your hand.";
                        HUD.OnScreenMessage.StartMessage(ticker, "High");
                        UpdateTicker(gameTime, ticker);
                        // If the weapon was cursed and enchantments are now positive remove the curse
                        if (ourHero.obj_Weapon.wpn_cursed && ourHero.obj_Weapon.wpn_damModifier >= 0 && ourHero.obj_Weapon.wpn_hitModifier >= 0)
                        {
                            // The curse is lifted only once both modifiers are zero or more. For
                            // example, damage -1 and hit 0 raises damage to 0, both values are
                            // then non-negative, and the curse is cleared on the hero's weapon and
                            // on every equipped inventory weapon.
                            ourHero.obj_Weapon.wpn_cursed = false;
                            foreach (WeaponInit melee in invWeapon)
                            {
                                if (melee.wpn_equiped)
                                {
                                    melee.wpn_cursed = false;
                                }
                            }
                        }
                    }
                    else
                    {
                        // Reached when no equipped non-ammo weapon is below the cap in both
                        // modifiers, or no such weapon is equipped at all.
                        ticker = "The scroll turns to ash in your hands. ";
                        HUD.OnScreenMessage.StartMessage(ticker, "High");
                        UpdateTicker(gameTime, ticker);
                    }
                    break;
                case "Enchant Armour":
                    // Enchant Armour magic.  If the hero has worn armour it will improve the armour class of the hero
                    //add 1 to the armour modifier up to a maximum of 4
                    bool upgradeMe3 = false;
                    // Only the first inventory armour slot is checked: it must be equipped and
                    // have arm_modifier below 4. A modifier of 3 rises to 4, and the next Enchant
                    // Armour read then fails.
                    if (invArmour[0].arm_equiped && invArmour[0].arm_modifier < 4)
                    {
                        upgradeMe3 = true;
                    }
                    if (upgradeMe3)
                    {
                        // Both the hero's armour and invArmour[0] are incremented, so the two
                        // modifiers move together.
                        ourHero.obj_Armour.arm_modifier++;
                        invArmour[0].arm_modifier++;
                        foundScroll = true;
                        Sound.enchant.Play(option.opt_soundVolume, 0.0f, 0.0f);
                        ticker = "Your " + ourHero.obj_Armour.arm_name + " glows for a moment.";
                        HUD.OnScreenMessage.StartMessage(ticker, "High");
                        UpdateTicker(gameTime, ticker);
                    }
                    else
                    {
                        ticker = "The scroll turns to ash in your hands. ";
                        HUD.OnScreenMessage.StartMessage(ticker, "High");
                        UpdateTicker(gameTime, ticker);
                    }
                    break;
                case "Reveal Map":
                    // Reveal Map always succeeds, even when no cell ends up changed in the second
                    // pass.
                    foundScroll = true;
                    Sound.sparklySound.Play(option.opt_soundVolume, 0.0f, 0.0f);
                    ticker = "The scroll is actually a map of this level.";
                    HUD.OnScreenMessage.StartMessage(ticker, "High");
                    UpdateTicker(gameTime, ticker);
                    //Add to fog of war for all spaces on map
                    for (int mapWidthIndex = 0; mapWidthIndex < mapWidth; mapWidthIndex++)
                    {
                        for (int mapHeightIndex = 0; mapHeightIndex < mapHeight; mapHeightIndex++)
                        {
                            // First pass sets every cell of the mapWidth by mapHeight grid to 1.
                            // The nine-section pass below then sets some cells to 2.
                            FOWGrid[mapWidthIndex, mapHeightIndex] = 1;
                        }
                    }
                    // indx and indy hold the top-left corner of the section that the current
                    // loopCount selects.
                    int indx;
                    int indy;
                    int loopCount;

                    // The nine sections form a 3 by 3 layout, with columns starting at x 0, 16 and
                    // 33 and rows starting at y 0, 10 and 20. loopCount also indexes
                    // mapRoomVisible, so that array needs at least nine entries.
                    for (loopCount = 0; loopCount < 9;loopCount++)
                    {
                        switch (loopCount)
                        {
                            case 0:
                                {
                                    indx = 0;
                                    indy = 0;
                                break;
                                }

                            case 1:
                                {
                                    indx = 16;
                                    indy = 0;
                                break;
                                    }
                            case 2:
                                {
                                    indx = 33;
                                    indy = 0;
                                break;
                                    }
                            case 3:
                                {
                                    indx = 0;
                                    indy = 10;
                                break;
                                    }
                            case 4:
                                {
                                    indx = 16;
                                    indy = 10;
                                break;
                                    }
                            case 5:
                                {
                                    indx = 33;
                                    indy = 10;
                                break;
                                    }
                            case 6:
                                {
                                    indx = 0;
                                    indy = 20;
                                break;
                                    }
                            case 7:
                                {
                                    indx = 16;
                                    indy = 20;
                                break;
                                    }
                            case 8:
                                {
                                    indx = 33;
                                    indy = 20;
                                break;
                                    }
                            // Not reached, because loopCount only runs from 0 to 8.
                            default:
                            {
                                    indx = 0;
                                    indy = 0;
                                break;
                                    }
                        }

                        // Each section spans 17 columns and 10 rows. Section 0 covers x 0 to 16
                        // and section 1 covers x 16 to 32, so column 16 is visited twice. The last
                        // column reached is 49 and the last row is 29, so gameGrid must be at
                        // least 50 by 30.
                        for (int genX = indx; genX < indx + 17; genX++)
                        {
                            for (int genY = indy; genY < indy + 10; genY++)
                            {
                                // Cells holding 'H' are skipped and keep the value 1 from the
                                // first pass.
                                if (gameGrid[genX, genY] == 'H')
                                {
                                    continue;
                                }

                                // Only sections whose mapRoomVisible entry is false get the second
                                // value. When the hero is confused, every section gets it whatever
                                // mapRoomVisible holds.
                                if (!mapRoomVisible[loopCount] || ourHero.obj_confused)
                                {
                                    // Cells whose character is in this list keep 1. Every other
                                    // character in a selected section is set to 2.
                                    if (gameGrid[genX, genY] != 'U' && gameGrid[genX, genY] != 'I' && gameGrid[genX, genY] != 'J'
                                        && gameGrid[genX, genY] != 'K' && gameGrid[genX, genY] != 'T' && gameGrid[genX, genY] != 'B'
                                        && gameGrid[genX, genY] != 'L' && gameGrid[genX, genY] != 'R' && gameGrid[genX, genY] != 'D'
                                        && gameGrid[genX, genY] != '{' && gameGrid[genX, genY] != '}' && gameGrid[genX, genY] != 'd'
                                        && gameGrid[genX, genY] != '[' && gameGrid[genX, genY] != ']' && gameGrid[genX, genY] != 'S'
                                        && gameGrid[genX, genY] != 'N' && gameGrid[genX, genY] != 's' && gameGrid[genX, genY] != 'n'
                                        && gameGrid[genX, genY] != 'W' && gameGrid[genX, genY] != 'M' && gameGrid[genX, genY] != 'P'
                                        && gameGrid[genX, genY] != 'u' && gameGrid[genX, genY] != 'i' && gameGrid[genX, genY] != 'j'
                                        && gameGrid[genX, genY] != 'k' && gameGrid[genX, genY] != 'p'
                                        )
                                    {
                                        FOWGrid[genX, genY] = 2;
                                    }
                                }
                            }
                        }
                    }
                    break;
                case "Reveal Monsters":
                    //reveal all monsters on the level
                    foundScroll = false;
                    // Succeeds if at least one monster slot is alive; dead slots are ignored.
                    foreach (GameObjectInit findMonsters in monsters)
                    {
                        if (findMonsters.obj_alive)
                        {
                            foundScroll = true;
                        }
                    }
                    if (foundScroll)
                    {
                        foundScroll = true;
                        Sound.sparklySound.Play(option.opt_soundVolume, 0.0f, 0.0f);
                        ticker = "This is a monster reveal scroll.";
                        HUD.OnScreenMessage.StartMessage(ticker, "High");
                        UpdateTicker(gameTime, ticker);
                        // random.Next(25, 99) returns 25 to 98, so after adding 1 the reveal lasts
                        // 26 to 99 turns.
                        monsterRevealTurns = random.Next(25,99) + 1;
                    }
                    else
                    {
                        ticker = "The scroll turns to ash in your hands. ";
                        HUD.OnScreenMessage.StartMessage(ticker, "High");
                        UpdateTicker(gameTime, ticker);
                    }

                    break;
                case "Detect Magic":
                    //detect magical items on the level
                    bool foundMagic = false;
                    // Counts as magic any live map scroll except one named "The Tale of Natare",
                    // plus any live potion, wand or ring on the map. Weapons and armour are not
                    // checked.
                    foreach (ScrollInit magicSearch in mapScroll)
                    {
                        if (magicSearch.scr_alive && magicSearch.scr_name != "The Tale of Natare")
                        {
                            foundMagic = true;
                        }
                    }
                    // The four loops only ever set foundMagic to true, so one live item in any
                    // list is enough.
                    foreach (PotionInit magicSearch in mapPotion)
                    {
                        if (magicSearch.ptn_alive)
                        {
                            foundMagic = true;
                        }
                    }
                    foreach (WandInit magicSearch in mapWand)
                    {
                        if (magicSearch.wnd_alive)
                        {
                            foundMagic = true;
                        }
                    }
                    foreach (RingInit magicSearch in mapRing)
                    {
                        if (magicSearch.rng_alive)
                        {
                            foundMagic = true;
                        }
                    }
                    if (foundMagic)
                    {
                        foundScroll = true;
                        Sound.sparklySound.Play(option.opt_soundVolume, 0.0f, 0.0f);
                        ticker = "You can sense that magic is near.";
                        HUD.OnScreenMessage.StartMessage(ticker, "High");
                        UpdateTicker(gameTime, ticker);
                        // As with Reveal Monsters, the duration is between 26 and 99 turns.
                        magicDetectTurns = random.Next(25, 99) + 1;
                    }
                    else
                    {
                        ticker = "The scroll turns to ash in your hands. ";
                        HUD.OnScreenMessage.StartMessage(ticker, "High");
                        UpdateTicker(gameTime, ticker);
                    }

                    break;
                case "Remove Curse":
                    //remove curse from all items
                    bool hasWpnCurse = false;
                    bool hasArmCurse = false;
                    bool hasRingCurse = false;
                    int removeWhich = 0;
                    // The three flags are taken before any curse is removed. They cover the hero's
                    // current weapon, the hero's current armour and any worn cursed ring.
                    hasWpnCurse = ourHero.obj_Weapon.wpn_cursed;
                    hasArmCurse = ourHero.obj_Armour.arm_cursed;
                    // Only rings that are both worn and cursed count; a cursed ring in the pack
                    // that is not worn is left alone.
                    foreach (RingInit ring in invRing)
                    {
                        if (ring.rng_worn && ring.rng_cursed)
                        {
                            hasRingCurse = true;
                        }
                    }
                    
                    // At least one flag is true inside this block, which is what lets the retry
                    // loop below finish.
                    if (hasWpnCurse || hasArmCurse || hasRingCurse)
                    {
                        bool finished = false;
                        // Each pass rolls one category and lifts only that category's curse, so
                        // one scroll clears at most one category even when several are cursed.
                        while (!finished)
                        {
                            // Gives 1 (weapon), 2 (armour) or 3 (rings) with equal chance. If only
                            // the armour is cursed, rolls of 1 or 3 change nothing and the loop
                            // rolls again until it gets 2.
                            removeWhich = random.Next(0, 3) + 1;
                            // The three ifs test the same roll one after another, so at most one
                            // branch runs in each pass.
                            if (removeWhich == 1)
                            {
                                if (hasWpnCurse)
                                {
                                    ourHero.obj_Weapon.wpn_cursed = false;
                                    foreach (WeaponInit melee in invWeapon)
                                    {
                                        if (melee.wpn_equiped)
                                        {
                                            melee.wpn_cursed = false;
                                        }
                                    }
                                    ticker = "The curse has been lifted from your " + ourHero.obj_Weapon.wpn_name;
                                    Sound.removeCurse.Play(option.opt_soundVolume, 0.0f, 0.0f);
                                    HUD.OnScreenMessage.StartMessage(ticker, "High");
                                    UpdateTicker(gameTime, ticker);
                                    finished = true;
                                    foundScroll = true;
                                }
                            }
                            // Clears the curse on the hero's armour and on every equipped entry in
                            // invArmour.
                            if (removeWhich == 2)
                            {
                                if (hasArmCurse)
                                {
                                    ourHero.obj_Armour.arm_cursed = false;
                                    foreach (ArmourInit pants in invArmour)
                                    {
                                        if (pants.arm_equiped)
                                        {
                                            pants.arm_cursed = false;
                                        }
                                    }
                                    ticker = "The curse has been lifted from your " + ourHero.obj_Armour.arm_name;
                                    Sound.removeCurse.Play(option.opt_soundVolume, 0.0f, 0.0f);
                                    HUD.OnScreenMessage.StartMessage(ticker, "High");
                                    UpdateTicker(gameTime, ticker);
                                    finished = true;
                                    foundScroll = true;
                                }
                            }
                            if (removeWhich == 3)
                            {
                                if (hasRingCurse)
                                {
                                    // Clears every worn cursed ring in this one pass, posting a
                                    // message and playing the sound once for each ring.
                                    foreach (RingInit ring in invRing)
                                    {
                                        if (ring.rng_cursed && ring.rng_worn)
                                        {
                                            ring.rng_cursed = false;
                                            ticker = "The curse has been lifted from your " + ring.rng_name;
                                            Sound.removeCurse.Play(option.opt_soundVolume, 0.0f, 0.0f);
                                            HUD.OnScreenMessage.StartMessage(ticker, "High");
                                            UpdateTicker(gameTime, ticker);
                                            finished = true;
                                            foundScroll = true;
                                        }
                                    }
                                }
                            }
                        }
                    }
                    else
                    {
                        // Reached only when the weapon, the armour and every worn ring were all
                        // uncursed.
                        ticker = "The scroll turns to ash in your hands. ";
                        HUD.OnScreenMessage.StartMessage(ticker, "High");
                        UpdateTicker(gameTime, ticker);
                    }
                    
                    break;
                case "Summon Monster":
                    //summons a monster near the hero.
                    bool notYet = false;
                    int moveX = 0;
                    int moveY = 0;
                    int availableMonster = 99;
                    int moveTry = 0;
                    // The loop picks a random cell next to the hero until it finds an open cell
                    // that no monster slot occupies, or until 50 tries have been used.
                    while (notYet == false)
                    {
                        moveTry++;
                        // random.Next(0, 3) - 1 gives -1, 0 or 1 on each axis, so the candidate is
                        // one of the nine cells centred on the hero, including the hero's own
                        // cell.
                        moveX = (int)ourHero.obj_position.X + random.Next(0,3) - 1;
                        moveY = (int)ourHero.obj_position.Y + random.Next(0,3) - 1;

                        // The cell is accepted only if it holds 'F', 'H', 'X' or a digit from '0'
                        // to '8'.
                        if (gameGrid[moveX, moveY] == 'F' || gameGrid[moveX, moveY] == 'H' || gameGrid[moveX, moveY] == 'X' || (gameGrid[moveX, moveY] >= '0' && gameGrid[moveX, moveY] <= '8'))
                        {
                            // Rejects the hero's own cell, which the random offset can pick when
                            // both offsets are 0.
                            if (moveX != ourHero.obj_position.X || moveY != ourHero.obj_position.Y)
                            {
                                notYet = true;

                                // Scans every monster slot. availableMonster ends as the
                                // highest-index slot that is neither alive nor stoned, and stays
                                // 99 if no slot qualifies.
                                for (int availSearch = 0; availSearch < maxItemByType; availSearch++)
                                {
                                    // Check to see if any monsters are empty and that the selected monster is not stoned
                                    if (!monsters[availSearch].obj_alive && !monsters[availSearch].obj_stoned)
                                    {
                                        availableMonster = availSearch;
                                    }
                                    // Check to see if any monsters are already at the selected space.  Do not overlap monsters.
                                    if (monsters[availSearch].obj_position == new Vector2(moveX, moveY))
                                    {
                                        // A slot at the chosen cell rejects it whether that
                                        // monster is alive or not, and the outer loop then tries
                                        // another cell.
                                        notYet = false;
                                    }
                                }
                            }
                        }
                        //after 50 tries give up looking for an open space
                        if (moveTry >= 50 && !notYet)
                        {
                            // Ends the search after 50 tries. moveTry is then 50, which the check
                            // below treats as failure even if the 50th try found a cell.
                            notYet = true;
                        }
                    }
                    //only summon if find an open space this is to prevent the up to 50 empty tries when no space near hero
                    if (moveTry < 50 && availableMonster != 99)
                    {
                        // CreateMonster is called first so that the position and obj_awake set
                        // afterwards take effect over anything it assigns. The new monster is
                        // awake at once.
                        CreateMonster(gameTime, monsters[availableMonster], 1, 0);
                        monsters[availableMonster].obj_position = new Vector2(moveX, moveY);
                        monsters[availableMonster].obj_awake = true;
                        // Uses "An" only when the name starts with an upper-case A, E, I, O or U.
                        // "Orc" becomes "An Orc", while a name starting with a lower-case vowel
                        // gets "A".
                        string vowel = monsters[availableMonster].obj_name.Substring(0, 1);
                        string article = "A";
                        if (vowel == "A" || vowel == "E" || vowel == "I" || vowel == "O" || vowel == "U")
                        {
                            article = "An";
                        }
                        ticker = article + " " + monsters[availableMonster].obj_name + " has appeared!";
                        HUD.OnScreenMessage.StartMessage(ticker, "High");
                        UpdateTicker(gameTime, ticker);
                        Sound.summon.Play(option.opt_soundVolume, 0.0f, 0.0f);
                        foundScroll = true;

                    }

                    // Uses the same condition as the summon above: the empty branch is the success
                    // case and the else shows the failure message.
                    if (moveTry < 50 && availableMonster != 99)
                    {
                    }
                    else
                    {
                        ticker = "The scroll turns to ash in your hands. ";
                        HUD.OnScreenMessage.StartMessage(ticker, "High");
                        UpdateTicker(gameTime, ticker);

                    }
                    break;
                    
                case "Banish Monster":
                    //banish the nearest non-undead monster from the level.
                    int distX = 0;
                    int distY = 0;
                    int banishWhich = 99;
                    // A monster qualifies if it is alive, has obj_type below 666, and is within
                    // one cell of the hero on both axes, diagonals included. Because later matches
                    // overwrite banishWhich, the highest-index qualifying slot is chosen.
                    for (int checkAliveMonsters = 0; checkAliveMonsters < maxItemByType; checkAliveMonsters++)
                    {
                        // For the hero at (5,5) and a monster at (6,4), distX and distY are both
                        // 1, so that monster is in range.
                        distX = (int)Math.Abs(ourHero.obj_position.X - monsters[checkAliveMonsters].obj_position.X);
                        distY = (int)Math.Abs(ourHero.obj_position.Y - monsters[checkAliveMonsters].obj_position.Y);
                        if (distX <= 1 && distY <= 1 && monsters[checkAliveMonsters].obj_alive && monsters[checkAliveMonsters].obj_type < 666)
                        {
                            banishWhich = checkAliveMonsters;
                        }
                    }
                    if (banishWhich != 99)
                    {
                        foundScroll = true;
                        ticker = "You have banished the " + monsters[banishWhich].obj_name;
                        HUD.OnScreenMessage.StartMessage(ticker, "High");
                        UpdateTicker(gameTime, ticker);
                        Sound.banish.Play(option.opt_soundVolume, 0.0f, 0.0f);
                        // This method does not change the monster's obj_alive; only its slot index
                        // is stored in banishedMonster.
                        banishedMonster = banishWhich;
                        bool deployAgain = false;
                        // Uses the first projectile in the pool that is not alive. If every
                        // projectile is alive, no animation is started, but the banish still
                        // counts and the scroll type is still learned.
                        foreach (Projectile banishIt in mapProjectile)
                        {
                            if (!deployAgain && !banishIt.prj_alive)
                            {
                                deployAgain = true;
                                banishIt.prj_alive = true;
                                banishIt.prj_name = "banish";
                                banishIt.prj_position = monsters[banishWhich].obj_position;
                                banishIt.prj_frameCount = 8;
                                banishIt.prj_interval = 200;
                                // The texture is loaded through the content manager each time the
                                // projectile is deployed.
                                banishIt.prj_sprite = content.Load<Texture2D>("projectiles\\Banish");
                            }

                        }

                    }
                    else
                    {
                        ticker = "The scroll turns to ash in your hands. ";
                        HUD.OnScreenMessage.StartMessage(ticker, "High");
                        UpdateTicker(gameTime, ticker);
                    }
                    break;
                case "Identify":
                    // Any inventory state other than "Open" is set to "Up", so the player can pick
                    // the item to identify.
                    if (HUD.HUD_Inventory.InvStatus != "Open")
                    {
                        HUD.HUD_Inventory.InvStatus = "Up";
                    }
                    foundScroll = true;
                    ticker = "The scroll is an identify scroll.";
                    HUD.OnScreenMessage.StartMessage(ticker, "High");
                    UpdateTicker(gameTime, ticker);
                    ticker = "Select an item to identify.";
                    HUD.OnScreenMessage.StartMessage(ticker, "High");
                    UpdateTicker(gameTime, ticker);  
                    // identify is only turned on here; no item is identified inside this method.
                    identify = true;
                    break;
                 case "Lightning":
                    // Any inventory state other than "Closed" is set to "Down", so the lightning
                    // plays out with the inventory moving away. Teleport and the aimed spells
                    // below do the same.
                    if (HUD.HUD_Inventory.InvStatus != "Closed")
                    {
                        HUD.HUD_Inventory.InvStatus = "Down";
                    }
                    // foundScroll is set before any other check, so Lightning always counts as a
                    // successful read.
                    foundScroll = true;
                    ticker = "Lightning attack!";
                    Sound.lightning.Play(option.opt_soundVolume, 0.0f, 0.0f);
                    HUD.OnScreenMessage.StartMessage(ticker, "High");
                    UpdateTicker(gameTime, ticker);
                    UpdateTicker(gameTime, ticker);
                    bool deployLightning = false;
                    // Takes the first free projectile in the pool and places it on the hero. No
                    // damage dice or range are set here.
                    foreach (Projectile Lightning in mapProjectile)
                    {
                        if (!deployLightning && !Lightning.prj_alive)
                        {
                            deployLightning = true;
                            Lightning.prj_alive = true;
                            Lightning.prj_name = "lightning";
                            Lightning.prj_position = ourHero.obj_position;
                            Lightning.prj_frameCount = 8;
                            Lightning.prj_interval = 200;
                            Lightning.prj_sprite = content.Load<Texture2D>("projectiles\\lightning");
                        }

                    }

                    if (!foundScroll)
                    {
                        ticker = "The scroll turns to ash in your hands. ";
                        HUD.OnScreenMessage.StartMessage(ticker, "High");
                        UpdateTicker(gameTime, ticker);
                        UpdateTicker(gameTime, ticker);
                    }
                    break;
                case "Teleport":
                    foundScroll = true;
                    if (HUD.HUD_Inventory.InvStatus != "Closed")
                    {
                        HUD.HUD_Inventory.InvStatus = "Down";
                    }
                    ticker = "You have been teleported.";
                    HUD.OnScreenMessage.StartMessage(ticker, "High");
                    UpdateTicker(gameTime, ticker);
                    Sound.teleport.Play(option.opt_soundVolume, 0.0f, 0.0f);
                    UpdateTicker(gameTime, ticker);
                    // The hero's position is replaced before UpdateHeroQuad and UnveilRoom run, so
                    // both work from the new spot.
                    ourHero.obj_position = FindanEmptySpot(gameTime, ourHero.obj_position, true);
                    UpdateHeroQuad(gameTime);
                    UnveilRoom(gameTime);
                    // random.Next(0, 4) gives 0 to 3, so the hero becomes confused on 3 rolls out
                    // of 4.
                    int confuseMe = random.Next(0, 4);
                    if (confuseMe != 0)
                    {
                        ticker = "You have become confused.";
                        HUD.OnScreenMessage.StartMessage(ticker, "High");
                        UpdateTicker(gameTime, ticker);
                        // A confused hero also makes Reveal Map overlay every section, whatever
                        // mapRoomVisible holds.
                        ourHero.obj_confused = true;
                        //Set all FOW locations to not visited 
                        for (int mapWidthIndex = 0; mapWidthIndex < mapWidth; mapWidthIndex++)
                        {
                            for (int mapHeightIndex = 0; mapHeightIndex < mapHeight; mapHeightIndex++)
                            {
                                // This reset runs after UnveilRoom, so any FOWGrid values set for
                                // the new room are cleared to 0 too.
                                FOWGrid[mapWidthIndex, mapHeightIndex] = 0;
                            }
                        }
                }
                    break;
                case "Magic Missile":
                    if (HUD.HUD_Inventory.InvStatus != "Closed")
                    {
                        HUD.HUD_Inventory.InvStatus = "Down";
                    }
                    foundScroll = true;
                    ticker = "Magic Missile!";
                    HUD.OnScreenMessage.StartMessage(ticker, "High");
                    UpdateTicker(gameTime, ticker);
                    ticker = "Select a direction to cast.";
                    HUD.OnScreenMessage.StartMessage(ticker, "High");
                    UpdateTicker(gameTime, ticker);
                    // grabDirection is set even if no free projectile is found below, and the read
                    // still counts as successful.
                    grabDirection = true;
                    bool deployMissile = false;
                    // Prepares the first free projectile at the hero's position with direction
                    // "Pending"; none of its movement happens in this method.
                    foreach (Projectile missileDeploy in mapProjectile)
                    {
                        if (!deployMissile && !missileDeploy.prj_alive)
                        {
                            deployMissile = true;
                            missileDeploy.prj_alive = true;
                            missileDeploy.prj_name = "Magic Missile";
                            missileDeploy.prj_direction = "Pending";
                            missileDeploy.prj_position = ourHero.obj_position;
                            missileDeploy.prj_interval = 150;
                            missileDeploy.prj_frameCount = 4;
                            // The dice count equals heroLevel, so a level 3 hero's missile gets 3
                            // dice with 5 sides each.
                            missileDeploy.prj_dieNum = heroLevel;
                            missileDeploy.prj_dieSides = 5;
                            missileDeploy.prj_range = 10;
                            missileDeploy.prj_sprite = content.Load<Texture2D>("projectiles\\Magic Missile");
                            
                        }

                    }
                    break;
                    case "Tornado":
                        if (HUD.HUD_Inventory.InvStatus != "Closed")
                        {
                            HUD.HUD_Inventory.InvStatus = "Down";
                        }
                        foundScroll = true;
                        ticker = "Tornado!";
                        HUD.OnScreenMessage.StartMessage(ticker, "High");
                        UpdateTicker(gameTime, ticker);
                        ticker = "Select a direction to cast.";
                        HUD.OnScreenMessage.StartMessage(ticker, "High");
                        UpdateTicker(gameTime, ticker);
                        grabDirection = true;
                        bool deployTornado = false;
                        foreach (Projectile tornadoDeploy in mapProjectile)
                        {
                            if (!deployTornado && !tornadoDeploy.prj_alive)
                            {
                                deployTornado = true;
                                tornadoDeploy.prj_alive = true;
                                tornadoDeploy.prj_name = "Tornado";
                                tornadoDeploy.prj_direction = "Pending";
                                tornadoDeploy.prj_position = ourHero.obj_position;
                                tornadoDeploy.prj_interval = 150;
                                tornadoDeploy.prj_frameCount = 10;
                                tornadoDeploy.prj_dieSides = 4;
                                // Integer division: at level 5 this is 2 + 2 = 4 dice with 4 sides
                                // each; at level 1 it is 2 dice.
                                tornadoDeploy.prj_dieNum = 2 + (heroLevel / 2);
                                tornadoDeploy.prj_range = 10;
                                tornadoDeploy.prj_sprite = content.Load<Texture2D>("projectiles\\Tornado");
                            }

                        }
                        break;
          case "Ice Ball":
            if (HUD.HUD_Inventory.InvStatus != "Closed")
            {
              HUD.HUD_Inventory.InvStatus = "Down";
            }
            foundScroll = true;
            ticker = "Ice ball!";
            HUD.OnScreenMessage.StartMessage(ticker, "High");
            UpdateTicker(gameTime, ticker);
            ticker = "Select a direction to cast.";
            HUD.OnScreenMessage.StartMessage(ticker, "High");
            UpdateTicker(gameTime, ticker);
            grabDirection = true;
            bool deployBall = false;
            foreach (Projectile iceDeploy in mapProjectile)
            {
              if (!deployBall && !iceDeploy.prj_alive)
              {
                deployBall = true;
                iceDeploy.prj_alive = true;
                iceDeploy.prj_name = "ice ball";
                iceDeploy.prj_direction = "Pending";
                iceDeploy.prj_position = ourHero.obj_position;
                iceDeploy.prj_interval = 150;
                iceDeploy.prj_frameCount = 3;
                // MathHelper.Max works on floats and the result is cast back to int. heroLevel / 3
                // is integer division, so levels 1 and 2 give 0, raised to 1 die; level 7 gives 2
                // dice with 10 sides each.
                iceDeploy.prj_dieNum = (int)MathHelper.Max(1, heroLevel / 3);
                iceDeploy.prj_dieSides = 10;
                iceDeploy.prj_range = 10;
                iceDeploy.prj_sprite = content.Load<Texture2D>("projectiles\\ice ball");

              }

            }
            break;
            case "Fireball":
                    if (HUD.HUD_Inventory.InvStatus != "Closed")
                    {
                        HUD.HUD_Inventory.InvStatus = "Down";
                    }
                    foundScroll = true;
                    ticker = "Fireball!";
                    HUD.OnScreenMessage.StartMessage(ticker, "High");
                    UpdateTicker(gameTime, ticker);
                    ticker = "Select a direction to cast.";
                    HUD.OnScreenMessage.StartMessage(ticker, "High");
                    UpdateTicker(gameTime, ticker);
                    grabDirection = true;
                    bool deployFireball = false;
                    foreach (Projectile fireBallDeploy in mapProjectile)
                    {
                        if (!deployFireball && !fireBallDeploy.prj_alive)
                        {
                            deployFireball = true;
                            fireBallDeploy.prj_alive = true;
                            fireBallDeploy.prj_name = "fireball";
                            fireBallDeploy.prj_direction = "Pending";
                            fireBallDeploy.prj_position = ourHero.obj_position;
                            fireBallDeploy.prj_interval = 150;
                            fireBallDeploy.prj_frameCount = 3;
                            // Same floor of one die, but dividing by 2: level 1 gives 1 die and
                            // level 6 gives 3 dice, each with 8 sides.
                            fireBallDeploy.prj_dieNum = (int)MathHelper.Max(1, heroLevel / 2);
                            fireBallDeploy.prj_dieSides = 8;
                            fireBallDeploy.prj_range = 10;
                            fireBallDeploy.prj_sprite = content.Load<Texture2D>("projectiles\\fireball");
                        }

                    }
                    break;
                }

            // Runs after every case, including failed reads and names that match no case, so every
            // read uses up one scroll.
            readScroll.scr_quantity--;
            
            // The stack is only marked dead when the count reaches exactly zero.
            if (readScroll.scr_quantity == 0)
            {
                readScroll.scr_alive = false;
            }
            // Only a successful read reveals the scroll type. Knowledge is shared by scr_type
            // rather than by name.
            if (foundScroll)
            {
                readScroll.scr_known = true;
                // Marks the matching type known in the gameScroll list, which is scanned up to
                // maxScrollTypesinWorld entries.
                for (int i = 0; i < maxScrollTypesinWorld; i++)
                {
                    if (gameScroll[i].scr_type == readScroll.scr_type)
                    {
                        gameScroll[i].scr_known = true;
                    }
                }
                // Marks every map scroll of the same type known, over maxItemByType slots.
                for (int i = 0; i < maxItemByType; i++)
                {
                    if (mapScroll[i].scr_type == readScroll.scr_type)
                    {
                        mapScroll[i].scr_known = true;
                    }
                }
            }

        }

        /// <summary>
        /// Only one ring is worn at a time: every worn ring goes through RemoveRing before the new
        /// one's effect is applied. A ring that is already worn is taken off and its effect applied
        /// again.
        /// </summary>
        public static void WearRing(GameTime gameTime, RingInit wearRing)
        {
            //Wear a ring
            foreach (RingInit ringRemove in invRing)
            {
                // RemoveRing is called only for rings marked worn, so only their effects are
                // undone.
                if (ringRemove.rng_worn)
                {
                    RemoveRing(gameTime, ringRemove);
                }
                // rng_worn is cleared on every inventory ring, whether or not RemoveRing already
                // cleared it.
                ringRemove.rng_worn = false;
            }

            // Each case changes state directly and sets ticker. The on-screen message for all
            // cases is started after the switch.
            switch (wearRing.rng_name)
            {
                case "Amulet of Deflection":
                    // obj_special holds a single value, so each special amulet replaces the
                    // previous one; the loop above has already removed the previous ring.
                    ourHero.obj_special = "deflect";
                    ticker = "You feel shielded by the amulet.";
                    UpdateTicker(gameTime, ticker);
                    break;
                case "Amulet of Harm":
                    // Lowers the maximum by 5 but never drops current health below 1: health 20
                    // becomes 15, while health 3 becomes 1.
                    maxHitPoints = maxHitPoints - 5;
                    ourHero.obj_health = (int)MathHelper.Max(1,(ourHero.obj_health - 5));
                    ticker = "The amulet has drained 5 hit points.";
                    UpdateTicker(gameTime, ticker);
                    break;
                case "Amulet of Warmth":
                    ourHero.obj_special = "no_freeze";
                    ticker = "You are now wearing an amulet of freeze resistance.";
                    UpdateTicker(gameTime, ticker);
                    break;
                case "Amulet of Healing":
                    ourHero.obj_special = "healer";
                    ticker = "You are now wearing an amulet of healing.";
                    UpdateTicker(gameTime, ticker);
                    break;
                case "Amulet of Strength":
                    // Raises the maximum and the current strength together, so the current value
                    // does not go past the new maximum.
                    maxStrength += 1;
                    ourHero.obj_strength = ourHero.obj_strength + 1;
                    ticker = "The amulet has given you strength.";
                    UpdateTicker(gameTime, ticker);
                    break;
                case "Amulet of Weakness":
                    maxStrength -= 1;
                    ourHero.obj_strength = ourHero.obj_strength - 1;
                    ticker = "The amulet has weakend you.";
                    UpdateTicker(gameTime, ticker);
                    break;
                case "Amulet of Protection":
                    // Adds to the armour's arm_basemod, not to arm_modifier, which Enchant Armour
                    // raises.
                    ourHero.obj_Armour.arm_basemod = ourHero.obj_Armour.arm_basemod + 1;
                    ticker = "The amulet makes you feel protected.";
                    UpdateTicker(gameTime, ticker);
                    break;
                case "Amulet of Slowing":
                    ourHero.obj_special = "slow";
                    ticker = "You are now wearing an amulet of slowing.";
                    UpdateTicker(gameTime, ticker);
                    break;
            }
            HUD.OnScreenMessage.StartMessage(ticker, "High");
            // The ring is marked worn only after every ring in invRing has been cleared, so
            // afterwards this is the only one marked worn.
            wearRing.rng_worn = true;
            wearRing.rng_known = true;
            // Ring knowledge is matched by rng_name, unlike scrolls, which are matched by type.
            // The name is marked known in the map, inventory and game lists.
            foreach (RingInit ourRing in mapRing)
            {
                if (wearRing.rng_name == ourRing.rng_name)
                {
                    ourRing.rng_known = true;
                }
            }
            foreach (RingInit ourRing in invRing)
            {
                if (wearRing.rng_name == ourRing.rng_name)
                {
                    ourRing.rng_known = true;
                }
            }
            foreach (RingInit ourRing in gameRing)
            {
                if (wearRing.rng_name == ourRing.rng_name)
                {
                    ourRing.rng_known = true;
                }
            }
        }


    }
    
}
