/*
 * Moves items between the dungeon map and the hero's inventory, using the shared static state of
 * the partial Deeper game class. Picking up works by scanning a map array for a live item on the
 * hero's square while the shared grabIt flag is set. The item's fields are copied into the first
 * dead slot of a five-slot inventory array, the map entry is killed, and grabIt is cleared.
 * Dropping goes the other way: a square is chosen near the hero and the inventory item is copied
 * into the first dead entry of a map array of maxItemByType entries. Opening a chest either
 * scatters random treasure around the hero or hands out level armour. Every outcome is reported
 * through the shared ticker string and UpdateTicker, and often also through OnScreenMessage.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Storage;
using TaldaBex.HUD;


namespace TaldaBex
{
        /// <summary>
        /// This is the main type for your game
        /// </summary>
        public partial class Deeper : Game
        {

#region item pickup methods

            //wands
            public static void PickUpWand(GameTime gameTime)
            {
                // Walks every map wand. Only a live one on the hero's exact square can be taken,
                // and only while grabIt is set. A successful grab clears grabIt, so at most one
                // wand is picked up per call even when several share the square. The loop
                // variable's fields are assigned, which C# only allows for reference types, so
                // these changes alter the map entry itself.
                foreach (WandInit wand in mapWand)
                {
                    if(wand.wnd_alive)
                    {
                        // Vector2 equality compares both components exactly, so a wand at (12,7)
                        // matches only a hero at (12,7).
                        if(wand.wnd_position == ourHero.obj_position && grabIt == true)
                        {
                             // temp records whether an inventory slot was filled. It stops later
                             // slots from also being filled, and it chooses the success or failure
                             // branch after the loop.
                             bool temp = false;
                             // There are five wand slots, 0 to 4, and a slot whose wnd_alive is
                             // false counts as free. With slots 0 and 1 alive and slot 2 free, the
                             // wand goes into slot 2, and slots 3 and 4 are skipped through temp.
                             for (int i = 0; i < 5; i++)
                             {

                                if(invWand[i].wnd_alive == false && temp == false)
                                {
                                    // Each field is copied one by one, including the animation
                                    // timer and frame state. The free slot and the live map wand
                                    // are different objects, so killing the map entry afterwards
                                    // leaves the inventory copy intact.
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
                                    // The taken wand is moved to (0,0) and marked dead, so the
                                    // alive check skips it on later calls.
                                    wand.wnd_position = new Vector2(0,0);
                                    wand.wnd_alive = false;
                                    grabIt = false;

                                    temp = true;

                                    // An unidentified wand is named by its description and an
                                    // identified one by its real name, so the message does not
                                    // reveal an unknown wand's type.
                                    if (!wand.wnd_known)
                                    {
                                        ticker = ("You picked up a " + wand.wnd_description + ".");
                                    }
                                    else
                                    {
                                        ticker = ("You picked up a " + wand.wnd_name + ".");
                                    }

                                    // The same text goes to the ticker log and to the on-screen
                                    // pop-up with priority "High".
                                    UpdateTicker(gameTime, ticker);
                                    OnScreenMessage.StartMessage(ticker, "High");

                                 }
                                }

                             // temp still false means all five slots were alive. The wand stays on
                             // the map, grabIt is cleared anyway so the grab is not retried on the
                             // next call, and the bad-move sound plays.
                             if (temp == false)
                             {
                                 ticker = ("You can't carry another magic item.");
                                 grabIt = false;
                                 OnScreenMessage.StartMessage(ticker, "High");
                                 UpdateTicker(gameTime, ticker);

                                 Sound.badMove.Play(option.opt_soundVolume, 0.0f, 0.0f);
                             }
                             else
                             {
                                 // monsterMove is set to 1 only when a wand was actually taken; a
                                 // failed attempt leaves it unchanged.
                                 monsterMove = 1;
                                 Sound.wandGrab.Play(option.opt_soundVolume, 0.0f, 0.0f);
                             }
                        }
                    }
               }
            }

            //weapons
            public static void PickUpWeapon(GameTime gameTime)
            {
                // Weapon pick-up has two stages. For a weapon that uses ammo, a weapon of the same
                // type already carried absorbs the map weapon's ammo instead of taking a slot.
                // Otherwise the weapon is copied into the first dead slot of the five-slot
                // invWeapon array. As with wands, clearing grabIt limits each call to one weapon.
                foreach (WeaponInit weapon in mapWeapon)
                {
                    if(weapon.wpn_alive)
                    {
                        if(weapon.wpn_position == ourHero.obj_position && grabIt == true)
                        {
                            bool temp = false;
                            //is this a projectile type weapon? does the player already have one of these weapons? add ammo if so
                            if (weapon.wpn_ammoName != "none")
                            {
                                // Matching compares wpn_type against every carried slot. A match
                                // with ammo above zero merges the ammo, and a match with zero ammo
                                // only reports that there is nothing to take. Both branches set
                                // temp, which skips the second stage, so no second copy of that
                                // weapon is added.
                                for (int i = 0; i < 5; i++)
                                {
                                    if (weapon.wpn_type == invWeapon[i].wpn_type && weapon.wpn_ammo > 0)
                                    {

                                        // When the matching slot is the one shown as ready on HUD
                                        // page 5, the HUD's readyQuantity rises by the same
                                        // amount, so its counter stays in step with the inventory.
                                        if (HUD.HUD_ReadyItem.readySlot == i && HUD.HUD_ReadyItem.readyPage == 5)
                                        {
                                            HUD.HUD_ReadyItem.readyQuantity += weapon.wpn_ammo;
                                        }

                                        // The ammo is added to the inventory slot and, if that
                                        // weapon is equipped, also to ourHero.obj_Weapon's count.
                                        // Example: 3 carried plus 5 on the floor gives 8.
                                        invWeapon[i].wpn_ammo = invWeapon[i].wpn_ammo + weapon.wpn_ammo;
                                        if (invWeapon[i].wpn_equiped == true)
                                        {
                                            ourHero.obj_Weapon.wpn_ammo = ourHero.obj_Weapon.wpn_ammo + weapon.wpn_ammo;
                                        }

                                        //update the ticker and pop-up window
                                        if(weapon.wpn_ammo == 1)
                                        {
                                        // Exactly one round uses the singular ammo name. Any other
                                        // count appends "s", for example "You added 5 <ammoName>s
                                        // to your <name>'s ammo."
                                        ticker = "You added 1 " + weapon.wpn_ammoName + " to your " + invWeapon[i].wpn_name + "'s ammo.";
                                        UpdateTicker(gameTime, ticker);
                                        OnScreenMessage.StartMessage(ticker, "High");
                                        }
                                        else
                                        {
                                            ticker = "You added " + weapon.wpn_ammo + " " + weapon.wpn_ammoName + "s to your " + invWeapon[i].wpn_name + "'s ammo.";
                                        UpdateTicker(gameTime, ticker);
                                        OnScreenMessage.StartMessage(ticker, "High");
                                        }

                                        Sound.weaponGrab.Play(option.opt_soundVolume, 0.0f, 0.0f);

                                        // The map weapon is emptied but stays alive on the floor.
                                        // Grabbing it again while the matching weapon is still
                                        // carried falls into the zero-ammo branch. Its map sprite
                                        // is reloaded from the weapons folder by name, and the
                                        // inventory slot gets the "_s" variant of that name.
                                        weapon.wpn_ammo = 0;
                                        weapon.wpn_sprite = content.Load<Texture2D>("weapons\\" + weapon.wpn_name);
                                        invWeapon[i].wpn_sprite = content.Load<Texture2D>("weapons\\" + weapon.wpn_name + "_s");
                                    

                                        // Clearing grabIt here also stops any other weapon on the
                                        // same square from being considered in this call.
                                        grabIt = false;
                                        temp = true;
                                    }
                                    else if (weapon.wpn_type == invWeapon[i].wpn_type && weapon.wpn_ammo == 0)
                                    {
                                        // Nothing is taken: the weapon stays on the map, the
                                        // bad-move sound plays and grabIt is cleared. temp is set
                                        // so that the "can't carry" failure message below is not
                                        // also shown.
                                        ticker = "You already have a " + weapon.wpn_name + " and there are no " + weapon.wpn_ammoName + "s to pick up.";
                                        OnScreenMessage.StartMessage(ticker, "High");
                                        Sound.badMove.Play(option.opt_soundVolume, 0.0f, 0.0f);
                                        UpdateTicker(gameTime, ticker);
                                        grabIt = false;
                                        temp = true;
                                    }
                                }
                            }

                            // The second stage is reached with temp still false, either for
                            // weapons whose ammo name is "none" or for ammo weapons of a type not
                            // yet carried. The first dead slot of the five receives a
                            // field-by-field copy.
                            for (int i = 0; i < 5; i++)
                            {
                                if (invWeapon[i].wpn_alive == false && temp == false)
                                {
                                    invWeapon[i].wpn_type = weapon.wpn_type;
                                    invWeapon[i].wpn_name = weapon.wpn_name;
                                    invWeapon[i].wpn_known = weapon.wpn_known;
                                    invWeapon[i].wpn_alive = true;
                                    invWeapon[i].wpn_damageDie = weapon.wpn_damageDie;
                                    invWeapon[i].wpn_numberDie = weapon.wpn_numberDie;
                                    invWeapon[i].wpn_cursed = weapon.wpn_cursed;
                                    invWeapon[i].wpn_damModifier = weapon.wpn_damModifier;
                                    invWeapon[i].wpn_hitModifier = weapon.wpn_hitModifier;
                                    invWeapon[i].wpn_sprite = weapon.wpn_sprite;
                                    invWeapon[i].wpn_snd_hit = weapon.wpn_snd_hit;
                                    invWeapon[i].wpn_ammo = weapon.wpn_ammo;
                                    invWeapon[i].wpn_ammoName = weapon.wpn_ammoName;
                                    invWeapon[i].wpn_range = weapon.wpn_range;

                                    // After the copy, the map entry is killed, moved to (0,0) and
                                    // given the ammo name "none". The slot keeps the real ammo
                                    // name, which is why the messages below read it from
                                    // invWeapon[i].
                                    weapon.wpn_position = new Vector2(0, 0);
                                    weapon.wpn_alive = false;
                                    weapon.wpn_ammoName = "none";

                                    grabIt = false;
                                    temp = true;

                                    // wpn_ammo on the map entry is left unchanged, so it still
                                    // holds the count just copied. A count of 0 gives just the
                                    // name, 1 gives the singular ammo name, and any other count
                                    // the plural, e.g. 12 rounds gives "... with 12 <ammoName>s."
                                    if (weapon.wpn_ammo == 0)
                                    {
                                        ticker = "You picked up a " + weapon.wpn_name + ".";
                                        Sound.weaponGrab.Play(option.opt_soundVolume, 0.0f, 0.0f);
                                    }
                                    else if (weapon.wpn_ammo == 1)
                                    {
                                        ticker = "You picked up a " + weapon.wpn_name + " with 1 " + invWeapon[i].wpn_ammoName + ".";
                                        Sound.weaponGrab.Play(option.opt_soundVolume, 0.0f, 0.0f);
                                    }
                                    else
                                    {
                                        ticker = "You picked up a " + weapon.wpn_name + " with " + weapon.wpn_ammo + " " + invWeapon[i].wpn_ammoName + "s.";
                                        Sound.weaponGrab.Play(option.opt_soundVolume, 0.0f, 0.0f);
                                    }

                                    OnScreenMessage.StartMessage(ticker, "High");
                                    UpdateTicker(gameTime, ticker);
                                }
                            }

                            // Reached when neither the merge case nor the zero-ammo case applied
                            // and all five weapon slots were alive.
                            if (temp == false)
                            {
                                ticker = ("You can't carry another weapon.");

                                OnScreenMessage.StartMessage(ticker, "High");

                                Sound.badMove.Play(option.opt_soundVolume, 0.0f, 0.0f);

                                grabIt = false;
                                UpdateTicker(gameTime, ticker);
                            }
                            else
                            {
                                // Unlike the other pick-ups, the success sound is played inside
                                // the branches above, so only monsterMove is set here.
                                monsterMove = 1;
                               
                            }


                   

                        }
                    
                    }
                }

            }

            //range weapons
            public static void PickUpRange(GameTime gameTime)
            {
                // Projectile weapons go into the separate five-slot invRange array with no ammo
                // merging, so every grab needs a free slot, even for a type already carried.
                foreach(RangeInit weapon in mapRange)
                {
                    if(weapon.ran_alive)
                    {
                        if(weapon.ran_position == ourHero.obj_position && grabIt == true)
                        {
                            bool temp = false;
                            for(int i = 0; i < 5; i++)
                            {
                                if(invRange[i].ran_alive == false && temp == false)
                                {
                                    invRange[i].ran_type = weapon.ran_type;
                                    invRange[i].ran_name = weapon.ran_name;
                                    invRange[i].ran_alive = true;
                                    invRange[i].ran_damageDie = weapon.ran_damageDie;
                                    invRange[i].ran_numberDie = weapon.ran_numberDie;
                                    invRange[i].ran_cursed = weapon.ran_cursed;
                                    invRange[i].ran_ammo = weapon.ran_ammo;
                                    invRange[i].ran_ammoName = weapon.ran_ammoName;
                                    invRange[i].ran_sprite = weapon.ran_sprite;
                                    invRange[i].ran_snd_hit = weapon.ran_snd_hit;

                                    weapon.ran_position = new Vector2(0, 0);
                                    weapon.ran_alive = false;

                                    grabIt = false;
                                    temp = true;

                                    //update the ticker and pop-up window

                                    if(weapon.ran_ammo == 1)
                                    {
                                        // The ammo count chooses singular or plural wording. A
                                        // weapon with 0 ammo takes the plural branch and reads
                                        // "with 0 <ammoName>s."
                                        ticker = "You picked up a " + weapon.ran_name + " with 1 " + weapon.ran_ammoName + ".";
                                    }
                                    else
                                    {
                                        ticker = "You picked up a " + weapon.ran_name + " with " + weapon.ran_ammo + " " + weapon.ran_ammoName + "s.";
                                    }

                                    UpdateTicker(gameTime, ticker);
                                    OnScreenMessage.StartMessage(ticker, "High");

                                }
                            }

                        // Failure means all five invRange slots were alive, and the weapon stays
                        // on the map.
                        if(temp == false)
                        {
                            ticker = "You can't carry another projectile weapon.";
                            OnScreenMessage.StartMessage(ticker, "High");
                            Sound.badMove.Play(option.opt_soundVolume, 0.0f, 0.0f);

                            grabIt = false;
                            UpdateTicker(gameTime, ticker);
                        }
                        else
                        {
                            monsterMove = 1;
                            Sound.weaponGrab.Play(option.opt_soundVolume, 0.0f, 0.0f);           
                        }
                    

                    }


                    }

                    

                }
            }

            //armour
            public static void PickUpArmour(GameTime gameTime) 
            {
                // Armour follows the same pattern with the five-slot invArmour array. The message
                // always uses arm_name, whether or not arm_known is set.
                foreach (ArmourInit armour in mapArmour)
                {
                    if(armour.arm_alive)
                    {
                        if(armour.arm_position == ourHero.obj_position && grabIt == true)
                        {
                            bool temp = false;
                            for(int i = 0; i < 5; i++)
                            {
                                if(invArmour[i].arm_alive == false && temp == false)
                                {
                                    invArmour[i].arm_type = armour.arm_type;
                                    invArmour[i].arm_name = armour.arm_name;
                                    invArmour[i].arm_known = armour.arm_known;
                                    invArmour[i].arm_alive = true;
                                    invArmour[i].arm_basemod = armour.arm_basemod;
                                    invArmour[i].arm_cursed = armour.arm_cursed;
                                    invArmour[i].arm_modifier = armour.arm_modifier;
                                    invArmour[i].arm_sprite = armour.arm_sprite;

                                    armour.arm_position = new Vector2(0, 0);
                                    armour.arm_alive = false;

                                    grabIt = false;
                                    temp = true;

                                    ticker = "You picked up " + armour.arm_name + ".";
                                    

                                    OnScreenMessage.StartMessage(ticker, "High");

                                    UpdateTicker(gameTime, ticker);

                                }
                            }

                        // Reached only when all five armour slots are alive. monsterMove and the
                        // pick-up sound belong to the success branch.
                        if(temp == false)
                        {
                            ticker = "You can't carry any more armour.";
                            OnScreenMessage.StartMessage(ticker, "High");
                            Sound.badMove.Play(option.opt_soundVolume, 0.0f, 0.0f);


                            grabIt = false;
                            UpdateTicker(gameTime, ticker);
                        }
                        else
                        {
                            monsterMove = 1;
                            Sound.armourGrab.Play(option.opt_soundVolume, 0.0f, 0.0f);

                        }
                

 

                    }


                    }                   
                }

            }

            //chests
            public static void OpenChest(GameTime gameTime)
            {
                // A chest opens when the hero stands on it while it is closed; grabIt is not
                // consulted. The chest is flagged open first, so later calls skip it while
                // chest_open stays true. Chest types other than 0 and 1 get only the sound and
                // monsterMove.
                foreach (ChestInit chest in mapChest)
                {
                    //open the chest, check if there is a free space near the hero and put treasure in it
                    if (chest.chest_position == ourHero.obj_position && !chest.chest_open)
                    {
                        chest.chest_open = true;

                        Sound.chestOpening.Play(option.opt_soundVolume, 0.0f, 0.0f);
          
                        //check if it is a regular chest
                        if(chest.chest_type == 0)
                        {
                            // A regular chest switches to the open sprite and drops random.Next(0,
                            // 4) + 1 treasures, which is 1 to 4 because Next's upper bound is
                            // exclusive.
                            chest.chest_sprite =  content.Load<Texture2D>("items\\openchest");

                            int treasure = random.Next(0, 4) + 1;


                            // Each treasure gets its own search for a square. A treasure whose
                            // search fails is not created, so fewer than the rolled count can
                            // appear.
                            for (int i = 0; i < treasure; i++)
                            {
                                bool foundOne = false;
                                Vector2 treasureHere = new Vector2(0, 0);

                                int tempX = 0;
                                int tempY = 0;

                                //infinite loop guard count
                                int guard = 0;

                                // Each pass tries one random square. guard counts the passes and
                                // ends the loop after 50 of them without a find.
                                while (!foundOne)
                                {
                                    guard++;

                                    //select a random nearby square to try to place the object
                                    tempX = (int)ourHero.obj_position.X + random.Next(0, 3) - 1;
                                    // random.Next(0, 3) - 1 gives -1, 0 or 1 on each axis, so the
                                    // candidates are the hero's square and its eight neighbours.
                                    // For example, a hero at (10,4) with rolls 2 and 0 tries
                                    // (11,3).
                                    tempY = (int)ourHero.obj_position.Y + random.Next(0, 3) - 1;

                                    treasureHere = new Vector2(tempX, tempY);

                                    bool placeObj = true;

                                    // placeObj goes in as true and is replaced by the return value
                                    // of IsThisSpotEmpty.
                                    placeObj = IsThisSpotEmpty(gameTime, treasureHere, placeObj, false);

                                    if (placeObj)
                                    {
                                       

                                        //is the square empty and a floor?
                                        if (gameGrid[tempX, tempY] == 'F' || gameGrid[tempX, tempY] == 'Q' || gameGrid[tempX, tempY] == 'q' || gameGrid[tempX, tempY] >= '0' && gameGrid[tempX, tempY] <= '9')
                                        {
                                            //is it not where our hero is?
                                            if (tempX != ourHero.obj_position.X || tempY != ourHero.obj_position.Y)
                                            {
                                                // A candidate is accepted only if three things hold.
                                                // IsThisSpotEmpty returned true, the grid cell is
                                                // 'F', 'Q', 'q' or a digit '0' to '9', and the
                                                // square is not the hero's own. Because && binds
                                                // tighter than ||, the digit test is one term. An
                                                // offset of (0,0) is therefore always rejected.
                                                foundOne = true;
                                                //so that all these numbers can be adjust for probability level
                        
 
                                                //pick the treasure type
                                                int treasureType = random.Next(0, 110) + 1;
                        
                                                // treasureType runs from 1 to 110 and is bucketed
                                                // into a trueTreasure code. 1-30 gives 1, 31-50
                                                // gives 2, 51-70 gives 3, 71-85 gives 4, 86-90 gives
                                                // 5, 91-95 gives 6, 96-100 gives 7 and 101-110 gives
                                                // 9. Every roll falls into one bucket, so the
                                                // initial 0 is always overwritten; for example, a
                                                // roll of 88 yields 5, and code 1 has 30 chances in
                                                // 110.
                                                int trueTreasure = 0;

                                                if(treasureType >= 1 && treasureType <= 30)
                                                {
                                                    trueTreasure = 1;
                                                }

                                                if(treasureType >= 31 && treasureType <= 50)
                                                {
                                                    trueTreasure = 2;
                                                }

                                                if(treasureType >= 51 && treasureType <= 70)
                                                {
                                                    trueTreasure = 3;
                                                }

                                                if(treasureType >= 71 && treasureType <= 85)
                                                {
                                                    trueTreasure = 4;
                                                }

                                                if(treasureType >= 86 && treasureType <= 90)
                                                {
                                                    trueTreasure = 5;
                                                }

                                                if(treasureType >= 91 && treasureType <= 95)
                                                {
                                                    trueTreasure = 6;
                                                }

                                                if (treasureType >= 96 && treasureType <= 100)
                                                {
                                                    trueTreasure = 7;
                                                }

                                                if(treasureType >= 101 && treasureType <= 110)
                                                {
                                                    trueTreasure = 9;
                                                }
                                                

                                                // CreateTreasure receives the chosen square and the
                                                // code.
                                                CreateTreasure(gameTime, treasureHere, trueTreasure);
                                            }
                                        }
                                    }
                                    // This is checked after the placement attempt, so a find on
                                    // the 50th pass still counts. Otherwise foundOne is forced
                                    // true only to leave the loop, and nothing is placed.
                                    if(guard >= 50 && !foundOne)
                                    {
                                        foundOne = true;
                                    }
                                }
                            }
                            
                            
                        }

                        //check if it is the special chest
                        if(chest.chest_type == 1)
                        {
                            // The special chest shows a low-priority message and switches to its
                            // own open sprite. It reuses mapProjectile[0], overwriting whatever it
                            // held, with the name "prize", 150 frames, a 5.0 interval, zero
                            // distance and the chest's position.
                            OnScreenMessage.StartMessage("You have found part of your stolen armor.", "Low");
                            chest.chest_sprite = content.Load<Texture2D>("items\\B.Knight openchest");
                            chest.chest_open = true;

                            mapProjectile[0].prj_name = "prize";
                            mapProjectile[0].prj_alive = true;
                            mapProjectile[0].prj_currentframe = 0;
                            mapProjectile[0].prj_frameCount = 150;
                            mapProjectile[0].prj_interval = 5.0f;
                            mapProjectile[0].prj_position = chest.chest_position;
                            mapProjectile[0].prj_distance = 0;

                            // Only levels 2, 5, 10, 15 and 20 have a case. Each passes the hero's
                            // square, inventory armour slot 0 to 4 and the matching index to
                            // CreateArmour, then loads the matching sprite into mapProjectile[0].
                            // On any other level no case runs, so no armour is created and slot 0
                            // keeps its earlier sprite.
                            switch(level)
                            {
                                case 2:
                                    CreateArmour(gameTime, ourHero.obj_position, invArmour[0], 0);
                                    mapProjectile[0].prj_sprite = content.Load<Texture2D>("armour\\B.Knight Plate");
                                    break;

                                case 5:
                                     CreateArmour(gameTime, ourHero.obj_position, invArmour[1], 1);
                                     mapProjectile[0].prj_sprite = content.Load<Texture2D>("armour\\B.Knight Gauntlets");
                                    break;

                                case 10:
                                    CreateArmour(gameTime, ourHero.obj_position, invArmour[2], 2);
                                    mapProjectile[0].prj_sprite = content.Load<Texture2D>("armour\\B.Knight Helmet");
                                    break;

                               
                                case 15:
                                    CreateArmour(gameTime, ourHero.obj_position, invArmour[3], 3);
                                    mapProjectile[0].prj_sprite = content.Load<Texture2D>("armour\\B.Knight Greaves");
                                    break;
                               
                                   
                                case 20:
                                    CreateArmour(gameTime, ourHero.obj_position, invArmour[4], 4);
                                    mapProjectile[0].prj_sprite = content.Load<Texture2D>("armour\\B.Knight Shield");
                                    break;


                            }

                        }

                        // Set for every chest opened in this call, whatever its type.
                        monsterMove = 1;

                        
                    }
                }
            }

#endregion




            //potions

            public static void DropPotion(GameTime gameTime, PotionInit dropPotion)
            {

                // temp is set when the drop is refused and when the potion is placed. The
                // placement loop and the breakage branch below therefore each run only while it is
                // still false.
                bool temp = false;
                    //check if the spot player is standing in can be dropped on
                bool placeObject = true;
                // The hero's own square is tried first, and IsThisSpotEmpty decides whether it is
                // free.
                Vector2 dropHere = ourHero.obj_position;

                placeObject = IsThisSpotEmpty(gameTime, ourHero.obj_position, placeObject, false);

            //if not, look for an open spot nearby
                if (!placeObject)
                {
                    // FindanOpenSpotNearby is asked for another square.
                    dropHere = FindanOpenSpotNearby(ourHero.obj_position);
                }

                //if none, call it not open
                if (dropHere == new Vector2(0, 0))
                {
                    // (0,0) acts as the not-found value, so the drop falls back to the hero's
                    // square and is refused. Any other location, whether the hero's square or the
                    // nearby one, sets placeObject true.
                    dropHere = ourHero.obj_position;
                    placeObject = false;
                }
                else
                {
                    placeObject = true;
                }

                //make sure that the spot to drop the item is empty floor
                if (gameGrid[(int)dropHere.X, (int)dropHere.Y] == 'X' || gameGrid[(int)dropHere.X, (int)dropHere.Y] == 'D' || gameGrid[(int)dropHere.X, (int)dropHere.Y] == '}' || gameGrid[(int)dropHere.X, (int)dropHere.Y] == '{')
                {
                    // The cells 'X', 'D', '}' and '{' refuse a drop even when the square passed
                    // the emptiness test.
                    temp = true;
                    ticker = ("You can't drop the potion here!");
                    UpdateTicker(gameTime, ticker);
                }

                if (!placeObject)
                {
                    temp = true;
                    ticker = ("You can't drop the potion here!");
                    UpdateTicker(gameTime, ticker);
                }

                //Place the potion on the map
                for (int k = 0; k < maxItemByType; k++)
                {
                    // Only the first dead entry among the maxItemByType map potions is used,
                    // because temp becomes true right after it is filled.
                    if (mapPotion[k].ptn_alive == false && temp == false)
                    {
                        // A stack loses one potion per drop. Quantity 3 becomes 2 and the
                        // inventory entry stays; quantity 1 becomes 0, which kills the entry and
                        // resets its type to 0.
                        dropPotion.ptn_quantity -= 1;

                        mapPotion[k].ptn_color = dropPotion.ptn_color;
                        mapPotion[k].ptn_sprite = dropPotion.ptn_sprite;
                        mapPotion[k].ptn_type = dropPotion.ptn_type;
                        mapPotion[k].ptn_description = dropPotion.ptn_description;
                        mapPotion[k].ptn_known = dropPotion.ptn_known;
                        mapPotion[k].ptn_alive = true;
                        mapPotion[k].ptn_position = dropHere;

                        if(dropPotion.ptn_quantity == 0)
                        {
                            dropPotion.ptn_alive = false;
                            dropPotion.ptn_type = 0;
                        }


                        // The message test reads mapPotion[k].ptn_type because dropPotion.ptn_type
                        // may just have been reset to 0. Types below 10 are named by colour, and
                        // the rest use the grape-juice text.
                        temp = true;
                        grabIt = false;

                        //update the ticker
                        if(mapPotion[k].ptn_type < 10)
                        {
                            ticker = "You dropped the " + dropPotion.ptn_color + " potion."; 
                        }
                        else
                        {
                             ticker = "You dropped the grape juice.";
                        }


                        
                        UpdateTicker(gameTime, ticker);
                    }

                   
                }
                
                 // Reached only when the drop was allowed but all maxItemByType map potions are
                 // alive. The potion is still taken from the stack and reported as broken.
                 if(!temp)
                 {
                     dropPotion.ptn_quantity -= 1;
                     if(dropPotion.ptn_quantity == 0)
                     {
                         dropPotion.ptn_alive = false;
                     }

                        grabIt = false;

                        //update the ticker
                        ticker = "The " + dropPotion.ptn_color + " potion broke!";
                        UpdateTicker(gameTime, ticker);

                 }
            }


            //scrolls
            public static void DropScroll(GameTime gameTime, ScrollInit dropScroll)
            {
                // Uses the same square selection and refusal rules as DropPotion, with scroll
                // wording. As there, temp marks the drop as either refused or done.
                bool temp = false;
                    //check if the spot player is standing in can be dropped on
                bool placeObject = true;
                Vector2 dropHere = ourHero.obj_position;

                placeObject = IsThisSpotEmpty(gameTime, ourHero.obj_position, placeObject, false);
                    
            //if not, look for an open spot nearby
                if(!placeObject)
                {
                    dropHere = FindanOpenSpotNearby(ourHero.obj_position);
                }

                //if none, call it not open
                if (dropHere == new Vector2(0, 0))
                {
                    dropHere = ourHero.obj_position;
                    placeObject = false;
                }
                else
                {
                    placeObject = true;
                }

                //make sure that the spot to drop the item is empty floor
                if (gameGrid[(int)dropHere.X, (int)dropHere.Y] == 'X' || gameGrid[(int)dropHere.X, (int)dropHere.Y] == 'D' || gameGrid[(int)dropHere.X, (int)dropHere.Y] == '}' || gameGrid[(int)dropHere.X, (int)dropHere.Y] == '{')
                {
                    temp = true;
                    ticker = ("You can't drop the scroll here!");
                    UpdateTicker(gameTime, ticker);
                }

                if(!placeObject)
                {
                    temp = true;
                    ticker = ("You can't drop the scroll here!");
                    UpdateTicker(gameTime, ticker);
                }

                //Place the scroll on the map
                for (int k = 0; k < maxItemByType; k++)
                {
                    // The first dead map scroll takes one scroll from the stack. Name, description
                    // and the known flag are copied, so the dropped scroll keeps its
                    // identification state.
                    if (mapScroll[k].scr_alive == false && temp == false)
                    {
                        dropScroll.scr_quantity -= 1;

                        mapScroll[k].scr_sprite = dropScroll.scr_sprite;
                        mapScroll[k].scr_type = dropScroll.scr_type;
                        mapScroll[k].scr_description = dropScroll.scr_description;
                        mapScroll[k].scr_name = dropScroll.scr_name;
                        mapScroll[k].scr_known = dropScroll.scr_known;
                        mapScroll[k].scr_alive = true;
                        mapScroll[k].scr_position = dropHere;

                        // An emptied stack is killed and its type reset to 0. scr_known and
                        // scr_name are left untouched, so the message below still picks the right
                        // wording.
                        if(dropScroll.scr_quantity == 0)
                        {
                            dropScroll.scr_alive = false;
                            dropScroll.scr_type = 0;
                        }

                        



                        temp = true;
                        grabIt = false;


                        //update the ticker
                        if(dropScroll.scr_known)
                        {
                        ticker = "You dropped the " + dropScroll.scr_name + " scroll."; 
                        }
                        else
                        {
                            ticker = "You dropped the scroll labeled " + dropScroll.scr_description + ".";
                        }

                        UpdateTicker(gameTime, ticker);
                    }
                   
                }

                 // When every map scroll is alive, the scroll is destroyed instead. One is taken
                 // from the stack, and an emptied stack is killed, but here scr_type is not reset.
                 if(!temp)
                 {
                     dropScroll.scr_quantity -= 1;
                     if(dropScroll.scr_quantity == 0)
                     {
                         dropScroll.scr_alive = false;
                     }

                        grabIt = false;

                        //update the ticker
                        ticker = "The scroll turned to dust!";
                        UpdateTicker(gameTime, ticker);

                 }

            }


            //rings
            public static void DropRing(GameTime gameTime, RingInit dropRing)
            {

                // Rings are dropped whole rather than from a stack, and the text calls the item an
                // amulet. Unlike the potion, scroll and wand drops, every message here also goes
                // to the on-screen pop-up.
                bool temp = false;
                    //check if the spot player is standing in can be dropped on
                bool placeObject = true;
                Vector2 dropHere = ourHero.obj_position;

                placeObject = IsThisSpotEmpty(gameTime, ourHero.obj_position, placeObject, false);

            //if not, look for an open spot nearby
                if (!placeObject)
                {
                    dropHere = FindanOpenSpotNearby(ourHero.obj_position);
                }

                //if none, call it not open
                if (dropHere == new Vector2(0, 0))
                {
                    dropHere = ourHero.obj_position;
                    placeObject = false;
                }
                else
                {
                    placeObject = true;
                }

                //make sure that the spot to drop the item is empty floor
                if (gameGrid[(int)dropHere.X, (int)dropHere.Y] == 'X' || gameGrid[(int)dropHere.X, (int)dropHere.Y] == 'D' || gameGrid[(int)dropHere.X, (int)dropHere.Y] == '}' || gameGrid[(int)dropHere.X, (int)dropHere.Y] == '{')
                {
                    temp = true;
                    ticker = ("You can't drop the amulet here!");
                    UpdateTicker(gameTime, ticker);
                    OnScreenMessage.StartMessage(ticker, "High");
                }

                if (!placeObject)
                {
                    temp = true;
                    ticker = ("You can't drop the amulet here!");
                    UpdateTicker(gameTime, ticker);
                    OnScreenMessage.StartMessage(ticker, "High");
                }

                //Place the ring on the map
                for (int k = 0; k < maxItemByType; k++)
                {
                    if (mapRing[k].rng_alive == false && temp == false)
                    {
                        // The inventory ring is marked dead before its fields are copied. This
                        // does not disturb the copy, because only rng_alive, and later rng_type,
                        // are changed on dropRing.
                        dropRing.rng_alive = false;

                        mapRing[k].rng_sprite = dropRing.rng_sprite;
                        mapRing[k].rng_type = dropRing.rng_type;
                        mapRing[k].rng_cursed = dropRing.rng_cursed;
                        mapRing[k].rng_description = dropRing.rng_description;
                        mapRing[k].rng_name = dropRing.rng_name;
                        mapRing[k].rng_known = dropRing.rng_known;
                        mapRing[k].rng_alive = true;
                        mapRing[k].rng_position = dropHere;

                        // rng_type is reset only after the copy, so the map ring keeps the real
                        // type.
                        dropRing.rng_type = 0;

                        

                        temp = true;
                        grabIt = false;



                        //update the ticker
                        if(dropRing.rng_known)
                        {
                        ticker = "You dropped the " + dropRing.rng_name + "."; 
                        }
                        else
                        {
                            ticker = "You dropped the " + dropRing.rng_description + "."; 
                        }

                        UpdateTicker(gameTime, ticker);

                        OnScreenMessage.StartMessage(ticker, "High");
                    }
                   
                }

                 // Reached only when every map ring is alive: the inventory ring is killed and
                 // reported broken.
                 if (!temp)
                 {                    
                     dropRing.rng_alive = false;
                     grabIt = false;

                     //update the ticker
                     ticker = "The amulet broke!";
                     OnScreenMessage.StartMessage(ticker, "High");
                     UpdateTicker(gameTime, ticker);

                 }


            }


            //charged items
            public static void DropWand(GameTime gameTime, WandInit dropWand)
            {

                // Wands follow the ring path: the whole item moves, and a full map array destroys
                // it. Charges and animation state (frame count, current frame, interval, timer)
                // travel with it.
                bool temp = false;
                    //check if the spot player is standing in can be dropped on
                    bool placeObject = true;
                Vector2 dropHere = ourHero.obj_position;

                placeObject = IsThisSpotEmpty(gameTime, ourHero.obj_position, placeObject, false);


                //if not, look for an open spot nearby
                if (!placeObject)
                {
                    dropHere = FindanOpenSpotNearby(ourHero.obj_position);
                }

                //if none, call it not open
                if (dropHere == new Vector2(0, 0))
                {
                    dropHere = ourHero.obj_position;
                    placeObject = false;
                }
                else
                {
                    placeObject = true;
                }

                //make sure that the spot to drop the item is empty floor
                if (gameGrid[(int)dropHere.X, (int)dropHere.Y] == 'X' || gameGrid[(int)dropHere.X, (int)dropHere.Y] == 'D' || gameGrid[(int)dropHere.X, (int)dropHere.Y] == '}' || gameGrid[(int)dropHere.X, (int)dropHere.Y] == '{')
                {
                    temp = true;
                    ticker = ("You can't drop the wand here!");
                    UpdateTicker(gameTime, ticker);
                }

                if (!placeObject)
                {
                    temp = true;
                    ticker = ("You can't drop the wand here!");
                    UpdateTicker(gameTime, ticker);
                }

                //Place the wand on the map
                for (int k = 0; k < maxItemByType; k++)
                {
                    if (mapWand[k].wnd_alive == false && temp == false)
                    {
                        dropWand.wnd_alive = false;

                        mapWand[k].wnd_sprite = dropWand.wnd_sprite;
                        mapWand[k].wnd_type = dropWand.wnd_type;
                        mapWand[k].wnd_charges = dropWand.wnd_charges;
                        mapWand[k].wnd_description = dropWand.wnd_description;
                        mapWand[k].wnd_name = dropWand.wnd_name;
                        mapWand[k].wnd_known = dropWand.wnd_known;
                        mapWand[k].wnd_frameCount = dropWand.wnd_frameCount;
                        mapWand[k].wnd_currentframe = dropWand.wnd_currentframe;
                        mapWand[k].wnd_interval = dropWand.wnd_interval;
                        mapWand[k].wnd_timer = dropWand.wnd_timer;
                        mapWand[k].wnd_alive = true;
                        mapWand[k].wnd_position = dropHere;

                        // The type is cleared after copying, leaving the dead inventory slot with
                        // type 0.
                        dropWand.wnd_type = 0;
                        

                        temp = true;
                        grabIt = false;

                        //update the ticker
                        if(dropWand.wnd_known)
                        {
                        ticker = "You dropped the " + dropWand.wnd_name + "."; 
                        }
                        else
                        {
                            ticker = "You dropped the " + dropWand.wnd_description + "."; 
                        }

                        

                        
                        UpdateTicker(gameTime, ticker);
                    }
                   
                }

                 // Every map wand is alive, so the wand is lost and only the ticker reports it.
                 if (!temp)
                 {
                     dropWand.wnd_alive = false;                  
                     grabIt = false;

                     //update the ticker
                        ticker = "The wand broke!";
                        UpdateTicker(gameTime, ticker);

                 }

            }

            //held weapons
            public static void DropWeapon(GameTime gameTime, WeaponInit dropWeapon)
            {
                // Same square rules as the other drops, but with no breakage branch. If all map
                // weapon entries are alive, the inventory weapon stays as it was and no message is
                // shown.
                bool temp = false;
                    //check if the spot player is standing in can be dropped on
                bool placeObject = true;
                Vector2 dropHere = ourHero.obj_position;

                placeObject = IsThisSpotEmpty(gameTime, ourHero.obj_position, placeObject, false);

               


                //if not, look for an open spot nearby
                if (!placeObject)
                {
                    dropHere = FindanOpenSpotNearby(ourHero.obj_position);
                }

                //if none, call it not open
                if (dropHere == new Vector2(0, 0))
                {
                    dropHere = ourHero.obj_position;
                    placeObject = false;
                }
                else
                {
                    placeObject = true;
                }


                    
                //make sure that the spot to drop the item is empty floor
                if (gameGrid[(int)dropHere.X, (int)dropHere.Y] == 'X' || gameGrid[(int)dropHere.X, (int)dropHere.Y] == 'D' || gameGrid[(int)dropHere.X, (int)dropHere.Y] == '}' || gameGrid[(int)dropHere.X, (int)dropHere.Y] == '{')
                {
                    temp = true;
                    ticker = ("You can't drop the weapon here!");
                    UpdateTicker(gameTime, ticker);
                }

                if (!placeObject)
                {
                    temp = true;
                    ticker = ("You can't drop the weapon here!");
                    UpdateTicker(gameTime, ticker);
                }

                //Place the weapon on the map
                for (int k = 0; k < maxItemByType; k++)
                {
                    if (mapWeapon[k].wpn_alive == false && temp == false)
                    {

                        // Combat, ammo, range and sound fields are all copied, so a later
                        // PickUpWeapon copies the same values back into a slot.
                        dropWeapon.wpn_alive = false;

                        mapWeapon[k].wpn_known = dropWeapon.wpn_known;
                        mapWeapon[k].wpn_cursed = dropWeapon.wpn_cursed;
                        mapWeapon[k].wpn_type = dropWeapon.wpn_type;
                        mapWeapon[k].wpn_name = dropWeapon.wpn_name;
                        mapWeapon[k].wpn_damageDie = dropWeapon.wpn_damageDie;
                        mapWeapon[k].wpn_numberDie = dropWeapon.wpn_numberDie;
                        mapWeapon[k].wpn_hitModifier = dropWeapon.wpn_hitModifier;
                        mapWeapon[k].wpn_damModifier = dropWeapon.wpn_damModifier;
                        mapWeapon[k].wpn_ammo = dropWeapon.wpn_ammo;
                        mapWeapon[k].wpn_ammoName = dropWeapon.wpn_ammoName;
                        mapWeapon[k].wpn_range = dropWeapon.wpn_range;
                        mapWeapon[k].wpn_alive = true;
                        mapWeapon[k].wpn_sprite = dropWeapon.wpn_sprite;
                        mapWeapon[k].wpn_snd_hit = dropWeapon.wpn_snd_hit;
                        mapWeapon[k].wpn_position = dropHere;



                        // The dead inventory slot is reset to type 0, range 0, ammo 0 and ammo
                        // name "dagger". wpn_name is not cleared, so the message below can still
                        // use it.
                        dropWeapon.wpn_type = 0;
                        dropWeapon.wpn_range = 0;
                        dropWeapon.wpn_ammo = 0;
                        dropWeapon.wpn_ammoName = "dagger";
                            

                        temp = true;
                        grabIt = false;

                        //update the ticker
                        ticker = "You dropped the " + dropWeapon.wpn_name + ".";
                        UpdateTicker(gameTime, ticker);

                    }
                   
                }
            }

            //armour
            public static void DropArmour(GameTime gameTime, ArmourInit dropArmour)
            {

                // Armour uses the weapon pattern: one slot moves to the map, and when no map entry
                // is free nothing changes and nothing is reported.
                bool temp = false;
                    //check if the spot player is standing in can be dropped on
                bool placeObject = true;
                Vector2 dropHere = ourHero.obj_position;

                placeObject = IsThisSpotEmpty(gameTime, ourHero.obj_position, placeObject, false);

               

                //if not, look for an open spot nearby
                if (!placeObject)
                {
                    dropHere = FindanOpenSpotNearby(ourHero.obj_position);
                }

                //if none, call it not open
                if (dropHere == new Vector2(0, 0))
                {
                    dropHere = ourHero.obj_position;
                    placeObject = false;
                }
                else
                {
                    placeObject = true;
                }

                //make sure that the spot to drop the item is empty floor
                if (gameGrid[(int)dropHere.X, (int)dropHere.Y] == 'X' || gameGrid[(int)dropHere.X, (int)dropHere.Y] == 'D' || gameGrid[(int)dropHere.X, (int)dropHere.Y] == '}' || gameGrid[(int)dropHere.X, (int)dropHere.Y] == '{')
                {
                    temp = true;
                    ticker = ("You can't drop the armour here!");
                    UpdateTicker(gameTime, ticker);
                }

                if (!placeObject)
                {
                    temp = true;
                    ticker = ("You can't drop the armour here!");
                    UpdateTicker(gameTime, ticker);
                }

                //Place the armour on the map
                for (int k = 0; k < maxItemByType; k++)
                {
                    if (mapArmour[k].arm_alive == false && temp == false)
                    {
                        dropArmour.arm_alive = false;

                        mapArmour[k].arm_known = dropArmour.arm_known;
                        mapArmour[k].arm_cursed = dropArmour.arm_cursed;
                        mapArmour[k].arm_type = dropArmour.arm_type;
                        mapArmour[k].arm_name = dropArmour.arm_name;
                        mapArmour[k].arm_basemod = dropArmour.arm_basemod;
                        mapArmour[k].arm_modifier = dropArmour.arm_modifier;
                        mapArmour[k].arm_alive = true;
                        mapArmour[k].arm_sprite = dropArmour.arm_sprite;
                        mapArmour[k].arm_position = dropHere;

                        // arm_name survives the reset of arm_type, so the message can name what
                        // was dropped.
                        dropArmour.arm_type = 0;
                            

                        temp = true;
                        grabIt = false;


                        //update the ticker
                        ticker = "You dropped the " + dropArmour.arm_name + ".";
                        UpdateTicker(gameTime, ticker);
                    }

              
                }

            }



        }
    }
