/*
 * Places loot at a map position and fills in each item's stats, and separately updates the fog
 * grid around the hero. CreateTreasure branches on a numeric treasure kind. It either rewrites one
 * gameGrid cell or claims the first free slot in one of the map item arrays (mapPotion, mapScroll,
 * mapWeapon, mapArmour, mapWand, mapRing, mapChest). Potions, scrolls, wands and rings are copied
 * from the matching game* template array. Melee weapons, armour and ranged weapons are handed to
 * CreateWeapon, CreateArmour or CreateRanged, which load sprites and sounds through Content and
 * roll a possible curse or bonus. Weapon and armour tiers come from a roll whose ceiling rises
 * with level. UnveilRoom works apart from the rest: it picks a 17 by 10 block of cells from the
 * hero's position and writes 1 or 2 into FOWGrid for qualifying cells.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Content;

namespace DungeonDeeper
{
    public partial class Deeper : Game
    {
        //Create treasure caches
        private void CreateTreasure(GameTime gameTime, Vector2 treasureLoc, Int32 treasureType)
        {
            Int32 i, j, k, l, m, n, o, p, q, r, s, t;
            Int32 treasureNumber = 0; //a random map potion
            Boolean added = false;    //if potion is added to list set to true
            // There is no default case, so a treasureType outside 1 to 9 leaves every grid and
            // array untouched.
            switch (treasureType)
            {
                case 1:                                                                                 //transmutes a foe grid marker to a gold cache
                    // The float coordinates are truncated by the casts, so treasureLoc must fall
                    // inside gameGrid. Any cell holding something other than 'F' is left as it is.
                    if (gameGrid[(int)treasureLoc.X, (int)treasureLoc.Y] == 'F')
                    {
                        gameGrid[(int)treasureLoc.X, (int)treasureLoc.Y] = 'G';
                    }
                    return;
                case 2:                                                                                 //assign random potion to a chest
                    // Random.Next excludes its upper bound, so the template index runs from 0 to
                    // maxPotionTypesinWorld - 1.
                    treasureNumber = random.Next(0, maxPotionTypesinWorld);
                    // Only slots 0 to maxItemByType - 6 are searched. When every one of them is
                    // alive, the loop ends and no potion is placed, without any error.
                    for (i = 0; i < maxItemByType-5; i++)
                    {
                        // The first dead slot is claimed and the return ends the method, so each
                        // call adds at most one potion.
                        if (!mapPotion[i].ptn_alive && !added)
                        {
                            mapPotion[i].ptn_alive = true;
                            // Colour, sprite, description, known flag and type are copied from the
                            // chosen template. Only the position comes from the caller.
                            mapPotion[i].ptn_color = gamePotion[treasureNumber].ptn_color;
                            mapPotion[i].ptn_sprite = gamePotion[treasureNumber].ptn_sprite;
                            mapPotion[i].ptn_position = treasureLoc;
                            mapPotion[i].ptn_description = gamePotion[treasureNumber].ptn_description;
                            mapPotion[i].ptn_known = gamePotion[treasureNumber].ptn_known;
                            mapPotion[i].ptn_type = gamePotion[treasureNumber].ptn_type;
                            added = true;
                            return;
                        }
                    }
                    return;
                case 3:                                                                                 //assign magic scroll to chest
                    for (j = 0; j < maxItemByType-5; j++)
                    {
                        if (!mapScroll[j].scr_alive && !added)
                        {
                            // Setting the name first makes the while condition true, so the loop
                            // body runs at least once.
                            mapScroll[j].scr_name = "The Tale of Natare";
                            // Templates are drawn again until the copied name differs from this
                            // title, so a scroll template carrying that name is never put in a
                            // chest. Each pass overwrites every field, so the last draw wins.
                            while (mapScroll[j].scr_name == "The Tale of Natare")
                            {
                                treasureNumber = random.Next(0, maxScrollTypesinWorld);
                                mapScroll[j].scr_sprite = gameScroll[treasureNumber].scr_sprite;
                                mapScroll[j].scr_alive = true;
                                mapScroll[j].scr_position = treasureLoc;
                                mapScroll[j].scr_description = gameScroll[treasureNumber].scr_description;
                                mapScroll[j].scr_name = gameScroll[treasureNumber].scr_name;
                                mapScroll[j].scr_known = gameScroll[treasureNumber].scr_known;
                                mapScroll[j].scr_type = gameScroll[treasureNumber].scr_type;
                            }
                            added = true;
                            return;
                        }
                    }
                    return;
                case 4:                                                                                 //assign weapon types based on level 1-25
                    // Random.Next(0, 40 + level * 5) gives 0 to 39 + 5 * level. The result is
                    // capped at 100 and then shifted up by one. At level 1, k is 1 to 45. At level
                    // 12, k is 1 to 100. From level 13 on, values above 100 collapse to 101.
                    k = (Int32)MathHelper.Min(random.Next(0, 40 + (level * 5)), 100) + 1;
                    // Lower tiers get seven-wide bands and higher tiers get narrower ones, so
                    // strong weapons need both a high level and a lucky roll. At level 1, k = 45
                    // falls in the 43 to 47 band and gives type 7, the best reachable there. At
                    // level 5, k tops out at 65 and gives type 11.
                    if (k >= 1 && k <= 7)
                        treasureNumber = 1;
                    else if (k >= 8 && k <= 14)
                        treasureNumber = 2;
                    else if (k >= 15 && k <= 21)
                        treasureNumber = 3;
                    else if (k >= 22 && k <= 28)
                        treasureNumber = 4;
                    else if (k >= 29 && k <= 35)
                        treasureNumber = 5;
                    else if (k >= 36 && k <= 42)
                        treasureNumber = 6;
                    else if (k >= 43 && k <= 47)
                        treasureNumber = 7;
                    else if (k >= 48 && k <= 52)
                        treasureNumber = 8;
                    else if (k >= 53 && k <= 57)
                        treasureNumber = 9;
                    else if (k >= 58 && k <= 62)
                        treasureNumber = 10;
                    else if (k >= 63 && k <= 67)
                        treasureNumber = 11;
                    else if (k >= 68 && k <= 72)
                        treasureNumber = 12;
                    else if (k >= 73 && k <= 76)
                        treasureNumber = 13;
                    else if (k >= 77 && k <= 80)
                        treasureNumber = 14;
                    else if (k >= 81 && k <= 84)
                        treasureNumber = 15;
                    else if (k >= 85 && k <= 88)
                        treasureNumber = 16;
                    else if (k >= 89 && k <= 91)
                        treasureNumber = 17;
                    else if (k >= 92 && k <= 94)
                        treasureNumber = 18;
                    else if (k >= 95 && k <= 97)
                        treasureNumber = 19;
                    else if (k >= 98 && k <= 99)
                        treasureNumber = 20;
                    else if (k >= 100 && k <= 101)
                        treasureNumber = 21;
                    else if (k >= 102 && k <= 103)
                        treasureNumber = 22;
                    else if (k >= 104 && k <= 105)
                        treasureNumber = 23;

                    // This searches the same slot range as the other cases. The slot itself is
                    // passed to CreateWeapon to be filled in.
                    for (l = 0; l < maxItemByType-5; l++)
                    {
                        if (!mapWeapon[l].wpn_alive && !added)
                        {
                            mapWeapon[l].wpn_alive = true;
                            // The type is stored before the call so that CreateWeapon receives it
                            // as weaponType and picks the sprite, dice and name from it.
                            mapWeapon[l].wpn_type = treasureNumber;
                            CreateWeapon(gameTime, treasureLoc, mapWeapon[l], mapWeapon[l].wpn_type);
                            added = true;
                            return;
                        }
                    }
                    return;
                case 5:                                                                                  //assign armour types based on level 1-25
                    // Here the cap is 99, so m runs from 1 to 100. At level 1, m is 1 to 45, which
                    // yields armour types 0 to 2. Once 39 + 5 * level reaches 99 (level 12), every
                    // band up to type 8 can come up.
                    m = (Int32)MathHelper.Min(random.Next(0, 40 + (level * 5)), 99) + 1;
                    // The bands cover 1 to 100 with no gaps and end at type 8. This roll never
                    // selects CreateArmour's type 9.
                    if (m >= 1 && m <= 20)
                        treasureNumber = 0;
                    else if (m >= 21 && m <= 35)
                        treasureNumber = 1;
                    else if (m >= 36 && m <= 45)
                        treasureNumber = 2;
                    else if (m >= 46 && m <= 55)
                        treasureNumber = 3;
                    else if (m >= 56 && m <= 65)
                        treasureNumber = 4;
                    else if (m >= 66 && m <= 75)
                        treasureNumber = 5;
                    else if (m >= 76 && m <= 85)
                        treasureNumber = 6;
                    else if (m >= 86 && m <= 95)
                        treasureNumber = 7;
                    else if (m >= 96 && m <= 100)
                        treasureNumber = 8;

                    // This search matches the other cases: first dead slot among 0 to
                    // maxItemByType - 6, nothing placed when all are alive.
                    for (n = 0; n < maxItemByType-5; n++)
                    {
                        if (!mapArmour[n].arm_alive && !added)
                        {
                            mapArmour[n].arm_alive = true;
                            mapArmour[n].arm_type = treasureNumber;
                            CreateArmour(gameTime, treasureLoc, mapArmour[n], mapArmour[n].arm_type);
                            added = true;
                            return;
                        }
                    }
                    return;
                case 6:                                                                                 //assign range weapon types based on level 1-25
                    // This uses the same level-scaled roll capped to give 1 to 100. At level 1, o
                    // is 1 to 45, so only the sling (1 to 40) or short bow (41 to 45) can appear.
                    o = (Int32)MathHelper.Min(random.Next(0, 40 + (level * 5)), 99) + 1;
                    // These are separate if statements rather than an else chain. The bands do not
                    // overlap, so exactly one of them assigns treasureNumber for any o from 1 to
                    // 100.
                    if (o >= 1 && o <= 40)
                        treasureNumber = 1;
                    if (o >= 41 && o <= 60)
                        treasureNumber = 2;
                    if (o >= 61 && o <= 90)
                        treasureNumber = 3;
                    if (o >= 91 && o <= 100)
                        treasureNumber = 4;
                    // Ranged weapons share the mapWeapon array with melee weapons, so both kinds
                    // compete for the same free slots.
                    for (p = 0; p < maxItemByType-5; p++)
                    {
                        if (!mapWeapon[p].wpn_alive && !added)
                        {
                            mapWeapon[p].wpn_alive = true;
                            // The type stored here is 1 to 4. CreateRanged later sets wpn_type to
                            // rangeType + 25.
                            mapWeapon[p].wpn_type = treasureNumber;
                            CreateRanged(gameTime, treasureLoc, mapWeapon[p], mapWeapon[p].wpn_type);
                            added = true;
                            return;
                        }
                    }
                    return;
                case 7:                                                                                 //assign random wand to a chest
                    // The wand template is chosen once before the slot search, as for potions and
                    // rings.
                    treasureNumber = random.Next(0, maxWandTypesinWorld);
                    for (q = 0; q < maxItemByType-5; q++)
                    {
                        if (!mapWand[q].wnd_alive && !added)
                        {
                            mapWand[q].wnd_alive = true;
                            mapWand[q].wnd_sprite = gameWand[treasureNumber].wnd_sprite;
                            mapWand[q].wnd_position = treasureLoc;
                            mapWand[q].wnd_description = gameWand[treasureNumber].wnd_description;
                            // Random.Next(0, 5) gives 0 to 4, so a placed wand starts with 1 to 5
                            // charges. Charges are rolled here and not copied from the template.
                            mapWand[q].wnd_charges = random.Next(0, 5) + 1;
                            mapWand[q].wnd_name = gameWand[treasureNumber].wnd_name;
                            mapWand[q].wnd_known = gameWand[treasureNumber].wnd_known;
                            mapWand[q].wnd_type = gameWand[treasureNumber].wnd_type;
                            // The timer, interval, frame count and current frame are reset, so a
                            // reused slot starts its animation at frame 0 on a 500 interval with a
                            // single frame.
                            mapWand[q].wnd_timer = 0.0f;
                            mapWand[q].wnd_interval = 500;
                            mapWand[q].wnd_frameCount = 1;
                            mapWand[q].wnd_currentframe = 0;
                            added = true;
                            return;
                        }
                    }

                    return;
                case 8:                                                                                 //assign random ring to a chest
                    // Random.Next(0, maxRingTypesinWorld) picks a template index from 0 to
                    // maxRingTypesinWorld - 1.
                    treasureNumber = random.Next(0, maxRingTypesinWorld);
                    for (r = 0; r < maxItemByType-5; r++)
                    {
                        if (!mapRing[r].rng_alive && !added)
                        {
                            mapRing[r].rng_alive = true;
                            mapRing[r].rng_position = treasureLoc;
                            mapRing[r].rng_sprite = gameRing[treasureNumber].rng_sprite;
                            mapRing[r].rng_description = gameRing[treasureNumber].rng_description;
                            mapRing[r].rng_name = gameRing[treasureNumber].rng_name;
                            mapRing[r].rng_known = gameRing[treasureNumber].rng_known;
                            mapRing[r].rng_type = gameRing[treasureNumber].rng_type;
                            // The cursed flag is copied from the template rather than rolled, so
                            // every ring of a given template shares the same curse status.
                            mapRing[r].rng_cursed = gameRing[treasureNumber].rng_cursed;
                            added = true;
                            return;
                        }
                    }

                    return;
                case 9:                                                                                 //creates new chest in chest array
                    treasureNumber = random.Next(0, 4) + 1;
                    for (s = 0; s < maxItemByType-5; s++)
                    {
                        // A chest is placed in the first dead mapChest slot among 0 to
                        // maxItemByType - 6. Only its position and possibly the trap flag are set
                        // here.
                        if (!mapChest[s].chest_alive && !added)
                        {
                            mapChest[s].chest_alive = true;
                            mapChest[s].chest_position = treasureLoc;
                            // t is 0 to 4, and the chest is marked trapped only when t is 0, a one
                            // in five chance.
                            t = random.Next(0, 5);
                            if (t == 0)
                                mapChest[s].chest_trapped = true;
                            added = true;
                            return;
                        }
                    }
                    return;
            }

        }
        //Fill out Armour values and place on map
        private void CreateArmour(GameTime gameTime, Vector2 weaponLoc, ArmourInit Armour, Int32 armourType)
        {
            // The flags and modifiers are reset first so that a reused slot keeps no curse or
            // bonus from its previous item.
            Armour.arm_position = weaponLoc;                                                         //put armour on spot you died on
            Armour.arm_known = false;                                                                //assign item to these variables
            Armour.arm_cursed = false;
            Armour.arm_basemod = 0;
            Armour.arm_modifier = 0;
            Int32 i;
            // Valid types run from 0 to 9, and arm_basemod is always the type plus one. Any other
            // value matches no case, so basemod stays 0 and the sprite and name are not assigned
            // here.
            switch (armourType)
            {
                case 0:
                    // Asset names are relative to the content root, and the backslash is escaped.
                    // ContentManager returns its cached asset when the same name is loaded again,
                    // so repeated loads don't reload the file.
                    Armour.arm_sprite = Content.Load<Texture2D>("armour\\clothing");                 //starting armour
                    Armour.arm_basemod = 1;
                    Armour.arm_name = "Clothing";
                    break;
                case 1:
                    Armour.arm_sprite = Content.Load<Texture2D>("armour\\leather");
                    Armour.arm_basemod = 2;
                    Armour.arm_name = "Leather";
                    break;
                case 2:
                    Armour.arm_sprite = Content.Load<Texture2D>("armour\\studded leather");
                    Armour.arm_basemod = 3;
                    Armour.arm_name = "Studded Leather";
                    break;
                case 3:
                    Armour.arm_sprite = Content.Load<Texture2D>("armour\\scale mail");
                    Armour.arm_basemod = 4;
                    Armour.arm_name = "Scale Mail";
                    break;
                case 4:
                    Armour.arm_sprite = Content.Load<Texture2D>("armour\\chain mail");
                    Armour.arm_basemod = 5;
                    Armour.arm_name = "Chain Mail";
                    break;
                case 5:
                    Armour.arm_sprite = Content.Load<Texture2D>("armour\\banded mail");
                    Armour.arm_basemod = 6;
                    Armour.arm_name = "Banded Mail";
                    break;
                case 6:
                    Armour.arm_sprite = Content.Load<Texture2D>("armour\\plate mail");
                    Armour.arm_basemod = 7;
                    Armour.arm_name = "Plate Mail";
                    break;
                case 7:
                    Armour.arm_sprite = Content.Load<Texture2D>("armour\\field plate");
                    Armour.arm_basemod = 8;
                    Armour.arm_name = "Field Plate";
                    break;
                case 8:
                    Armour.arm_sprite = Content.Load<Texture2D>("armour\\full plate");
                    Armour.arm_basemod = 9;
                    Armour.arm_name = "Full Plate";
                    break;
                case 9:
                    Armour.arm_sprite = Content.Load<Texture2D>("armour\\Knight's Plate");
                    Armour.arm_basemod = 10;
                    Armour.arm_name = "Knight's Plate";
                    break;
            } //End armour by level switch

            // The first roll is 1 to 20, and only a 1 leads to a modifier, a 5% chance. Otherwise
            // the armour keeps modifier 0 and stays uncursed.
            i = random.Next(0, 20) + 1;
            if (i == 1)
            {
                // The second roll, also 1 to 20, picks the modifier. Overall chances per armour
                // piece are 1/20 times the band's share: -2 is 0.5%, -1 is 1.25%, +1 is 1.75%, +2
                // is 0.75%, +3 is 0.5% and +4 is 0.25%.
                i = random.Next(0, 20) + 1;
                // Two of the twenty values land here, a 10% share of the second roll.
                if (i == 1 || i == 2)                                                               //cursed armour -2 penalty
                {
                    Armour.arm_modifier = -2;
                    Armour.arm_cursed = true;
                }
                else if (i >= 3 && i <= 7)                                                          //cursed armour -1 penalty 25% chance
                {
                    Armour.arm_modifier = -1;
                    Armour.arm_cursed = true;
                }
                else if (i >= 8 && i <= 14)                                                         //blessed armour +1 bonus 35% chance
                {
                    Armour.arm_modifier = 1;
                    Armour.arm_cursed = false;
                }
                else if (i >= 15 && i <= 17)                                                        //blessed armour +2 bonus 15% chance
                {
                    Armour.arm_modifier = 2;
                    Armour.arm_cursed = false;
                }
                else if (i == 18 || i == 19)                                                        //blessed armour +3 bonus 10% chance
                {
                    Armour.arm_modifier = 3;
                    Armour.arm_cursed = false;
                }
                else if (i == 20)                                                                   //blessed armour +4 bonus 5% chance
                {
                    Armour.arm_modifier = 4;
                    Armour.arm_cursed = false;
                }
            }

            // This check runs after the roll and overrides it, so Knight's Plate always ends up at
            // -1 and cursed whatever was rolled.
            if ((armourType == 9))                                                                  //magic Knight's Plate
            {
                Armour.arm_modifier = -1;
                Armour.arm_cursed = true;
            }
        }
        //Fill out WeaponInit values and place on map
        private void CreateWeapon(GameTime gameTime, Vector2 weaponLoc, WeaponInit Weapon, Int32 weaponType)
        {
            // These fields are reset so that a reused slot starts unknown, uncursed, without
            // modifiers and with no range or ammo.
            Weapon.wpn_position = weaponLoc;                                                        //put weapon on spot you died on
            Weapon.wpn_known = false;                                                               //assign item to these variables
            Weapon.wpn_cursed = false;
            Weapon.wpn_hitModifier = 0;
            Weapon.wpn_damModifier = 0;
            Weapon.wpn_range = 0;
            Weapon.wpn_ammo = 0;
            Weapon.wpn_ammoName = "none";
            Weapon.wpn_snd_hit = Content.Load<SoundEffect>("Sounds\\weapons\\punch");

            Int32 i;

            // Types run from 1 to 25. The level roll in CreateTreasure produces no higher than 23
            // here. Any unmatched type leaves the sprite, dice and name unassigned.
            switch (weaponType)
            {
                case 1:
                    Weapon.wpn_sprite = Content.Load<Texture2D>("weapons\\Rusty Sword");
                    // Every case sets a die value and a count. Most weapons use a count of 1,
                    // while Morning Star, Broad Sword, Flamberge and Knight's Sword use 2.
                    Weapon.wpn_damageDie = 3;
                    Weapon.wpn_numberDie = 1;
                    Weapon.wpn_name = "Rusty Sword";
                    break;
                case 2:
                    Weapon.wpn_sprite = Content.Load<Texture2D>("weapons\\dagger");
                    Weapon.wpn_damageDie =4;
                    Weapon.wpn_numberDie = 1;
                    Weapon.wpn_name = "Dagger";
                    break;
                case 3:
                    Weapon.wpn_sprite = Content.Load<Texture2D>("weapons\\staff");
                    Weapon.wpn_damageDie = 4;
                    Weapon.wpn_numberDie = 1;
                    Weapon.wpn_name = "Staff";
                    break;
                case 4:
                    Weapon.wpn_sprite = Content.Load<Texture2D>("weapons\\club");
                    Weapon.wpn_damageDie = 4;
                    Weapon.wpn_numberDie = 1;
                    Weapon.wpn_name = "Club";
                    break;
                case 5:
                    Weapon.wpn_sprite = Content.Load<Texture2D>("weapons\\hatchet");
                    Weapon.wpn_damageDie = 4;
                    Weapon.wpn_numberDie = 1;
                    Weapon.wpn_name = "Hatchet";
                    break;
                case 6:
                    Weapon.wpn_sprite = Content.Load<Texture2D>("weapons\\War hammer");
                    Weapon.wpn_damageDie = 4;
                    Weapon.wpn_numberDie = 1;
                    Weapon.wpn_name = "War Hammer";
                    break;
                case 7:
                    Weapon.wpn_sprite = Content.Load<Texture2D>("weapons\\mace");
                    Weapon.wpn_damageDie = 6;
                    Weapon.wpn_numberDie = 1;
                    Weapon.wpn_name = "Mace";
                    break;
                case 8:
                    Weapon.wpn_sprite = Content.Load<Texture2D>("weapons\\short sword");
                    Weapon.wpn_damageDie = 6;
                    Weapon.wpn_numberDie = 1;
                    Weapon.wpn_name = "Short Sword";
                    break;
                case 9:
                    Weapon.wpn_sprite = Content.Load<Texture2D>("weapons\\Spear");
                    Weapon.wpn_damageDie = 6;
                    Weapon.wpn_numberDie = 1;
                    Weapon.wpn_name = "Spear";
                    break;
                case 10:
                    Weapon.wpn_sprite = Content.Load<Texture2D>("weapons\\trident");
                    Weapon.wpn_damageDie = 6;
                    Weapon.wpn_numberDie = 1;
                    Weapon.wpn_name = "Trident";
                    break;
                case 11:
                    Weapon.wpn_sprite = Content.Load<Texture2D>("weapons\\flail");
                    Weapon.wpn_damageDie = 6;
                    Weapon.wpn_numberDie = 1;
                    Weapon.wpn_name = "Flail";
                    break;
                case 12:
                    Weapon.wpn_sprite = Content.Load<Texture2D>("weapons\\Spiked Club");
                    Weapon.wpn_damageDie = 6;
                    Weapon.wpn_numberDie = 1;
                    Weapon.wpn_name = "Spiked Club";
                    break;
                case 13:
                    Weapon.wpn_sprite = Content.Load<Texture2D>("weapons\\Polestaff");
                    Weapon.wpn_damageDie = 6;
                    Weapon.wpn_numberDie = 1;
                    Weapon.wpn_name = "Polestaff";
                    break;
                case 14:
                    Weapon.wpn_sprite = Content.Load<Texture2D>("weapons\\Axe");
                    Weapon.wpn_damageDie = 6;
                    Weapon.wpn_numberDie = 1;
                    Weapon.wpn_name = "Axe";
                    break;
                case 15:
                    Weapon.wpn_sprite = Content.Load<Texture2D>("weapons\\cutlass");
                    Weapon.wpn_damageDie = 8;
                    Weapon.wpn_numberDie = 1;
                    Weapon.wpn_name = "Cutlass";
                    break;
                case 16:
                    Weapon.wpn_sprite = Content.Load<Texture2D>("weapons\\battle axe");
                    Weapon.wpn_damageDie = 8;
                    Weapon.wpn_numberDie = 1;
                    Weapon.wpn_name = "Battle Axe";
                    break;
                case 17:
                    Weapon.wpn_sprite =Content.Load<Texture2D>("weapons\\long sword");
                    Weapon.wpn_damageDie = 8;
                    Weapon.wpn_numberDie = 1;
                    Weapon.wpn_name = "Long Sword";
                    break;
                case 18:
                    Weapon.wpn_sprite = Content.Load<Texture2D>("weapons\\Scimitar");
                    Weapon.wpn_damageDie = 8;
                    Weapon.wpn_numberDie = 1;
                    Weapon.wpn_name = "Scimitar";
                    break;
                case 19:
                    Weapon.wpn_sprite = Content.Load<Texture2D>("weapons\\Morning Star");
                    Weapon.wpn_damageDie = 4;
                    Weapon.wpn_numberDie = 2;
                    Weapon.wpn_name = "Morning Star";
                    break;
                case 20:
                    Weapon.wpn_sprite = Content.Load<Texture2D>("weapons\\broad sword");
                    Weapon.wpn_damageDie = 4;
                    Weapon.wpn_numberDie = 2;
                    Weapon.wpn_name = "Broad Sword";
                    break;
                case 21:
                    Weapon.wpn_sprite = Content.Load<Texture2D>("weapons\\flamberge");
                    Weapon.wpn_damageDie = 4;
                    Weapon.wpn_numberDie = 2;
                    Weapon.wpn_name = "Flamberge";
                    break;
                case 22:
                    Weapon.wpn_sprite = Content.Load<Texture2D>("weapons\\Great Sword");
                    Weapon.wpn_damageDie = 10;
                    Weapon.wpn_numberDie = 1;
                    Weapon.wpn_name = "Great Sword";
                    break;
                case 23:
                    Weapon.wpn_sprite = Content.Load<Texture2D>("weapons\\halberd");
                    Weapon.wpn_damageDie = 10;
                    Weapon.wpn_numberDie = 1;
                    Weapon.wpn_name = "Halberd";
                    break;
                case 24:
                    Weapon.wpn_sprite = Content.Load<Texture2D>("weapons\\Bastard Sword");
                    Weapon.wpn_damageDie = 10;
                    Weapon.wpn_numberDie = 1;
                    Weapon.wpn_name = "Bastard Sword";
                    break;
                case 25:
                    Weapon.wpn_sprite = Content.Load<Texture2D>("weapons\\Knight's Sword");
                    Weapon.wpn_damageDie = 6;
                    Weapon.wpn_numberDie = 2;
                    Weapon.wpn_name = "Knight's Sword";
                    break;

            }    //End weapon by level Switch

            // The hit sound asset is named after wpn_name. For example, "Long Sword" loads
            // "Sounds\weapons\Long Sword". Renaming a weapon therefore needs a sound asset of the
            // same name, or Content.Load throws a ContentLoadException.
            Weapon.wpn_snd_hit = Content.Load<SoundEffect>("Sounds\\weapons\\" + Weapon.wpn_name);
            // This is the same two-stage roll as for armour: 1 in 20 to get a modifier, then a
            // second 1 to 20 roll for its size. Here it sets the hit and damage modifiers
            // together.
            i = random.Next(0, 20) + 1;
            if (i == 1)
            {
                i = random.Next(0, 20) + 1;
                if (i == 1 || i == 2)                                                               //cursed weapon -2 penalty 10% chance
                {
                    Weapon.wpn_damModifier = -2;
                    Weapon.wpn_hitModifier = -2;
                    Weapon.wpn_cursed = true;
                }
                else if (i >= 3 && i <= 7)                                                          //cursed weapon -1 penalty 25% chance
                {
                    Weapon.wpn_damModifier = -1;
                    Weapon.wpn_hitModifier = -1;
                    Weapon.wpn_cursed = true;
                }
                else if (i >= 8 && i <= 14)                                                         //blessed weapon +1 bonus 35% chance
                {
                    Weapon.wpn_damModifier = 1;
                    Weapon.wpn_hitModifier = 1;
                    Weapon.wpn_cursed = false;
                }
                else if (i >= 15 && i <= 17)                                                        //blessed weapon +2 bonus 15% chance
                {
                    Weapon.wpn_damModifier = 2;
                    Weapon.wpn_hitModifier = 2;
                    Weapon.wpn_cursed = false;
                }
                else if (i == 18 || i == 19)                                                        //blessed weapon +3 bonus 10% chance
                {
                    Weapon.wpn_damModifier = 3;
                    Weapon.wpn_hitModifier = 3;
                    Weapon.wpn_cursed = false;
                }
                else if (i == 20)                                                                   //blessed weapon +4 bonus 5% chance
                {
                    Weapon.wpn_damModifier = 4;
                    Weapon.wpn_hitModifier = 4;
                    Weapon.wpn_cursed = false;
                }
            }
            // This runs last, so a Knight's Sword is always -1/-1 and cursed, overriding whatever
            // the roll gave.
            if ((weaponType == 25))                                                                 //magic weapon set to -1 -1 cursed on floor
            {
                Weapon.wpn_damModifier = -1;
                Weapon.wpn_hitModifier = -1;
                Weapon.wpn_cursed = true;
            }
        }
        //Fill out Ranged Weapon values and place on map
        private void CreateRanged(GameTime gameTime, Vector2 weaponLoc, WeaponInit Range, Int32 rangeType)
        {
            // Only position and the curse flag are set before the switch. There is no curse or
            // bonus roll for ranged weapons.
            Range.wpn_position = weaponLoc;                                                         //put weapon on spot you died on
            Range.wpn_cursed = false;
            Range.wpn_snd_hit = Content.Load<SoundEffect>("Sounds\\weapons\\fist");

            // Types run from 1 to 4, matching the bands chosen in CreateTreasure case 6.
            switch (rangeType)
            {
                case 1:                                                                            //Hand Sling
                    Range.wpn_sprite = Content.Load<Texture2D>("weapons\\sling_s");
                    Range.wpn_damageDie = 4;
                    Range.wpn_numberDie = 1;
                    // Range grows from 5 for the sling, through 6 and 7 for the bows, to 10 for
                    // the crossbow.
                    Range.wpn_range = 5;
                    // Every ranged weapon uses three animation frames.
                    Range.wpn_frameCount = 3;
                    Range.wpn_ammoName = "stone";
                    Range.wpn_name = "Sling";
                    break;

                case 2:                                                                            //Short Bow
                    Range.wpn_sprite = Content.Load<Texture2D>("weapons\\short bow_s");
                    Range.wpn_damageDie = 6;
                    Range.wpn_numberDie = 1;
                    Range.wpn_range = 6;
                    Range.wpn_frameCount = 3;
                    Range.wpn_ammoName = "arrow";
                    Range.wpn_name = "Short Bow";
                    break;

                case 3:                                                                            //Long Bow
                    Range.wpn_sprite = Content.Load<Texture2D>("weapons\\long bow_s");
                    Range.wpn_damageDie = 8;
                    Range.wpn_numberDie = 1;
                    Range.wpn_range = 7;
                    Range.wpn_frameCount = 3;
                    Range.wpn_ammoName = "tipped arrow";
                    Range.wpn_name = "Long Bow";
                    break;

                case 4:                                                                             //Crossbow
                    Range.wpn_sprite = Content.Load<Texture2D>("weapons\\crossbow_s");
                    Range.wpn_damageDie = 4;
                    Range.wpn_numberDie = 2;
                    Range.wpn_range = 10;
                    Range.wpn_frameCount = 3;
                    Range.wpn_ammoName = "bolt";
                    Range.wpn_name = "Crossbow";
                    break;

            }    //End weapon by level Switch

            // As for melee weapons, the hit sound asset must match wpn_name. For example, "Short
            // Bow" loads "Sounds\weapons\Short Bow".
            Range.wpn_snd_hit = Content.Load<SoundEffect>("Sounds\\weapons\\" + Range.wpn_name);
            // Random.Next(0, 5) plus one gives 1 to 5 pieces of ammunition.
            Range.wpn_ammo = random.Next(0, 5) + 1;
            // Ranged types land on 26 to 29, just above the melee types 1 to 25. For example, a
            // crossbow (4) becomes 29, and this overwrites the 1 to 4 value stored by
            // CreateTreasure.
            Range.wpn_type = rangeType + 25;                        //keeps me from having to add too many numbers to sprite/loot list
            Int32 i;
            i = random.Next(0, 20);
        }
        //This routine keeps FOW on all areas you have not visited yet
        private void UnveilRoom(GameTime gameTime)
        {
            // a and b are the left column and top row of the block being updated. The hero's
            // position picks one of three column starts (0, 16, 33) and one of three row starts
            // (0, 10, 20).
            Int32 a = 0;
            Int32 b = 0;
            // The later test overrides the earlier one. With the hero at X = 20, a is 16, and at X
            // = 40, a is 33. With the hero at Y = 25, b is 20, and at Y = 12, b is 10.
            if (ourHero.obj_position.X - 17 >= 0)
                a = 16;

            if (ourHero.obj_position.X - 34 >= 0)
                a = 33;

            if (ourHero.obj_position.Y - 10 >= 0)
                b = 10;

            if (ourHero.obj_position.Y - 20 >= 0)
                b = 20;

            // The block spans columns a to a + 16 and rows b to b + 9. With a up to 33 and b up to
            // 20, gameGrid and FOWGrid must be at least 50 columns by 30 rows.
            for (Int32 i = a; i < a + 17; i++)
            {
                for (Int32 j = b; j < b + 10; j++)
                {
                    // A cell gets 1 only when its own character is not one of H, s, S, n, N, W, M.
                    // The hero's room must also be flagged visible, the hero must not be confused,
                    // and the hero's own cell must not hold any of H, W, M, S, N, s, n.
                    if ((gameGrid[i, j] != 'H') && (gameGrid[i, j] != 's') && (gameGrid[i, j] != 'S') && (gameGrid[i, j] != 'n')
                        && (gameGrid[i, j] != 'N') && (gameGrid[i, j] != 'W') && (gameGrid[i, j] != 'M') && mapRoomVisible[heroQuad]
                        && !ourHero.obj_confused && (gameGrid[(int)ourHero.obj_position.X, (int)ourHero.obj_position.Y] != 'H')
                        && (gameGrid[(int)ourHero.obj_position.X, (int)ourHero.obj_position.Y] != 'W')
                        && (gameGrid[(int)ourHero.obj_position.X, (int)ourHero.obj_position.Y] != 'M')
                        && (gameGrid[(int)ourHero.obj_position.X, (int)ourHero.obj_position.Y] != 'S')
                        && (gameGrid[(int)ourHero.obj_position.X, (int)ourHero.obj_position.Y] != 'N')
                        && (gameGrid[(int)ourHero.obj_position.X, (int)ourHero.obj_position.Y] != 's')
                        && (gameGrid[(int)ourHero.obj_position.X, (int)ourHero.obj_position.Y] != 'n'))
                        FOWGrid[i, j] = 1;

                    else if (gameGrid[i, j] != 'H')
                    {
                        // This branch is reached only when the first test failed and the cell
                        // isn't 'H'. It acts only when the room isn't visible or the hero is
                        // confused. For example, in a visible room with a clear-headed hero, the
                        // excluded letters fall through here and keep their old FOWGrid value.
                        if (!mapRoomVisible[heroQuad] || ourHero.obj_confused)
                        {
                            // A cell gets 2 only when the hero is not on an 'H' cell and the
                            // cell's character is outside the long excluded list. Cells in that
                            // list are left with whatever FOWGrid value they already had.
                            if ((gameGrid[(int)ourHero.obj_position.X, (int)ourHero.obj_position.Y] != 'H') && (gameGrid[i, j] != 'U')
                                && (gameGrid[i, j] != 'I') && (gameGrid[i, j] != 'J') && (gameGrid[i, j] != 'K') && (gameGrid[i, j] != 'T')
                                && (gameGrid[i, j] != 'B') && (gameGrid[i, j] != 'L') && (gameGrid[i, j] != 'R') && (gameGrid[i, j] != 'D')
                                && (gameGrid[i, j] != '{') && (gameGrid[i, j] != '}') && (gameGrid[i, j] != 'd') && (gameGrid[i, j] != '[')
                                && (gameGrid[i, j] != ']') && (gameGrid[i, j] != 'S') && (gameGrid[i, j] != 'N') && (gameGrid[i, j] != 's')
                                && (gameGrid[i, j] != 'n') && (gameGrid[i, j] != 'W') && (gameGrid[i, j] != 'M') && (gameGrid[i, j] != 'P')
                                && (gameGrid[i, j] != 'u') && (gameGrid[i, j] != 'i') && (gameGrid[i, j] != 'j') && (gameGrid[i, j] != 'k')
                                    && (gameGrid[i, j] != 'p'))
                                FOWGrid[i, j] = 2;
                        }
                    }
                }
            }
        }
    }
}
