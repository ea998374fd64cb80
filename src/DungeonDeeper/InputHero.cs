/*
 * Handles the hero's input for one update, mixing the keyboardState, previousKeyboardState and
 * previousGamePadState fields with live GamePad.GetState calls so that most actions fire only when
 * a key or button goes down. It first works out whether movement is allowed, then routes presses
 * to the inventory (use, drop, ready), to quick use of the readied item, and to the help, journal,
 * minimap and menu toggles. When movement is allowed, the hero either steps or attacks on
 * gameGrid, throttled by heroCurTime against heroTimer, or, while grabDirection is set, aims a
 * pending projectile. A projectile is created as "Pending" in one press, gets its direction from a
 * later press, and can be cancelled back into ammo at the end of the method. The steps share state
 * through fields such as grabDirection, identify, HUD_Inventory, HUD_ReadyItem and mapProjectile.
 */
using System.IO.IsolatedStorage;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Storage;
using Microsoft.Xna.Framework.Media;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.GamerServices;

using DungeonDeeper.HUD;

namespace DungeonDeeper
{
    public partial class Deeper : Microsoft.Xna.Framework.Game
    {
        /// <summary>
        /// The gameTime argument feeds heroCurTime and is passed on to every action method. The
        /// order of the steps matters: the movement gate is worked out before any handler runs, the
        /// quick-fire block marks its new projectile before the cancel loop at the end reads that
        /// mark, and identify mode adjusts the inventory status last so the next call sees it.
        /// </summary>
        private void InputHero(GameTime gameTime)
        {
            //Clear and set Variables
            bool UnReadyProjectile = false;
            // UnReadyProjectile is set only when this call creates a new Pending projectile, so
            // the cancel loop at the end skips that projectile; without it, the same press that
            // readies the shot would also pass the cancel test. inputMove starts true and is only
            // ever cleared below; any one blocking condition skips the whole movement, menu and
            // aiming section.
            bool inputMove = true;

            // The F9 test is edge-triggered: the key must be down now and up in
            // previousKeyboardState, so holding F9 sets autoPlay once, and only in game state 4.
            if (keyboardState.IsKeyDown(Keys.F9) && previousKeyboardState.IsKeyUp(Keys.F9) && gameState == 4)
            {
                autoPlay = true;
            }

            // An open help or journal overlay freezes movement; closing help and the journal is
            // handled further down, outside the inputMove gate.
            if (showHelp) inputMove = false;
            if (showJournal) inputMove = false;

            // The pending-shot flag is rebuilt on every call: it is cleared here and set again if
            // any live projectile is still waiting for a direction.
            HUD_ReadyItem.readyPendingProjectile = false;
            foreach (Projectile p in mapProjectile)
            {
                // A live projectile with a real direction is in flight, so movement waits until it
                // is no longer alive; a Pending one does not block, so the aiming branch inside
                // the movement section can still reach it.
                if (p.prj_alive && p.prj_direction != "Pending") inputMove = false;
                if (p.prj_alive && p.prj_direction == "Pending") HUD_ReadyItem.readyPendingProjectile = true;
            }


            // While the hero's effect is "falling", input is ignored.
            if (ourHero.obj_effected == "falling") inputMove = false;
            // Standing on cell (11,3) of level 0 blocks input; stepping onto that same cell plays
            // the falling scream near the end of the movement code.
            if (level == 0 && ourHero.obj_position == new Vector2(11, 3)) inputMove = false;

            
            // When something above blocks movement while the inventory is Open, the status is
            // switched to Down. The next line then keeps movement blocked for every status other
            // than Closed, including Down and Up.
            if (!inputMove && HUD_Inventory.InvStatus == "Open") HUD_Inventory.InvStatus = "Down";
            if (HUD_Inventory.InvStatus != "Closed") inputMove = false;

            // Inventory navigation is skipped while help, the journal, the story scroll, aiming or
            // confusion is active. The previous-frame states are passed in so the inventory can do
            // its own edge tests.
            if (!showHelp && !showJournal && !showStoryScroll && !grabDirection && !ourHero.obj_confused)
            {
                //Control for the Inventory
                HUD_Inventory.Input(previousGamePadState, previousKeyboardState, invPotion, invScroll, invRing, invWand, invWeapon, invArmour);
            }

            //Control to Open, Use and Wear Inventory Items
            if (HUD_Inventory.InvStatus == "Open")
            {
                // X, Space or D1 acts on the highlighted slot of the open page. Here the keyboard
                // is read fresh with Keyboard.GetState() instead of the keyboardState field, but
                // edges are still compared against previousKeyboardState.
                if ((GamePad.GetState(controllingPlayer).Buttons.X == ButtonState.Pressed &&
                    previousGamePadState.Buttons.X != ButtonState.Pressed) ||
                    (Keyboard.GetState().IsKeyDown(Keys.Space) && previousKeyboardState.IsKeyUp(Keys.Space)) ||
                    (Keyboard.GetState().IsKeyDown(Keys.D1) && previousKeyboardState.IsKeyUp(Keys.D1)))
                {
                    // A confused, sleeping or stoned hero cannot use items. In identify mode the
                    // press goes to identification instead of to the item.
                    if (ourHero.obj_confused == false && ourHero.obj_awake == true && ourHero.obj_stoned == false && !identify)
                    {
                        // InvPage selects the item array (1 potions, 2 scrolls, 3 rings, 4 wands,
                        // 5 weapons, 6 armour) and InvSlot indexes into it. Each case tests the
                        // slot's alive flag first, so an empty slot is skipped.
                        switch (HUD_Inventory.InvPage)
                        {
                            case 1:
                                // Only a live potion is drunk; on an empty slot the press does
                                // nothing and plays no sound, unlike the drop and ready handlers.
                                if (invPotion[HUD_Inventory.InvSlot].ptn_alive)
                                    //Normal Clear or Unidentified Potion
                                    DrinkPotion(gameTime, invPotion[HUD_Inventory.InvSlot]);
                                break;

                            case 2:
                                if (invScroll[HUD_Inventory.InvSlot].scr_alive)
                                    ReadScroll(gameTime, invScroll[HUD_Inventory.InvSlot]);
                                break;

                            case 3:
                                // process3 marks that this press already put the ring on, so the
                                // removal test below cannot act on the same ring in the same
                                // press.
                                bool process3 = false;

                                // Wearing is tried only for a live ring that is not already worn.
                                if (invRing[HUD_Inventory.InvSlot].rng_alive && invRing[HUD_Inventory.InvSlot].rng_worn == false)
                                {
                                    bool otherCursed = false;
                                    // The scan covers every ring, including the selected one,
                                    // which is not worn and so never counts. Any worn cursed ring
                                    // stops a new ring from going on.
                                    foreach (RingInit r in invRing)
                                    {
                                        if (r.rng_cursed && r.rng_worn == true) otherCursed = true;
                                    }

                                    if (!otherCursed)
                                    {
                                        //Normal Clear or Unidentified Ring
                                        WearRing(gameTime, invRing[HUD_Inventory.InvSlot]);
                                        process3 = true;
                                    }
                                }

                                // Removal needs the ring to be worn and not cursed, so a cursed
                                // ring stays on and the press does nothing. For example, a worn
                                // clean ring with process3 still false is taken off.
                                if (invRing[HUD_Inventory.InvSlot].rng_worn && invRing[HUD_Inventory.InvSlot].rng_alive == true &&
                                    invRing[HUD_Inventory.InvSlot].rng_cursed == false && process3 == false)
                                    //Normal Clear or Unidentified Ring
                                    RemoveRing(gameTime, invRing[HUD_Inventory.InvSlot]);
                                break;

                            case 4:
                                if (invWand[HUD_Inventory.InvSlot].wnd_alive)
                                {
                                    // Wands are split by type number: 98 goes to ReadtheBook only
                                    // with at least one charge, 99 goes to UseSphere at any charge
                                    // count, and anything below 98 goes to InvokeWand. A type 98
                                    // with no charges, or a type above 99, matches no branch and
                                    // the press does nothing.
                                    if (invWand[HUD_Inventory.InvSlot].wnd_type == 98 && invWand[HUD_Inventory.InvSlot].wnd_charges >= 1)
                                        ReadtheBook(gameTime, invWand[HUD_Inventory.InvSlot]);
                                    else if (invWand[HUD_Inventory.InvSlot].wnd_type == 99)
                                        UseSphere(gameTime, invWand[HUD_Inventory.InvSlot]);
                                    else if (invWand[HUD_Inventory.InvSlot].wnd_type < 98)
                                        //Normal Clear or Unidentified Wand
                                        InvokeWand(gameTime, invWand[HUD_Inventory.InvSlot]);
                                }
                                break;

                            case 5:
                                // process5 lets only the first matching branch act, so an equip is
                                // not followed by an unequip in the same press, and a ready is not
                                // followed by an unready.
                                bool process5 = false;

                                // This branch handles melee weapons only (ammoName "none"). The
                                // curse test reads the weapon the hero holds, not the selected
                                // one, so a cursed held weapon blocks both equipping another
                                // weapon and removing itself.
                                if (invWeapon[HUD_Inventory.InvSlot].wpn_alive && invWeapon[HUD_Inventory.InvSlot].wpn_equiped == false &&
                                    ourHero.obj_Weapon.wpn_cursed == false && invWeapon[HUD_Inventory.InvSlot].wpn_ammoName == "none")
                                {
                                    // When playing as Natare, weapon changes are refused with a
                                    // sound and a message. process5 is still set, so nothing later
                                    // in this case runs.
                                    if (option.opt_playasNatare)
                                    {
                                        Sound.badMove.Play(option.opt_soundVolume, 0.0f, 0.0f);
                                        OnScreenMessage.StartMessage("Natare can't wear that!", "High");
                                        process5 = true;
                                    }
                                    else
                                    {
                                        //Normal Clear or Unidentified Weapon
                                        EquipWeapon(gameTime, invWeapon[HUD_Inventory.InvSlot]);
                                        process5 = true;
                                    }
                                }

                                // Unequipping is tried only when the equip branch did nothing.
                                // Natare is refused here as well, and the curse test again reads
                                // the held weapon.
                                if (invWeapon[HUD_Inventory.InvSlot].wpn_alive && invWeapon[HUD_Inventory.InvSlot].wpn_equiped == true &&
                                    ourHero.obj_Weapon.wpn_cursed == false && invWeapon[HUD_Inventory.InvSlot].wpn_ammoName == "none" && process5 == false)
                                {
                                    if (option.opt_playasNatare)
                                    {
                                        Sound.badMove.Play(option.opt_soundVolume, 0.0f, 0.0f);
                                        OnScreenMessage.StartMessage("Natare can't remove that!", "High");
                                        process5 = true;
                                    }
                                    else
                                    {
                                        //Normal Clear or Unidentified Weapon
                                        UnEquipWeapon(gameTime, invWeapon[HUD_Inventory.InvSlot]);
                                        process5 = true;
                                    }
                                }

                                // Ranged weapons are not equipped from the inventory. With ammo
                                // left, selecting one readies it on page 5, using its sprite and
                                // its ammo count as the ready quantity.
                                if (invWeapon[HUD_Inventory.InvSlot].wpn_alive && invWeapon[HUD_Inventory.InvSlot].wpn_ammoName != "none" &&
                                    invWeapon[HUD_Inventory.InvSlot].wpn_ammo > 0 && process5 == false)
                                {
                                    //Normal Clear or Unidentified Weapon
                                    if (HUD_Inventory.InvSlot != HUD_ReadyItem.readySlot || HUD_ReadyItem.readyPage != 5)
                                    {
                                        // This point is reached only when the slot is not already
                                        // the ready item; any other ready item is cleared first.
                                        // When the slot is already ready, control falls through to
                                        // the unready test below, which makes the press a toggle.
                                        HUD_ReadyItem.UnReadyItem();
                                        HUD_ReadyItem.ReadyItem(HUD_Inventory.InvSlot, 5, invWeapon[HUD_Inventory.InvSlot].wpn_sprite, invWeapon[HUD_Inventory.InvSlot].wpn_ammo);
                                        process5 = true;
                                    }
                                }

                                // This unreadies the launcher when it is already the ready item.
                                // The test has no ammo check, so a readied launcher with zero ammo
                                // can still be unreadied. For example, with slot 2 readied on page
                                // 5 and 4 ammo, the ready branch skips because the slot matches,
                                // process5 stays false, and this branch clears it.
                                if (invWeapon[HUD_Inventory.InvSlot].wpn_alive && invWeapon[HUD_Inventory.InvSlot].wpn_ammoName != "none" && process5 == false &&
                                    HUD_Inventory.InvSlot == HUD_ReadyItem.readySlot && HUD_ReadyItem.readyPage == 5)
                                {
                                    HUD_ReadyItem.UnReadyItem();
                                }
                                break;

                            case 6:
                                bool process6 = false;

                                // Armour follows the weapon rules: the curse test reads the worn
                                // armour (ourHero.obj_Armour), not the selected piece, and Natare
                                // is refused both putting armour on and taking it off.
                                if (invArmour[HUD_Inventory.InvSlot].arm_alive && invArmour[HUD_Inventory.InvSlot].arm_equiped == false &&
                                    ourHero.obj_Armour.arm_cursed == false)
                                {
                                    if (option.opt_playasNatare)
                                    {
                                        Sound.badMove.Play(option.opt_soundVolume, 0.0f, 0.0f);
                                        OnScreenMessage.StartMessage("Natare can't wear that!", "High");
                                        process6 = true;
                                    }
                                    else
                                    {
                                        //Normal Clear or Unidentified Armour
                                        EquipArmour(gameTime, invArmour[HUD_Inventory.InvSlot]);
                                        process6 = true;
                                    }
                                }

                                // Removal runs only when the equip branch above did not act, so a
                                // single press never puts a piece on and takes it off again.
                                if (invArmour[HUD_Inventory.InvSlot].arm_alive && invArmour[HUD_Inventory.InvSlot].arm_equiped == true &&
                                    ourHero.obj_Armour.arm_cursed == false && process6 == false)
                                {
                                    if (option.opt_playasNatare)
                                    {
                                        Sound.badMove.Play(option.opt_soundVolume, 0.0f, 0.0f);
                                        OnScreenMessage.StartMessage("Natare can't take that off!", "High");
                                        process6 = true;
                                    }
                                    else
                                    {
                                        //Normal Clear or Unidentified Armour
                                        UnEquipArmour(gameTime, invArmour[HUD_Inventory.InvSlot]);
                                        process6 = true;
                                    }
                                }
                                break;
                        }
                    }
                    else if (identify && ourHero.obj_confused == false && ourHero.obj_awake == true && ourHero.obj_stoned == false)
                    {
                        // In identify mode the use press runs ProcessIdentify instead, under the
                        // same confused, awake and stoned limits.
                        ProcessIdentify(gameTime);
                    }
                }


                // B or D2 drops the highlighted item, or cancels identify mode. The same B or D2
                // press is also read later by the cheat check and the identify-clear test in the
                // movement section.
                if ((GamePad.GetState(controllingPlayer).Buttons.B == ButtonState.Pressed &&
                    previousGamePadState.Buttons.B != ButtonState.Pressed) ||
                    (Keyboard.GetState().IsKeyDown(Keys.D2) && previousKeyboardState.IsKeyUp(Keys.D2)))
                {
                    // InvStatus is tested again inside the handler, so dropping happens only while
                    // the inventory is still Open at this point of the call.
                    if (ourHero.obj_confused == false && ourHero.obj_awake == true && ourHero.obj_stoned == false && HUD_Inventory.InvStatus == "Open")
                    {
                        if (!identify)
                        {
                            switch (HUD_Inventory.InvPage)
                            {
                                case 1:
                                    // Trying to drop from an empty slot plays the bad-move sound
                                    // instead.
                                    if (invPotion[HUD_Inventory.InvSlot].ptn_alive)
                                        DropPotion(gameTime, invPotion[HUD_Inventory.InvSlot]);
                                    else
                                        Sound.badMove.Play(option.opt_soundVolume, 0.0f, 0.0f);
                                    break;

                                case 2:
                                    if (invScroll[HUD_Inventory.InvSlot].scr_alive)
                                        DropScroll(gameTime, invScroll[HUD_Inventory.InvSlot]);
                                    else
                                        Sound.badMove.Play(option.opt_soundVolume, 0.0f, 0.0f);
                                    break;

                                case 3:
                                    if (invRing[HUD_Inventory.InvSlot].rng_alive)
                                    {
                                        // A worn, uncursed ring is removed first so it can be
                                        // dropped in the same press. The drop test reads rng_worn
                                        // again after RemoveRing and drops only if the ring is no
                                        // longer worn; a cursed worn ring is never removed here,
                                        // so it ends with the bad-move sound.
                                        if (invRing[HUD_Inventory.InvSlot].rng_worn && invRing[HUD_Inventory.InvSlot].rng_cursed == false)
                                        {
                                            RemoveRing(gameTime, invRing[HUD_Inventory.InvSlot]);
                                        }

                                        if (invRing[HUD_Inventory.InvSlot].rng_worn == false)
                                        {
                                            //Normal Clear or Unidentified Ring
                                            DropRing(gameTime, invRing[HUD_Inventory.InvSlot]);
                                        }
                                        else
                                            Sound.badMove.Play(option.opt_soundVolume, 0.0f, 0.0f);
                                    }
                                    break;

                                case 4:
                                    if (invWand[HUD_Inventory.InvSlot].wnd_alive)
                                        DropWand(gameTime, invWand[HUD_Inventory.InvSlot]);
                                    else
                                        Sound.badMove.Play(option.opt_soundVolume, 0.0f, 0.0f);
                                    break;

                                case 5:
                                    if (invWeapon[HUD_Inventory.InvSlot].wpn_alive)
                                    {
                                        // Natare cannot drop an equipped weapon, but an unequipped
                                        // one can still be dropped.
                                        if (option.opt_playasNatare && invWeapon[HUD_Inventory.InvSlot].wpn_equiped)
                                        {
                                            Sound.badMove.Play(option.opt_soundVolume, 0.0f, 0.0f);
                                            OnScreenMessage.StartMessage("Natare can't take that off!", "High");
                                        }
                                        else
                                        {
                                            // Here the curse test reads the selected weapon
                                            // itself. As with rings, the unequip and drop tests
                                            // run in sequence, so one press can take a weapon off
                                            // and drop it, while a cursed equipped weapon ends
                                            // with the bad-move sound.
                                            if (invWeapon[HUD_Inventory.InvSlot].wpn_equiped && invWeapon[HUD_Inventory.InvSlot].wpn_cursed == false)
                                                //Normal Clear or Unidentified Ring
                                                UnEquipWeapon(gameTime, invWeapon[HUD_Inventory.InvSlot]);

                                            if (invWeapon[HUD_Inventory.InvSlot].wpn_equiped == false)
                                                //Normal Clear or Unidentified Weapon
                                                DropWeapon(gameTime, invWeapon[HUD_Inventory.InvSlot]);
                                            else
                                                Sound.badMove.Play(option.opt_soundVolume, 0.0f, 0.0f);
                                        }
                                    }
                                    break;

                                case 6:
                                    if (invArmour[HUD_Inventory.InvSlot].arm_alive)
                                    {
                                        // Armour is dropped the same way as weapons: Natare cannot
                                        // drop worn armour, worn uncursed armour is taken off
                                        // first, and worn cursed armour ends with the bad-move
                                        // sound.
                                        if (option.opt_playasNatare && invArmour[HUD_Inventory.InvSlot].arm_equiped)
                                        {
                                            Sound.badMove.Play(option.opt_soundVolume, 0.0f, 0.0f);
                                            OnScreenMessage.StartMessage("Natare can't take that off!", "High");
                                        }
                                        else
                                        {
                                            if (invArmour[HUD_Inventory.InvSlot].arm_equiped && invArmour[HUD_Inventory.InvSlot].arm_cursed == false)
                                                //Normal Clear or Unidentified Armour
                                                UnEquipArmour(gameTime, invArmour[+HUD_Inventory.InvSlot]);

                                            if (invArmour[HUD_Inventory.InvSlot].arm_equiped == false)
                                                //Normal Clear or Unidentified Armour
                                                DropArmour(gameTime, invArmour[HUD_Inventory.InvSlot]);
                                            else
                                                Sound.badMove.Play(option.opt_soundVolume, 0.0f, 0.0f);
                                        }
                                    }
                                    break;


                            }
                        }
                        else
                        {
                            // In identify mode, B or D2 cancels identification and shows the
                            // failure message instead of dropping anything.
                            identify = false;
                            OnScreenMessage.StartMessage("You fail to identify anything.", "High");
                        }
                    }
                }


                //Make Potion, Scroll or Wand ready
                if ((GamePad.GetState(controllingPlayer).Buttons.A == ButtonState.Pressed &&
                    previousGamePadState.Buttons.A != ButtonState.Pressed) ||
                    (Keyboard.GetState().IsKeyDown(Keys.D3) && previousKeyboardState.IsKeyUp(Keys.D3)))
                {
                    // A or D3 readies the highlighted potion, scroll or wand for quick use from
                    // the closed inventory. Pages 3, 5 and 6 have no case here; ranged weapons are
                    // readied by the use handler on page 5 instead.
                    if (ourHero.obj_confused == false && ourHero.obj_awake == true && ourHero.obj_stoned == false && HUD_Inventory.InvStatus == "Open")
                    {
                        // process3 plays the same role as in the use handler: once an item has
                        // been readied, the unready test in the same case is skipped.
                        bool process3 = false;
                        switch (HUD_Inventory.InvPage)
                        {
                            case 1:
                                if (invPotion[HUD_Inventory.InvSlot].ptn_alive && process3 == false)
                                {
                                    // The item is readied with its stack quantity as the HUD
                                    // count, after any other ready item is cleared.
                                    if (HUD_Inventory.InvSlot != HUD_ReadyItem.readySlot || HUD_ReadyItem.readyPage != 1)
                                    {
                                        HUD_ReadyItem.UnReadyItem();
                                        HUD_ReadyItem.ReadyItem(HUD_Inventory.InvSlot, 1, invPotion[HUD_Inventory.InvSlot].ptn_sprite, invPotion[HUD_Inventory.InvSlot].ptn_quantity);
                                        process3 = true;
                                    }
                                }

                                // Pressing on the item that is already ready unreadies it. Any
                                // outcome that did nothing, such as an empty slot, plays the
                                // bad-move sound.
                                if (invPotion[HUD_Inventory.InvSlot].ptn_alive && process3 == false && HUD_Inventory.InvSlot == HUD_ReadyItem.readySlot && HUD_ReadyItem.readyPage == 1)
                                {
                                    HUD_ReadyItem.UnReadyItem();
                                }
                                else if (process3 == false)
                                    Sound.badMove.Play(option.opt_soundVolume, 0.0f, 0.0f);
                                break;

                            case 2:
                                if (invScroll[HUD_Inventory.InvSlot].scr_alive && process3 == false)
                                {
                                    if (HUD_Inventory.InvSlot != HUD_ReadyItem.readySlot || HUD_ReadyItem.readyPage != 2)
                                    {
                                        HUD_ReadyItem.UnReadyItem();
                                        HUD_ReadyItem.ReadyItem(HUD_Inventory.InvSlot, 2, invScroll[HUD_Inventory.InvSlot].scr_sprite, invScroll[HUD_Inventory.InvSlot].scr_quantity);
                                        process3 = true;
                                    }
                                }

                                if (invScroll[HUD_Inventory.InvSlot].scr_alive && process3 == false && HUD_Inventory.InvSlot == HUD_ReadyItem.readySlot && HUD_ReadyItem.readyPage == 2)
                                {
                                    HUD_ReadyItem.UnReadyItem();
                                }
                                else if (process3 == false)
                                    Sound.badMove.Play(option.opt_soundVolume, 0.0f, 0.0f);
                                break;

                                case 4:
                                if (invWand[HUD_Inventory.InvSlot].wnd_alive && process3 == false)
                                {
                                    if (HUD_Inventory.InvSlot != HUD_ReadyItem.readySlot || HUD_ReadyItem.readyPage != 4)
                                    {
                                        // The old ready item is cleared before the type checks, so
                                        // a type 99 wand with fewer than 20 charges, or a type
                                        // above 99, ends with nothing ready while process3 is
                                        // still set.
                                        HUD_ReadyItem.UnReadyItem();

                                        // A type 98 wand shows its charge count.
                                        if (invWand[HUD_Inventory.InvSlot].wnd_type == 98)
                                        {
                                            HUD_ReadyItem.ReadyItem(HUD_Inventory.InvSlot, 4, invWand[HUD_Inventory.InvSlot].wnd_sprite, invWand[HUD_Inventory.InvSlot].wnd_charges);
                                        }
                                        else if (invWand[HUD_Inventory.InvSlot].wnd_type == 99 && invWand[HUD_Inventory.InvSlot].wnd_charges >= 20)
                                        {
                                            // A type 99 wand can be readied only at 20 charges and
                                            // shows 1; 20 is the same cap that kills recharge
                                            // these wands to further down. Other wands below 98
                                            // also show 1.
                                            HUD_ReadyItem.ReadyItem(HUD_Inventory.InvSlot, 4, invWand[HUD_Inventory.InvSlot].wnd_sprite, 1);
                                        }
                                        else if (invWand[HUD_Inventory.InvSlot].wnd_type < 98)
                                        {
                                            HUD_ReadyItem.ReadyItem(HUD_Inventory.InvSlot, 4, invWand[HUD_Inventory.InvSlot].wnd_sprite, 1);
                                        }

                                        process3 = true;
                                    }
                                }

                                if (invWand[HUD_Inventory.InvSlot].wnd_alive && process3 == false && HUD_Inventory.InvSlot == HUD_ReadyItem.readySlot && HUD_ReadyItem.readyPage == 4)
                                {
                                    HUD_ReadyItem.UnReadyItem();
                                }
                                else if (process3 == false)
                                    Sound.badMove.Play(option.opt_soundVolume, 0.0f, 0.0f);
                                break;
                        }
                    }
                }
            }
            //Control for using  Potion, Scroll or Wand
            if ((GamePad.GetState(controllingPlayer).Buttons.X == ButtonState.Pressed &&
                previousGamePadState.Buttons.X != ButtonState.Pressed) ||
                (Keyboard.GetState().IsKeyDown(Keys.LeftControl) && previousKeyboardState.IsKeyUp(Keys.LeftControl)))
            {
                // Quick use works only while the inventory is Closed, which keeps this gamepad X
                // from also triggering the inventory use above. readyPage picks the item array and
                // readySlot picks the entry.
                if (ourHero.obj_confused == false && ourHero.obj_awake == true && ourHero.obj_stoned == false && HUD_Inventory.InvStatus == "Closed")
                {
                    // A readyPage with no case here, such as 3 or 6, makes the press do nothing.
                    switch (HUD_ReadyItem.readyPage)
                    {
                        case 1:
                            // For potions and scrolls, the HUD ready count is lowered here
                            // alongside the use.
                            DrinkPotion(gameTime, invPotion[HUD_ReadyItem.readySlot]);
                            HUD_ReadyItem.readyQuantity--;
                            break;

                        case 2:
                            ReadScroll(gameTime, invScroll[HUD_ReadyItem.readySlot]);
                            HUD_ReadyItem.readyQuantity--;
                            break;

                        case 4:
                            // Quick use of wands checks type 98 with charges first, then type 99;
                            // every other case goes to InvokeWand and leaves the HUD count at the
                            // 1 set when the wand was readied.
                            if (invWand[HUD_ReadyItem.readySlot].wnd_type == 98 && invWand[HUD_ReadyItem.readySlot].wnd_charges >= 1)
                            {
                                ReadtheBook(gameTime, invWand[HUD_ReadyItem.readySlot]);
                                HUD_ReadyItem.readyQuantity--;
                            }
                            else
                                if (invWand[HUD_ReadyItem.readySlot].wnd_type == 99)
                                {
                                    UseSphere(gameTime, invWand[HUD_ReadyItem.readySlot]);
                                    HUD_ReadyItem.readyQuantity--;
                                }
                                else
                                    InvokeWand(gameTime, invWand[HUD_ReadyItem.readySlot]);
                            break;

                        case 5:
                            // Firing a ready launcher needs no aim already in progress, a hero who
                            // is free to act, and at least one ammo.
                            if (!grabDirection && !ourHero.obj_entangled && ourHero.obj_awake == true && ourHero.obj_stoned == false &&
                                ourHero.obj_confused == false && ourHero.obj_frozen == false && invWeapon[HUD_ReadyItem.readySlot].wpn_ammo > 0)
                            {
                                // From here on, the movement section takes the aiming branch,
                                // where the next direction press gives the projectile its
                                // direction.
                                grabDirection = true;
                                bool process5 = false;
                                // Only the first dead projectile slot is used; process5 stops
                                // later free slots from being filled by the same press.
                                foreach (Projectile p in mapProjectile)
                                {
                                    if (process5 == false && p.prj_alive == false)
                                    {
                                        // Ammo and the HUD count drop as soon as the shot is
                                        // readied, before a direction is chosen; the cancel loop
                                        // at the end gives one back.
                                        invWeapon[HUD_ReadyItem.readySlot].wpn_ammo--;
                                        HUD_ReadyItem.readyQuantity--;

                                        // At zero ammo the launcher sprite is reloaded from
                                        // weapons\ plus its name; when a cancel brings ammo back
                                        // to 1, the name with "_s" is loaded instead.
                                        if (invWeapon[HUD_ReadyItem.readySlot].wpn_ammo == 0)
                                        {
                                            invWeapon[HUD_ReadyItem.readySlot].wpn_sprite = Content.Load<Texture2D>("weapons\\" + invWeapon[HUD_ReadyItem.readySlot].wpn_name);
                                        }

                                        // monsterProjectile is set here and cleared again by the
                                        // cancel loop at the end.
                                        monsterProjectile = true;
                                        process5 = true;

                                        // The flag is set at once so the HUD shows the pending
                                        // shot without waiting for the recount at the top of the
                                        // next call.
                                        HUD_ReadyItem.readyPendingProjectile = true;

                                        UnReadyProjectile = true;
                                        // The projectile starts alive at the hero's position with
                                        // distance 0 and direction Pending. Range and damage dice
                                        // come from the launcher, and the texture is loaded from
                                        // projectiles\ plus the ammo name, so each ammo name needs
                                        // a matching content asset.
                                        p.prj_alive = true;
                                        p.prj_name = invWeapon[HUD_ReadyItem.readySlot].wpn_ammoName;
                                        p.prj_range = invWeapon[HUD_ReadyItem.readySlot].wpn_range;
                                        p.prj_dieNum = invWeapon[HUD_ReadyItem.readySlot].wpn_numberDie;
                                        p.prj_dieSides = invWeapon[HUD_ReadyItem.readySlot].wpn_damageDie;
                                        p.prj_distance = 0;
                                        p.prj_direction = "Pending";
                                        p.prj_owner = "hero";
                                        p.prj_position = ourHero.obj_position;
                                        p.prj_interval = 150;
                                        p.prj_frameCount = 3;
                                        p.prj_sprite = Content.Load<Texture2D>("projectiles\\" + invWeapon[HUD_ReadyItem.readySlot].wpn_ammoName);
                                    }
                                }
                            }

                            break;
                    }
                }
            }

            //Exit to Help Menu
            if (GamePad.GetState(controllingPlayer).Buttons.Back == ButtonState.Pressed &&
                previousGamePadState.Buttons.Back != ButtonState.Pressed ||
                (keyboardState.IsKeyDown(Keys.Escape) && previousKeyboardState.IsKeyUp(Keys.Escape)) ||
                (keyboardState.IsKeyDown(Keys.Space) && previousKeyboardState.IsKeyUp(Keys.Space)))
            {
                // Back, Escape or Space closes help in game state 4; because && binds tighter than
                // ||, the two Back terms group together. Open help has already cleared inputMove,
                // so the same Escape press does not also reach the menu switch further down.
                if (gameState == 4) showHelp = false;
            }

            //Exit to Journal
            if ((GamePad.GetState(controllingPlayer).Buttons.A == ButtonState.Pressed &&
                previousGamePadState.Buttons.A != ButtonState.Pressed && showJournal) ||
                (showJournal && gameState != 4))
            {
                // The journal closes on an A press while it is shown, or at once whenever the game
                // state is not 4.
                showJournal = false;
            }


            // Everything inside this block runs only when no condition near the top blocked
            // movement.
            if (inputMove)
            {
                //clear direction and reset delay to move hero after moving
                int heroMoveConfuse = 0;
                // While confused, any held direction (d-pad, stick beyond 0.25, or arrow key) is
                // replaced by a random one; with nothing held, the hero stays put. random.Next(0,
                // 8) returns 0 to 7, so the +1 gives 1 to 8: 1 down-right, 2 down-left, 3
                // up-right, 4 up-left, 5 left, 6 right, 7 up, 8 down, matching the direction
                // checks below.
                if (ourHero.obj_confused == true &&
                    !(GamePad.GetState(controllingPlayer).DPad.Right != ButtonState.Pressed &&
                    GamePad.GetState(controllingPlayer).DPad.Left != ButtonState.Pressed &&
                    GamePad.GetState(controllingPlayer).DPad.Up != ButtonState.Pressed &&
                    GamePad.GetState(controllingPlayer).DPad.Down != ButtonState.Pressed &&
                    GamePad.GetState(controllingPlayer).ThumbSticks.Left.X <= .25 &&
                    GamePad.GetState(controllingPlayer).ThumbSticks.Left.X >= -.25 &&
                    GamePad.GetState(controllingPlayer).ThumbSticks.Left.Y <= .25 &&
                    GamePad.GetState(controllingPlayer).ThumbSticks.Left.Y >= -.25 &&
                    !keyboardState.IsKeyDown(Keys.Right) &&
                    !keyboardState.IsKeyDown(Keys.Left) &&
                    !keyboardState.IsKeyDown(Keys.Up) &&
                    !keyboardState.IsKeyDown(Keys.Down)))
                {
                    heroMoveConfuse = random.Next(0, 8) + 1;
                }

                // The shoulder buttons change blockHeight by one on every call while held, with no
                // edge test, bounded at 100 going up and 20 going down, and never on level 0.
                if (GamePad.GetState(controllingPlayer).Buttons.RightShoulder == ButtonState.Pressed && level != 0)
                {
                    blockHeight = (int)MathHelper.Min(100, blockHeight + 1);
                    blockWidth = (int)MathHelper.Min(100, blockHeight + 1);
                }

                if (GamePad.GetState(controllingPlayer).Buttons.LeftShoulder == ButtonState.Pressed && level != 0)
                {
                    blockHeight = (int)MathHelper.Max(20, blockHeight - 1);
                    blockWidth = (int)MathHelper.Max(20, blockHeight - 1);
                }

                // The minimap toggles only on the call where the right trigger crosses 0.5 upward,
                // and only on levels above 0 in state 4; M on the keyboard does the same below.
                if (GamePad.GetState(controllingPlayer).Triggers.Right >= .5)
                {
                    if (previousGamePadState.Triggers.Right < .5 && level > 0 && gameState == 4)
                    {
                        if (miniMapVisable)
                        {
                            miniMapVisable = false;
                        }
                        else
                        {
                            miniMapVisable = true;
                        }
                    }

                }

                if (keyboardState.IsKeyDown(Keys.M) && previousKeyboardState.IsKeyUp(Keys.M) && level > 0 && gameState == 4)
                {
                    if (miniMapVisable)
                    {
                        miniMapVisable = false;
                    }
                    else
                    {
                        miniMapVisable = true;
                    }
                }

                // Back opens help unless the story scroll is showing.
                if (GamePad.GetState(controllingPlayer).Buttons.Back == ButtonState.Pressed &&
                    previousGamePadState.Buttons.Back != ButtonState.Pressed && !showStoryScroll && gameState == 4)
                {
                    showHelp = true;
                }

                // The left trigger opens the journal only on the call where it crosses 0.75.
                if (GamePad.GetState(controllingPlayer).Triggers.Left >= .75)
                {
                    if (previousGamePadState.Triggers.Left < .75 && gameState == 4)
                    {
                        showJournal = true;
                    }
                }


                // Start, or Escape below, sets gameState to 15 and resets menuLine to 1, only from
                // state 4.
                if (GamePad.GetState(controllingPlayer).Buttons.Start == ButtonState.Pressed &&
                    previousGamePadState.Buttons.Start != ButtonState.Pressed && gameState == 4)
                {
                    gameState = 15;
                    menuLine = 1;
                }

                if (keyboardState.IsKeyDown(Keys.Escape) && previousKeyboardState.IsKeyUp(Keys.Escape) && gameState == 4)
                {
                    gameState = 15;
                    menuLine = 1;
                }

                // While the story scroll shows, walking and aiming are skipped, and only A or
                // Space in the else branch dismisses it.
                if (!showStoryScroll)
                {
                    // grabDirection false means normal walking and attacking; true means a
                    // projectile is waiting for its direction.
                    if (!grabDirection)
                    {
                        //Clear these variables
                        int heroMove = 0;
                        // heroMove holds a monster index plus 1, so 0 means no monster. heroXMove
                        // and heroYMove hold the target cell for the attack check.
                        int heroXMove = 0;
                        int heroYMove = 0;

                        // Milliseconds since the last action build up here; a step or attack
                        // happens only once the total passes heroTimer, and each action resets it
                        // to 0.
                        heroCurTime += (float)gameTime.ElapsedGameTime.TotalMilliseconds;

                        // With the cheater flag set, a B or D2 press sets buildMap to 0, the same
                        // value the stairs hotkey sets before raising the level.
                        if (GamePad.GetState(controllingPlayer).Buttons.B == ButtonState.Pressed &&
                            previousGamePadState.Buttons.B != ButtonState.Pressed ||
                            (keyboardState.IsKeyDown(Keys.D2) && previousKeyboardState.IsKeyUp(Keys.D2)))
                        {
                            if (cheater) buildMap = 0;
                        }

                        // hotkeyUsed records whether a hotkey used the A press, so B can clear
                        // identify mode only when A did nothing in this call.
                        bool hotkeyUsed = false;

                        //Hotkeys for notion
                        if (ourHero.obj_entangled == false && ourHero.obj_awake == true && ourHero.obj_stoned == false
                            && ourHero.obj_confused == false && ourHero.obj_frozen == false)
                        {
                            // Hotkeys need a hero who is awake and not entangled, stoned, confused
                            // or frozen. Each block repeats the same A or D1 edge test and checks
                            // one buttonAAction value; since that value is a single number, at
                            // most one block acts per press.
                            if (GamePad.GetState(controllingPlayer).Buttons.A == ButtonState.Pressed &&
                                previousGamePadState.Buttons.A != ButtonState.Pressed ||
                                (keyboardState.IsKeyDown(Keys.D1) && previousKeyboardState.IsKeyUp(Keys.D1)))
                            {
                                if (buttonAAction == 1)
                                {
                                    hotkeyUsed = true;
                                    InputSearch(gameTime, ourHero.obj_position, false);
                                }
                            }

                            if (GamePad.GetState(controllingPlayer).Buttons.A == ButtonState.Pressed &&
                                previousGamePadState.Buttons.A != ButtonState.Pressed ||
                                (keyboardState.IsKeyDown(Keys.D1) && previousKeyboardState.IsKeyUp(Keys.D1)))
                            {
                                if (buttonAAction == 2)
                                {
                                    hotkeyUsed = true;
                                    // Going down the stairs is refused on level 25 unless
                                    // continuous play is on, and on level 24 in demo mode. For
                                    // example, level 24 in demo mode gives the push-back message
                                    // and leaves the level unchanged.
                                    if ((level == 25 && !option.opt_continuousPlay) || (level == 24 && demoMode))
                                    {
                                        UpdateTicker(gameTime, "A strange force is pushing you back up the stairs.");
                                        OnScreenMessage.StartMessage("A strange force is pushing you back up the stairs.", "High");
                                        Sound.badMove.Play(option.opt_soundVolume, 0.0f, 0.0f);
                                    }
                                    else
                                    {
                                        // Otherwise buildMap is set to 0 and the level goes up by
                                        // one.
                                        buildMap = 0;
                                        Sound.walkStairs.Play(option.opt_soundVolume, 0.0f, 0.0f);
                                        level++;
                                    }
                                }
                            }

                            if (GamePad.GetState(controllingPlayer).Buttons.A == ButtonState.Pressed &&
                                previousGamePadState.Buttons.A != ButtonState.Pressed ||
                                (keyboardState.IsKeyDown(Keys.D1) && previousKeyboardState.IsKeyUp(Keys.D1)))
                            {
                                if (buttonAAction == 3)
                                {
                                    hotkeyUsed = true;
                                    // grabIt is set before every pick-up call and before
                                    // OpenChest; the search, identify, bookshelf and armor stand
                                    // hotkeys leave it alone.
                                    grabIt = true;
                                    PickUpTreasure(gameTime);
                                }
                            }

                            if (GamePad.GetState(controllingPlayer).Buttons.A == ButtonState.Pressed &&
                                previousGamePadState.Buttons.A != ButtonState.Pressed ||
                                (keyboardState.IsKeyDown(Keys.D1) && previousKeyboardState.IsKeyUp(Keys.D1)))
                            {
                                if (buttonAAction == 4)
                                {
                                    hotkeyUsed = true;
                                    grabIt = true;
                                    PickUpWeapon(gameTime);
                                }
                            }

                            if (GamePad.GetState(controllingPlayer).Buttons.A == ButtonState.Pressed &&
                                previousGamePadState.Buttons.A != ButtonState.Pressed ||
                                (keyboardState.IsKeyDown(Keys.D1) && previousKeyboardState.IsKeyUp(Keys.D1)))
                            {
                                if (buttonAAction == 5)
                                {
                                    hotkeyUsed = true;
                                    grabIt = true;
                                    PickUpArmour(gameTime);
                                }
                            }

                            if (GamePad.GetState(controllingPlayer).Buttons.A == ButtonState.Pressed &&
                                previousGamePadState.Buttons.A != ButtonState.Pressed ||
                                (keyboardState.IsKeyDown(Keys.D1) && previousKeyboardState.IsKeyUp(Keys.D1)))
                            {
                                if (buttonAAction == 6)
                                {
                                    hotkeyUsed = true;
                                    grabIt = true;
                                    PickUpScroll(gameTime);
                                }
                            }

                            if (GamePad.GetState(controllingPlayer).Buttons.A == ButtonState.Pressed &&
                                previousGamePadState.Buttons.A != ButtonState.Pressed ||
                                (keyboardState.IsKeyDown(Keys.D1) && previousKeyboardState.IsKeyUp(Keys.D1)))
                            {
                                if (buttonAAction == 7)
                                {
                                    hotkeyUsed = true;
                                    ProcessIdentify(gameTime);
                                }
                            }

                            if (GamePad.GetState(controllingPlayer).Buttons.A == ButtonState.Pressed &&
                                previousGamePadState.Buttons.A != ButtonState.Pressed ||
                                (keyboardState.IsKeyDown(Keys.D1) && previousKeyboardState.IsKeyUp(Keys.D1)))
                            {
                                if (buttonAAction == 8)
                                {
                                    hotkeyUsed = true;
                                    grabIt = true;
                                    PickUpRing(gameTime);
                                }
                            }

                            if (GamePad.GetState(controllingPlayer).Buttons.A == ButtonState.Pressed &&
                                previousGamePadState.Buttons.A != ButtonState.Pressed ||
                                (keyboardState.IsKeyDown(Keys.D1) && previousKeyboardState.IsKeyUp(Keys.D1)))
                            {
                                if (buttonAAction == 9)
                                {
                                    hotkeyUsed = true;
                                    grabIt = true;
                                    PickUpRange(gameTime);
                                }
                            }

                            if (GamePad.GetState(controllingPlayer).Buttons.A == ButtonState.Pressed &&
                                previousGamePadState.Buttons.A != ButtonState.Pressed ||
                                (keyboardState.IsKeyDown(Keys.D1) && previousKeyboardState.IsKeyUp(Keys.D1)))
                            {
                                // buttonAAction values 10 and 15 both pick up a wand.
                                if (buttonAAction == 10 || buttonAAction == 15)
                                {
                                    hotkeyUsed = true;
                                    grabIt = true;
                                    PickUpWand(gameTime);
                                }
                            }

                            if (GamePad.GetState(controllingPlayer).Buttons.A == ButtonState.Pressed &&
                                previousGamePadState.Buttons.A != ButtonState.Pressed ||
                                (keyboardState.IsKeyDown(Keys.D1) && previousKeyboardState.IsKeyUp(Keys.D1)))
                            {
                                if (buttonAAction == 11)
                                {
                                    hotkeyUsed = true;
                                    grabIt = true;
                                    OpenChest(gameTime);
                                }
                            }

                            if (GamePad.GetState(controllingPlayer).Buttons.A == ButtonState.Pressed &&
                                previousGamePadState.Buttons.A != ButtonState.Pressed ||
                                (keyboardState.IsKeyDown(Keys.D1) && previousKeyboardState.IsKeyUp(Keys.D1)))
                            {
                                if (buttonAAction == 12)
                                {
                                    hotkeyUsed = true;
                                    InputBookShelf(gameTime);
                                }
                            }

                            if (GamePad.GetState(controllingPlayer).Buttons.A == ButtonState.Pressed &&
                                previousGamePadState.Buttons.A != ButtonState.Pressed ||
                                (keyboardState.IsKeyDown(Keys.D1) && previousKeyboardState.IsKeyUp(Keys.D1)))
                            {
                                if (buttonAAction == 13)
                                {
                                    hotkeyUsed = true;
                                    InputArmorStand(gameTime);
                                }
                            }

                            //Cleaer Hotkey if nothing is there and B is pressed
                            if (!hotkeyUsed &&
                                (GamePad.GetState(controllingPlayer).Buttons.B == ButtonState.Pressed &&
                                previousGamePadState.Buttons.B != ButtonState.Pressed ||
                                (keyboardState.IsKeyDown(Keys.D2) && previousKeyboardState.IsKeyUp(Keys.D2)) && buttonBAction == 3))
                            {
                                // Because && binds tighter than ||, a gamepad B press clears
                                // identify regardless of buttonBAction, while D2 clears it only
                                // when buttonBAction is 3; either way, only when no A hotkey
                                // acted.
                                identify = false;
                            }
                        }

                        //Hero Move
                        if (heroCurTime > heroTimer)
                        {
                            //handles moving diagnol down-right
                            if (GamePad.GetState(controllingPlayer).DPad.Right == ButtonState.Pressed &&
                                GamePad.GetState(controllingPlayer).DPad.Down == ButtonState.Pressed ||
                                (GamePad.GetState(controllingPlayer).ThumbSticks.Left.X > .25 &&
                                GamePad.GetState(controllingPlayer).ThumbSticks.Left.Y < -.25) ||
                                (keyboardState.IsKeyDown(Keys.Right) && keyboardState.IsKeyDown(Keys.Down)) ||
                                heroMoveConfuse == 1)
                            {
                                // This first pass picks the target cell for the attack check.
                                // Diagonals are tested before single directions, and the zero
                                // guard keeps the first match, so right plus down gives (X+1, Y+1)
                                // rather than a later single-axis target. Real input counts only
                                // when not confused; the heroMoveConfuse test bypasses the guard.
                                if (heroXMove == 0 && heroYMove == 0 && ourHero.obj_confused == false ||
                                    heroMoveConfuse == 1)
                                {
                                    heroXMove = (int)ourHero.obj_position.X + 1;
                                    heroYMove = (int)ourHero.obj_position.Y + 1;
                                }
                            }

                            //handles moving diagnol down-left
                            if (GamePad.GetState(controllingPlayer).DPad.Left == ButtonState.Pressed &&
                                GamePad.GetState(controllingPlayer).DPad.Down == ButtonState.Pressed ||
                                (GamePad.GetState(controllingPlayer).ThumbSticks.Left.X < -.25 &&
                                GamePad.GetState(controllingPlayer).ThumbSticks.Left.Y < -.25) ||
                                (keyboardState.IsKeyDown(Keys.Left) && keyboardState.IsKeyDown(Keys.Down)) ||
                                heroMoveConfuse == 2)
                            {
                                if (heroXMove == 0 && heroYMove == 0 && ourHero.obj_confused == false ||
                                    heroMoveConfuse == 2)
                                {
                                    heroXMove = (int)ourHero.obj_position.X - 1;
                                    heroYMove = (int)ourHero.obj_position.Y + 1;
                                }
                            }

                            //handles moving diagnol up-right
                            if (GamePad.GetState(controllingPlayer).DPad.Right == ButtonState.Pressed &&
                                GamePad.GetState(controllingPlayer).DPad.Up == ButtonState.Pressed ||
                                (GamePad.GetState(controllingPlayer).ThumbSticks.Left.X > .25 &&
                                GamePad.GetState(controllingPlayer).ThumbSticks.Left.Y > .25) ||
                                (keyboardState.IsKeyDown(Keys.Right) && keyboardState.IsKeyDown(Keys.Up)) ||
                                heroMoveConfuse == 3)
                            {
                                if (heroXMove == 0 && heroYMove == 0 && ourHero.obj_confused == false ||
                                    heroMoveConfuse == 3)
                                {
                                    heroXMove = (int)ourHero.obj_position.X + 1;
                                    heroYMove = (int)ourHero.obj_position.Y - 1;
                                }
                            }

                            //handles moving diagnol up-left
                            if (GamePad.GetState(controllingPlayer).DPad.Left == ButtonState.Pressed &&
                                GamePad.GetState(controllingPlayer).DPad.Up == ButtonState.Pressed ||
                                (GamePad.GetState(controllingPlayer).ThumbSticks.Left.X < -.25 &&
                                GamePad.GetState(controllingPlayer).ThumbSticks.Left.Y > .25) ||
                                (keyboardState.IsKeyDown(Keys.Left) && keyboardState.IsKeyDown(Keys.Up)) ||
                                heroMoveConfuse == 4)
                            {
                                if (heroXMove == 0 && heroYMove == 0 && ourHero.obj_confused == false ||
                                    heroMoveConfuse == 4)
                                {
                                    heroXMove = (int)ourHero.obj_position.X - 1;
                                    heroYMove = (int)ourHero.obj_position.Y - 1;
                                }
                            }

                            //handles moving Left
                            if (GamePad.GetState(controllingPlayer).DPad.Left == ButtonState.Pressed ||
                                GamePad.GetState(controllingPlayer).ThumbSticks.Left.X < -.25 ||
                                 keyboardState.IsKeyDown(Keys.Left) ||
                                heroMoveConfuse == 5)
                            {
                                if (heroXMove == 0 && heroYMove == 0 && ourHero.obj_confused == false ||
                                    heroMoveConfuse == 5)
                                {
                                    heroXMove = (int)ourHero.obj_position.X - 1;
                                    heroYMove = (int)ourHero.obj_position.Y;
                                }
                            }

                            //handles moving Right
                            if (GamePad.GetState(controllingPlayer).DPad.Right == ButtonState.Pressed ||
                                GamePad.GetState(controllingPlayer).ThumbSticks.Left.X > .25 ||
                                keyboardState.IsKeyDown(Keys.Right) ||
                                heroMoveConfuse == 6)
                            {
                                if (heroXMove == 0 && heroYMove == 0 && ourHero.obj_confused == false ||
                                    heroMoveConfuse == 6)
                                {
                                    heroXMove = (int)ourHero.obj_position.X + 1;
                                    heroYMove = (int)ourHero.obj_position.Y;
                                }
                            }

                            //handles moving Up
                            if (GamePad.GetState(controllingPlayer).DPad.Up == ButtonState.Pressed ||
                                GamePad.GetState(controllingPlayer).ThumbSticks.Left.Y > .25 ||
                                keyboardState.IsKeyDown(Keys.Up) ||
                                heroMoveConfuse == 7)
                            {
                                if (heroXMove == 0 && heroYMove == 0 && ourHero.obj_confused == false ||
                                    heroMoveConfuse == 7)
                                {
                                    heroXMove = (int)ourHero.obj_position.X;
                                    heroYMove = (int)ourHero.obj_position.Y - 1;
                                }
                            }

                            //handles moving Down
                            if (GamePad.GetState(controllingPlayer).DPad.Down == ButtonState.Pressed ||
                                GamePad.GetState(controllingPlayer).ThumbSticks.Left.Y < -.25 ||
                                keyboardState.IsKeyDown(Keys.Down) ||
                                heroMoveConfuse == 8)
                            {
                                if (heroXMove == 0 && heroYMove == 0 && ourHero.obj_confused == false ||
                                    heroMoveConfuse == 8)
                                {
                                    heroXMove = (int)ourHero.obj_position.X;
                                    heroYMove = (int)ourHero.obj_position.Y + 1;
                                }
                            }
                        }


                        //Main Check now
                        for (int mon = 0; mon < maxItemByType; mon++)
                        {
                            // The scan looks for a monster, alive or stoned, at the target cell
                            // whose behavior is empty or Blink. A type 27 monster with special No
                            // Move is skipped, because both conditions must hold to exclude it.
                            // When several monsters match, the last index wins.
                            if (monsters[mon].obj_alive || monsters[mon].obj_stoned)
                            {
                                if (monsters[mon].obj_behavior == "" || monsters[mon].obj_behavior == "Blink")
                                {
                                    if (monsters[mon].obj_position == new Vector2(heroXMove, heroYMove))
                                    {
                                        if (monsters[mon].obj_type != 27 || monsters[mon].obj_special != "No Move")
                                            heroMove = mon + 1;
                                    }
                                }
                            }
                        }

                        //Determine Refractoricity
                        if (heroMove > 0)
                        {
                            // An attack uses up the turn even when a status blocks it: the timer
                            // resets, monsterMove is set to 1 and moves goes up before the status
                            // checks.
                            heroCurTime = 0;
                            monsterMove = 1;
                            moves++;
                            // The status order decides the message: frozen first, then asleep,
                            // then stoned, then a ranged weapon in hand.
                            if (ourHero.obj_frozen == true)
                            {
                                ticker = "You are still frozen and can not move.";
                                HUD.OnScreenHelp.StartHelpMessage("You're froze", "& can't move", '!', option.opt_trainingMode, false);
                                UpdateTicker(gameTime, ticker);
                                Sound.badMove.Play(option.opt_soundVolume, 0.0f, 0.0f);
                            }
                            else if (ourHero.obj_awake == false)
                            {
                                ticker = "You are still asleep and can not move.";
                                HUD.OnScreenHelp.StartHelpMessage("You're asleep", "& can't move", '!', option.opt_trainingMode, false);
                                UpdateTicker(gameTime, ticker);
                                Sound.badMove.Play(option.opt_soundVolume, 0.0f, 0.0f);
                            }
                            else if (ourHero.obj_stoned == true)
                            {
                                ticker = "You are still stone and can not move.";
                                HUD.OnScreenHelp.StartHelpMessage("You're stone", "& can't move", '!', option.opt_trainingMode, false);
                                UpdateTicker(gameTime, ticker);
                                Sound.badMove.Play(option.opt_soundVolume, 0.0f, 0.0f);
                            }
                            else if (ourHero.obj_Weapon.wpn_ammoName != "none")
                            {
                                // A ranged launcher in hand refuses melee, but the turn is still
                                // used.
                                ticker = "You can not melee with a range weapon.";
                                UpdateTicker(gameTime, ticker);
                                Sound.badMove.Play(option.opt_soundVolume, 0.0f, 0.0f);
                            }
                            else
                            {
                                // BattleMath resolves the fight, and the kill handling below reads
                                // the monster's flags afterwards, so it runs only when the monster
                                // ends up dead and not stoned.
                                BattleMath(gameTime, ourHero, monsters[heroMove - 1]);

                                if (monsters[heroMove - 1].obj_alive == false &&
                                    monsters[heroMove - 1].obj_stoned == false)
                                {
                                    //Increase wands charge, Charged Crystal Sphere increases.
                                    foreach (WandInit w in invWand)
                                    {
                                        // Each kill adds one charge to every live type 99 wand, up
                                        // to 20, the charge level at which such a wand can be
                                        // readied.
                                        if (w.wnd_type == 99 && w.wnd_alive == true && w.wnd_charges < 20)
                                            w.wnd_charges++;
                                    }

                                    ourHero.obj_experience = ourHero.obj_experience +
                                        monsters[heroMove - 1].obj_experience;

                                    // The XP text uses the monster's experience value, and the
                                    // floating message is placed one row lower, the same way Down
                                    // adds 1 to Y.
                                    ticker = "Gained " + monsters[heroMove - 1].obj_experience.ToString() + " XP.";

                                    //Update the game message next to our hero
                                    UpdateInGameMessage(gameTime, monsters[heroMove - 1].obj_experience.ToString() + "xp",
                                    new Vector2(monsters[heroMove - 1].obj_position.X,
                                    monsters[heroMove - 1].obj_position.Y + 1),
                                    Color.LightGray, .8f);

                                    UpdateTicker(gameTime, ticker);

                                    // killThem is indexed by monster type; types of 666 and up are
                                    // not recorded.
                                    if (monsters[heroMove - 1].obj_type < 666)
                                        killThem[monsters[heroMove - 1].obj_type] = true;

                                    // Killing types 1, 18 and 34 unlocks opt_achieve2 once and
                                    // saves the options; in demo mode only a notice is shown and
                                    // the flag stays unset.
                                    if (killThem[1] && killThem[18] &&
                                        killThem[34] && !option.opt_achieve2 && !demoMode)
                                    {
                                        OnScreenMessage.StartMessage("Award Unlocked: \"It's elemental my dear.\" Lava skin awarded", "High");
                                        OnScreenHelp.StartHelpMessage("It's elemental", "my dear", '¢', true, true);
                                        option.opt_achieve2 = true;
                                        // The options are saved right after an award, passing the
                                        // device field, so the unlock is stored at once.
                                        OptionSave(gameTime, device);
                                    }

                                    if (killThem[1] && killThem[18] &&
                                        killThem[34] && demoMode)
                                    {
                                        OnScreenMessage.StartMessage("Award Unlocked: Awards unlock goodies in the full version.", "High");
                                    }

                                    if (option.opt_achieve6 == false)
                                    {
                                        bool allKilled = true;
                                        // The loop checks types 1 through maxMonsterTypesinWorld -
                                        // 1 and never index 0. For example, with a value of 5,
                                        // types 1 to 4 must all be true.
                                        for (int i = 1; i < maxMonsterTypesinWorld; i++)
                                        {
                                            if (killThem[i] == false)
                                                allKilled = false;
                                        }

                                        if (allKilled && !demoMode)
                                        {
                                            OnScreenMessage.StartMessage("Award Unlocked: \"Killed'em all...almost\" expansion pack unlocked", "High");
                                            OnScreenHelp.StartHelpMessage("Killed'em all...", "almost", '¢', true, true);
                                            option.opt_achieve6 = true;
                                            OptionSave(gameTime, device);
                                        }

                                        if (allKilled && demoMode)
                                        {
                                            OnScreenMessage.StartMessage("Award Unlocked: Awards unlock goodies in the full version.", "High");
                                        }
                                    }
                                }
                            }
                        }


                        // This second pass runs only when no monster was found at the target, and
                        // picks the cell to walk to.
                        if (heroMove == 0)
                        {
                            //Clear these variables
                            int heroXDiag = 0;
                            int heroYDiag = 0;
                            // heroMoveDiag keeps the first match, with diagonals tested first.
                            // Because && binds tighter than ||, each heroMoveConfuse test bypasses
                            // both the heroMoveDiag and confusion guards, so a random direction
                            // always applies.
                            bool heroMoveDiag = false;

                            //handles moving diagnol down-right
                            if ((GamePad.GetState(controllingPlayer).DPad.Right == ButtonState.Pressed &&
                                GamePad.GetState(controllingPlayer).DPad.Down == ButtonState.Pressed ||
                                (GamePad.GetState(controllingPlayer).ThumbSticks.Left.X > .25 &&
                                GamePad.GetState(controllingPlayer).ThumbSticks.Left.Y < -.25) ||
                                (keyboardState.IsKeyDown(Keys.Right) && keyboardState.IsKeyDown(Keys.Down))) &&
                                heroMoveDiag == false && ourHero.obj_confused == false ||
                                heroMoveConfuse == 1)
                            {
                                heroXDiag = (int)ourHero.obj_position.X + 1;
                                heroYDiag = (int)ourHero.obj_position.Y + 1;
                                heroMoveDiag = true;
                            }

                            //handles moving diagnol down-left
                            if ((GamePad.GetState(controllingPlayer).DPad.Left == ButtonState.Pressed &&
                                GamePad.GetState(controllingPlayer).DPad.Down == ButtonState.Pressed ||
                                (GamePad.GetState(controllingPlayer).ThumbSticks.Left.X < -.25 &&
                                GamePad.GetState(controllingPlayer).ThumbSticks.Left.Y < -.25) ||
                                (keyboardState.IsKeyDown(Keys.Left) && keyboardState.IsKeyDown(Keys.Down))) &&
                                heroMoveDiag == false && ourHero.obj_confused == false ||
                                heroMoveConfuse == 2)
                            {
                                heroXDiag = (int)ourHero.obj_position.X - 1;
                                heroYDiag = (int)ourHero.obj_position.Y + 1;
                                heroMoveDiag = true;
                            }

                            //handles moving diagnol up-right
                            if ((GamePad.GetState(controllingPlayer).DPad.Right == ButtonState.Pressed &&
                                GamePad.GetState(controllingPlayer).DPad.Up == ButtonState.Pressed ||
                                (GamePad.GetState(controllingPlayer).ThumbSticks.Left.X > .25 &&
                                GamePad.GetState(controllingPlayer).ThumbSticks.Left.Y > .25) ||
                                (keyboardState.IsKeyDown(Keys.Right) && keyboardState.IsKeyDown(Keys.Up))) &&
                                heroMoveDiag == false && ourHero.obj_confused == false ||
                                heroMoveConfuse == 3)
                            {
                                heroXDiag = (int)ourHero.obj_position.X + 1;
                                heroYDiag = (int)ourHero.obj_position.Y - 1;
                                heroMoveDiag = true;
                            }

                            //handles moving diagnol up-left
                            if ((GamePad.GetState(controllingPlayer).DPad.Left == ButtonState.Pressed &&
                                GamePad.GetState(controllingPlayer).DPad.Up == ButtonState.Pressed ||
                                (GamePad.GetState(controllingPlayer).ThumbSticks.Left.X < -.25 &&
                                GamePad.GetState(controllingPlayer).ThumbSticks.Left.Y > .25) ||
                                (keyboardState.IsKeyDown(Keys.Left) && keyboardState.IsKeyDown(Keys.Up))) &&
                                heroMoveDiag == false && ourHero.obj_confused == false ||
                                heroMoveConfuse == 4)
                            {
                                heroXDiag = (int)ourHero.obj_position.X - 1;
                                heroYDiag = (int)ourHero.obj_position.Y - 1;
                                heroMoveDiag = true;
                            }

                            //handles moving Left
                            if ((GamePad.GetState(controllingPlayer).DPad.Left == ButtonState.Pressed ||
                                GamePad.GetState(controllingPlayer).ThumbSticks.Left.X < -.25 ||
                                keyboardState.IsKeyDown(Keys.Left)) &&
                                heroMoveDiag == false && ourHero.obj_confused == false ||
                                heroMoveConfuse == 5)
                            {
                                heroXDiag = (int)ourHero.obj_position.X - 1;
                                heroYDiag = (int)ourHero.obj_position.Y;
                                heroMoveDiag = true;
                            }

                            //handles moving Right
                            if ((GamePad.GetState(controllingPlayer).DPad.Right == ButtonState.Pressed ||
                                GamePad.GetState(controllingPlayer).ThumbSticks.Left.X > .25 ||
                                keyboardState.IsKeyDown(Keys.Right)) &&
                                heroMoveDiag == false && ourHero.obj_confused == false ||
                                heroMoveConfuse == 6)
                            {
                                heroXDiag = (int)ourHero.obj_position.X + 1;
                                heroYDiag = (int)ourHero.obj_position.Y;
                                heroMoveDiag = true;
                            }

                            //handles moving Up
                            if ((GamePad.GetState(controllingPlayer).DPad.Up == ButtonState.Pressed ||
                                GamePad.GetState(controllingPlayer).ThumbSticks.Left.Y > .25 ||
                                keyboardState.IsKeyDown(Keys.Up)) &&
                                heroMoveDiag == false && ourHero.obj_confused == false ||
                                heroMoveConfuse == 7)
                            {
                                heroXDiag = (int)ourHero.obj_position.X;
                                heroYDiag = (int)ourHero.obj_position.Y - 1;
                                heroMoveDiag = true;
                            }

                            //handles moving Down
                            if ((GamePad.GetState(controllingPlayer).DPad.Down == ButtonState.Pressed ||
                                GamePad.GetState(controllingPlayer).ThumbSticks.Left.Y < -.25 ||
                                keyboardState.IsKeyDown(Keys.Down)) &&
                                heroMoveDiag == false && ourHero.obj_confused == false ||
                                heroMoveConfuse == 8)
                            {
                                heroXDiag = (int)ourHero.obj_position.X;
                                heroYDiag = (int)ourHero.obj_position.Y + 1;
                                heroMoveDiag = true;
                            }

                            //Clear these variables
                            char gNow;
                            // heroDidMove starts true, and each blocking check below can only
                            // clear it.
                            bool heroDidMove = true;

                            // The target is used only once heroCurTime passes heroTimer; before
                            // that, held directions do nothing.
                            if (heroMoveDiag == true && heroCurTime > heroTimer)
                            {
                                gNow = gameGrid[heroXDiag, heroYDiag];

                                // A cell is walkable when its character is one of the listed
                                // letters or braces, or a digit from '0' to '8'; any other
                                // character, including '9', stops the step.
                                if (gNow != 'F' && gNow != 'H' && gNow != 'X' && gNow != 'Q' && gNow != 'q' &&
                                    gNow != 'D' && gNow != 's' && gNow != 'S' && gNow != 'n' && gNow != 'N' &&
                                    gNow != '{' && gNow != '}' && gNow != 'G')
                                {
                                    if (gNow < '0' || gNow > '8')
                                        heroDidMove = false;
                                }

                                // A live monster on the target blocks the step unless it is type
                                // 27 with special No Move. This check scans the whole monsters
                                // array, not just the first maxItemByType entries.
                                foreach (GameObjectInit mon in monsters)
                                {
                                    if (mon.obj_position == new Vector2(heroXDiag, heroYDiag) && mon.obj_alive == true)
                                        if (mon.obj_special != "No Move" || mon.obj_type != 27)
                                            heroDidMove = false;
                                }

                                // Bumping into a '9' cell uses a turn.
                                if (gNow == '9')
                                {
                                    heroDidMove = false;

                                    monsterMove = 1;
                                    heroCurTime = 0;
                                    moves++;

                                    // With a melee weapon, the weapon's hit sound plays and the
                                    // cell is rewritten to '8', which the walkable test accepts,
                                    // so the next step can enter it; with a ranged weapon only the
                                    // bad-move sound plays.
                                    if (ourHero.obj_Weapon.wpn_ammoName == "none")
                                    {
                                        ourHero.obj_Weapon.wpn_snd_hit.Play(option.opt_soundVolume, 0.0f, 0.0f);
                                        gameGrid[heroXDiag, heroYDiag] = '8';
                                    }
                                    else
                                        Sound.badMove.Play(option.opt_soundVolume, 0.0f, 0.0f);
                                }

                                //EXPERIMENTAL Determine Refractoricity
                                if (ourHero.obj_frozen == true)
                                {
                                    // The status checks run after the tile test and each one uses
                                    // a turn even if the tile was already blocked; the first
                                    // matching status wins.
                                    heroDidMove = false;

                                    monsterMove = 1;
                                    heroCurTime = 0;
                                    moves++;
                                    ticker = "You are still frozen and can not move.";
                                    HUD.OnScreenHelp.StartHelpMessage("You're froze", "& can't move", '!', option.opt_trainingMode, false);
                                    UpdateTicker(gameTime, ticker);
                                    Sound.badMove.Play(option.opt_soundVolume, 0.0f, 0.0f);
                                }
                                else if (ourHero.obj_awake == false)
                                {
                                    heroDidMove = false;

                                    monsterMove = 1;
                                    heroCurTime = 0;
                                    moves++;
                                    ticker = "You are still asleep and can not move.";
                                    HUD.OnScreenHelp.StartHelpMessage("You're asleep", "& can't move", '!', option.opt_trainingMode, false);
                                    UpdateTicker(gameTime, ticker);
                                    Sound.badMove.Play(option.opt_soundVolume, 0.0f, 0.0f);
                                }
                                else if (ourHero.obj_entangled == true)
                                {
                                    heroDidMove = false;

                                    monsterMove = 1;
                                    heroCurTime = 0;
                                    moves++;
                                    ticker = "You are still entangled and can not move.";
                                    HUD.OnScreenHelp.StartHelpMessage("You're stuck", "& can't move", '!', option.opt_trainingMode, false);
                                    UpdateTicker(gameTime, ticker);
                                    Sound.badMove.Play(option.opt_soundVolume, 0.0f, 0.0f);
                                }
                                else if (ourHero.obj_stoned == true)
                                {
                                    heroDidMove = false;

                                    monsterMove = 1;
                                    heroCurTime = 0;
                                    moves++;
                                    ticker = "You are still a statue and can not move.";
                                    HUD.OnScreenHelp.StartHelpMessage("You're stone", "& can't move", '!', option.opt_trainingMode, false);
                                    UpdateTicker(gameTime, ticker);
                                    Sound.badMove.Play(option.opt_soundVolume, 0.0f, 0.0f);
                                }

                                // The door sound depends on the cell being left, because
                                // obj_position still holds the old cell here. It plays without the
                                // volume option, while a normal step plays at half volume.
                                if (heroDidMove)
                                {
                                    //Determine if moving to another type of terrain
                                    if (gameGrid[(int)ourHero.obj_position.X, (int)ourHero.obj_position.Y] == 'D')
                                        Sound.doorNoise.Play();
                                    else
                                        ourHero.obj_snd_move.Play(option.opt_soundVolume / 2, 0.0f, 0.0f);

                                    monsterMove = 1;
                                    heroCurTime = 0;
                                    moves++;
                                    // The position changes only after every check has passed,
                                    // together with the same turn bookkeeping used for attacks and
                                    // blocked moves.
                                    ourHero.obj_position = new Vector2(heroXDiag, heroYDiag);

                                    // Taking a step clears any on-screen help line.
                                    OnScreenHelp.onHelpLineAlive = false;

                                    // Arriving at (11,3) on level 0 plays the scream, and from the
                                    // next call the check near the top keeps input off while the
                                    // hero stays there.
                                    if (level == 0 && ourHero.obj_position == new Vector2(11, 3))
                                        Sound.fallingScream.Play(option.opt_soundVolume / 2, 0.0f, 0.0f);
                                }
                            }
                        }
                    }
                    else
                    {
                        // In aiming mode each direction is edge-tested, with the sticks tested by
                        // crossing 0.25 from the previous state. Later tests overwrite earlier
                        // ones, so with two new presses in one call Right beats Left, Left beats
                        // Up, and Up beats Down.
                        string heroFire = "";

                        if (GamePad.GetState(controllingPlayer).DPad.Down == ButtonState.Pressed &&
                                previousGamePadState.DPad.Down != ButtonState.Pressed ||
                                (GamePad.GetState(controllingPlayer).ThumbSticks.Left.Y < -.25 &&
                                 previousGamePadState.ThumbSticks.Left.Y >= -.25) ||
                                (keyboardState.IsKeyDown(Keys.Down) && previousKeyboardState.IsKeyUp(Keys.Down)))
                            heroFire = "Down";

                        if (GamePad.GetState(controllingPlayer).DPad.Up == ButtonState.Pressed &&
                                previousGamePadState.DPad.Up != ButtonState.Pressed ||
                                (GamePad.GetState(controllingPlayer).ThumbSticks.Left.Y > .25 &&
                                previousGamePadState.ThumbSticks.Left.Y <= .25) ||
                                (keyboardState.IsKeyDown(Keys.Up) && previousKeyboardState.IsKeyUp(Keys.Up)))
                            heroFire = "Up";

                        if (GamePad.GetState(controllingPlayer).DPad.Left == ButtonState.Pressed &&
                                previousGamePadState.DPad.Left != ButtonState.Pressed ||
                                (GamePad.GetState(controllingPlayer).ThumbSticks.Left.X < -.25 &&
                                previousGamePadState.ThumbSticks.Left.X >= -.25) ||
                                (keyboardState.IsKeyDown(Keys.Left) && previousKeyboardState.IsKeyUp(Keys.Left)))
                            heroFire = "Left";

                        if (GamePad.GetState(controllingPlayer).DPad.Right == ButtonState.Pressed &&
                                previousGamePadState.DPad.Right != ButtonState.Pressed ||
                                (GamePad.GetState(controllingPlayer).ThumbSticks.Left.X > .25 &&
                                previousGamePadState.ThumbSticks.Left.X <= .25) ||
                                (keyboardState.IsKeyDown(Keys.Right) && previousKeyboardState.IsKeyUp(Keys.Right)))
                            heroFire = "Right";

                        // Every live Pending projectile gets the chosen direction. This ends
                        // aiming, resets heroCurTime, and turns the projectile into one in flight,
                        // which blocks movement at the top of later calls while it stays alive.
                        if (heroFire != "")
                        {
                            foreach (Projectile p in mapProjectile)
                            {
                                if (p.prj_alive && p.prj_direction == "Pending")
                                {
                                    p.prj_direction = heroFire;
                                    heroCurTime = 0;

                                    grabDirection = false;

                                    if (p.prj_name == "tipped arrow" || p.prj_name == "stone" || p.prj_name == "arrow" ||
                                        p.prj_name == "bolt")
                                    {
                                        // The four basic ammo names use the hit sound of the
                                        // launcher in the ready slot.
                                        invWeapon[HUD_ReadyItem.readySlot].wpn_snd_hit.Play(option.opt_soundVolume, 0.0f, 0.0f);
                                    }
                                    else
                                    {
                                        // Any other projectile name loads Sounds\Weapons\ plus
                                        // that name, so such ammo needs a matching sound asset.
                                        SoundEffect soundRange = Content.Load<SoundEffect>("Sounds\\Weapons\\" + p.prj_name);
                                        soundRange.Play(option.opt_soundVolume, 0.0f, 0.0f);
                                    }
                                }
                            }
                        }
                    }
                }
                else
                {
                    // This dismisses the story scroll and clears its text.
                    if (GamePad.GetState(controllingPlayer).Buttons.A == ButtonState.Pressed &&
                            previousGamePadState.Buttons.A != ButtonState.Pressed ||
                            (keyboardState.IsKeyDown(Keys.Space) && previousKeyboardState.IsKeyUp(Keys.Space)))
                    {
                        showStoryString = "";
                        showStoryScroll = false;
                    }
                }

            }

            // A second X, LeftControl or RightControl press while a shot is Pending takes it back;
            // a projectile made in this same call is skipped through UnReadyProjectile. The
            // gamepad X quick-fire above refuses while grabDirection is set, so this press cannot
            // start a new shot as well.
            foreach (Projectile p in mapProjectile)
            {
                if (p.prj_alive && p.prj_direction == "Pending" && UnReadyProjectile == false)
                {
                    if (GamePad.GetState(controllingPlayer).Buttons.X == ButtonState.Pressed &&
                        previousGamePadState.Buttons.X != ButtonState.Pressed ||
                        (keyboardState.IsKeyDown(Keys.LeftControl) && previousKeyboardState.IsKeyUp(Keys.LeftControl)) ||
                        (keyboardState.IsKeyDown(Keys.RightControl) && previousKeyboardState.IsKeyUp(Keys.RightControl)))
                    {
                        // Only the four basic ammo names can be cancelled; any other projectile
                        // stays Pending until it gets a direction.
                        if (p.prj_name == "stone" || p.prj_name == "arrow" || p.prj_name == "tipped arrow" ||
                            p.prj_name == "bolt")
                        {
                            grabDirection = false;

                            HUD_ReadyItem.readyPendingProjectile = false;
                            // The cancel refunds what firing took: one ammo on the launcher and
                            // one on the HUD count. The projectile slot is freed by clearing its
                            // alive flag, name, owner and direction.
                            HUD_ReadyItem.readyQuantity++;

                            invWeapon[HUD_ReadyItem.readySlot].wpn_ammo++;
                            p.prj_direction = "";
                            p.prj_alive = false;
                            p.prj_name = "";
                            p.prj_owner = "";

                            // Ammo coming back from 0 to 1 reloads the _s sprite, reversing the
                            // swap made when the last shot was readied.
                            if (invWeapon[HUD_ReadyItem.readySlot].wpn_ammo == 1)
                            {
                                invWeapon[HUD_ReadyItem.readySlot].wpn_sprite = Content.Load<Texture2D>("weapons\\" +
                                    invWeapon[HUD_ReadyItem.readySlot].wpn_name + "_s");
                            }

                            monsterProjectile = false;
                        }
                    }
                }
            }

            UnReadyProjectile = false;

            // In identify mode the inventory status is pushed to Up whenever it is not Open, which
            // keeps movement blocked on the next call through the status check near the top.
            if (identify && HUD_Inventory.InvStatus != "Open")
                HUD_Inventory.InvStatus = "Up";
        }
    }

}
