/*
 * Places generated treasure into the dungeon and updates the fog-of-war grid around the hero.
 * CreateTreasure takes a category code and either changes a grid cell or claims the first free
 * slot in one of the shared map item arrays. It fills that slot by copying from a template array
 * or by handing it to CreateWeapon, CreateRanged or CreateArmour, which set stats, sprites and
 * sounds through the content manager. The static armourOnFloor flag tells CreateArmour whether to
 * apply the piece to the hero, and CreateTreasure raises it only around its own call. UnveilRoom
 * picks the screen-sized block that holds the hero and marks each of its cells as visible or
 * visited in FOWGrid.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace TaldaBex
{
    public partial class Deeper : Game
    {
        #region Generation

        /// <summary>
        /// Static flag shared with CreateArmour. While it is true, the armour being built lies on
        /// the floor, so CreateArmour neither calls EquipArmour nor adds to the hero's armour base.
        /// It is false at all other times, so other callers of CreateArmour get the hero-applying
        /// behaviour.
        /// </summary>
        private static bool armourOnFloor = false;

        /// <summary>
        /// Places one item of category treasureType at treasureLoc, a grid cell: 1 gold, 2 potion,
        /// 3 scroll, 4 melee weapon, 5 ranged weapon, 6 wand, 7 ring, 8 chest, 9 a potion from
        /// template 10, 10 armour. Any other value does nothing. Each item case scans slots 0 to
        /// maxItemByType - 6 of its array and claims the first one whose alive flag is false. If
        /// every slot is taken, nothing is placed and no error is raised.
        /// </summary>
        public static void CreateTreasure(GameTime gameTime, Vector2 treasureLoc, int treasureType)
        {
            // item holds the rolled template or type index, and yes records that a slot has been
            // claimed. r is reused for the band rolls and the chest trap roll.
            int item = 0;
            bool yes = false;
            int r;

            switch (treasureType)
            {
                default:
                    break;
                // Gold uses no item slot: the cell itself changes from 'F' to 'G', and only when
                // it holds 'F', so gold never overwrites other grid content.
                case 1:
                    // Gold
                    if (Deeper.gameGrid[(int)treasureLoc.X, (int)treasureLoc.Y] == 'F') Deeper.gameGrid[(int)treasureLoc.X, (int)treasureLoc.Y] = 'G';
                    break;
                // Random.Next excludes its upper bound, so the template index runs from 0 to
                // maxPotionTypesinWorld - 1. The chosen template's colour, sprite, text, known
                // flag and type are copied into the free slot.
                case 2:
                    // Potions
                    item = Deeper.random.Next(0, Deeper.maxPotionTypesinWorld);
                    for (int i = 0; i < Deeper.maxItemByType-5; i++)
                    {
                        // The break ends the scan, so each call places at most one potion.
                        if (!Deeper.mapPotion[i].ptn_alive && !yes)
                        {
                          Deeper.mapPotion[i].ptn_alive  = true;
                          Deeper.mapPotion[i].ptn_color  = Deeper.gamePotion[item].ptn_color;
                          Deeper.mapPotion[i].ptn_sprite = Deeper.gamePotion[item].ptn_sprite;
                          // Position comes from the caller, not from the template, and is the only
                          // field not copied from gamePotion.
                          Deeper.mapPotion[i].ptn_position = treasureLoc;
                          Deeper.mapPotion[i].ptn_description = Deeper.gamePotion[item].ptn_description;
                          Deeper.mapPotion[i].ptn_known = Deeper.gamePotion[item].ptn_known;
                          Deeper.mapPotion[i].ptn_type = Deeper.gamePotion[item].ptn_type;

                          yes = true;
                          break;
                        }
                    }
                    break;
                case 3:
                    // Scrolls
                    for (int i = 0; i < Deeper.maxItemByType - 5; i++)
                    {
                        if (!Deeper.mapScroll[i].scr_alive && !yes)
                        {
                            // Seeding the name with the refused title makes the loop body run at
                            // least once. Because the loop only stops on a different name, random
                            // treasure never places that scroll.
                            Deeper.mapScroll[i].scr_name = "The Tale of Natare";

                            while(Deeper.mapScroll[i].scr_name == "The Tale of Natare") // On the first run through we obvisouly get "The Tale of Natare" which IS a scroll, so lets loop back until we dont start with "The Tale..." - Beware infinite loops
                            {
                                item = Deeper.random.Next(0, Deeper.maxScrollTypesinWorld);
                                Deeper.mapScroll[i].scr_sprite = Deeper.gameScroll[item].scr_sprite;
                                // Every field is rewritten on each pass, so only the last draw,
                                // the one with an accepted name, survives.
                                Deeper.mapScroll[i].scr_alive = true;
                                Deeper.mapScroll[i].scr_position = treasureLoc;
                                Deeper.mapScroll[i].scr_description = Deeper.gameScroll[item].scr_description;
                                Deeper.mapScroll[i].scr_name = Deeper.gameScroll[item].scr_name;
                                Deeper.mapScroll[i].scr_known = Deeper.gameScroll[item].scr_known;
                                Deeper.mapScroll[i].scr_type = Deeper.gameScroll[item].scr_type;
                            }
                            yes = true;
                            break;
                        }
                    }
                    break;
                // The roll is Random.Next(0, 40 + 3 * level) capped at 89, plus one. On level 0 r
                // runs 1..40, and the ceiling grows by 3 per level until it reaches 90 at level
                // 17. For example, level 5 gives Next(0, 55), so r is 1..55 and the strongest
                // reachable type is 8.
                case 4:
                    // Melee Weapons
                    r = (int)MathHelper.Min(Deeper.random.Next(0, 40 + (Deeper.level*3)), 89) + 1;
                    // The chain takes the first matching band, so each r yields one type. The
                    // bands are uneven: the whip covers 14 values and each later type covers 3 to
                    // 7, which makes the weakest weapon the most common at every level.
                    if (r >= 1 && r <= 14) item = 1;
                    else if (r >= 15 && r <= 20) item = 2;
                    else if (r >= 21 && r <= 26) item = 3;
                    else if (r >= 27 && r <= 33) item = 4;
                    else if (r >= 34 && r <= 40) item = 5;
                    else if (r >= 41 && r <= 46) item = 6;
                    else if (r >= 47 && r <= 52) item = 7;
                    else if (r >= 53 && r <= 57) item = 8;
                    else if (r >= 58 && r <= 63) item = 9;
                    else if (r >= 64 && r <= 68) item = 10;
                    else if (r >= 69 && r <= 73) item = 11;
                    else if (r >= 74 && r <= 77) item = 12;
                    else if (r >= 77 && r <= 80) item = 13;
                    else if (r >= 81 && r <= 84) item = 14;
                    else if (r >= 85 && r <= 87) item = 15;
                    else if (r >= 88 && r <= 90) item = 16;   // 16-17 Max Item

                    // The slot gets its alive flag and type before CreateWeapon fills in sprite,
                    // dice, name, sound and enchantment from that type.
                    for (int i = 0; i < Deeper.maxItemByType - 5; i++)
                    {
                        if (!Deeper.mapWeapon[i].wpn_alive && !yes)
                        {                            
                           Deeper.mapWeapon[i].wpn_alive = true;
                           Deeper.mapWeapon[i].wpn_type = item;

                           CreateWeapon(gameTime, treasureLoc, Deeper.mapWeapon[i], Deeper.mapWeapon[i].wpn_type);
                           yes = true;
                           break;
                        }
                    }
                    break;
                // This uses the same capped roll as melee, but with 5 per level and a cap of 100.
                // Every value it can produce falls inside 1..100, so this path always asks
                // CreateRanged for type 4.
                case 5:
                    // Ranged Weapons
                    r = (int)MathHelper.Min(Deeper.random.Next(0, 40 + (Deeper.level*5)), 99) + 1;
                     if (r >= 1 && r <= 100) item = 4;

                    for (int i = 0; i < Deeper.maxItemByType - 5; i++)
                    {
                        if (!Deeper.mapWeapon[i].wpn_alive && !yes)
                        {
                            Deeper.mapWeapon[i].wpn_alive = true;
                            Deeper.mapWeapon[i].wpn_type = item;

                            // CreateRanged assigns wpn_type = rangeType + 25 to the object it
                            // receives, for example 29 for type 4.
                            CreateRanged(gameTime, treasureLoc, Deeper.mapWeapon[i], Deeper.mapWeapon[i].wpn_type);
                            yes = true;
                            break;
                        }
                    }
                    break;
                // The wand template index runs from 0 to maxWandTypesinWorld - 1. Name, sprite,
                // text, known flag and type are copied from it.
                case 6:
                    // Wands
                    item = Deeper.random.Next(0, Deeper.maxWandTypesinWorld);
                    for (int i = 0; i < Deeper.maxItemByType - 5; i++)
                    {
                        if (!Deeper.mapWand[i].wnd_alive && !yes)
                        {
                            Deeper.mapWand[i].wnd_alive = true;
                            Deeper.mapWand[i].wnd_sprite = Deeper.gameWand[item].wnd_sprite;
                            Deeper.mapWand[i].wnd_position = treasureLoc;
                            Deeper.mapWand[i].wnd_description = Deeper.gameWand[item].wnd_description;
                            // Charges are rolled for each wand, 1 to 5, and not copied from the
                            // template.
                            Deeper.mapWand[i].wnd_charges = Deeper.random.Next(0, 5) + 1;
                            Deeper.mapWand[i].wnd_name = Deeper.gameWand[item].wnd_name;
                            Deeper.mapWand[i].wnd_known = Deeper.gameWand[item].wnd_known;
                            Deeper.mapWand[i].wnd_type = Deeper.gameWand[item].wnd_type;
                            // Animation state starts at frame 0 with an elapsed timer of 0, an
                            // interval of 500 and a single frame.
                            Deeper.mapWand[i].wnd_timer = 0f;
                            Deeper.mapWand[i].wnd_interval = 500f;
                            Deeper.mapWand[i].wnd_frameCount = 1;
                            Deeper.mapWand[i].wnd_currentframe = 0;
          
                            yes = true;
                            break;
                        }
                    }
                    break;
                // Rings also copy rng_cursed from the template, so whether a ring is cursed
                // depends only on its type, never on a roll.
                case 7:
                    // Rings
                    item = Deeper.random.Next(0, Deeper.maxRingTypesinWorld);
                    for (int i = 0; i < Deeper.maxItemByType - 5; i++)
                    {
                        if (!Deeper.mapRing[i].rng_alive && !yes)
                        {
                            Deeper.mapRing[i].rng_alive = true;
                            Deeper.mapRing[i].rng_position = treasureLoc;
                            Deeper.mapRing[i].rng_sprite = Deeper.gameRing[item].rng_sprite;
                            Deeper.mapRing[i].rng_description = Deeper.gameRing[item].rng_description;
                            Deeper.mapRing[i].rng_name = Deeper.gameRing[item].rng_name;
                            Deeper.mapRing[i].rng_known = Deeper.gameRing[item].rng_known;
                            Deeper.mapRing[i].rng_type = Deeper.gameRing[item].rng_type;
                            Deeper.mapRing[i].rng_cursed = Deeper.gameRing[item].rng_cursed;
                            
                            yes = true;
                            break;
                            
                        }
                    }                   
                    break;
                // Chests store only their position and a trap flag here.
                case 8:
                    // Chest
                    item = Deeper.random.Next(0, 4) + 1;
                    for (int i = 0; i < Deeper.maxItemByType - 5; i++)
                    {
                        if (!Deeper.mapChest[i].chest_alive && !yes)
                        {
                            Deeper.mapChest[i].chest_alive = true;
                            Deeper.mapChest[i].chest_position = treasureLoc;
                            // Next(0, 5) returns 0 one time in five, so about 20% of placed chests
                            // are trapped.
                            r = Deeper.random.Next(0, 5);
                            if (r == 0) Deeper.mapChest[i].chest_trapped = true;
                            yes = true;
                            break;
                        }
                    }                   
                    break;
                // This case always copies potion template 10, so gamePotion must hold at least 11
                // entries, or indexing throws.
                case 9:
                    // Big Healthy
                    item = Deeper.random.Next(0, Deeper.maxPotionTypesinWorld);
                    for (int i = 0; i < Deeper.maxItemByType - 5; i++)
                    {
                        if (!Deeper.mapPotion[i].ptn_alive && !yes)
                        {
                            Deeper.mapPotion[i].ptn_alive = true;
                            Deeper.mapPotion[i].ptn_color = Deeper.gamePotion[10].ptn_color;
                            Deeper.mapPotion[i].ptn_sprite = Deeper.gamePotion[10].ptn_sprite;
                            Deeper.mapPotion[i].ptn_position = treasureLoc;
                            Deeper.mapPotion[i].ptn_description = Deeper.gamePotion[10].ptn_description;
                            Deeper.mapPotion[i].ptn_known = Deeper.gamePotion[10].ptn_known;
                            Deeper.mapPotion[i].ptn_type = Deeper.gamePotion[10].ptn_type;

                            yes = true;
                            break;
                        }
                    }
                    break;
                // Armour uses the ranged roll, 5 per level and capped at 100. On level 0 r is
                // 1..40, which gives types 0 to 2. From level 12 on, r can reach 100. Types 5 to 8
                // fall into CreateArmour's default branch, where arm_alive is set back to false.
                case 10:
                    // Armour                    
                    r = (int)MathHelper.Min(Deeper.random.Next(0, 40 + (Deeper.level*5)), 99) + 1;
                    if (r >= 1 && r <= 20) item = 0; //Knight plate
                    else if (r >= 21 && r <= 35) item = 1; //Knight gauntlets
                    else if (r >= 36 && r <= 45) item = 2; //Knight helmet
                    else if (r >= 46 && r <= 55) item = 3; //Knight greaves
                    else if (r >= 56 && r <= 65) item = 4; //Knight Shield
                    else if (r >= 66 && r <= 75) item = 5;
                    else if (r >= 76 && r <= 85) item = 6;
                    else if (r >= 86 && r <= 95) item = 7;
                    else if (r >= 96 && r <= 100) item = 8;
                    

                    for (int i = 0; i < Deeper.maxItemByType - 5; i++)
                    {
                        if (!Deeper.mapArmour[i].arm_alive && !yes)
                        {
                            Deeper.mapArmour[i].arm_alive = true;
                            Deeper.mapArmour[i].arm_type = item;

                            // The flag must wrap only this call. If it stayed set, later
                            // CreateArmour calls would stop applying armour to the hero.
                            armourOnFloor = true;
                            CreateArmour(gameTime, treasureLoc, Deeper.mapArmour[i], Deeper.mapArmour[i].arm_type);
                            armourOnFloor = false;
                            yes = true;
                            break;

                        }
                    }
                    break;
            }
        }

        /// <summary>
        /// Builds an armour object for armourType 0 to 4 at the given location and, unless
        /// armourOnFloor is set, applies it to the hero. Every piece first becomes known, uncursed,
        /// equipped and alive with zero modifiers, and each known type then sets a base modifier of
        /// 2.
        /// </summary>
        public static void CreateArmour(GameTime gameTime, Vector2 weaponLoc, ArmourInit Armour, int armourType)
        {
            Armour.arm_position = weaponLoc;
            Armour.arm_known = true;
            Armour.arm_cursed = false;
            Armour.arm_equiped = true;
            Armour.arm_alive = true;
            Armour.arm_basemod = 0;
            Armour.arm_modifier = 0;

            switch (armourType)
            {
                default:
                    Armour.arm_alive = false; // no armour of this type: none is made
                    break;
                case 0://CynoMex Plate
                    Armour.arm_sprite = content.Load<Texture2D>("armour\\B.Knight Plate");
                    Armour.arm_basemod = 2;
                    Armour.arm_name = "B.Knight Plate";
                    // Plate goes through EquipArmour. The other four pieces instead add their base
                    // modifier directly onto the hero's armour.
                    if (!armourOnFloor) EquipArmour(gameTime, Armour);
                    break;
                case 1://CynoMex Gauntlet
                    Armour.arm_sprite = content.Load<Texture2D>("armour\\B.Knight Gauntlets");
                    Armour.arm_basemod = 2;
                    // Adds rather than assigns, so pieces stack. For example, a hero armour base
                    // of 2 plus gauntlets becomes 4, and adding a helmet makes it 6.
                    if (!armourOnFloor) Deeper.ourHero.obj_Armour.arm_basemod = Deeper.ourHero.obj_Armour.arm_basemod + Armour.arm_basemod;
                    Armour.arm_name = "B.Knight Gauntlets";
                    break;
                case 2://CynoMex Helmet
                    Armour.arm_sprite = content.Load<Texture2D>("armour\\B.Knight Helmet");
                    Armour.arm_basemod = 2;
                    if (!armourOnFloor) Deeper.ourHero.obj_Armour.arm_basemod = Deeper.ourHero.obj_Armour.arm_basemod + Armour.arm_basemod;
                    Armour.arm_name = "B.Knight Helmet";
                    break;
                case 3://CynoMex Greaves
                    Armour.arm_sprite = content.Load<Texture2D>("armour\\B.Knight Greaves");
                    Armour.arm_basemod = 2;
                    if (!armourOnFloor) Deeper.ourHero.obj_Armour.arm_basemod = Deeper.ourHero.obj_Armour.arm_basemod + Armour.arm_basemod;
                    Armour.arm_name = "B.Knight Greaves";
                    break;
                case 4://CynoMex Shield
                    Armour.arm_sprite = content.Load<Texture2D>("armour\\B.Knight Shield");
                    Armour.arm_basemod = 2;
                    if (!armourOnFloor) Deeper.ourHero.obj_Armour.arm_basemod = Deeper.ourHero.obj_Armour.arm_basemod + Armour.arm_basemod;
                    Armour.arm_name = "B.Knight Shield";
                    break;             
            }
        }

        /// <summary>
        /// Resets a weapon to an unidentified, uncursed, unmodified melee item with no range or
        /// ammo at weaponLoc. It then sets sprite, damage dice and name by weaponType 1 to 17,
        /// loads a hit sound named after the weapon and rolls for enchantment.
        /// </summary>
        public static void CreateWeapon(GameTime gameTime, Vector2 weaponLoc, WeaponInit Weapon, int weaponType)
        {
            int temp = 0;
            Weapon.wpn_position = weaponLoc;
            Weapon.wpn_known = false;
            Weapon.wpn_cursed = false;
            Weapon.wpn_hitModifier = 0;
            Weapon.wpn_damModifier = 0;
            Weapon.wpn_range = 0;
            Weapon.wpn_ammo = 0;
            Weapon.wpn_ammoName = "none";
            Weapon.wpn_snd_hit = content.Load<SoundEffect>("Sounds\\weapons\\punch");

            switch (weaponType)
            {
                case 1://whip
                    Weapon.wpn_sprite = content.Load<Texture2D>("weapons\\whip");
                    Weapon.wpn_damageDie = 1;
                    Weapon.wpn_numberDie = 2;
                    Weapon.wpn_name = "Whip";                    
                    break;
                case 2://Ornate dagger
                    Weapon.wpn_sprite = content.Load<Texture2D>("weapons\\Ornate dagger");
                    Weapon.wpn_damageDie = 3;
                    Weapon.wpn_numberDie = 1;
                    Weapon.wpn_name = "Ornate Dagger";                       
                    break;
                case 3://dagger
                    Weapon.wpn_sprite = content.Load<Texture2D>("weapons\\dagger");
                    Weapon.wpn_damageDie = 4;
                    Weapon.wpn_numberDie = 1;
                    Weapon.wpn_name = "Dagger";
                    break;
                case 4://club
                    Weapon.wpn_sprite = content.Load<Texture2D>("weapons\\club");
                    Weapon.wpn_damageDie = 4;
                    Weapon.wpn_numberDie = 1;
                    Weapon.wpn_name = "Club";
                    break;
                case 5://hatchet
                    Weapon.wpn_sprite = content.Load<Texture2D>("weapons\\hatchet");
                    Weapon.wpn_damageDie = 4;
                    Weapon.wpn_numberDie = 1;
                    Weapon.wpn_name = "Hatchet";
                    break;
                case 6://short sword                                                                             
                    Weapon.wpn_sprite = content.Load<Texture2D>("weapons\\short sword");
                    Weapon.wpn_damageDie = 6;
                    Weapon.wpn_numberDie = 1;
                    Weapon.wpn_name = "Short Sword";
                    break;
                case 7://flail                                                                                 
                    Weapon.wpn_sprite = content.Load<Texture2D>("weapons\\flail");
                    Weapon.wpn_damageDie = 6;
                    Weapon.wpn_numberDie = 1;
                    Weapon.wpn_name = "Flail";
                    break;
                case 8://spiked club                                                                             
                    Weapon.wpn_sprite = content.Load<Texture2D>("weapons\\Spiked Club");
                    Weapon.wpn_damageDie = 6;
                    Weapon.wpn_numberDie = 1;
                    Weapon.wpn_name = "Spiked Club";
                    break;
                case 9://axe                                                  
                    Weapon.wpn_sprite = content.Load<Texture2D>("weapons\\Axe");
                    Weapon.wpn_damageDie = 6;
                    Weapon.wpn_numberDie = 1;
                    Weapon.wpn_name = "Axe";
                    break;
                case 10://cutlass                                                                   
                    Weapon.wpn_sprite = content.Load<Texture2D>("weapons\\cutlass");
                    Weapon.wpn_damageDie = 8;
                    Weapon.wpn_numberDie = 1;
                    Weapon.wpn_name = "Cutlass";
                    break;
                case 11://long sword                                        
                    Weapon.wpn_sprite = content.Load<Texture2D>("weapons\\long sword");
                    Weapon.wpn_damageDie = 8;
                    Weapon.wpn_numberDie = 1;
                    Weapon.wpn_name = "Long Sword";
                    break;
                case 12://Scimitar
                    Weapon.wpn_sprite = content.Load<Texture2D>("weapons\\Scimitar");
                    Weapon.wpn_damageDie = 8;
                    Weapon.wpn_numberDie = 1;
                    Weapon.wpn_name = "Scimitar";
                    break;
                case 13://broad sword 2-hand
                    Weapon.wpn_sprite = content.Load<Texture2D>("weapons\\broad sword");
                    Weapon.wpn_damageDie = 4;
                    Weapon.wpn_numberDie = 2;
                    Weapon.wpn_name = "Broad Sword";
                    break;
                case 14://flamberge 2-hand                                       
                    Weapon.wpn_sprite = content.Load<Texture2D>("weapons\\flamberge");
                    Weapon.wpn_damageDie = 4;
                    Weapon.wpn_numberDie = 2;
                    Weapon.wpn_name = "Flamberge";
                    break;
                case 15://2-headed flail 2-hand                                  
                    Weapon.wpn_sprite = content.Load<Texture2D>("weapons\\2-Headed Flail");
                    Weapon.wpn_damageDie = 4;
                    Weapon.wpn_numberDie = 2;
                    Weapon.wpn_name = "2-Headed Flail";
                    break;
                case 16://Bastard Sword                                      
                    Weapon.wpn_sprite = content.Load<Texture2D>("weapons\\Bastard Sword");
                    Weapon.wpn_damageDie = 10;
                    Weapon.wpn_numberDie = 1;
                    Weapon.wpn_name = "Bastard Sword";
                    break;
                case 17://Knight's Sword                                        
                    Weapon.wpn_sprite = content.Load<Texture2D>("weapons\\Knight's Sword");
                    Weapon.wpn_damageDie = 6;
                    Weapon.wpn_numberDie = 2;
                    Weapon.wpn_name = "Knight's Sword";
                    break;
            }

            // The asset path is built from wpn_name, so each name string above must match a sound
            // asset under Sounds\weapons. Otherwise content.Load throws. This load replaces the
            // punch sound set during the reset.
            Weapon.wpn_snd_hit = content.Load<SoundEffect>("Sounds\\weapons\\" + Weapon.wpn_name);

            // This is a d20 roll, 1 to 20, and only a 1 leads on to the enchantment roll.
            temp = Deeper.random.Next(0,20) + 1;
            if (temp == 1)
            {
                //this is thew 5% chance to make this an ENCHANTED weapon
                temp = Deeper.random.Next(0, 20) + 1;
                // A second d20 sets both modifiers to the same value: 1-2 give -2 and 3-7 give -1,
                // both cursed; 8-14 give +1, 15-17 +2, 18-19 +3 and 20 +4. Overall a weapon comes
                // out cursed 7 times in 400 and +4 once in 400.
                if (temp == 1 || temp == 2)
                {
                    Weapon.wpn_damModifier = -2;
                    Weapon.wpn_hitModifier = -2;
                    Weapon.wpn_cursed = true;
                }
                else if (temp >= 3 && temp <=7)
                {
                    Weapon.wpn_damModifier = -1;
                    Weapon.wpn_hitModifier = -1;
                    Weapon.wpn_cursed = true;
                }
                else if (temp >= 8 && temp <= 14)
                {
                    Weapon.wpn_damModifier = 1;
                    Weapon.wpn_hitModifier = 1;
                    Weapon.wpn_cursed = false;
                }
                else if (temp >= 15 && temp <= 17)
                {
                    Weapon.wpn_damModifier = 2;
                    Weapon.wpn_hitModifier = 2;
                    Weapon.wpn_cursed = false;
                }
                else if (temp == 18 || temp == 19)
                {
                    Weapon.wpn_damModifier = 3;
                    Weapon.wpn_hitModifier = 3;
                    Weapon.wpn_cursed = false;
                }
                else if (temp == 20)
                {
                    Weapon.wpn_damModifier = 4;
                    Weapon.wpn_hitModifier = 4;
                    Weapon.wpn_cursed = false;
                }
            }

            // Type 25 overrides whatever the enchantment roll produced with a fixed -1 to hit and
            // damage and a curse.
            if (weaponType == 25) //Gods Eye.
            {   //KNOWN CURSED WEAPON
                Weapon.wpn_damModifier = -1;
                Weapon.wpn_hitModifier = -1;
                Weapon.wpn_cursed = true;
            }


        }


        //////////////
        /// RANGED ///
        //////////////




        public static void CreateRanged(GameTime gameTime, Vector2 weaponLoc, WeaponInit Range, int rangeType)
        {
            // Sets up a ranged weapon at weaponLoc for rangeType 1 to 4: sprite, damage dice,
            // range, three animation frames and ammunition name. It then loads a hit sound named
            // after the weapon and gives 1 to 5 rounds of ammo. Unlike CreateWeapon, it does not
            // reset the known flag or the hit and damage modifiers, so those keep whatever the
            // object already held.
            int temp = 0;
            Range.wpn_position = weaponLoc;
            Range.wpn_cursed = false;
            Range.wpn_snd_hit = content.Load<SoundEffect>("Sounds\\weapons\\fist");
            switch (rangeType)
            {
                case 1://Sling                                                                           
                    Range.wpn_sprite = content.Load<Texture2D>("weapons\\sling_s");
                    Range.wpn_damageDie = 4;
                    Range.wpn_numberDie = 1;
                    Range.wpn_range = 5;
                    Range.wpn_frameCount = 3;
                    Range.wpn_ammoName = "stone";
                    Range.wpn_name = "Sling";
                    break;
                case 2://Short Bow                                                                       
                    Range.wpn_sprite = content.Load<Texture2D>("weapons\\short bow_s");
                    Range.wpn_damageDie = 6;
                    Range.wpn_numberDie = 1;
                    Range.wpn_range = 6;
                    Range.wpn_frameCount = 3;
                    Range.wpn_ammoName = "arrow";
                    Range.wpn_name = "Short Bow";
                    break;
                case 3://Longbow                                                                            
                    Range.wpn_sprite = content.Load<Texture2D>("weapons\\long bow_s");
                    Range.wpn_damageDie = 8;
                    Range.wpn_numberDie = 1;
                    Range.wpn_range = 7;
                    Range.wpn_frameCount = 3;
                    Range.wpn_ammoName = "tipped arrow";
                    Range.wpn_name = "Long Bow";
                    break;
                case 4://Crossbow                                                                             
                    Range.wpn_sprite = content.Load<Texture2D>("weapons\\crossbow_s");
                    Range.wpn_damageDie = 4;
                    Range.wpn_numberDie = 2;
                    Range.wpn_range = 10;
                    Range.wpn_frameCount = 3;
                    Range.wpn_ammoName = "bolt";
                    Range.wpn_name = "Crossbow";
                    break;
            }

            // As with melee weapons, each wpn_name must match a sound asset under Sounds\weapons.
            // This replaces the fist sound loaded above.
            Range.wpn_snd_hit = content.Load<SoundEffect>("Sounds\\weapons\\" + Range.wpn_name);
            //Give our range some ammo to work with
            Range.wpn_ammo = Deeper.random.Next(0, 5) + 1;
            // Stores the type offset by 25, for example 29 for the crossbow (4). The ranged values
            // 26 to 29 therefore never overlap the melee types 1 to 17.
            Range.wpn_type = rangeType + 25;
            temp = Deeper.random.Next(0, 20);

          
        }


        #endregion

        #region Game Mechanics

        /// <summary>
        /// Finds the 17-by-10 block of the grid that contains the hero and updates FOWGrid for each
        /// cell of it: 1 marks a cell as visible, and 2 marks it as visited.
        /// </summary>
        public static void UnveilRoom(GameTime gameTime)
        {
            int R = 0;
            int Ru = 0;
            // Block origins come from fixed thresholds. X below 17 scans columns 0 to 16, X from
            // 17 to 33 scans 16 to 32, and X of 34 and up scans 33 to 49. Y below 10 scans rows 0
            // to 9, Y from 10 to 19 scans 10 to 19, and Y of 20 and up scans 20 to 29. For
            // example, a hero at (20, 12) scans columns 16 to 32 and rows 10 to 19.
            if (Deeper.ourHero.obj_position.X - 17 >= 0) R = 16;
            if (Deeper.ourHero.obj_position.X - 34 >= 0) R = 33;
            if (Deeper.ourHero.obj_position.Y - 10 >= 0) Ru = 10;
            if (Deeper.ourHero.obj_position.Y - 20 >= 0) Ru = 20;

            
            for (int xu = R; xu < R + 17; xu++)
            {
                for (int xl = Ru; xl < Ru + 10; xl++)
                {
                    // A cell becomes visible only when all of the following hold: it is none of
                    // the seven letters H, s, S, n, N, W, M; the hero's quad is flagged visible;
                    // the hero is not confused; and the hero's own cell is none of those same
                    // seven letters.
                    if (Deeper.gameGrid[xu, xl] != 'H' && Deeper.gameGrid[xu, xl] != 's' && Deeper.gameGrid[xu, xl] != 'S' && Deeper.gameGrid[xu, xl] != 'n' && Deeper.gameGrid[xu, xl] != 'N' && Deeper.gameGrid[xu, xl] != 'W' && Deeper.gameGrid[xu, xl] != 'M'
                       && Deeper.mapRoomVisible[Deeper.heroQuad] && !Deeper.ourHero.obj_confused 
                       && Deeper.gameGrid[(int)Deeper.ourHero.obj_position.X, (int)Deeper.ourHero.obj_position.Y] != 'H' && Deeper.gameGrid[(int)Deeper.ourHero.obj_position.X, (int)Deeper.ourHero.obj_position.Y] != 'W'
                       && Deeper.gameGrid[(int)Deeper.ourHero.obj_position.X, (int)Deeper.ourHero.obj_position.Y] != 'M' && Deeper.gameGrid[(int)Deeper.ourHero.obj_position.X, (int)Deeper.ourHero.obj_position.Y] != 'S'
                       && Deeper.gameGrid[(int)Deeper.ourHero.obj_position.X, (int)Deeper.ourHero.obj_position.Y] != 'N' && Deeper.gameGrid[(int)Deeper.ourHero.obj_position.X, (int)Deeper.ourHero.obj_position.Y] != 's'
                       && Deeper.gameGrid[(int)Deeper.ourHero.obj_position.X, (int)Deeper.ourHero.obj_position.Y] != 'n')
                    {
                        // The value 1 is written whatever the cell held before, including over an
                        // earlier 2.
                        Deeper.FOWGrid[xu, xl] = 1; //room visible

                    }
                    else if (Deeper.gameGrid[xu, xl] != 'H')
                    {
                        // When the quad is not visible or the hero is confused, each cell outside
                        // the longer letter list is set to 2, unless the hero stands on 'H'. If
                        // the quad is visible and the hero is not confused but the first test
                        // failed, the cell's FOWGrid value stays unchanged.
                        if (!Deeper.mapRoomVisible[Deeper.heroQuad] || Deeper.ourHero.obj_confused)
                        {
                            if (Deeper.gameGrid[(int)Deeper.ourHero.obj_position.X, (int)Deeper.ourHero.obj_position.Y] != 'H' && Deeper.gameGrid[xu, xl] != 'U'
                                && Deeper.gameGrid[xu, xl] != 'I' && Deeper.gameGrid[xu, xl] != 'J' && Deeper.gameGrid[xu, xl] != 'K'
                                && Deeper.gameGrid[xu, xl] != 'T' && Deeper.gameGrid[xu, xl] != 'B' && Deeper.gameGrid[xu, xl] != 'L'
                                && Deeper.gameGrid[xu, xl] != 'R' && Deeper.gameGrid[xu, xl] != 'D' && Deeper.gameGrid[xu, xl] != '{'
                                && Deeper.gameGrid[xu, xl] != '}' && Deeper.gameGrid[xu, xl] != 'd' && Deeper.gameGrid[xu, xl] != '['
                                && Deeper.gameGrid[xu, xl] != ']' && Deeper.gameGrid[xu, xl] != 'S' && Deeper.gameGrid[xu, xl] != 'N'
                                && Deeper.gameGrid[xu, xl] != 's' && Deeper.gameGrid[xu, xl] != 'n' && Deeper.gameGrid[xu, xl] != 'W'
                                && Deeper.gameGrid[xu, xl] != 'M' && Deeper.gameGrid[xu, xl] != 'P'
                                && Deeper.gameGrid[xu, xl] != 'u' && Deeper.gameGrid[xu, xl] != 'i' && Deeper.gameGrid[xu, xl] != 'j'
                                && Deeper.gameGrid[xu, xl] != 'k' && Deeper.gameGrid[xu, xl] != 'p')
                                Deeper.FOWGrid[xu, xl] = 2; //Set room to visited if not visible
                        }
                    }
                }
            }
        }
        #endregion
    }
}
