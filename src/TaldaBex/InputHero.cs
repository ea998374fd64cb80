/*
 * Handles one frame of hero input during play. It first decides from overlays, in-flight
 * projectiles, falling, the inventory's slide state and the hero's status whether the hero may act
 * this frame. It then routes inventory-menu presses (use, toss, ready), the ready-item button and
 * popup menus, and finally map movement, melee, door breaking, pick-ups and projectile aiming.
 * Ranged fire takes two steps: the ready button puts a projectile in the mapProjectile pool marked
 * "Pending" and sets grabDirection, then a later D-pad press gives it a direction, and X or Ctrl
 * can cancel it. Each acting move uses up a turn by zeroing heroCurTime, setting monsterMove to 1
 * and bumping moves.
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
using TaldaBex.Lights;
using TaldaBex.SpecialEffects;
using TaldaBex.BarkMeow.Ray;
using TaldaBex.HUD;

namespace TaldaBex
{
    public partial class Deeper : Microsoft.Xna.Framework.Game
    {

        /// <summary>
        /// Edge-triggered presses are found by comparing keyboardState and GamePad.GetState with
        /// previousKeyboardState and previousGamePadState. That way a held key or button acts only
        /// on the frame it goes down, except the shoulder buttons, which act every frame they are
        /// held. gameTime is passed on to the item, combat and message helpers, and its elapsed
        /// milliseconds build up heroCurTime for move pacing.
        /// </summary>
        public static void InputHero(GameTime gameTime)
        {

            // Cheat key, active only when cheater is set and the game is in GamePlay, and only on
            // the frame R goes down.
            if (keyboardState.IsKeyDown(Keys.R) && previousKeyboardState.IsKeyUp(Keys.R) && gameState == (int)states.GamePlay
                && cheater)
            {
                // Each press spawns ten rubble objects, each placed in its own slot.
                for (int cc = 0; cc < 10; cc++)
                {
                    Vector2 RubbleLocation;
                    int RubbleObjectToUse;

                    // X is drawn from random.Next(0, 1280) and Y from random.Next(0, 720), so the
                    // spot is picked in screen-sized ranges, not grid cells.
                    RubbleLocation = new Vector2(random.Next(0, 1280), random.Next(0, 720));

                    // The slot index comes from OpenRubbleSlot and the Rubble entry at that index
                    // is then replaced with a new SERubble object.
                    RubbleObjectToUse = RubbleObject.OpenRubbleSlot();
                    Rubble[RubbleObjectToUse] = RubbleObject.NewRubbleObject(Texture.SERubble, RubbleLocation);
                }
            }


            // allowMovement starts true every frame, and each check below can only clear it. Once
            // any blocker applies, nothing later in this call turns it back on.
            allowMovement = true;

            bool Yes;
            // setItem is raised when the ready button creates a projectile this frame. The cancel
            // loop near the end skips pending projectiles while it is set, so the frame that
            // creates one cannot also cancel it. It is cleared again before returning.
            bool setItem = false;


            // This runs before every blocking check, so it is reached even while help, the journal
            // or the inventory hold the hero in place.
            Input.TestSwitchonAutoplay();


            // An open help screen or journal stops all hero actions in the movement region for
            // this frame.
            if (showHelp)
            {
                allowMovement = false;
            }

            if (showJournal)
            {
                allowMovement = false;
            }

            // The flag is cleared and then rebuilt from the projectile pool, so it reflects only
            // projectiles still pending this frame.
            HUD_ReadyItem.readyPendingProjectile = false;

            foreach (Projectile PJ in mapProjectile)
            {
                // A live projectile with a real direction is in flight, and hero input waits until
                // it dies. A live "Pending" one is still being aimed, so it marks the ready item
                // instead of blocking.
                if (PJ.prj_alive == true && PJ.prj_direction != "Pending")
                {
                    allowMovement = false;
                }

                if (PJ.prj_alive == true && PJ.prj_direction == "Pending")
                {
                    HUD_ReadyItem.readyPendingProjectile = true;
                }
            }



            // While the hero is falling, movement stays off.
            if (ourHero.obj_effected == "falling")
            {
                allowMovement = false;
            }

            // If any blocker above applies, an open inventory is sent "Down" rather than left
            // open.
            if (allowMovement == false && HUD_Inventory.InvStatus == "Open")
            {
                HUD_Inventory.InvStatus = "Down";
            }

            if (HUD_Inventory.InvStatus != "Closed")
            {
                // An inventory that is not fully closed is also sent "Down" when the hero is
                // asleep, stone, frozen or confused. This happens even if it was sliding "Up".
                if (ourHero.obj_awake == false || ourHero.obj_stoned == true || ourHero.obj_frozen == true || ourHero.obj_confused == true)
                {
                    HUD_Inventory.InvStatus = "Down";
                }
            }

            // Any inventory state other than "Closed" blocks movement, including the sliding
            // states. The hero stays put until the panel has fully closed.
            if (HUD_Inventory.InvStatus != "Closed")
            {
                allowMovement = false;
            }


            // The inventory gets its own navigation input only when no overlay is showing, no
            // projectile is being aimed and the hero is not confused. It is handed the previous
            // pad and keyboard states and all six item arrays.
            if (showHelp == false && showJournal == false && showStoryScroll == false && grabDirection == false && ourHero.obj_confused == false)
            {
                HUD_Inventory.Input(previousGamePadState, previousKeyboardState,
                    invPotion, invScroll, invRing, invWand, invWeapon, invArmour);
            }


            #region Inventory Magic Menu
            // Menu actions need the inventory fully "Open" and the hero awake, not stone, not
            // frozen and not confused. InvPage picks the array (1 potions, 2 scrolls, 3 rings, 4
            // wands, 5 weapons, 6 armour) and InvSlot the index in it.
            if (HUD_Inventory.InvStatus == "Open" && ourHero.obj_awake == true && ourHero.obj_stoned == false && ourHero.obj_frozen == false && ourHero.obj_confused == false)
            {
                // The X selection uses the highlighted item. While identify mode is on, the same
                // press runs ProcessIdentify instead of using anything.
                Yes = Input.InventorySelectionsX();         // DoMagic
                if (Yes == true)
                {
                    if (identify == false)
                    {
                        switch (HUD_Inventory.InvPage)
                        {
                            case 1:     // Potions
                                // An empty potion or scroll slot ignores X without a sound, unlike
                                // the toss button below, which plays badMove.
                                if (invPotion[HUD_Inventory.InvSlot].ptn_alive == false)
                                {
                                    break;
                                }

                                DrinkPotion(gameTime, invPotion[HUD_Inventory.InvSlot]);
                                break;
                            case 2:     // Scrolls
                                if (invScroll[HUD_Inventory.InvSlot].scr_alive == false)
                                {
                                    break;
                                }

                                ReadScroll(gameTime, invScroll[HUD_Inventory.InvSlot]);
                                break;
                            case 3:     // Rings
                                bool justWore;

                                justWore = false;
                                // A ring can be put on only if it is alive and not worn, and only
                                // if no ring in invRing is both cursed and worn.
                                if (invRing[HUD_Inventory.InvSlot].rng_alive == true && invRing[HUD_Inventory.InvSlot].rng_worn == false)
                                {
                                    bool iirc;  // I'am in ring of cursed?

                                    iirc = false;
                                    // The scan looks at every ring, and a single cursed worn ring
                                    // is enough to set iirc and refuse the new ring.
                                    foreach (RingInit RIcheck in invRing)
                                    {
                                        if (RIcheck.rng_cursed == true && RIcheck.rng_worn == true)
                                        {
                                            iirc = true;
                                        }
                                    }


                                    if (iirc == false)
                                    {
                                        WearRing(gameTime, invRing[HUD_Inventory.InvSlot]);
                                        justWore = true;
                                    }
                                }

                                // The removal branch runs only for a live, worn, uncursed ring.
                                // justWore stops a ring put on by this same press from being taken
                                // straight off again.
                                if (invRing[HUD_Inventory.InvSlot].rng_worn == false || invRing[HUD_Inventory.InvSlot].rng_alive == false || invRing[HUD_Inventory.InvSlot].rng_cursed == true || justWore == true)
                                {
                                    break;
                                }

                                RemoveRing(gameTime, invRing[HUD_Inventory.InvSlot]);
                                break;
                            case 4:     // Wands
                                // Wands of type 98 and above are skipped here. Types 98 and 99 are
                                // used through the ready button instead.
                                if (invWand[HUD_Inventory.InvSlot].wnd_alive == false || invWand[HUD_Inventory.InvSlot].wnd_type >= 98)
                                {
                                    break;
                                }

                                InvokeWand(gameTime, invWand[HUD_Inventory.InvSlot]);
                                break;
                            case 5:     // Weapons
                                bool Changed;

                                Changed = false;

                                // A melee weapon (ammoName "none") can be equipped only when the
                                // weapon the hero now holds is not cursed.
                                if (invWeapon[HUD_Inventory.InvSlot].wpn_alive == true && invWeapon[HUD_Inventory.InvSlot].wpn_equiped == false && ourHero.obj_Weapon.wpn_cursed == false
                                    && invWeapon[HUD_Inventory.InvSlot].wpn_ammoName == "none")
                                {
                                    EquipWeapon(gameTime, invWeapon[HUD_Inventory.InvSlot]);
                                    Changed = true;
                                }


                                // Changed makes X a toggle: one press either equips or unequips,
                                // never both. Unequipping is also refused while the held weapon is
                                // cursed.
                                if (invWeapon[HUD_Inventory.InvSlot].wpn_alive == true && invWeapon[HUD_Inventory.InvSlot].wpn_equiped == true && ourHero.obj_Weapon.wpn_cursed == false
                                    && invWeapon[HUD_Inventory.InvSlot].wpn_ammoName == "none" && Changed == false)
                                {
                                    UnEquipWeapon(gameTime, invWeapon[HUD_Inventory.InvSlot]);
                                    Changed = true;
                                }
                                // A ranged weapon with ammo is readied instead of equipped. For
                                // example, with slot 3 readied on page 1, pressing X on a bow in
                                // slot 2 clears slot 3 and readies slot 2 on page 5, showing
                                // wpn_ammo as its count.
                                if (invWeapon[HUD_Inventory.InvSlot].wpn_alive == true && invWeapon[HUD_Inventory.InvSlot].wpn_ammoName != "none"
                                    && invWeapon[HUD_Inventory.InvSlot].wpn_ammo > 0 && Changed == false)
                                {
                                    if (HUD_Inventory.InvSlot != HUD_ReadyItem.readySlot || HUD_ReadyItem.readyPage != 5)
                                    {
                                        HUD_ReadyItem.UnReadyItem();
                                        HUD_ReadyItem.ReadyItem(HUD_Inventory.InvSlot, 5, invWeapon[HUD_Inventory.InvSlot].wpn_sprite,
                                            invWeapon[HUD_Inventory.InvSlot].wpn_ammo);

                                        Changed = true;
                                    }

                                }



                                // Pressing X again on the ranged weapon already readied clears the
                                // ready slot. This check does not look at ammo, so a readied
                                // weapon at 0 ammo can still be cleared.
                                if (invWeapon[HUD_Inventory.InvSlot].wpn_alive == true && invWeapon[HUD_Inventory.InvSlot].wpn_ammoName != "none" && Changed == false &&
                                    HUD_Inventory.InvSlot == HUD_ReadyItem.readySlot && HUD_ReadyItem.readyPage == 5)
                                {
                                    HUD_ReadyItem.UnReadyItem();
                                }

                                break;
                            case 6:     // Armour
                                bool Changed1;

                                Changed1 = false;
                                // Armour follows the same pattern as rings: equipping needs the
                                // current armour to be uncursed, and Changed1 stops the same press
                                // from taking the new piece straight back off.
                                if (invArmour[HUD_Inventory.InvSlot].arm_alive == true && invArmour[HUD_Inventory.InvSlot].arm_equiped == false && ourHero.obj_Armour.arm_cursed == false)
                                {
                                    EquipArmour(gameTime, invArmour[HUD_Inventory.InvSlot]);
                                    Changed1 = true;
                                }

                                // Removal happens only for live, equipped armour while the current
                                // armour is not cursed.
                                if (invArmour[HUD_Inventory.InvSlot].arm_alive == false || invArmour[HUD_Inventory.InvSlot].arm_equiped == false || ourHero.obj_Armour.arm_cursed == true || Changed1 == true)
                                {
                                    break;
                                }

                                UnEquipArmour(gameTime, invArmour[HUD_Inventory.InvSlot]);
                                Changed1 = true;
                                break;
                            default:
                                break;
                        }
                    }
                    else
                    {
                        // In identify mode, X hands the chosen item over to the identify process.
                        ProcessIdentify(gameTime);
                    }
                }

                // The B selection drops the highlighted item. Worn or equipped gear is taken off
                // first, when it is not cursed.
                Yes = Input.InventorySelectionsB();      // DoToss
                if (Yes == true)
                {
                    if ( identify == false )
                    {
                        switch (HUD_Inventory.InvPage)
                        {
                            case 1:     // Potions
                                if (invPotion[HUD_Inventory.InvSlot].ptn_alive == false)
                                {
                                    // Trying to drop from an empty potion or scroll slot plays the
                                    // badMove sound.
                                    Sound.badMove.Play(option.opt_soundVolume, 0.0f, 0.0f);
                                    break;
                                }

                                DropPotion(gameTime, invPotion[HUD_Inventory.InvSlot]);
                                break;
                            case 2:     // Scrolls
                                if (invScroll[HUD_Inventory.InvSlot].scr_alive == false)
                                {
                                    Sound.badMove.Play(option.opt_soundVolume, 0.0f, 0.0f);
                                    break;
                                }

                                DropScroll(gameTime, invScroll[HUD_Inventory.InvSlot]);
                                break;
                            case 3:     // Rings
                                if (invRing[HUD_Inventory.InvSlot].rng_alive == false)
                                {
                                    break;
                                }

                                // A worn uncursed ring is removed and then dropped in the same
                                // press. A cursed worn ring stays on, so the drop check fails and
                                // badMove plays.
                                if (invRing[HUD_Inventory.InvSlot].rng_worn == true && invRing[HUD_Inventory.InvSlot].rng_cursed == false)
                                {
                                    RemoveRing(gameTime, invRing[HUD_Inventory.InvSlot]);
                                }

                                if (invRing[HUD_Inventory.InvSlot].rng_worn == false)
                                {
                                    DropRing(gameTime, invRing[HUD_Inventory.InvSlot]);
                                    break;
                                }

                                Sound.badMove.Play(option.opt_soundVolume, 0.0f, 0.0f);
                                break;
                            case 4:     // Wands
                                // Wands have no worn state, so any live wand is dropped. An empty
                                // slot buzzes.
                                if (invWand[HUD_Inventory.InvSlot].wnd_alive == true)
                                {
                                    DropWand(gameTime, invWand[HUD_Inventory.InvSlot]);
                                    break;
                                }

                                Sound.badMove.Play(option.opt_soundVolume, 0.0f, 0.0f);
                                break;
                            case 5:     // Weapons
                                if (invWeapon[HUD_Inventory.InvSlot].wpn_alive == false)
                                {
                                    break;
                                }

                                // This uses the same remove-then-drop order as rings, but it
                                // checks the selected weapon's own curse, not the held weapon's.
                                if (invWeapon[HUD_Inventory.InvSlot].wpn_equiped == true && invWeapon[HUD_Inventory.InvSlot].wpn_cursed == false)
                                {
                                    UnEquipWeapon(gameTime, invWeapon[HUD_Inventory.InvSlot]);
                                }

                                if (invWeapon[HUD_Inventory.InvSlot].wpn_equiped == false)
                                {
                                    DropWeapon(gameTime, invWeapon[HUD_Inventory.InvSlot]);
                                    break;
                                }

                                Sound.badMove.Play(option.opt_soundVolume, 0.0f, 0.0f);
                                break;
                            case 6:     // Armour
                                if (invArmour[HUD_Inventory.InvSlot].arm_alive == false)
                                {
                                    break;
                                }

                                // Armour: an equipped uncursed piece comes off and is dropped in
                                // one press, while a cursed equipped piece buzzes.
                                if (invArmour[HUD_Inventory.InvSlot].arm_equiped == true && invArmour[HUD_Inventory.InvSlot].arm_cursed == false)
                                {
                                    UnEquipArmour(gameTime, invArmour[HUD_Inventory.InvSlot]);
                                }

                                if (invArmour[HUD_Inventory.InvSlot].arm_equiped == false)
                                {
                                    DropArmour(gameTime, invArmour[HUD_Inventory.InvSlot]);
                                    break;
                                }

                                Sound.badMove.Play(option.opt_soundVolume, 0.0f, 0.0f);
                                break;
                            default:
                                break;
                        }
                    } 
                    else
                    {
                        // B while identifying cancels identify mode and reports the failure as a
                        // high-priority message.
                        identify = false;
                        OnScreenMessage.StartMessage("You fail to identify anything.", "High");
                    }
                }

                // The A selection toggles the highlighted item into or out of the single ready
                // slot. Only potions, scrolls and wands are handled here.
                Yes = Input.InventorySelectionsA();         // DoReadyMagic
                if (Yes == true)
                {
                    bool readySet = false;
                    switch (HUD_Inventory.InvPage)
                    {
                        case 1:     // Potions
                            if (invPotion[HUD_Inventory.InvSlot].ptn_alive == true && readySet == false)
                            {
                                // If this slot and page are not what is already readied, the old
                                // ready item is cleared and this one readied, with ptn_quantity
                                // shown as its count. For example, with potion slot 2 readied,
                                // pressing A on potion slot 2 falls to the next check and
                                // un-readies it, while slot 4 replaces it.
                                if (HUD_Inventory.InvSlot != HUD_ReadyItem.readySlot || HUD_ReadyItem.readyPage != 1)
                                {
                                    HUD_ReadyItem.UnReadyItem();
                                    HUD_ReadyItem.ReadyItem(HUD_Inventory.InvSlot, 1, invPotion[HUD_Inventory.InvSlot].ptn_sprite, invPotion[HUD_Inventory.InvSlot].ptn_quantity);
                                    readySet = true;

                                    break;
                                }
                            }

                            // Pressing A on the potion that is already readied clears the ready
                            // slot. An empty slot falls through to badMove.
                            if (invPotion[HUD_Inventory.InvSlot].ptn_alive == true && readySet == false && HUD_Inventory.InvSlot == HUD_ReadyItem.readySlot && HUD_ReadyItem.readyPage == 1)
                            {
                                HUD_ReadyItem.UnReadyItem();
                                break;
                            }

                            Sound.badMove.Play(option.opt_soundVolume, 0.0f, 0.0f);
                            break;
                        case 2:     // Scrolls
                            if (invScroll[HUD_Inventory.InvSlot].scr_alive == true && readySet == false)
                            {
                                if (HUD_Inventory.InvSlot != HUD_ReadyItem.readySlot || HUD_ReadyItem.readyPage != 2)
                                {
                                    HUD_ReadyItem.UnReadyItem();
                                    HUD_ReadyItem.ReadyItem(HUD_Inventory.InvSlot, 2, invScroll[HUD_Inventory.InvSlot].scr_sprite, invScroll[HUD_Inventory.InvSlot].scr_quantity);
                                    readySet = true;
                                    break;
                                }
                            }

                            if (invScroll[HUD_Inventory.InvSlot].scr_alive == true && readySet == false && HUD_Inventory.InvSlot == HUD_ReadyItem.readySlot && HUD_ReadyItem.readyPage == 2)
                            {
                                HUD_ReadyItem.UnReadyItem();
                                break;
                            }

                            Sound.badMove.Play(option.opt_soundVolume, 0.0f, 0.0f);
                            break;
                        case 4:     // Wands
                            if (invWand[HUD_Inventory.InvSlot].wnd_alive == true && readySet == false)
                            {
                                if (HUD_Inventory.InvSlot != HUD_ReadyItem.readySlot || HUD_ReadyItem.readyPage != 4)
                                {
                                    HUD_ReadyItem.UnReadyItem();

                                    // The readied count depends on wnd_type. Type 98 shows its
                                    // charges, and type 99 is readied with a count of 1 only when
                                    // it has 20 or more charges. Types under 98 show 1. A type-99
                                    // wand under 20 charges clears the old ready item without
                                    // readying itself.
                                    if (invWand[HUD_Inventory.InvSlot].wnd_type == 98)
                                    {
                                        HUD_ReadyItem.ReadyItem(HUD_Inventory.InvSlot, 4, invWand[HUD_Inventory.InvSlot].wnd_sprite, invWand[HUD_Inventory.InvSlot].wnd_charges);
                                    }
                                    else if (invWand[HUD_Inventory.InvSlot].wnd_type == 99 && invWand[HUD_Inventory.InvSlot].wnd_charges >= 20)
                                    {
                                        HUD_ReadyItem.ReadyItem(HUD_Inventory.InvSlot, 4, invWand[HUD_Inventory.InvSlot].wnd_sprite, 1);
                                    }
                                    else if (invWand[HUD_Inventory.InvSlot].wnd_type < 98)
                                    {
                                        HUD_ReadyItem.ReadyItem(HUD_Inventory.InvSlot, 4, invWand[HUD_Inventory.InvSlot].wnd_sprite, 1);
                                    }




                                    readySet = true;
                                    break;
                                }
                            }

                            // A second A on the readied wand clears it. An empty wand slot plays
                            // badMove.
                            if (invWand[HUD_Inventory.InvSlot].wnd_alive == true && readySet == false && HUD_Inventory.InvSlot == HUD_ReadyItem.readySlot && HUD_ReadyItem.readyPage == 4)
                            {
                                HUD_ReadyItem.UnReadyItem();
                                break;
                            }

                            Sound.badMove.Play(option.opt_soundVolume, 0.0f, 0.0f);
                            break;
                        // Rings, weapons and armour are not readied from A. Ranged weapons are
                        // readied through X on page 5.
                        default:
                            break;
                    }
                }
            }
            #endregion
            // The ready button sits outside the inventory region, so it works with the menu
            // closed. It acts on HUD_ReadyItem.readyPage and readySlot, not on the highlighted
            // slot.
            Yes = Input.ReadyX();                 // SetReadyMagic - Could change it to bulkReadyMagic.
            if (Yes == true)
            {
                switch (HUD_ReadyItem.readyPage)
                {
                    case 1:     // Potions
                        // The shown ready count drops by one after each potion drink or scroll
                        // read.
                        DrinkPotion(gameTime, invPotion[HUD_ReadyItem.readySlot]);
                        HUD_ReadyItem.readyQuantity--;
                        break;
                    case 2:     // Scrolls
                        ReadScroll(gameTime, invScroll[HUD_ReadyItem.readySlot]);
                        HUD_ReadyItem.readyQuantity--;
                        break;
                    case 4:     // Wands
                        // A type-98 wand with at least one charge is read as a book and its shown
                        // count drops. Every other wand, including a type 98 with 0 charges, goes
                        // to InvokeWand with the count unchanged.
                        if (invWand[HUD_ReadyItem.readySlot].wnd_type == 98 && invWand[HUD_ReadyItem.readySlot].wnd_charges >= 1)
                        {
                            ReadtheBook(gameTime, invWand[HUD_ReadyItem.readySlot]);
                            HUD_ReadyItem.readyQuantity--;
                            break;
                        }
                        InvokeWand(gameTime, invWand[HUD_ReadyItem.readySlot]);
                        break;
                    case 5:     // Weapons
                        // Firing needs the hero to be able to act and not entangled, with no aim
                        // already pending and at least one round of ammo in the readied weapon.
                        if (grabDirection == false && ourHero.obj_entangled == false && ourHero.obj_awake == true && ourHero.obj_stoned == false
                            && ourHero.obj_confused == false && ourHero.obj_frozen == false && invWeapon[HUD_ReadyItem.readySlot].wpn_ammo > 0)
                        {
                            grabDirection = true;

                            setItem = false;
                            // The first dead entry in mapProjectile is reused for the new shot,
                            // and setItem stops the loop from filling any later dead entries.
                            foreach (Projectile PJ in mapProjectile)
                            {
                                if (setItem == false && PJ.prj_alive == false)
                                {
                                    invWeapon[HUD_ReadyItem.readySlot].wpn_ammo--;
                                    HUD_ReadyItem.readyQuantity --;

                                    // When the last round is spent, the weapon's sprite is
                                    // reloaded from the plain weapons\ name. The cancel path
                                    // reloads the "_s" variant when ammo comes back to 1.
                                    if (invWeapon[HUD_ReadyItem.readySlot].wpn_ammo == 0)
                                    {
                                        invWeapon[HUD_ReadyItem.readySlot].wpn_sprite = content.Load<Texture2D>(@"weapons\" + invWeapon[HUD_ReadyItem.readySlot].wpn_name);
                                    }

                                    // monsterProjectile is raised while a hero shot exists and
                                    // lowered again if the shot is cancelled.
                                    monsterProjectile = true;


                                    setItem = true;
                                    HUD_ReadyItem.readyPendingProjectile = true;
                                    setItem = true;
                                    PJ.prj_alive = true;
                                    PJ.prj_name = invWeapon[HUD_ReadyItem.readySlot].wpn_ammoName;
                                    PJ.prj_range = invWeapon[HUD_ReadyItem.readySlot].wpn_range;
                                    PJ.prj_dieNum = invWeapon[HUD_ReadyItem.readySlot].wpn_numberDie;
                                    PJ.prj_dieSides = invWeapon[HUD_ReadyItem.readySlot].wpn_damageDie;
                                    // The shot starts at distance 0 on the hero's tile with
                                    // direction "Pending". It gets no real direction until the
                                    // aiming branch reads the D-pad, and until then it does not
                                    // block movement at the top of this method.
                                    PJ.prj_distance = 0;
                                    PJ.prj_direction = "Pending";
                                    PJ.prj_owner = "hero";
                                    PJ.prj_position = ourHero.obj_position;
                                    // Per-shot animation settings: prj_interval 150 and
                                    // prj_frameCount 3. The sprite is loaded from projectiles\
                                    // under the ammo name.
                                    PJ.prj_interval = 150;
                                    PJ.prj_frameCount = 3;
                                    PJ.prj_sprite = content.Load<Texture2D>(@"projectiles\" + invWeapon[HUD_ReadyItem.readySlot].wpn_ammoName);
                                }
                            }
                        }

                        break;
                    default:
                        break;
                }
            }
            // Popup menus are processed every frame, whether or not movement is allowed.
            Input.PopupMenus();

            #region Movement
            if (allowMovement == true)
            {
                // Reset hero move counters.
                xPos = 0;
                yPos = 0;
                // xPos and yPos are read below as the target cell for attacks and moves. They are
                // cleared here each frame before MovePlayer may set them.
                confusedMove = 0;

                // A fresh pad state is read here, while the previous frame's state comes from
                // previousGamePadState. The same fresh read is repeated before each later check.
                GamePadState gamePadState = GamePad.GetState(controllingPlayer);
                GamePadButtons gamePadButtons = gamePadState.Buttons;

                // The shoulders change block size every frame they are held, not once per press,
                // and only off level 0. blockHeight grows by one up to 100, and blockWidth is set
                // from the same blockHeight value.
                if (gamePadButtons.RightShoulder == ButtonState.Pressed & level != 0)
                {
                    blockHeight = ((int)MathHelper.Min(100, blockHeight + 1));
                    blockWidth = ((int)MathHelper.Min(100, blockHeight + 1));
                }


                gamePadState = GamePad.GetState(controllingPlayer);
                gamePadButtons = gamePadState.Buttons;

                if (gamePadButtons.LeftShoulder == ButtonState.Pressed & level != 0)
                {
                    // The left shoulder shrinks blockHeight by one per frame, down to 20, and
                    // again sets blockWidth from blockHeight.
                    blockHeight = ((int)MathHelper.Max(20, blockHeight - 1));
                    blockWidth = ((int)MathHelper.Max(20, blockHeight - 1));
                }



                gamePadState = GamePad.GetState(controllingPlayer);
                GamePadTriggers gamePadTrigger = gamePadState.Triggers;


                // The minimap toggles only on the frame the right trigger crosses 0.5 from below,
                // and only on a dungeon level above 0 in GamePlay.
                if (gamePadState.Triggers.Right >= 0.5f && (previousGamePadState.Triggers.Right < 0.5f) && (level > 0) && (gameState == (int)states.GamePlay))
                {
                    if (miniMapVisable == true)
                    {
                        miniMapVisable = false;
                    }
                    else
                    {
                        miniMapVisable = true;
                    }
                }

                // The M key toggles the same minimap flag with the same level and state limits.
                if (keyboardState.IsKeyDown(Keys.M) && previousKeyboardState.IsKeyUp(Keys.M) && level > 0 && gameState == (int)states.GamePlay)
                {
                    if (miniMapVisable == true)
                    {
                        miniMapVisable = false;
                    }
                    else
                    {
                        miniMapVisable = true;
                    }
                }


                gamePadState = GamePad.GetState(controllingPlayer);
                gamePadButtons = gamePadState.Buttons;

                // Back opens help on its press frame unless a story scroll is showing. The next
                // call then clears allowMovement through showHelp.
                if (gamePadButtons.Back == ButtonState.Pressed && (previousGamePadState.Buttons.Back == ButtonState.Released) && showStoryScroll == false && (gameState == (int)states.GamePlay))
                {
                    showHelp = true;
                }


                gamePadState = GamePad.GetState(controllingPlayer);
                gamePadTrigger = gamePadState.Triggers;

                // The journal opens when the left trigger crosses 0.75, a higher threshold than
                // the minimap's 0.5 on the right trigger.
                if (gamePadTrigger.Left >= 0.75 && (previousGamePadState.Triggers.Left < 0.75) && (gameState == (int)states.GamePlay))
                {
                    showJournal = true;
                }


                gamePadState = GamePad.GetState(controllingPlayer);
                gamePadButtons = gamePadState.Buttons;


                // Start or Escape leaves play for the menu with the StopPlaying line selected. The
                // rest of this frame's movement code still runs.
                if ((gamePadButtons.Start == ButtonState.Pressed && previousGamePadState.Buttons.Start == ButtonState.Released) && gameState == (int)states.GamePlay)
                {
                    gameState = (int)states.Menu;
                    menuLine = (int)menuCode.StopPlaying;
                }

                if (keyboardState.IsKeyDown(Keys.Escape) && previousKeyboardState.IsKeyUp(Keys.Escape) && gameState == (int)states.GamePlay)
                {
                    gameState = (int)states.Menu;
                    menuLine = (int)menuCode.StopPlaying;
                }

                // While a story scroll is up, the only input in this region is dismissing it.
                if (showStoryScroll == false)
                {
                    if (grabDirection == false)
                    {

                        int triggerMonster;

                        triggerMonster = 0;

                        // heroCurTime builds up elapsed milliseconds. Moving waits until it passes
                        // heroTimer, and every turn-using action resets it to 0.
                        heroCurTime += (float)gameTime.ElapsedGameTime.TotalMilliseconds;
                        gamePadState = GamePad.GetState(controllingPlayer);
                        gamePadButtons = gamePadState.Buttons;



                        // Cheat rebuild on B or the 2 key. This same press can also be seen by the
                        // B-action test below, which uses D2 and B too.
                        if (gamePadButtons.B == ButtonState.Pressed && previousGamePadState.Buttons.B == ButtonState.Released || ( keyboardState.IsKeyDown(Keys.D2) && previousKeyboardState.IsKeyUp(Keys.D2)))
                        {
                            if (cheater == true)
                            {
                                buildMap = 0;   // ... Level Reset Here
                            }
                        }


                        Yes = false;


                        // Interaction buttons work only when the hero is not entangled, asleep,
                        // stone, confused or frozen.
                        if (ourHero.obj_entangled == false && ourHero.obj_awake == true && ourHero.obj_stoned == false && ourHero.obj_confused == false && ourHero.obj_frozen == false)
                        {
                            // ButtonTest gets the D1 key with the current and previous A button
                            // states. buttonAAction is matched by a chain of separate ifs, and Yes
                            // records that A did something so B is not also tested.
                            if (Input.ButtonTest(Keys.D1, gamePadState.Buttons.A, previousGamePadState.Buttons.A) == true)
                            {
                                if (buttonAAction == (int)onButtonPress.Search)             // Search
                                {
                                    Yes = true;
                                    InputSearch(gameTime, ourHero.obj_position, false);
                                }

                                if (buttonAAction == (int)onButtonPress.Stairs)              // Stairs
                                {
                                    Yes = true;
                                    // Going down stairs rebuilds the map and raises level by one
                                    // while level is under 20. For example, level 19 becomes 20,
                                    // but at level 20 the two ice messages are shown and the level
                                    // stays.
                                    if (level < 20)
                                    {
                                        buildMap = 0;        // Could stop level advancement with an if statement.
                                        Sound.walkStairs.Play(option.opt_soundVolume, 0.0f, 0.0f);
                                        level++;
                                    }
                                    else
                                    {
                                        OnScreenMessage.StartMessage("The stairwell is filled solid with ice.", "High");
                                        OnScreenMessage.StartMessage("There is no way you could go down.", "High");
                                    }

                                }


                                if (buttonAAction == (int)onButtonPress.Treasure)         // Treasure
                                {
                                    Yes = true;
                                    // grabIt is set before each pick-up call that grabs an item
                                    // from the map. The search, stairs, identify, bookshelf and
                                    // armour-stand actions leave it unset.
                                    grabIt = true;
                                    PickUpTreasure(gameTime);
                                }

                                if (buttonAAction == (int)onButtonPress.Weapon)         // Weapon
                                {
                                    Yes = true;
                                    grabIt = true;
                                    PickUpWeapon(gameTime);
                                }

                                if (buttonAAction == (int)onButtonPress.Armour)         // Armour
                                {
                                    Yes = true;
                                    grabIt = true;
                                    PickUpArmour(gameTime);
                                }

                                if (buttonAAction == (int)onButtonPress.Scroll)         // Scroll
                                {
                                    Yes = true;
                                    grabIt = true;
                                    PickUpScroll(gameTime);
                                }

                                if (buttonAAction == (int)onButtonPress.Identify)            // Identify
                                {
                                    Yes = true;
                                    ProcessIdentify(gameTime);
                                }

                                if (buttonAAction == (int)onButtonPress.Ring)         // Rings
                                {
                                    Yes = true;
                                    grabIt = true;
                                    PickUpRing(gameTime);
                                }

                                if (buttonAAction == (int)onButtonPress.Range)         // Range
                                {
                                    Yes = true;
                                    grabIt = true;
                                    PickUpRange(gameTime);
                                }

                                // Both the Wand and BookGrimore actions go through the same wand
                                // pick-up.
                                if (buttonAAction == (int)onButtonPress.Wand || buttonAAction == (int)onButtonPress.BookGrimore)         // Wand Or Wand and Book Combo.
                                {
                                    Yes = true;
                                    grabIt = true;
                                    PickUpWand(gameTime);
                                }

                                if (buttonAAction == (int)onButtonPress.Chest)         // Chests
                                {
                                    Yes = true;
                                    grabIt = true;
                                    OpenChest(gameTime);
                                }

                                if (buttonAAction == (int)onButtonPress.BookShelf)         // Book Case
                                {
                                    Yes = true;
                                    InputBookShelf(gameTime);
                                }

                                if (buttonAAction == (int)onButtonPress.FullArmour)         // Armour Stand
                                {
                                    Yes = true;
                                    InputArmorStand(gameTime);
                                }


                            }

                            // B is checked only when A did nothing this frame. A B press with
                            // SpellSearch as its action turns identify mode off.
                            if (Yes == false)
                            {
                                if (Input.ButtonTest(Keys.D2, gamePadState.Buttons.B, previousGamePadState.Buttons.B) == true)
                                {
                                    if (buttonBAction == (int)onButtonPress.SpellSearch)    // B Spell Search
                                    {
                                        Yes = true;
                                        identify = false;
                                    }
                                }
                            }
                        }

                        // MovePlayer runs only once heroCurTime has passed heroTimer, which paces
                        // how quickly held input moves the hero.
                        if (heroCurTime > heroTimer)
                        {
                            Input.MovePlayer();
                        }

                        // Every monster slot up to maxItemByType is checked for one standing on
                        // the target cell. triggerMonster stores index + 1 so that 0 can mean
                        // none, and if several match, the highest index wins. For example, a match
                        // at index 3 gives triggerMonster 4 and monsters[3].
                        for (int a = 0; a < maxItemByType; a++)
                        {
                            if (monsters[a].obj_alive == true || monsters[a].obj_stoned == true)
                            {
                                // Only monsters that are alive or stone, with an empty behavior or
                                // "Blink", can be attacked by stepping into them.
                                if (monsters[a].obj_behavior == "" || monsters[a].obj_behavior == "Blink")
                                {
                                    if (monsters[a].obj_position == new Vector2(xPos, yPos))
                                    {
                                        if (monsters[a].obj_type != 25 || !(monsters[a].obj_special == "No Move")) // Ignore Statues with a "No Move" Special.
                                        {
                                            triggerMonster = a + 1;
                                        }
                                    }
                                }
                            }
                        }

                        #region Update Movement and BattleMath of each move.

                        // Bumping a monster always uses a turn (timer reset, monsterMove set,
                        // moves incremented), even when a status or a ranged weapon stops the
                        // attack.
                        if (triggerMonster > 0)
                        {
                            heroCurTime = 0;
                            monsterMove = 1;
                            moves++;

                            if (ourHero.obj_frozen == true)
                            {
                                ticker = "You are still frozen and can not move.";
                                OnScreenHelp.StartHelpMessage("You're froze", "& can't move", '!', option.opt_trainingMode);
                                UpdateTicker(gameTime, ticker);
                                Sound.badMove.Play(option.opt_soundVolume, 0.0f, 0.0f);
                            }
                            else if (ourHero.obj_awake == false)
                            {
                                ticker = "You are still asleep and can not move.";
                                OnScreenHelp.StartHelpMessage("You're asleep", "& can't move", '!', option.opt_trainingMode);
                                UpdateTicker(gameTime, ticker);
                                Sound.badMove.Play(option.opt_soundVolume, 0.0f, 0.0f);
                            }
                            else if (ourHero.obj_stoned == true)
                            {
                                ticker = "You are still stone and can not move.";
                                OnScreenHelp.StartHelpMessage("You're stone", "& can't move", '!', option.opt_trainingMode);
                                UpdateTicker(gameTime, ticker);
                                Sound.badMove.Play(option.opt_soundVolume, 0.0f, 0.0f);
                            }
                            else if (ourHero.obj_Weapon.wpn_ammoName != "none")
                            {
                                ticker = "You can not melee with a range weapon.";
                                UpdateTicker(gameTime, ticker);
                                Sound.badMove.Play(option.opt_soundVolume, 0.0f, 0.0f);
                            }
                            else
                            {
                                BattleMath(gameTime, ourHero, monsters[triggerMonster - 1]);

                                // XP is granted only when the target ends dead and not stone. A
                                // monster that was turned to stone gives nothing.
                                if (monsters[triggerMonster - 1].obj_alive == false && monsters[triggerMonster - 1].obj_stoned == false)  // You have kill this monster....
                                {
                                    ourHero.obj_experience = ourHero.obj_experience + monsters[triggerMonster - 1].obj_experience;

                                    ticker = "Gained " + monsters[triggerMonster - 1].obj_experience.ToString() + " XP.";
                                    // The floating XP label is drawn one row below the monster's
                                    // cell, in light gray at scale 0.8.
                                    UpdateInGameMessage(gameTime, monsters[triggerMonster - 1].obj_experience.ToString() + "xp", new Vector2(monsters[triggerMonster - 1].obj_position.X, monsters[triggerMonster - 1].obj_position.Y + 1), Color.LightGray, 0.8f);

                                    UpdateTicker(gameTime, ticker);
                                }
                            }
                        }

                        // Movement of Hero....
                        if (triggerMonster == 0 && Input.weBeMovin == true && heroCurTime > heroTimer)
                        {
                            // Yes starts true, and each check that follows may veto the step.
                            Yes = true;

                            // Are we off the map?
                            if (gameGrid[xPos, yPos] != 'F' && gameGrid[xPos, yPos] != 'H' && gameGrid[xPos, yPos] != 'X' && gameGrid[xPos, yPos] != 'Q' &&
                                gameGrid[xPos, yPos] != 'q' && gameGrid[xPos, yPos] != 'D' && gameGrid[xPos, yPos] != 's' && gameGrid[xPos, yPos] != 'S'
                                && gameGrid[xPos, yPos] != 'n' && gameGrid[xPos, yPos] != 'N' && gameGrid[xPos, yPos] != '{' && gameGrid[xPos, yPos] != '}'
                                && gameGrid[xPos, yPos] != 'G')
                            {
                                // The listed tile characters and the digits '0' to '8' can be
                                // walked on, and any other character blocks the step.
                                if (gameGrid[xPos, yPos] < '0' || gameGrid[xPos, yPos] > '8')
                                {
                                    Yes = false;
                                }
                            }

                            // Is a Monther here?
                            foreach (GameObjectInit MI in monsters)
                            {
                                // A live monster on the target cell blocks the step, apart from a
                                // type 25 marked "No Move".
                                if (MI.obj_position == new Vector2(xPos, yPos) && MI.obj_alive == true)
                                {
                                    if (!(MI.obj_special == "No Move") || MI.obj_type != 25)
                                    {
                                        Yes = false;
                                    }
                                }
                            }

                            // Break a door if we can....
                            if (gameGrid[xPos, yPos] == '9')
                            {
                                // A '9' tile is a door to break. It uses up the turn without
                                // moving. With a melee weapon it becomes '8', which the walkable
                                // check accepts, so the next push walks through. A ranged weapon
                                // only buzzes.
                                Yes = false;
                                monsterMove = 1;
                                heroCurTime = 0;
                                moves++;

                                if (ourHero.obj_Weapon.wpn_ammoName == "none")
                                {
                                    ourHero.obj_Weapon.wpn_snd_hit.Play(option.opt_soundVolume, 0.0f, 0.0f);   // Probably should have weapon banging noise.
                                    gameGrid[xPos, yPos] = '8';
                                }
                                else
                                {
                                    Sound.badMove.Play(option.opt_soundVolume, 0.0f, 0.0f);
                                }
                            }

                            // Over ride movement when frozen, asleep, entangled or stone.
                            if (ourHero.obj_frozen == true)
                            {
                                // The status checks come after the terrain and door checks, and
                                // each one uses up the turn and shows why the hero cannot move.
                                Yes = false;
                                monsterMove = 1;
                                heroCurTime = 0;
                                moves++;

                                ticker = "You are still frozen and can not move.";
                                OnScreenHelp.StartHelpMessage("You're froze", "& can't move", '!', option.opt_trainingMode);
                                UpdateTicker(gameTime, ticker);
                                Sound.badMove.Play(option.opt_soundVolume, 0.0f, 0.0f);
                            }
                            else if (ourHero.obj_awake == false)
                            {
                                Yes = false;
                                monsterMove = 1;
                                heroCurTime = 0;
                                moves++;

                                ticker = "You are still asleep and can not move.";
                                OnScreenHelp.StartHelpMessage("You're asleep", "& can't move", '!', option.opt_trainingMode);
                                UpdateTicker(gameTime, ticker);
                                Sound.badMove.Play(option.opt_soundVolume, 0.0f, 0.0f);
                            }
                            else if (ourHero.obj_entangled == true)
                            {
                                Yes = false;
                                monsterMove = 1;
                                heroCurTime = 0;
                                moves++;

                                ticker = "You are still entangled and can not move.";
                                OnScreenHelp.StartHelpMessage("You're stuck", "& can't move", '!', option.opt_trainingMode);
                                UpdateTicker(gameTime, ticker);
                                Sound.badMove.Play(option.opt_soundVolume, 0.0f, 0.0f);
                            }
                            else if (ourHero.obj_stoned == true)
                            {
                                Yes = false;
                                monsterMove = 1;
                                heroCurTime = 0;
                                moves++;

                                ticker = "You are still a statue and can not move.";
                                OnScreenHelp.StartHelpMessage("You're stone", "& can't move", '!', option.opt_trainingMode);
                                UpdateTicker(gameTime, ticker);
                                Sound.badMove.Play(option.opt_soundVolume, 0.0f, 0.0f);
                            }

                            if (Yes == true)
                            {

                                // The sound is picked from the tile being left, since the position
                                // is updated only afterwards: a door noise when leaving a 'D'
                                // tile, otherwise the hero's move sound at half volume.
                                if (gameGrid[(int)ourHero.obj_position.X, (int)ourHero.obj_position.Y] == 'D')
                                {
                                    Sound.doorNoise.Play(option.opt_soundVolume, 0.0f, 0.0f);
                                }
                                else
                                {
                                    ourHero.obj_snd_move.Play(option.opt_soundVolume / 2, 0.0f, 0.0f);
                                }
                                monsterMove = 1;
                                heroCurTime = 0;
                                moves++;
                                // Only here does the hero's position change, to the target cell.
                                ourHero.obj_position = new Vector2(xPos, yPos);


                                // Each live map message not yet displayed is checked against the
                                // new position.
                                foreach (Message MSG in mapMessage)
                                {
                                    if (MSG.messDisplayed == false && MSG.messAlive == true)
                                    {
                                        MapMessageHandler.UpdateMessage(MSG, ourHero.obj_position);
                                    }
                                }

                                // A successful step clears the current on-screen help line.
                                OnScreenHelp.onHelpLineAlive = false;

                            }
                        }
                        #endregion
                    }
                    else
                    {
                        String pDpadDirection;


                        // While aiming, the D-pad direction goes to every live "Pending"
                        // projectile. An empty string means no direction was pressed this frame.
                        pDpadDirection = Input.DPadDirection();
                        if (pDpadDirection != "")
                        {
                            foreach (Projectile PJ in mapProjectile)
                            {
                                if (PJ.prj_alive == true && PJ.prj_direction == "Pending")
                                {
                                    PJ.prj_direction = pDpadDirection;
                                    heroCurTime = 0;            // Allow an input delay so accidental over firing doesn't happen.
                                    grabDirection = false;

                                    // Stones, arrows, tipped arrows and bolts play the readied
                                    // weapon's hit sound. Any other projectile loads its own sound
                                    // from Sounds\Weapons\ under its name.
                                    if (PJ.prj_name == "tipped arrow" || PJ.prj_name == "stone" || PJ.prj_name == "arrow" || PJ.prj_name == "bolt")
                                    {
                                        invWeapon[HUD_ReadyItem.readySlot].wpn_snd_hit.Play(option.opt_soundVolume, 0.0f, 0.0f);
                                    }
                                    else
                                    {
                                        SoundEffect projectileSound;
                                        projectileSound = content.Load<SoundEffect>(@"Sounds\Weapons\" + PJ.prj_name);
                                        projectileSound.Play(option.opt_soundVolume, 0.0f, 0.0f);
                                    }

                                }
                            }
                        }
                    }
                }
                else
                {
                    gamePadState = GamePad.GetState(controllingPlayer);
                    gamePadButtons = gamePadState.Buttons;

                    if (gamePadButtons.A == ButtonState.Pressed && previousGamePadState.Buttons.A == ButtonState.Released ||
                        (keyboardState.IsKeyDown(Keys.Space) && previousKeyboardState.IsKeyUp(Keys.Space)))
                    {
                        showStoryString = "";
                        showStoryScroll = false;
                    }
                }

            }




            // A pending shot can be cancelled with X or either Ctrl key, except on the frame it
            // was created, which setItem guards.
            foreach (Projectile PJ in mapProjectile)
            {
                if (PJ.prj_alive == true && PJ.prj_direction == "Pending" && setItem == false)
                {
                    GamePadState gamePadState = GamePad.GetState(controllingPlayer);
                    GamePadButtons gamePadButtons = gamePadState.Buttons;
                    if (gamePadButtons.X == ButtonState.Pressed && previousGamePadState.Buttons.X == ButtonState.Released ||
                        (keyboardState.IsKeyDown(Keys.LeftControl) && previousKeyboardState.IsKeyUp(Keys.LeftControl)) || (keyboardState.IsKeyDown(Keys.RightControl) && previousKeyboardState.IsKeyUp(Keys.RightControl)))
                    {
                        // Only the four ammo kinds can be cancelled. Their round goes back to both
                        // wpn_ammo and the shown count, and the pool entry is freed.
                        if (PJ.prj_name== "stone" || PJ.prj_name == "arrow" || PJ.prj_name == "tipped arrow" || PJ.prj_name == "bolt")
                        {
                            grabDirection = false;
                            HUD_ReadyItem.readyPendingProjectile = false;
                            HUD_ReadyItem.readyQuantity++;
                            invWeapon[HUD_ReadyItem.readySlot].wpn_ammo ++;
                            PJ.prj_direction = "";
                            PJ.prj_alive = false;
                            PJ.prj_name = "";
                            PJ.prj_owner = "";

                            
                            // When cancelling brings ammo back from 0 to 1, the "_s" sprite
                            // variant is loaded again, the reverse of the swap made when the last
                            // round was fired.
                            if (invWeapon[HUD_ReadyItem.readySlot].wpn_ammo == 1)
                            {
                                invWeapon[HUD_ReadyItem.readySlot].wpn_sprite = content.Load<Texture2D>(@"weapons\" + invWeapon[HUD_ReadyItem.readySlot].wpn_name + "_s");
                            }


                            monsterProjectile = false;
                        }
                    }
                }
            }

            // setItem is cleared so that next frame's cancel check can act on a shot created this
            // frame.
            setItem = false;

            // While identify mode is on, a closed or sliding inventory is set to "Up" so it opens
            // for choosing the item.
            if ( identify == true && HUD_Inventory.InvStatus != "Open" )
            {
                HUD_Inventory.InvStatus = "Up";

            }

            #endregion
        }
    }
}
