/*
 * Moves items between the dungeon floor and the hero's inventory, and opens chests, using the
 * game's shared item arrays, the character grid and the grabIt and monsterMove flags. Pickup
 * methods look for a live item on the hero's tile while grabIt is set. They copy its fields into
 * the first dead slot of a five-slot inventory array, mark the map entry dead, and report through
 * UpdateTicker and OnScreenMessage. Drop methods do the reverse: they choose the hero's cell or a
 * nearby open one, refuse certain grid characters, and copy the item into the first dead entry of
 * a map array bounded by maxItemByType. Chest opening scatters randomly typed treasure around the
 * hero through CreateTreasure.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using System.Xml.Serialization;
using DungeonDeeper.HUD;
using DungeonDeeper;

namespace DungeonDeeper
{
    public partial class Deeper : Game
    {
        /// <summary>
        /// Handles a grab request for a weapon on the hero's tile. If an inventory weapon of the
        /// same type exists and the item carries ammo, the ammo is merged into it. Otherwise the
        /// item fills the first dead inventory slot. Because grabIt is part of the match test and
        /// every branch clears it, at most one map weapon is acted on per call, even when several
        /// lie on the same tile.
        /// </summary>
        void PickUpWeapon(GameTime gameTime)
        {
            // placed records that the item has been dealt with, whether merged, refused as a
            // duplicate or stored; it gates the storing loop and the closing message.
            bool placed;
            int i;
            int j;
            foreach (WeaponInit item in mapWeapon)
            {
                // Vector2 equality compares both components exactly, so the item and the hero must
                // sit on the same grid cell.
                if (item.wpn_alive && item.wpn_position == ourHero.obj_position && grabIt)
                {
                    placed = false;
                    // A weapon whose ammoName is "none" skips the merge check entirely, so it
                    // always goes through the free-slot search below, even if one of the same type
                    // is already carried.
                    if (item.wpn_ammoName != "none")
                    {
                        // Scans all five inventory slots for a weapon of the same type; no break
                        // follows a match, so the loop runs to the end.
                        for (i = 0; i < 5; i++)
                        {
                            if (item.wpn_type == invWeapon[i].wpn_type && item.wpn_ammo>0)
                            {
                                // Keeps the HUD's ready-item count in step when this slot is the
                                // one shown as ready with readyPage 5.
                                if (HUD_ReadyItem.readySlot == i && HUD_ReadyItem.readyPage == 5)
                                {
                                    HUD_ReadyItem.readyQuantity += item.wpn_ammo;
                                }
                                // Example: 3 carried plus 4 found gives 7 in the slot, and the
                                // equipped weapon on the hero gains the same 4 when this slot is
                                // the equipped one.
                                invWeapon[i].wpn_ammo = invWeapon[i].wpn_ammo + item.wpn_ammo;
                                if (invWeapon[i].wpn_equiped)
                                {
                                    ourHero.obj_Weapon.wpn_ammo = ourHero.obj_Weapon.wpn_ammo + item.wpn_ammo;
                                }
                                // Exactly one round uses the singular wording; any other amount is
                                // written as the number followed by the ammo name plus "s", so 4
                                // gives "4 <ammoName>s".
                                if (item.wpn_ammo == 1)
                                {
                                    ticker = "You added " + 1 + " " + item.wpn_ammoName + " to your " + invWeapon[i].wpn_name + "\'s ammo.";
                                    UpdateTicker(gameTime, ticker);
                                    OnScreenMessage.StartMessage(ticker, "High");
                                }
                                else
                                {
                                    ticker = "You added " + item.wpn_ammo.ToString() + " " + item.wpn_ammoName + "s to your " + invWeapon[i].wpn_name + "\'s ammo.";
                                    UpdateTicker(gameTime, ticker);
                                    OnScreenMessage.StartMessage(ticker, "High");
                                }
                                Sound.weaponGrab.Play(option.opt_soundVolume, 0.0f, 0.0f);
                                // The map weapon stays alive with its ammo emptied, so it remains
                                // on the floor and a later grab of the same type reaches the
                                // no-ammo branch. Both sprites are reloaded from content by the
                                // item's name, the inventory one with the "_s" suffix.
                                item.wpn_ammo = 0;
                                item.wpn_sprite = Content.Load<Texture2D>("weapons\\" + item.wpn_name);
                                invWeapon[i].wpn_sprite = Content.Load<Texture2D>("weapons\\" + item.wpn_name + "_s");
                                grabIt = false;
                                placed = true;
                            }
                            else if (item.wpn_type == invWeapon[i].wpn_type && item.wpn_ammo == 0)
                            {
                                ticker = "You already have a " + item.wpn_name + " and there are no " + item.wpn_ammoName + "s to pick up.";
                                OnScreenMessage.StartMessage(ticker, "High");
                                Sound.badMove.Play(option.opt_soundVolume, 0.0f, 0.0f);
                                UpdateTicker(gameTime, ticker);
                                grabIt = false;
                                placed = true;
                            }
                        }
                    }
                    // Stores the item in the first dead inventory slot. placed turns true after
                    // the first copy, so later dead slots are skipped; after a merge or a refusal
                    // it is already true, and this loop does nothing.
                    for (j = 0; j < 5; j++)
                    {
                        if (invWeapon[j].wpn_alive == false && placed == false)
                        {
                            invWeapon[j].wpn_type = item.wpn_type;
                            invWeapon[j].wpn_name = item.wpn_name;
                            invWeapon[j].wpn_known = item.wpn_known;
                            invWeapon[j].wpn_alive = true;
                            invWeapon[j].wpn_damageDie = item.wpn_damageDie;
                            invWeapon[j].wpn_numberDie = item.wpn_numberDie;
                            invWeapon[j].wpn_cursed = item.wpn_cursed;
                            invWeapon[j].wpn_damModifier = item.wpn_damModifier;
                            invWeapon[j].wpn_hitModifier = item.wpn_hitModifier;
                            invWeapon[j].wpn_sprite = item.wpn_sprite;
                            invWeapon[j].wpn_snd_hit = item.wpn_snd_hit;
                            invWeapon[j].wpn_ammo = item.wpn_ammo;
                            invWeapon[j].wpn_ammoName = item.wpn_ammoName;
                            invWeapon[j].wpn_range = item.wpn_range;
                            // The map entry is moved to the origin and marked dead so it no longer
                            // matches a grab. Its ammoName becomes "none", while the inventory
                            // copy keeps the name copied just above.
                            item.wpn_position = new Vector2(0.0f, 0.0f);
                            item.wpn_alive = false;
                            item.wpn_ammoName = "none";
                            grabIt = false;
                            placed = true;
                            // The message depends on the ammo carried over: 0 gives a plain pickup
                            // line, 1 the singular and anything larger the plural with the count.
                            if (item.wpn_ammo == 0)
                            {
                                ticker = "You picked up a " + item.wpn_name + ".";
                                Sound.weaponGrab.Play(option.opt_soundVolume, 0.0f, 0.0f);
                            }
                            else if (item.wpn_ammo == 1)
                            {
                                ticker = "You picked up a " + item.wpn_name + " with 1 " + invWeapon[j].wpn_ammoName + ".";
                                Sound.weaponGrab.Play(option.opt_soundVolume, 0.0f, 0.0f);
                            }
                            else
                            {
                                ticker = "You picked up a " + item.wpn_name + " with " + item.wpn_ammo.ToString() + " " + invWeapon[j].wpn_ammoName + "s.";
                                Sound.weaponGrab.Play(option.opt_soundVolume, 0.0f, 0.0f);
                            }
                            OnScreenMessage.StartMessage(ticker, "High");
                            UpdateTicker(gameTime, ticker);
                        }
                    }
                    // With all five slots alive and no merge, the weapon stays on the map and the
                    // hero is told the inventory is full.
                    if (placed == false)
                    {
                        ticker = "You can't carry another weapon.";
                        OnScreenMessage.StartMessage(ticker, "High");
                        Sound.badMove.Play(option.opt_soundVolume, 0.0f, 0.0f);
                        grabIt = false;
                        UpdateTicker(gameTime, ticker);
                    }
                    else
                    {
                        // monsterMove is set whenever placed is true, which covers the refused
                        // duplicate as well as real pickups and ammo merges.
                        monsterMove = 1;
                    }
                }
            }
        }

        /// <summary>
        /// Follows the weapon pickup flow for projectile weapons in mapRange, but without ammo
        /// merging: each one needs its own free slot among the five.
        /// </summary>
        void PickUpRange(GameTime gameTime)
        {
            bool placed;
            int i;
            foreach (RangeInit item in mapRange)
            {
                if (item.ran_alive && item.ran_position == ourHero.obj_position && grabIt)
                {
                    placed = false;
                    // The first dead slot wins; placed then blocks the remaining iterations, so
                    // one pickup fills exactly one slot.
                    for (i = 0; i < 5; i++)
                    {
                        if (invRange[i].ran_alive == false && placed == false)
                        {
                            invRange[i].ran_type = item.ran_type;
                            invRange[i].ran_name = item.ran_name;
                            invRange[i].ran_alive = true;
                            invRange[i].ran_damageDie = item.ran_damageDie;
                            invRange[i].ran_numberDie = item.ran_numberDie;
                            invRange[i].ran_cursed = item.ran_cursed;
                            invRange[i].ran_ammo = item.ran_ammo;
                            invRange[i].ran_ammoName = item.ran_ammoName;
                            invRange[i].ran_sprite = item.ran_sprite;
                            invRange[i].ran_snd_hit = item.ran_snd_hit;
                            // Moving the map entry to the origin and marking it dead removes it
                            // from further matches in later calls.
                            item.ran_position = new Vector2(0.0f, 0.0f);
                            item.ran_alive = false;
                            grabIt = false;
                            placed = true;
                            // Exactly one round uses the singular wording; any other count,
                            // including 0, is written as the number plus the ammo name with "s".
                            if (item.ran_ammo == 1)
                            {
                                ticker = "You picked up a " + item.ran_name + " with 1 " + item.ran_ammoName + ".";
                            }
                            else
                            {
                                ticker = "You picked up a " + item.ran_name + " with " + item.ran_ammo.ToString() + " " + item.ran_ammoName + "s.";
                            }
                            UpdateTicker(gameTime, ticker);
                            OnScreenMessage.StartMessage(ticker, "High");
                        }
                    }
                    // Full inventory: the item stays on the map, and grabIt is cleared so it is
                    // not acted on again until grabIt is set once more.
                    if (placed == false)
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
                        // The grab sound plays here, once per successful pickup, rather than
                        // inside the slot loop.
                        Sound.weaponGrab.Play(option.opt_soundVolume, 0.0f, 0.0f);
                    }
                }
            }
        }

        /// <summary>
        /// Armour pickup uses the same first-free-slot pattern across five slots, copying the known
        /// and cursed flags and both modifiers into the inventory entry.
        /// </summary>
        void PickUpArmour(GameTime gameTime)
        {
            bool placed;
            int i;
            foreach (ArmourInit item in mapArmour)
            {
                if (item.arm_alive && item.arm_position == ourHero.obj_position && grabIt)
                {
                    placed = false;
                    for (i = 0; i < 5; i++)
                    {
                        if (invArmour[i].arm_alive == false && placed == false)
                        {
                            invArmour[i].arm_type = item.arm_type;
                            invArmour[i].arm_name = item.arm_name;
                            invArmour[i].arm_known = item.arm_known;
                            invArmour[i].arm_alive = true;
                            invArmour[i].arm_basemod = item.arm_basemod;
                            invArmour[i].arm_cursed = item.arm_cursed;
                            invArmour[i].arm_modifier = item.arm_modifier;
                            invArmour[i].arm_sprite = item.arm_sprite;
                            item.arm_position = new Vector2(0.0f, 0.0f);
                            item.arm_alive = false;
                            grabIt = false;
                            placed = true;
                            // Armour names are printed as they stand, with no article added,
                            // unlike the weapon messages.
                            ticker = "You picked up " + item.arm_name + ".";
                            OnScreenMessage.StartMessage(ticker, "High");
                            UpdateTicker(gameTime, ticker);
                        }
                    }
                    if (placed == false)
                    {
                        ticker = "You can't carry any more armour.";
                        OnScreenMessage.StartMessage(ticker, "High");
                        Sound.badMove.Play(option.opt_soundVolume, 0.0f, 0.0f);
                        grabIt = false;
                        UpdateTicker(gameTime, ticker);
                    }
                    else
                    {
                        // The armour sound and monsterMove are applied only after a successful
                        // store; the full-inventory branch plays the bad-move sound instead.
                        monsterMove = 1;
                        Sound.armourGrab.Play(option.opt_soundVolume, 0.0f, 0.0f);
                    }
                }
            }
        }

        /// <summary>
        /// Opens each closed chest on the hero's tile and scatters 1 to 4 treasures onto
        /// neighbouring cells. It does not test grabIt, so a call made while the hero stands on a
        /// closed chest is enough to open it.
        /// </summary>
        void OpenChest(GameTime gameTime)
        {
            int i;
            int j;
            bool b;
            Vector2 treasurePosition;
            int newX;
            int newY;
            int tries;
            bool continu;
            int type;
            int odds;
            foreach (ChestInit item in mapChest)
            {
                if (item.chest_position == ourHero.obj_position && item.chest_open == false)
                {
                    // Marking the chest open first means later calls on the same tile skip it; its
                    // sprite is switched to the open-chest texture.
                    item.chest_open = true;
                    Sound.chestOpening.Play(option.opt_soundVolume, 0.0f, 0.0f);
                    item.chest_sprite = Content.Load<Texture2D>("items\\openchest");
                    // random.Next(0, 4) yields 0 to 3, so totalAmount runs from 1 to 4.
                    int totalAmount = random.Next(0, 4) + 1;
                    for (i = 0; i < totalAmount; i++)
                    {
                        b = false;
                        // Position, coordinates and the try count are reset for each treasure, so
                        // every piece starts a fresh search.
                        treasurePosition = new Vector2(0.0f, 0.0f);
                        newX = 0;
                        newY = 0;
                        tries = 0;
                        // Each treasure retries random cells until one qualifies or 50 tries pass;
                        // b means either "placed" or "gave up".
                        while (b == false)
                        {
                            tries++;
                            // random.Next(0, 3) - 1 gives -1, 0 or +1 on each axis, so candidates
                            // are the hero's cell and its eight neighbours. For a hero at (10, 7),
                            // (11, 6) is one possible result.
                            newX = (int)ourHero.obj_position.X + random.Next(0, 3) - 1;
                            newY = (int)ourHero.obj_position.Y + random.Next(0, 3) - 1;
                            treasurePosition = new Vector2((float)newX, (float)newY);
                            continu = true;
                            // IsThisSpotEmpty is seeded with true, and its result decides whether
                            // the cell is examined further.
                            continu = IsThisSpotEmpty(gameTime, treasurePosition, continu, false);
                            if (continu)
                            {
                                // Only cells holding 'F', 'Q', 'q' or a digit character are
                                // accepted as treasure spots.
                                if ((gameGrid[newX, newY] == 'F') ||
                                    (gameGrid[newX, newY] == 'Q') ||
                                    (gameGrid[newX, newY] == 'q') ||
                                    (gameGrid[newX, newY] >= '0' && gameGrid[newX, newY] <= '9'))
                                {
                                    // The hero's own cell is excluded, so a neighbour must
                                    // qualify; drawing the centre, a 1 in 9 chance, only uses up a
                                    // try.
                                    if (newX != ourHero.obj_position.X || newY != ourHero.obj_position.Y)
                                    {
                                        b = true;
                                        // odds runs from 1 to 110 and maps to a type by band: 1-30
                                        // type 1 (30 in 110), 31-50 type 2, 51-70 type 3, 71-80,
                                        // 81-90 and 91-100 types 4 to 6, 101-105 type 7 and
                                        // 106-110 type 8. For example, odds 73 gives type 4. Every
                                        // value falls in a band, so type 0 never reaches
                                        // CreateTreasure.
                                        odds = random.Next(0, 110) + 1;
                                        type = 0;
                                        if (odds >= 1 && odds <= 30) { type = 1; }
                                        if (odds >= 31 && odds <= 50) { type = 2; }
                                        if (odds >= 51 && odds <= 70) { type = 3; }
                                        if (odds >= 71 && odds <= 80) { type = 4; }
                                        if (odds >= 81 && odds <= 90) { type = 5; }
                                        if (odds >= 91 && odds <= 100) { type = 6; }
                                        if (odds >= 101 && odds <= 105) { type = 7; }
                                        if (odds >= 106 && odds <= 110) { type = 8; }
                                        CreateTreasure(gameTime, treasurePosition, type);
                                    }
                                }
                            }
                            // After 50 failed tries, this treasure is abandoned without being
                            // placed, so a chest hemmed in by unusable cells can yield fewer items
                            // than totalAmount.
                            if (tries >= 50 && !b)
                            {
                                b = true;
                            }
                         }
                    }
                    // monsterMove is set once per opened chest, after all its treasure attempts
                    // have finished.
                    monsterMove = 1;
                }
            }
        }

        /// <summary>
        /// Drops one potion from the stack dropPotion. The hero's cell is used if IsThisSpotEmpty
        /// accepts it; otherwise a cell from FindanOpenSpotNearby is used. g means "handled" and is
        /// set by a refusal or by a successful copy; if neither happens, the potion is destroyed
        /// instead.
        /// </summary>
        void DropPotion(GameTime gameTime, PotionInit dropPotion)
        {
            bool g = false;
            // b starts true only as the seed passed to IsThisSpotEmpty; after the checks below it
            // means the chosen position is usable.
            bool b = true;
            Vector2 potionPosition = ourHero.obj_position;
            b = IsThisSpotEmpty(gameTime, ourHero.obj_position, b, false);
            if (!b)
            {
                // A result of (0, 0) from FindanOpenSpotNearby is read by the next check as "no
                // spot found".
                potionPosition = FindanOpenSpotNearby(ourHero.obj_position);
            }
            // When no spot is found, the position falls back to the hero's cell and b is false, so
            // the drop is refused. Any other position, including the hero's own cell, sets b true.
            if (potionPosition == new Vector2(0.0f, 0.0f))
            {
                potionPosition = ourHero.obj_position;
                b = false;
            }
            else
            {
                b = true;
            }
            // A cell holding 'X', 'D', '}' or '{' refuses the drop. This check and the b check can
            // both fire, posting the same message twice.
            if (gameGrid[(int)potionPosition.X, (int)potionPosition.Y] == 'X' ||
                gameGrid[(int)potionPosition.X, (int)potionPosition.Y] == 'D' ||
                gameGrid[(int)potionPosition.X, (int)potionPosition.Y] == '}' ||
                gameGrid[(int)potionPosition.X, (int)potionPosition.Y] == '{')
            {
                g = true;
                ticker = "You can't drop the potion here!";
                UpdateTicker(gameTime, ticker);
            }
            if (!b)
            {
                g = true;
                ticker = "You can't drop the potion here!";
                UpdateTicker(gameTime, ticker);
            }
            // Copies into the first dead map entry; setting g after the copy stops later
            // iterations from using a second slot.
            for (int i = 0; i < maxItemByType; i++)
            {
                if (mapPotion[i].ptn_alive == false && !g)
                {
                    // One unit leaves the stack. Quantity 3 becomes 2 and the inventory slot
                    // stays; quantity 1 becomes 0, and the slot is killed and its type reset to 0.
                    dropPotion.ptn_quantity--;
                    mapPotion[i].ptn_color = dropPotion.ptn_color;
                    mapPotion[i].ptn_sprite = dropPotion.ptn_sprite;
                    mapPotion[i].ptn_type = dropPotion.ptn_type;
                    mapPotion[i].ptn_description = dropPotion.ptn_description;
                    mapPotion[i].ptn_known = dropPotion.ptn_known;
                    mapPotion[i].ptn_alive = true;
                    mapPotion[i].ptn_position = potionPosition;
                    if (dropPotion.ptn_quantity == 0)
                    {
                        dropPotion.ptn_alive = false;
                        dropPotion.ptn_type = 0;
                    }
                    g = true;
                    grabIt = false;
                    ticker = "You dropped the " + dropPotion.ptn_color + " potion.";
                    UpdateTicker(gameTime, ticker);
                }
            }
            // Reaching here with g false means the position was accepted but every mapPotion entry
            // up to maxItemByType is alive. The unit is still removed from the stack and reported
            // as broken.
            if (!g)
            {
                dropPotion.ptn_quantity--;
                if (dropPotion.ptn_quantity == 0)
                {
                    dropPotion.ptn_alive = false;
                }
                grabIt = false;
                ticker = "The " + dropPotion.ptn_color + " potion broke!";
                UpdateTicker(gameTime, ticker);
            }
        }

        /// <summary>
        /// Applies the DropPotion steps to scrolls: the stack decrement, the (0, 0) "no spot"
        /// result and destruction when mapScroll has no free entry.
        /// </summary>
        void DropScroll(GameTime gameTime, ScrollInit dropScroll)
        {
            bool g = false;
            bool b = true;
            Vector2 scrollPosition = ourHero.obj_position;
            b = IsThisSpotEmpty(gameTime, ourHero.obj_position, b, false);
            if (!b)
            {
                scrollPosition = FindanOpenSpotNearby(ourHero.obj_position);
            }
            if (scrollPosition == new Vector2(0.0f, 0.0f))
            {
                scrollPosition = ourHero.obj_position;
                b = false;
            }
            else
            {
                b = true;
            }
            if (gameGrid[(int)scrollPosition.X, (int)scrollPosition.Y] == 'X' ||
                gameGrid[(int)scrollPosition.X, (int)scrollPosition.Y] == 'D' ||
                gameGrid[(int)scrollPosition.X, (int)scrollPosition.Y] == '}' ||
                gameGrid[(int)scrollPosition.X, (int)scrollPosition.Y] == '{')
            {
                g = true;
                ticker = "You can't drop the scroll here!";
                UpdateTicker(gameTime, ticker);
            }
            if (!b)
            {
                g = true;
                ticker = "You can't drop the scroll here!";
                UpdateTicker(gameTime, ticker);
            }
            for (int i = 0; i < maxItemByType; i++)
            {
                if (mapScroll[i].scr_alive == false && !g)
                {
                    dropScroll.scr_quantity--;
                    mapScroll[i].scr_sprite = dropScroll.scr_sprite;
                    mapScroll[i].scr_type = dropScroll.scr_type;
                    mapScroll[i].scr_description = dropScroll.scr_description;
                    mapScroll[i].scr_name = dropScroll.scr_name;
                    mapScroll[i].scr_known = dropScroll.scr_known;
                    mapScroll[i].scr_alive = true;
                    mapScroll[i].scr_position = scrollPosition;
                    if (dropScroll.scr_quantity == 0)
                    {
                        dropScroll.scr_alive = false;
                        dropScroll.scr_type = 0;
                    }
                    g = true;
                    grabIt = false;
                    // An identified scroll is named in the message; an unidentified one is shown
                    // by its description label.
                    if (dropScroll.scr_known)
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
            // A full mapScroll still removes one scroll from the stack; the inventory slot is
            // killed only when the quantity reaches 0.
            if (!g)
            {
                dropScroll.scr_quantity--;
                if (dropScroll.scr_quantity == 0)
                {
                    dropScroll.scr_alive = false;
                }
                grabIt = false;
                ticker = "The scroll turned to dust!";
                UpdateTicker(gameTime, ticker);
            }
        }

        /// <summary>
        /// Rings are single items, so a drop kills the inventory slot outright instead of
        /// decrementing a quantity; the placement and refusal rules match DropPotion.
        /// </summary>
        void DropRing(GameTime gameTime, RingInit dropRing)
        {
            Vector2 ringPosition;
            bool g = false;
            bool b = true;
            ringPosition = ourHero.obj_position;
            b = IsThisSpotEmpty(gameTime, ourHero.obj_position, b, false);
            if (!b)
            {
                ringPosition = FindanOpenSpotNearby(ourHero.obj_position);
            }
            if (ringPosition == new Vector2(0.0f, 0.0f))
            {
                ringPosition = ourHero.obj_position;
                b = false;
            }
            else
            {
                b = true;
            }
            if (gameGrid[(int)ringPosition.X, (int)ringPosition.Y] == 'X' ||
                gameGrid[(int)ringPosition.X, (int)ringPosition.Y] == 'D' ||
                gameGrid[(int)ringPosition.X, (int)ringPosition.Y] == '}' ||
                gameGrid[(int)ringPosition.X, (int)ringPosition.Y] == '{')
            {
                g = true;
                ticker = "You can't drop the ring here!";
                UpdateTicker(gameTime, ticker);
            }
            if (!b)
            {
                g = true;
                ticker = "You can't drop the ring here!";
                UpdateTicker(gameTime, ticker);
            }
            for (int i = 0; i < maxItemByType; i++)
            {
                if (mapRing[i].rng_alive == false && !g)
                {
                    // The slot is marked dead before copying, and rng_type is cleared only after
                    // it has been copied into the map entry.
                    dropRing.rng_alive = false;
                    mapRing[i].rng_sprite = dropRing.rng_sprite;
                    mapRing[i].rng_type = dropRing.rng_type;
                    mapRing[i].rng_cursed = dropRing.rng_cursed;
                    mapRing[i].rng_description = dropRing.rng_description;
                    mapRing[i].rng_name = dropRing.rng_name;
                    mapRing[i].rng_known = dropRing.rng_known;
                    mapRing[i].rng_alive = true;
                    mapRing[i].rng_position = ringPosition;
                    dropRing.rng_type = 0;
                    g = true;
                    grabIt = false;
                    // A known ring is reported by name, an unknown one by its description.
                    if (dropRing.rng_known)
                    {
                        ticker = "You dropped the " + dropRing.rng_name + ".";
                    }
                    else
                    {
                        ticker = "You dropped the " + dropRing.rng_description + ".";
                    }
                    UpdateTicker(gameTime, ticker);
                }
            }
            // With no free map entry, the ring is lost: the slot is killed and nothing is placed
            // on the map.
            if (!g)
            {
                dropRing.rng_alive = false;
                grabIt = false;
                ticker = "The ring broke!";
                UpdateTicker(gameTime, ticker);
            }
        }

        /// <summary>
        /// Wand drops follow the ring pattern. The map copy also carries the charges and the frame
        /// count, current frame, interval and timer, so the map entry starts with the same values
        /// the inventory wand held.
        /// </summary>
        void DropWand(GameTime gameTime, WandInit dropWand)
        {
            Vector2 wandPosition;
            bool g = false;
            bool b = true;
            wandPosition = ourHero.obj_position;
            b = IsThisSpotEmpty(gameTime, ourHero.obj_position, b, false);
            if (!b)
            {
                wandPosition = FindanOpenSpotNearby(ourHero.obj_position);
            }
            if (wandPosition == new Vector2(0.0f, 0.0f))
            {
                wandPosition = ourHero.obj_position;
                b = false;
            }
            else
            {
                b = true;
            }
            if (gameGrid[(int)wandPosition.X, (int)wandPosition.Y] == 'X' ||
                gameGrid[(int)wandPosition.X, (int)wandPosition.Y] == 'D' ||
                gameGrid[(int)wandPosition.X, (int)wandPosition.Y] == '}' ||
                gameGrid[(int)wandPosition.X, (int)wandPosition.Y] == '{')
            {
                g = true;
                ticker = "You can't drop the wand here!";
                UpdateTicker(gameTime, ticker);
            }
            if (!b)
            {
                g = true;
                ticker = "You can't drop the wand here!";
                UpdateTicker(gameTime, ticker);
            }
            for (int i = 0; i < maxItemByType; i++)
            {
                if (mapWand[i].wnd_alive == false && !g)
                {
                    dropWand.wnd_alive = false;
                    mapWand[i].wnd_sprite = dropWand.wnd_sprite;
                    mapWand[i].wnd_type = dropWand.wnd_type;
                    mapWand[i].wnd_charges = dropWand.wnd_charges;
                    mapWand[i].wnd_description = dropWand.wnd_description;
                    mapWand[i].wnd_name = dropWand.wnd_name;
                    mapWand[i].wnd_known = dropWand.wnd_known;
                    mapWand[i].wnd_frameCount = dropWand.wnd_frameCount;
                    mapWand[i].wnd_currentframe = dropWand.wnd_currentframe;
                    mapWand[i].wnd_interval = dropWand.wnd_interval;
                    mapWand[i].wnd_timer = dropWand.wnd_timer;
                    mapWand[i].wnd_alive = true;
                    mapWand[i].wnd_position = wandPosition;
                    // wnd_type is reset only after being copied, so the map entry keeps the real
                    // type.
                    dropWand.wnd_type = 0;
                    g = true;
                    grabIt = false;
                    if (dropWand.wnd_known)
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
            if (!g)
            {
                dropWand.wnd_alive = false;
                grabIt = false;
                ticker = "The wand broke!";
                UpdateTicker(gameTime, ticker);
            }
        }

        /// <summary>
        /// Places a weapon the same way as the other drops. If every mapWeapon entry is alive,
        /// nothing changes and no message is posted, so the weapon stays in the inventory.
        /// </summary>
        void DropWeapon(GameTime gameTime, WeaponInit dropWeapon)
        {
            bool g = false;
            bool b = true;
            Vector2 weaponPosition = ourHero.obj_position;
            b = IsThisSpotEmpty(gameTime, ourHero.obj_position, b, false);
            if (!b)
            {
                weaponPosition = FindanOpenSpotNearby(ourHero.obj_position);
            }
            if (weaponPosition == new Vector2(0.0f, 0.0f))
            {
                weaponPosition = ourHero.obj_position;
                b = false;
            }
            else
            {
                b = true;
            }
            if (gameGrid[(int)ourHero.obj_position.X, (int)ourHero.obj_position.Y] == 'X' ||
                gameGrid[(int)ourHero.obj_position.X, (int)ourHero.obj_position.Y] == 'D' ||
                gameGrid[(int)ourHero.obj_position.X, (int)ourHero.obj_position.Y] == '}' ||
                gameGrid[(int)ourHero.obj_position.X, (int)ourHero.obj_position.Y] == '{')
            {
                g = true;
                ticker = "You can't drop the weapon here!";
                UpdateTicker(gameTime, ticker);
            }
            if (!b)
            {
                g = true;
                ticker = "You can't drop the weapon here!";
                UpdateTicker(gameTime, ticker);
            }
            for (int i = 0; i < maxItemByType; i++)
            {
                if (mapWeapon[i].wpn_alive == false && !g)
                {
                    // The inventory weapon is killed here. After every field has been copied, its
                    // type, range and ammo are reset to 0 and its ammoName to "dagger".
                    dropWeapon.wpn_alive = false;
                    mapWeapon[i].wpn_known = dropWeapon.wpn_known;
                    mapWeapon[i].wpn_cursed = dropWeapon.wpn_cursed;
                    mapWeapon[i].wpn_type = dropWeapon.wpn_type;
                    mapWeapon[i].wpn_name = dropWeapon.wpn_name;
                    mapWeapon[i].wpn_damageDie = dropWeapon.wpn_damageDie;
                    mapWeapon[i].wpn_numberDie = dropWeapon.wpn_numberDie;
                    mapWeapon[i].wpn_hitModifier = dropWeapon.wpn_hitModifier;
                    mapWeapon[i].wpn_damModifier = dropWeapon.wpn_damModifier;
                    mapWeapon[i].wpn_ammo = dropWeapon.wpn_ammo;
                    mapWeapon[i].wpn_ammoName = dropWeapon.wpn_ammoName;
                    mapWeapon[i].wpn_range = dropWeapon.wpn_range;
                    mapWeapon[i].wpn_alive = true;
                    mapWeapon[i].wpn_sprite = dropWeapon.wpn_sprite;
                    mapWeapon[i].wpn_snd_hit = dropWeapon.wpn_snd_hit;
                    // weaponPosition is either the hero's cell or the nearby spot chosen above.
                    mapWeapon[i].wpn_position = weaponPosition;
                    dropWeapon.wpn_type = 0;
                    dropWeapon.wpn_range = 0;
                    dropWeapon.wpn_ammo = 0;
                    dropWeapon.wpn_ammoName = "dagger";
                    g = true;
                    grabIt = false;
                    ticker = "You dropped the " + dropWeapon.wpn_name + ".";
                    UpdateTicker(gameTime, ticker);
                }
            }
        }

        /// <summary>
        /// Armour drops mirror DropWeapon. On success, the inventory slot is killed and arm_type
        /// cleared. If the position is accepted but mapArmour has no free entry, nothing changes
        /// and no message is posted.
        /// </summary>
        void DropArmour(GameTime gameTime, ArmourInit dropArmour)
        {
            bool g = false;
            bool b = true;
            Vector2 armourPosition = ourHero.obj_position;
            b = IsThisSpotEmpty(gameTime, ourHero.obj_position, b, false);
            if (!b)
            {
                armourPosition = FindanOpenSpotNearby(ourHero.obj_position);
            }
            if (armourPosition == new Vector2(0.0f, 0.0f))
            {
                armourPosition = ourHero.obj_position;
                b = false;
            }
            else
            {
                b = true;
            }
            if (gameGrid[(int)armourPosition.X, (int)armourPosition.Y] == 'X' ||
                gameGrid[(int)armourPosition.X, (int)armourPosition.Y] == 'D' ||
                gameGrid[(int)armourPosition.X, (int)armourPosition.Y] == '}' ||
                gameGrid[(int)armourPosition.X, (int)armourPosition.Y] == '{')
            {
                g = true;
                ticker = "You can't drop the armour here!";
                UpdateTicker(gameTime, ticker);
            }
            if (!b)
            {
                g = true;
                ticker = "You can't drop the armour here!";
                UpdateTicker(gameTime, ticker);
            }
            for (int i = 0; i < maxItemByType; i++)
            {
                if (mapArmour[i].arm_alive == false && !g)
                {
                    dropArmour.arm_alive = false;
                    mapArmour[i].arm_known = dropArmour.arm_known;
                    mapArmour[i].arm_cursed = dropArmour.arm_cursed;
                    mapArmour[i].arm_type = dropArmour.arm_type;
                    mapArmour[i].arm_name = dropArmour.arm_name;
                    mapArmour[i].arm_basemod = dropArmour.arm_basemod;
                    mapArmour[i].arm_modifier = dropArmour.arm_modifier;
                    mapArmour[i].arm_alive = true;
                    mapArmour[i].arm_sprite = dropArmour.arm_sprite;
                    mapArmour[i].arm_position = armourPosition;
                    // arm_type is cleared only after it has been copied, so the map entry keeps
                    // the real type.
                    dropArmour.arm_type = 0;
                    g = true;
                    grabIt = false;
                    ticker = "You dropped the " + dropArmour.arm_name + ".";
                    UpdateTicker(gameTime, ticker);
                }
            }
        }
    }
}
