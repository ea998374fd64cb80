/*
 * Writes the whole running game to a numbered save file in an XNA storage container as plain text,
 * one value per line, and then moves the game to another state. SavetheGame first checks the
 * shared static storage device, opens the container by blocking on the asynchronous open, and
 * replaces any earlier file for the chosen slot. It then writes, in a fixed order, the hero,
 * options, counters, message slots, inventory, equipped gear, monsters and map items, the per-type
 * item tables, the map and fog grids, and the kill list. That order is the file format, so
 * anything reading the file must consume lines in exactly this sequence. Errors while writing show
 * a red slider message and still end in state 1; a missing device or a failure while opening or
 * creating the file shows a red message and sets state 3.
 */
using System;
using System.Runtime.CompilerServices;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Storage;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework;
using System.IO;
using System.Globalization;

namespace DungeonDeeper
{
	public partial class Deeper : Microsoft.Xna.Framework.Game
	{
        /// <summary>
        /// gameTime is used only to pass on to UpdateSliderMessage, and saveSlot is used only to
        /// build the file name. The method returns nothing; its effects are the file, the slider
        /// message and the changes to buildMap, menuLine and gameState.
        /// </summary>
        private void SavetheGame(Microsoft.Xna.Framework.GameTime gameTime, int saveSlot)
        {
            // This outer try covers opening the container, deleting the old file and creating the
            // new one. Exceptions thrown while writing lines are caught by the inner try instead
            // and never reach this level.
            try
            {
                // Deeper.device is shared static state. If it is null or disconnected, nothing is
                // written and the else branch reports the failure.
                if (Deeper.device != null && Deeper.device.IsConnected)
                {
                    StorageContainer storageContainer = null;
                    // The container is opened under a fixed display name, so every slot's file
                    // lives in the same container. The call passes no callback or state object,
                    // because the result is collected directly below.
                    System.IAsyncResult asyncResult = Deeper.device.BeginOpenContainer("Denizen Player", null, null);
                    // WaitOne blocks the calling thread until the open completes, which turns the
                    // asynchronous API into a synchronous call. EndOpenContainer can then run
                    // without a callback.
                    asyncResult.AsyncWaitHandle.WaitOne();
                    storageContainer = Deeper.device.EndOpenContainer(asyncResult);
                    // The wait handle is closed only after EndOpenContainer has taken the result
                    // from asyncResult.
                    asyncResult.AsyncWaitHandle.Close();
                    // The slot number is appended to a fixed prefix and extension. For example,
                    // saveSlot 2 gives "..//Save2.DAT". string.Format receives no format arguments
                    // here, so the string is used as built.
                    string filename = string.Format("..//Save" + saveSlot + ".DAT");
                    // Any existing file for the slot is deleted before CreateFile. The new save
                    // therefore replaces the old one completely instead of mixing with leftover
                    // content.
                    if (storageContainer.FileExists(filename))
                    {
                        storageContainer.DeleteFile(filename);
                    }
                    Stream fileStream = storageContainer.CreateFile(filename);
                    // The writer wraps fileStream, so closing or disposing the writer also closes
                    // the file stream.
                    using (StreamWriter streamWriter = new StreamWriter(fileStream))
                    {
                        try
                        {
                            // Values written with plain WriteLine use the writer's default
                            // formatting. Coordinates, timers and intervals below are converted
                            // with the invariant culture, so their decimal separator is a period
                            // whatever the player's locale.
                            streamWriter.WriteLine(this.ourHero.obj_name);
                            streamWriter.WriteLine(Deeper.heroGold);
                            streamWriter.WriteLine(Deeper.level);
                            streamWriter.WriteLine(Deeper.heroLevel);
                            streamWriter.WriteLine(this.option.opt_playasNatare);
                            // Only the names of the equipped weapon and armour go here; their full
                            // stats are written later, after the ticker block.
                            streamWriter.WriteLine(this.ourHero.obj_Weapon.wpn_name);
                            streamWriter.WriteLine(this.ourHero.obj_Armour.arm_name);
                            streamWriter.WriteLine(this.ourHero.obj_strength);
                            streamWriter.WriteLine(Deeper.maxStrength);
                            streamWriter.WriteLine(this.ourHero.obj_health);
                            streamWriter.WriteLine(Deeper.maxHitPoints);
                            streamWriter.WriteLine(this.moves);
                            streamWriter.WriteLine(this.curMoves);
                            streamWriter.WriteLine(this.cheater);
                            streamWriter.WriteLine(this.option.opt_continuousPlay);
                            streamWriter.WriteLine(this.option.opt_expansion);
                            // The exit grid position is written as two separate lines, X then Y,
                            // the same way every position in this file is stored.
                            streamWriter.WriteLine(this.exitGrid.X.ToString(CultureInfo.InvariantCulture));
                            streamWriter.WriteLine(this.exitGrid.Y.ToString(CultureInfo.InvariantCulture));
                            streamWriter.WriteLine(this.themeStyle);
                            streamWriter.WriteLine(Deeper.lastLevelUp);
                            streamWriter.WriteLine(Deeper.nextLevelUp);
                            streamWriter.WriteLine(this.ourHero.obj_position.X.ToString(CultureInfo.InvariantCulture));
                            streamWriter.WriteLine(this.ourHero.obj_position.Y.ToString(CultureInfo.InvariantCulture));
                            // This run of hero lines covers experience, the held weapon and worn
                            // armour values, and a series of status flags. Their order must match
                            // the reading side field for field.
                            streamWriter.WriteLine(this.ourHero.obj_experience);
                            streamWriter.WriteLine(this.ourHero.obj_weaponHeld);
                            streamWriter.WriteLine(this.ourHero.obj_armourWorn);
                            streamWriter.WriteLine(this.ourHero.obj_poisoned);
                            streamWriter.WriteLine(this.ourHero.obj_frozen);
                            streamWriter.WriteLine(this.ourHero.obj_awake);
                            streamWriter.WriteLine(this.ourHero.obj_flyer);
                            streamWriter.WriteLine(this.ourHero.obj_friendsoflava);
                            streamWriter.WriteLine(this.ourHero.obj_swimmer);
                            streamWriter.WriteLine(this.ourHero.obj_blind);
                            streamWriter.WriteLine(this.ourHero.obj_onfire);
                            streamWriter.WriteLine(this.ourHero.obj_stoned);
                            streamWriter.WriteLine(this.ourHero.obj_entangled);
                            streamWriter.WriteLine(this.ourHero.obj_special);
                            // These three lines store panel and scroll display state, so a
                            // reloaded game can restore what was on screen.
                            streamWriter.WriteLine(this.curPanel);
                            streamWriter.WriteLine(this.scrollPanel);
                            streamWriter.WriteLine(this.showStoryScroll);
                            // The count of 20 is fixed, so gameMessage must hold at least 20
                            // entries. Otherwise an IndexOutOfRangeException ends writing at this
                            // point and the inner catch reports it. Each message takes 3 lines, so
                            // the block writes 60 lines.
                            for (int i = 0; i < 20; i++)
                            {
                                // Only the alive flag and the source vector of each message are
                                // stored.
                                streamWriter.WriteLine(this.gameMessage[i].txt_alive);
                                streamWriter.WriteLine(this.gameMessage[i].txt_sourceVector.X.ToString(CultureInfo.InvariantCulture));
                                streamWriter.WriteLine(this.gameMessage[i].txt_sourceVector.Y.ToString(CultureInfo.InvariantCulture));
                            }
                            // Five inventory slots are written. Each pass interleaves one potion,
                            // scroll, weapon, armour, ring and wand, so the file is ordered slot
                            // by slot rather than type by type: all six item kinds of slot 0, then
                            // all six of slot 1, and so on.
                            for (int i = 0; i < 5; i++)
                            {
                                streamWriter.WriteLine(this.invPotion[i].ptn_alive);
                                streamWriter.WriteLine(this.invPotion[i].ptn_quantity);
                                streamWriter.WriteLine(this.invPotion[i].ptn_known);
                                streamWriter.WriteLine(this.invPotion[i].ptn_color);
                                streamWriter.WriteLine(this.invPotion[i].ptn_description);
                                streamWriter.WriteLine(this.invPotion[i].ptn_name);
                                streamWriter.WriteLine(this.invPotion[i].ptn_type);
                                // Scroll fields match the potion fields, minus the colour.
                                streamWriter.WriteLine(this.invScroll[i].scr_alive);
                                streamWriter.WriteLine(this.invScroll[i].scr_quantity);
                                streamWriter.WriteLine(this.invScroll[i].scr_known);
                                streamWriter.WriteLine(this.invScroll[i].scr_description);
                                streamWriter.WriteLine(this.invScroll[i].scr_name);
                                streamWriter.WriteLine(this.invScroll[i].scr_type);
                                // Inventory weapons store the full combat profile: dice count and
                                // sides, damage and hit modifiers, range and ammunition. This lets
                                // a loaded weapon behave as it did before saving.
                                streamWriter.WriteLine(this.invWeapon[i].wpn_alive);
                                streamWriter.WriteLine(this.invWeapon[i].wpn_known);
                                streamWriter.WriteLine(this.invWeapon[i].wpn_name);
                                streamWriter.WriteLine(this.invWeapon[i].wpn_type);
                                streamWriter.WriteLine(this.invWeapon[i].wpn_equiped);
                                streamWriter.WriteLine(this.invWeapon[i].wpn_ammo);
                                streamWriter.WriteLine(this.invWeapon[i].wpn_ammoName);
                                streamWriter.WriteLine(this.invWeapon[i].wpn_cursed);
                                streamWriter.WriteLine(this.invWeapon[i].wpn_damageDie);
                                streamWriter.WriteLine(this.invWeapon[i].wpn_damModifier);
                                streamWriter.WriteLine(this.invWeapon[i].wpn_hitModifier);
                                streamWriter.WriteLine(this.invWeapon[i].wpn_numberDie);
                                streamWriter.WriteLine(this.invWeapon[i].wpn_range);
                                streamWriter.WriteLine(this.invArmour[i].arm_alive);
                                streamWriter.WriteLine(this.invArmour[i].arm_known);
                                streamWriter.WriteLine(this.invArmour[i].arm_name);
                                streamWriter.WriteLine(this.invArmour[i].arm_type);
                                streamWriter.WriteLine(this.invArmour[i].arm_equiped);
                                streamWriter.WriteLine(this.invArmour[i].arm_basemod);
                                streamWriter.WriteLine(this.invArmour[i].arm_cursed);
                                streamWriter.WriteLine(this.invArmour[i].arm_modifier);
                                // The ring block writes rng_worn twice, once third and once last.
                                // This gives nine lines per inventory ring, and the map and world
                                // ring blocks below follow the same layout.
                                streamWriter.WriteLine(this.invRing[i].rng_cursed);
                                streamWriter.WriteLine(this.invRing[i].rng_alive);
                                streamWriter.WriteLine(this.invRing[i].rng_worn);
                                streamWriter.WriteLine(this.invRing[i].rng_type);
                                streamWriter.WriteLine(this.invRing[i].rng_name);
                                streamWriter.WriteLine(this.invRing[i].rng_description);
                                streamWriter.WriteLine(this.invRing[i].rng_known);
                                streamWriter.WriteLine(this.invRing[i].rng_special);
                                streamWriter.WriteLine(this.invRing[i].rng_worn);
                                // Wand entries also carry their animation interval, timer and
                                // frame values, which are written after the descriptive fields.
                                streamWriter.WriteLine(this.invWand[i].wnd_charges);
                                streamWriter.WriteLine(this.invWand[i].wnd_alive);
                                streamWriter.WriteLine(this.invWand[i].wnd_type);
                                streamWriter.WriteLine(this.invWand[i].wnd_description);
                                streamWriter.WriteLine(this.invWand[i].wnd_known);
                                streamWriter.WriteLine(this.invWand[i].wnd_name);
                                streamWriter.WriteLine(this.invWand[i].wnd_interval.ToString(CultureInfo.InvariantCulture));
                                streamWriter.WriteLine(this.invWand[i].wnd_timer.ToString(CultureInfo.InvariantCulture));
                                streamWriter.WriteLine(this.invWand[i].wnd_frameCount);
                                streamWriter.WriteLine(this.invWand[i].wnd_currentframe);
                            }
                            // The ticker array is written from its last index down to index 0. For
                            // example, a length of 3 writes sTicker[2], then [1], then [0]. A
                            // reader must reverse the order again to rebuild the array as it was.
                            for (int i = this.sTicker.Length - 1; i >= 0; i--)
                            {
                                streamWriter.WriteLine(this.sTicker[i]);
                            }
                            // These are the full stats of the hero's equipped weapon and armour,
                            // on top of the names written near the top of the file.
                            streamWriter.WriteLine(this.ourHero.obj_Weapon.wpn_damageDie);
                            streamWriter.WriteLine(this.ourHero.obj_Weapon.wpn_numberDie);
                            streamWriter.WriteLine(this.ourHero.obj_Weapon.wpn_cursed);
                            streamWriter.WriteLine(this.ourHero.obj_Weapon.wpn_damModifier);
                            streamWriter.WriteLine(this.ourHero.obj_Weapon.wpn_hitModifier);
                            streamWriter.WriteLine(this.ourHero.obj_Weapon.wpn_known);
                            streamWriter.WriteLine(this.ourHero.obj_Weapon.wpn_name);
                            streamWriter.WriteLine(this.ourHero.obj_Weapon.wpn_type);
                            streamWriter.WriteLine(this.ourHero.obj_Weapon.wpn_ammo);
                            streamWriter.WriteLine(this.ourHero.obj_Weapon.wpn_ammoName);
                            streamWriter.WriteLine(this.ourHero.obj_Weapon.wpn_range);
                            streamWriter.WriteLine(this.ourHero.obj_Armour.arm_basemod);
                            streamWriter.WriteLine(this.ourHero.obj_Armour.arm_cursed);
                            streamWriter.WriteLine(this.ourHero.obj_Armour.arm_modifier);
                            streamWriter.WriteLine(this.ourHero.obj_Armour.arm_known);
                            streamWriter.WriteLine(this.ourHero.obj_Armour.arm_name);
                            streamWriter.WriteLine(this.ourHero.obj_Armour.arm_type);
                            // The hero's start position is stored after the equipped gear, X then
                            // Y, with the invariant culture.
                            streamWriter.WriteLine(this.ourHero.obj_start.X.ToString(CultureInfo.InvariantCulture));
                            streamWriter.WriteLine(this.ourHero.obj_start.Y.ToString(CultureInfo.InvariantCulture));
                            // The moves counter is written here as well as near the top, so it
                            // appears twice in the file and the reader must consume both lines.
                            streamWriter.WriteLine(this.moves);
                            // These turn counters, the identify flag and the grab direction finish
                            // the block of single values before the per-slot world data.
                            streamWriter.WriteLine(this.monsterRevealTurns);
                            streamWriter.WriteLine(this.magicDetectTurns);
                            streamWriter.WriteLine(Deeper.identify);
                            streamWriter.WriteLine(this.grabDirection);
                            // maxItemByType bounds monsters and every map array written in this
                            // loop: potions, scrolls, rings, wands, weapons, armour, projectiles
                            // and chests. Each of these arrays must hold at least that many
                            // entries, or the write stops with an exception that the inner catch
                            // reports. As with the inventory loop, one pass writes one entry of
                            // each array in turn.
                            for (int i = 0; i < this.maxItemByType; i++)
                            {
                                // Each monster writes its position, health, level, timers,
                                // animation frame, facing, status flags and a copy of its weapon
                                // and armour. This lets a monster resume mid-animation and
                                // mid-effect after loading.
                                streamWriter.WriteLine(this.monsters[i].obj_alive);
                                streamWriter.WriteLine(this.monsters[i].obj_position.X.ToString(CultureInfo.InvariantCulture));
                                streamWriter.WriteLine(this.monsters[i].obj_position.Y.ToString(CultureInfo.InvariantCulture));
                                streamWriter.WriteLine(this.monsters[i].obj_name);
                                streamWriter.WriteLine(this.monsters[i].obj_maxhealth);
                                streamWriter.WriteLine(this.monsters[i].obj_awake);
                                streamWriter.WriteLine(this.monsters[i].obj_flyer);
                                streamWriter.WriteLine(this.monsters[i].obj_friendsoflava);
                                streamWriter.WriteLine(this.monsters[i].obj_swimmer);
                                streamWriter.WriteLine(this.monsters[i].obj_blind);
                                streamWriter.WriteLine(this.monsters[i].obj_confused);
                                streamWriter.WriteLine(this.monsters[i].obj_currentframe);
                                streamWriter.WriteLine(this.monsters[i].obj_effected);
                                streamWriter.WriteLine(this.monsters[i].obj_experience);
                                streamWriter.WriteLine(this.monsters[i].obj_frameCount);
                                streamWriter.WriteLine(this.monsters[i].obj_frozen);
                                streamWriter.WriteLine(this.monsters[i].obj_health);
                                streamWriter.WriteLine(this.monsters[i].obj_interval.ToString(CultureInfo.InvariantCulture));
                                streamWriter.WriteLine(this.monsters[i].obj_level);
                                streamWriter.WriteLine(this.monsters[i].obj_move);
                                streamWriter.WriteLine(this.monsters[i].obj_onfire);
                                streamWriter.WriteLine(this.monsters[i].obj_stoned);
                                streamWriter.WriteLine(this.monsters[i].obj_entangled);
                                streamWriter.WriteLine(this.monsters[i].obj_poisoned);
                                streamWriter.WriteLine(this.monsters[i].obj_special);
                                streamWriter.WriteLine(this.monsters[i].obj_specialCounter);
                                streamWriter.WriteLine(this.monsters[i].obj_strength);
                                streamWriter.WriteLine(this.monsters[i].obj_timer.ToString(CultureInfo.InvariantCulture));
                                streamWriter.WriteLine(this.monsters[i].obj_type);
                                streamWriter.WriteLine(this.monsters[i].obj_doWeFlip);
                                streamWriter.WriteLine(this.monsters[i].obj_facingLeft);
                                // The monster weapon adds wpn_interval and wpn_frameCount after
                                // range, which the hero's equipped-weapon block does not write.
                                streamWriter.WriteLine(this.monsters[i].obj_Weapon.wpn_damageDie);
                                streamWriter.WriteLine(this.monsters[i].obj_Weapon.wpn_numberDie);
                                streamWriter.WriteLine(this.monsters[i].obj_Weapon.wpn_cursed);
                                streamWriter.WriteLine(this.monsters[i].obj_Weapon.wpn_damModifier);
                                streamWriter.WriteLine(this.monsters[i].obj_Weapon.wpn_hitModifier);
                                streamWriter.WriteLine(this.monsters[i].obj_Weapon.wpn_known);
                                streamWriter.WriteLine(this.monsters[i].obj_Weapon.wpn_name);
                                streamWriter.WriteLine(this.monsters[i].obj_Weapon.wpn_type);
                                streamWriter.WriteLine(this.monsters[i].obj_Weapon.wpn_ammo);
                                streamWriter.WriteLine(this.monsters[i].obj_Weapon.wpn_ammoName);
                                streamWriter.WriteLine(this.monsters[i].obj_Weapon.wpn_range);
                                streamWriter.WriteLine(this.monsters[i].obj_Weapon.wpn_interval.ToString(CultureInfo.InvariantCulture));
                                streamWriter.WriteLine(this.monsters[i].obj_Weapon.wpn_frameCount);
                                streamWriter.WriteLine(this.monsters[i].obj_Armour.arm_basemod);
                                streamWriter.WriteLine(this.monsters[i].obj_Armour.arm_cursed);
                                streamWriter.WriteLine(this.monsters[i].obj_Armour.arm_modifier);
                                streamWriter.WriteLine(this.monsters[i].obj_Armour.arm_known);
                                streamWriter.WriteLine(this.monsters[i].obj_Armour.arm_name);
                                streamWriter.WriteLine(this.monsters[i].obj_Armour.arm_type);
                                // Map items begin with quantity or flags followed by a position.
                                // Unlike inventory entries, they record where on the map they lie.
                                streamWriter.WriteLine(this.mapPotion[i].ptn_quantity);
                                streamWriter.WriteLine(this.mapPotion[i].ptn_position.X.ToString(CultureInfo.InvariantCulture));
                                streamWriter.WriteLine(this.mapPotion[i].ptn_position.Y.ToString(CultureInfo.InvariantCulture));
                                streamWriter.WriteLine(this.mapPotion[i].ptn_alive);
                                streamWriter.WriteLine(this.mapPotion[i].ptn_known);
                                streamWriter.WriteLine(this.mapPotion[i].ptn_color);
                                streamWriter.WriteLine(this.mapPotion[i].ptn_description);
                                streamWriter.WriteLine(this.mapPotion[i].ptn_name);
                                streamWriter.WriteLine(this.mapPotion[i].ptn_type);
                                streamWriter.WriteLine(this.mapScroll[i].scr_quantity);
                                streamWriter.WriteLine(this.mapScroll[i].scr_position.X.ToString(CultureInfo.InvariantCulture));
                                streamWriter.WriteLine(this.mapScroll[i].scr_position.Y.ToString(CultureInfo.InvariantCulture));
                                streamWriter.WriteLine(this.mapScroll[i].scr_alive);
                                streamWriter.WriteLine(this.mapScroll[i].scr_known);
                                streamWriter.WriteLine(this.mapScroll[i].scr_description);
                                streamWriter.WriteLine(this.mapScroll[i].scr_name);
                                streamWriter.WriteLine(this.mapScroll[i].scr_type);
                                streamWriter.WriteLine(this.mapRing[i].rng_position.X.ToString(CultureInfo.InvariantCulture));
                                streamWriter.WriteLine(this.mapRing[i].rng_position.Y.ToString(CultureInfo.InvariantCulture));
                                streamWriter.WriteLine(this.mapRing[i].rng_cursed);
                                streamWriter.WriteLine(this.mapRing[i].rng_alive);
                                streamWriter.WriteLine(this.mapRing[i].rng_worn);
                                streamWriter.WriteLine(this.mapRing[i].rng_type);
                                streamWriter.WriteLine(this.mapRing[i].rng_name);
                                streamWriter.WriteLine(this.mapRing[i].rng_description);
                                streamWriter.WriteLine(this.mapRing[i].rng_known);
                                streamWriter.WriteLine(this.mapRing[i].rng_special);
                                streamWriter.WriteLine(this.mapRing[i].rng_worn);
                                streamWriter.WriteLine(this.mapWand[i].wnd_alive);
                                streamWriter.WriteLine(this.mapWand[i].wnd_position.X.ToString(CultureInfo.InvariantCulture));
                                streamWriter.WriteLine(this.mapWand[i].wnd_position.Y.ToString(CultureInfo.InvariantCulture));
                                streamWriter.WriteLine(this.mapWand[i].wnd_charges);
                                streamWriter.WriteLine(this.mapWand[i].wnd_type);
                                streamWriter.WriteLine(this.mapWand[i].wnd_description);
                                streamWriter.WriteLine(this.mapWand[i].wnd_known);
                                streamWriter.WriteLine(this.mapWand[i].wnd_name);
                                streamWriter.WriteLine(this.mapWand[i].wnd_interval.ToString(CultureInfo.InvariantCulture));
                                streamWriter.WriteLine(this.mapWand[i].wnd_timer.ToString(CultureInfo.InvariantCulture));
                                streamWriter.WriteLine(this.mapWand[i].wnd_frameCount);
                                streamWriter.WriteLine(this.mapWand[i].wnd_currentframe);
                                streamWriter.WriteLine(this.mapWeapon[i].wpn_alive);
                                streamWriter.WriteLine(this.mapWeapon[i].wpn_position.X.ToString(CultureInfo.InvariantCulture));
                                streamWriter.WriteLine(this.mapWeapon[i].wpn_position.Y.ToString(CultureInfo.InvariantCulture));
                                streamWriter.WriteLine(this.mapWeapon[i].wpn_known);
                                streamWriter.WriteLine(this.mapWeapon[i].wpn_name);
                                streamWriter.WriteLine(this.mapWeapon[i].wpn_type);
                                streamWriter.WriteLine(this.mapWeapon[i].wpn_equiped);
                                streamWriter.WriteLine(this.mapWeapon[i].wpn_ammo);
                                streamWriter.WriteLine(this.mapWeapon[i].wpn_ammoName);
                                streamWriter.WriteLine(this.mapWeapon[i].wpn_cursed);
                                streamWriter.WriteLine(this.mapWeapon[i].wpn_damageDie);
                                streamWriter.WriteLine(this.mapWeapon[i].wpn_damModifier);
                                streamWriter.WriteLine(this.mapWeapon[i].wpn_hitModifier);
                                streamWriter.WriteLine(this.mapWeapon[i].wpn_numberDie);
                                streamWriter.WriteLine(this.mapWeapon[i].wpn_range);
                                streamWriter.WriteLine(this.mapArmour[i].arm_alive);
                                streamWriter.WriteLine(this.mapArmour[i].arm_position.X.ToString(CultureInfo.InvariantCulture));
                                streamWriter.WriteLine(this.mapArmour[i].arm_position.Y.ToString(CultureInfo.InvariantCulture));
                                streamWriter.WriteLine(this.mapArmour[i].arm_known);
                                streamWriter.WriteLine(this.mapArmour[i].arm_name);
                                streamWriter.WriteLine(this.mapArmour[i].arm_type);
                                streamWriter.WriteLine(this.mapArmour[i].arm_equiped);
                                streamWriter.WriteLine(this.mapArmour[i].arm_basemod);
                                streamWriter.WriteLine(this.mapArmour[i].arm_cursed);
                                streamWriter.WriteLine(this.mapArmour[i].arm_modifier);
                                // Projectiles keep their direction, distance travelled, range,
                                // dice and animation timing, so a shot in flight can continue
                                // after a reload.
                                streamWriter.WriteLine(this.mapProjectile[i].prj_position.X.ToString(CultureInfo.InvariantCulture));
                                streamWriter.WriteLine(this.mapProjectile[i].prj_position.Y.ToString(CultureInfo.InvariantCulture));
                                streamWriter.WriteLine(this.mapProjectile[i].prj_alive);
                                streamWriter.WriteLine(this.mapProjectile[i].prj_name);
                                streamWriter.WriteLine(this.mapProjectile[i].prj_currentframe);
                                streamWriter.WriteLine(this.mapProjectile[i].prj_dieNum);
                                streamWriter.WriteLine(this.mapProjectile[i].prj_dieSides);
                                streamWriter.WriteLine(this.mapProjectile[i].prj_direction);
                                streamWriter.WriteLine(this.mapProjectile[i].prj_distance);
                                streamWriter.WriteLine(this.mapProjectile[i].prj_frameCount);
                                streamWriter.WriteLine(this.mapProjectile[i].prj_interval.ToString(CultureInfo.InvariantCulture));
                                streamWriter.WriteLine(this.mapProjectile[i].prj_range);
                                streamWriter.WriteLine(this.mapProjectile[i].prj_timer.ToString(CultureInfo.InvariantCulture));
                                // Chests store only their alive, open and trapped flags and their
                                // position, X then Y.
                                streamWriter.WriteLine(this.mapChest[i].chest_alive);
                                streamWriter.WriteLine(this.mapChest[i].chest_open);
                                streamWriter.WriteLine(this.mapChest[i].chest_trapped);
                                streamWriter.WriteLine(this.mapChest[i].chest_position.X.ToString(CultureInfo.InvariantCulture));
                                streamWriter.WriteLine(this.mapChest[i].chest_position.Y.ToString(CultureInfo.InvariantCulture));
                            }
                            // The world tables for potions, scrolls, rings and wands are each
                            // bounded by their own maximum type count. These tables have the same
                            // layout as the matching map entries, except that the world wand block
                            // writes only eight fields and omits the timing and frame values.
                            for (int i = 0; i < this.maxPotionTypesinWorld; i++)
                            {
                                streamWriter.WriteLine(this.gamePotion[i].ptn_quantity);
                                streamWriter.WriteLine(this.gamePotion[i].ptn_position.X.ToString(CultureInfo.InvariantCulture));
                                streamWriter.WriteLine(this.gamePotion[i].ptn_position.Y.ToString(CultureInfo.InvariantCulture));
                                streamWriter.WriteLine(this.gamePotion[i].ptn_alive);
                                streamWriter.WriteLine(this.gamePotion[i].ptn_known);
                                streamWriter.WriteLine(this.gamePotion[i].ptn_color);
                                streamWriter.WriteLine(this.gamePotion[i].ptn_description);
                                streamWriter.WriteLine(this.gamePotion[i].ptn_name);
                                streamWriter.WriteLine(this.gamePotion[i].ptn_type);
                            }
                            for (int i = 0; i < this.maxScrollTypesinWorld; i++)
                            {
                                streamWriter.WriteLine(this.gameScroll[i].scr_quantity);
                                streamWriter.WriteLine(this.gameScroll[i].scr_position.X.ToString(CultureInfo.InvariantCulture));
                                streamWriter.WriteLine(this.gameScroll[i].scr_position.Y.ToString(CultureInfo.InvariantCulture));
                                streamWriter.WriteLine(this.gameScroll[i].scr_alive);
                                streamWriter.WriteLine(this.gameScroll[i].scr_known);
                                streamWriter.WriteLine(this.gameScroll[i].scr_description);
                                streamWriter.WriteLine(this.gameScroll[i].scr_name);
                                streamWriter.WriteLine(this.gameScroll[i].scr_type);
                            }
                            for (int i = 0; i < this.maxRingTypesinWorld; i++)
                            {
                                streamWriter.WriteLine(this.gameRing[i].rng_position.X.ToString(CultureInfo.InvariantCulture));
                                streamWriter.WriteLine(this.gameRing[i].rng_position.Y.ToString(CultureInfo.InvariantCulture));
                                streamWriter.WriteLine(this.gameRing[i].rng_cursed);
                                streamWriter.WriteLine(this.gameRing[i].rng_alive);
                                streamWriter.WriteLine(this.gameRing[i].rng_worn);
                                streamWriter.WriteLine(this.gameRing[i].rng_type);
                                streamWriter.WriteLine(this.gameRing[i].rng_name);
                                streamWriter.WriteLine(this.gameRing[i].rng_description);
                                streamWriter.WriteLine(this.gameRing[i].rng_known);
                                streamWriter.WriteLine(this.gameRing[i].rng_special);
                                streamWriter.WriteLine(this.gameRing[i].rng_worn);
                            }
                            for (int i = 0; i < this.maxWandTypesinWorld; i++)
                            {
                                streamWriter.WriteLine(this.gameWand[i].wnd_alive);
                                streamWriter.WriteLine(this.gameWand[i].wnd_position.X.ToString(CultureInfo.InvariantCulture));
                                streamWriter.WriteLine(this.gameWand[i].wnd_position.Y.ToString(CultureInfo.InvariantCulture));
                                streamWriter.WriteLine(this.gameWand[i].wnd_charges);
                                streamWriter.WriteLine(this.gameWand[i].wnd_type);
                                streamWriter.WriteLine(this.gameWand[i].wnd_description);
                                streamWriter.WriteLine(this.gameWand[i].wnd_known);
                                streamWriter.WriteLine(this.gameWand[i].wnd_name);
                            }
                            // The nine room visibility flags are a fixed count, so mapRoomVisible
                            // must have at least nine entries.
                            for (int i = 0; i < 9; i++)
                            {
                                streamWriter.WriteLine(this.mapRoomVisible[i]);
                            }
                            // The map is written column by column, with x outer and y inner, and
                            // two lines per cell: the game grid value, then the fog value. For
                            // example, cell (0,0) writes two lines, then cell (0,1) writes two. A
                            // map of width W and height H adds 2·W·H lines in total.
                            for (int x = 0; x < this.mapWidth; x++)
                            {
                                for (int y = 0; y < this.mapHeight; y++)
                                {
                                    streamWriter.WriteLine(this.gameGrid[x, y]);
                                    streamWriter.WriteLine(this.FOWGrid[x, y]);
                                }
                            }
                            // The kill list is bounded by maxExpandedMonstersinWorld, with one
                            // line per entry.
                            for (int i = 0; i < maxExpandedMonstersinWorld; i++)
                            {
                                streamWriter.WriteLine(this.killThem[i]);
                            }
                            // The minimap visibility flag is the last line of a complete save.
                            streamWriter.WriteLine(this.miniMapVisable);
                        }
                        catch
                        {
                            // A write exception lands here. Lines written before the failure stay
                            // in the file, the message is shown, and the steps after the using
                            // block still run, so the state still changes to 1.
                            this.UpdateSliderMessage(gameTime, "Error Saving File", "Storage or File not", "ready.", Microsoft.Xna.Framework.Color.Red, 1f, false);
                        }
                        finally
                        {
                            // Close runs whether or not writing succeeded. It flushes buffered
                            // lines to the stream and closes the file before the using block
                            // disposes the writer.
                            streamWriter.Close();
                        }
                    }
                    // The container is disposed only after the writer and its stream have been
                    // closed by the using block above.
                    storageContainer.Dispose();
                    // After writing, with or without an error, these lines reset buildMap to 0 and
                    // set menuLine and gameState to 1.
                    this.buildMap = 0;
                    Deeper.menuLine = 1;
                    Deeper.gameState = 1;
                }
                else
                {
                    // This branch runs only when the device is missing or disconnected. No
                    // container is opened and no file is touched.
                    this.UpdateSliderMessage(gameTime, "Save Failed!", "Storage Device", "not ready.", Microsoft.Xna.Framework.Color.Red, 1f, false);
                    Deeper.gameState = 3;
                }
            }
            catch
            {
                // This catch handles failures in opening the container, deleting the old file or
                // creating the new one. It shows the same message and sets the same state 3 as the
                // missing-device branch.
                this.UpdateSliderMessage(gameTime, "Save Failed!", "Storage Device", "not ready.", Microsoft.Xna.Framework.Color.Red, 1f, false);
                Deeper.gameState = 3;
            }
        }
	}
}
