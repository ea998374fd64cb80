/*
 * Restores game data from XNA storage into static members of Deeper: user options, the ten-entry
 * high-score table, a complete saved game from one numbered slot, and the short headers shown for
 * slots 1 to 4. Each method opens a StorageContainer synchronously by waiting on the
 * BeginOpenContainer handle. It then reads a text file holding one value per line and parses each
 * line with int, bool or float Parse, so the order of the reads is the file format. High scores
 * and slot headers fall back to files under Content when the container has none. Failures are
 * reported through Deeper.UpdateSliderMessage, and after LoadtheGame succeeds its slot is
 * rewritten as an 11-line "Open Slot" header that LoadTheHeaders then displays.
 */
#region Using Statements
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Input;
using System.IO;
using Microsoft.Xna.Framework.Storage;
using TaldaBex.HUD;
using System.Globalization;
using Microsoft.Xna.Framework.Media;
#endregion

namespace TaldaBex
{
    /// <summary>
    /// Has only static methods and no fields, and every method returns void, so callers read each
    /// outcome from the static members of Deeper.
    /// </summary>
    public class LoadState
    {
        /// <summary>
        /// Reads the options file from the "Denizen Player" container and applies it: fills
        /// Deeper.option field by field, derives opt_Hits and opt_Strength from the difficulty,
        /// loads the HUD skin, sets music volume and reloads the hero sprite. The skin, volume and
        /// sprite steps run whenever the container opened, even with no options file, and then they
        /// use whatever Deeper.option already held.
        /// </summary>
        static public void LoadOptions(StorageDevice device)
        {
            // The outer catch turns any failure in opening the container, loading the skin or
            // loading the sprite into the same "Load Failed!" message used when no device is
            // present.
            try
            {
                // Needs both a connected device and a signed-in gamer for
                // Deeper.controllingPlayer; if either is missing nothing is read and the else
                // branch reports failure.
                if ((device != null && device.IsConnected)
                    && Gamer.SignedInGamers[Deeper.controllingPlayer] != null)
                {
                    // The asynchronous open is made blocking: the thread waits on the handle until
                    // the container is ready, then EndOpenContainer hands it back.
                    IAsyncResult result = device.BeginOpenContainer("Denizen Player", null, null);
                    result.AsyncWaitHandle.WaitOne();
                    StorageContainer container = device.EndOpenContainer(result);
                    // The wait handle is closed once the container has been obtained; the
                    // container itself stays open until Dispose.
                    result.AsyncWaitHandle.Close();

                    // string.Format with no arguments returns the literal unchanged, so the name
                    // used is exactly this text.
                    string filename = string.Format(@"..//BK_UserOPTS.DAT");
                    //load options
                    if (container.FileExists(filename))
                    {
                        // Counts the lines read so far and picks which option the current line
                        // fills; the first line read is number 1.
                        int tempCounter = 0;
                        // The stream is passed to the StreamReader, which disposes it when the
                        // using block ends.
                        Stream stream = container.OpenFile(filename, FileMode.Open);
                        using (StreamReader reader = new StreamReader(stream))
                        {
                            // Covers parse failures. With fewer than seven lines the first missing
                            // line comes back as null: cases 1, 2 and 4 store that null quietly,
                            // but cases 3, 5, 6 and 7 make Parse throw and the error message is
                            // shown. Options read before the failure keep their new values.
                            try
                            {
                                bool eofile = false;

                                // The pass that reads null still increments the counter and runs
                                // the switch, and the loop ends after it. Example: a seven-line
                                // file fills cases 1 to 7, the eighth read returns null with the
                                // counter at 8, no case matches and the loop stops. Lines past the
                                // seventh are read and ignored.
                                while (eofile == false)
                                {
                                    string line = reader.ReadLine();

                                    if (line == null)
                                    {
                                        eofile = true;
                                    }

                                    tempCounter++;

                                    switch (tempCounter)
                                    {
                                        // An empty file returns null on the first read, so
                                        // opt_dificulty becomes null and the loop ends at once;
                                        // the difficulty switch below then matches no case.
                                        case 1:
                                            //skill level
                                            Deeper.option.opt_dificulty = line;
                                            break;
                                        case 2:
                                            //character name
                                            Deeper.option.opt_heroName = line;
                                            break;
                                        case 3:
                                            //tracker
                                            Deeper.option.opt_showEnemyHealth = bool.Parse(line);
                                            break;
                                        case 4:
                                            //skin
                                            Deeper.option.opt_skin = line;
                                            break;
                                        case 5:
                                            //sound volume
                                            Deeper.option.opt_soundVolume = float.Parse(line, CultureInfo.InvariantCulture);
                                            break;
                                        case 6:
                                            //music volume
                                            Deeper.option.opt_musicVolume = float.Parse(line, CultureInfo.InvariantCulture);
                                            break;
                                        case 7:
                                            //training mode
                                            Deeper.option.opt_trainingMode = bool.Parse(line);
                                            break;
                                    }
                                }
                            }
                            catch
                            {
                                Deeper.UpdateSliderMessage(Deeper.gameTime, "Error Loading File", "Storage or File not", "ready.", Color.Red, 1.0f, false);
                            }
                            // Runs whether or not the catch fired, and disposes the container
                            // before the reader is disposed at the end of the using block.
                            container.Dispose();
                        }
                    }
                    else
                    {
                        // With no options file the container is only released, and Deeper.option
                        // keeps its current values for every step below.
                        container.Dispose();
                    }

                    //switch through the dificulty options, set hits and strength
                    switch (Deeper.option.opt_dificulty)
                    {
                        // Difficulty sets starting hits and strength: Easy gives 25 and 15, Normal
                        // 18 and 14, Hard 15 and 12. Matching is exact and case-sensitive, so any
                        // other string, or null, leaves opt_Hits and opt_Strength unchanged.
                        case "Easy":
                            Deeper.option.opt_Hits = 25;
                            Deeper.option.opt_Strength = 15;
                            break;
                        case "Normal":
                            Deeper.option.opt_Hits = 18;
                            Deeper.option.opt_Strength = 14;
                            break;
                        case "Hard":
                            Deeper.option.opt_Hits = 15;
                            Deeper.option.opt_Strength = 12;
                            break;
                    }

                    //set the background for the header
                    Deeper.currentBG = Deeper.option.opt_skin;
                    // The skin name is copied into Deeper.currentBG, and the HUD content is loaded
                    // under that name with "SS_" in front: a skin "X" loads "SS_X".
                    HUD_Skin.LoadContent("SS_" + Deeper.currentBG);
                    // Music plays at half the stored music volume, so a stored 0.8 sets
                    // MediaPlayer.Volume to 0.4. opt_soundVolume is stored but not applied here.
                    MediaPlayer.Volume = Deeper.option.opt_musicVolume*0.5f;

                    // The hero sprite is reloaded on every successful container open, whether or
                    // not an options file existed.
                    Deeper.ourHero.obj_sprite = Deeper.content.Load<Texture2D>("hero\\hero");
                }
                else
                {
                    // Reached when the device is null or disconnected, or when no gamer is signed
                    // in for the controlling player; all three cases show the same text.
                    Deeper.UpdateSliderMessage(Deeper.gameTime, "Load Failed!", "Storage Device", "not present.", Color.Red, 1.0f, false);
                }
            }
            catch
            {
                Deeper.UpdateSliderMessage(Deeper.gameTime, "Load Failed!", "Storage Device", "not present.", Color.Red, 1.0f, false);
            }
        }

        /// <summary>
        /// Fills the ten entries of Deeper.highScore with three lines each, in the order death
        /// note, level, gold, so a full table is 30 lines. The copy in the "Denizen Generic"
        /// container wins when it exists; otherwise the defaults under Content/Options are read.
        /// Only the first 30 lines are read, and any further lines are ignored.
        /// </summary>
        static public void LoadHighScores(StorageDevice deviceStatic)
        {
            try
            {
                // Same preconditions as LoadOptions: a connected device plus a signed-in gamer for
                // the controlling player.
                if ((deviceStatic != null && deviceStatic.IsConnected)
                    && Gamer.SignedInGamers[Deeper.controllingPlayer] != null)
                {
                    // High scores come from the "Denizen Generic" container, while options and
                    // saves use "Denizen Player".
                    IAsyncResult result = deviceStatic.BeginOpenContainer("Denizen Generic", null, null);
                    result.AsyncWaitHandle.WaitOne();
                    StorageContainer container = deviceStatic.EndOpenContainer(result);
                    result.AsyncWaitHandle.Close();

                    string filename = string.Format(@"..//BK_HighScores.DAT");
                    //load high scores
                    if (container.FileExists(filename))
                    {
                        Stream stream = container.OpenFile(filename, FileMode.Open);
                        using (StreamReader reader = new StreamReader(stream))
                        {
                            // A short or malformed file stops at the first failing int.Parse.
                            // Entries already filled keep their new values, later entries keep
                            // their old ones, and the error message is shown. A missing note line
                            // is stored as null without error, but the level line after it then
                            // throws.
                            try
                            {
                                for (int loadCounter = 0; loadCounter < 10; loadCounter++)
                                {
                                    string line = reader.ReadLine();
                                    Deeper.highScore[loadCounter].deathNote = line;
                                    line = reader.ReadLine();
                                    Deeper.highScore[loadCounter].deathLevel = int.Parse(line);
                                    line = reader.ReadLine();
                                    Deeper.highScore[loadCounter].deathGold = int.Parse(line);
                                }
                            }
                            catch
                            {
                                Deeper.UpdateSliderMessage(Deeper.gameTime, "Error Loading File", "Storage or File not", "ready.", Color.Red, 1.0f, false);
                            }
                        }
                        // After the container copy has been read the method returns, so the
                        // defaults below are never used, even when that read failed part-way.
                        container.Dispose();
                        return;
                    }

                    // No saved table exists: the container is released and the bundled default
                    // table is read from a path relative to the working directory.
                    container.Dispose();
                    string filename2 = string.Format(@"Content/Options/BK_HighScores.DAT");
                    //load default high scores
                    using (StreamReader reader = new StreamReader(filename2))
                    {
                        // This read has no catch of its own. A missing default file or a bad line
                        // is caught by the outer handler and shown as "Load Failed!", and entries
                        // before the failure have already been overwritten.
                        for (int loadCounter = 0; loadCounter < 10; loadCounter++)
                        {
                            string line = reader.ReadLine();
                            Deeper.highScore[loadCounter].deathNote = line;
                            line = reader.ReadLine();
                            Deeper.highScore[loadCounter].deathLevel = int.Parse(line);
                            line = reader.ReadLine();
                            Deeper.highScore[loadCounter].deathGold = int.Parse(line);
                        }
                    }
                }
                else
                {
                    // Same condition as the matching branch in LoadOptions, but the message ends
                    // "not ready." rather than "not present.".
                    Deeper.UpdateSliderMessage(Deeper.gameTime, "Load Failed!", "Storage Device", "not ready.", Color.Red, 1.0f, false);
                }
            }
            catch
            {
                Deeper.UpdateSliderMessage(Deeper.gameTime, "Load Failed!", "Storage Device", "not ready.", Color.Red, 1.0f, false);
            }
        }

        /// <summary>
        /// Restores a whole game from BK_Save&lt;saveSlot&gt;.DAT. It reads in order the hero stats
        /// and status flags, the message list, the inventory, the ticker, the equipped gear, the
        /// monsters and map items, the item-type tables, room visibility, the tile and fog grids,
        /// and the tutorial flags. Every read must line up with the file layout; one missing or
        /// shifted line makes a later Parse or asset load throw. On success the slot is overwritten
        /// with an empty-slot header, a theme is chosen and gameState becomes 4; on a read failure
        /// gameState becomes 1 and the slot file is left as it was.
        /// </summary>
        static public void LoadtheGame(GameTime gameTime, int saveSlot)
        {
            try
            {
                // Only the device is checked here. No signed-in gamer is required, and the device
                // comes from Deeper.device instead of a parameter.
                if (Deeper.device != null && Deeper.device.IsConnected)
                {
                    IAsyncResult result = Deeper.device.BeginOpenContainer("Denizen Player", null, null);
                    result.AsyncWaitHandle.WaitOne();
                    StorageContainer container = Deeper.device.EndOpenContainer(result);
                    result.AsyncWaitHandle.Close();

                    // The slot number is appended as is, so saveSlot 3 gives BK_Save3.DAT;
                    // LoadTheHeaders builds the same names for slots 1 to 4.
                    string filename = string.Format(@"..//BK_Save" + saveSlot + ".DAT");
                    Stream stream = container.OpenFile(filename, FileMode.Open);
                    // If FileExists reports false, both the read and the rewrite are skipped, but
                    // control still reaches the theme switch and gameState 4 below with the
                    // current Deeper values.
                    if (container.FileExists(filename))
                    {
                        using (StreamReader reader = new StreamReader(stream))
                        {
                            // The first eleven lines form the slot header that LoadTheHeaders also
                            // reads, so both methods depend on that order.
                            try
                            {
                                // The hero name is the whole line, so it may contain spaces but
                                // not a line break.
                                Deeper.ourHero.obj_name = reader.ReadLine();
                                Deeper.heroGold = int.Parse(reader.ReadLine());
                                Deeper.level = int.Parse(reader.ReadLine());
                                Deeper.heroLevel = int.Parse(reader.ReadLine());
                                // The fifth header line is read and discarded here, while
                                // LoadTheHeaders parses it into loadgamenatare. Removing this read
                                // would shift every later field by one line.
                                reader.ReadLine();
                                // Only the names of the equipped weapon and armour come from the
                                // header. Their full stats are read in the gameWeapons and
                                // gameArmours blocks below, and each name is read again there.
                                Deeper.ourHero.obj_Weapon.wpn_name = reader.ReadLine();
                                Deeper.ourHero.obj_Armour.arm_name = reader.ReadLine();
                                Deeper.ourHero.obj_strength = int.Parse(reader.ReadLine());
                                Deeper.maxStrength = int.Parse(reader.ReadLine());
                                Deeper.ourHero.obj_health = int.Parse(reader.ReadLine());
                                Deeper.maxHitPoints = int.Parse(reader.ReadLine());
                                // moves is also read in the game utilities block, and that later
                                // value is the one left in Deeper.moves.
                                Deeper.moves = int.Parse(reader.ReadLine());
                                Deeper.curMoves = int.Parse(reader.ReadLine());
                                Deeper.cheater = bool.Parse(reader.ReadLine());
                                // This asset load reads no line from the file, so it sits between
                                // reads without shifting the layout.
                                Deeper.ourHero.obj_sprite = Deeper.content.Load<Texture2D>("hero\\hero");
                                // Positions are stored one coordinate per line, X before Y, and
                                // parsed as integers.
                                Deeper.exitGrid.X = int.Parse(reader.ReadLine());
                                Deeper.exitGrid.Y = int.Parse(reader.ReadLine());
                                // themeStyle is kept as text and turned into a theme object only
                                // at the end of the method, after the whole file has been read.
                                Deeper.themeStyle = reader.ReadLine();
                                Deeper.lastLevelUp = int.Parse(reader.ReadLine());
                                Deeper.nextLevelUp = int.Parse(reader.ReadLine());
                                Deeper.ourHero.obj_position.X = int.Parse(reader.ReadLine());
                                Deeper.ourHero.obj_position.Y = int.Parse(reader.ReadLine());
                                Deeper.ourHero.obj_experience = int.Parse(reader.ReadLine());
                                Deeper.ourHero.obj_weaponHeld = int.Parse(reader.ReadLine());
                                Deeper.ourHero.obj_armourWorn = int.Parse(reader.ReadLine());
                                // Ten hero status flags follow, one bool per line in this fixed
                                // order, from poisoned through entangled.
                                Deeper.ourHero.obj_poisoned = bool.Parse(reader.ReadLine());
                                Deeper.ourHero.obj_frozen = bool.Parse(reader.ReadLine()); ;
                                Deeper.ourHero.obj_awake = bool.Parse(reader.ReadLine()); ;
                                Deeper.ourHero.obj_flyer = bool.Parse(reader.ReadLine()); ; ;
                                Deeper.ourHero.obj_friendsoflava = bool.Parse(reader.ReadLine()); ;
                                Deeper.ourHero.obj_swimmer = bool.Parse(reader.ReadLine()); ;
                                Deeper.ourHero.obj_blind = bool.Parse(reader.ReadLine()); ;
                                Deeper.ourHero.obj_onfire = bool.Parse(reader.ReadLine()); ;
                                Deeper.ourHero.obj_stoned = bool.Parse(reader.ReadLine()); ;
                                Deeper.ourHero.obj_entangled = bool.Parse(reader.ReadLine()); ;
                                Deeper.ourHero.obj_special = reader.ReadLine();
                                Deeper.curPanel = int.Parse(reader.ReadLine());
                                Deeper.scrollPanel = int.Parse(reader.ReadLine());
                                Deeper.showStoryScroll = bool.Parse(reader.ReadLine());

                                //game list messages
                                for (int tempCount = 0; tempCount < 20; tempCount++)
                                {
                                    // Twenty message entries follow with three lines each (alive
                                    // flag, source X, source Y), 60 lines in all. Only these
                                    // fields of each message are restored.
                                    Deeper.gameMessage[tempCount].txt_alive = bool.Parse(reader.ReadLine());
                                    Deeper.gameMessage[tempCount].txt_sourceVector.X = int.Parse(reader.ReadLine());
                                    Deeper.gameMessage[tempCount].txt_sourceVector.Y = int.Parse(reader.ReadLine());
                                }

                                //hero items, 5 of each
                                for (int tempCount = 0; tempCount < 5; tempCount++)
                                {
                                    //potions
                                    Deeper.invPotion[tempCount].ptn_alive = bool.Parse(reader.ReadLine());
                                    // Each of the five inventory slots is stored as one block in
                                    // this order: potion (7 lines), scroll (6), weapon (13),
                                    // armour (8), ring (9), wand (10). That is 53 lines per slot,
                                    // and slot 0's wand comes before slot 1's potion.
                                    Deeper.invPotion[tempCount].ptn_quantity = int.Parse(reader.ReadLine());
                                    Deeper.invPotion[tempCount].ptn_known = bool.Parse(reader.ReadLine());
                                    Deeper.invPotion[tempCount].ptn_color = reader.ReadLine();
                                    Deeper.invPotion[tempCount].ptn_description = reader.ReadLine();
                                    Deeper.invPotion[tempCount].ptn_name = reader.ReadLine();
                                    Deeper.invPotion[tempCount].ptn_type = int.Parse(reader.ReadLine());
                                    // The asset name is built from the stored colour, so the
                                    // colour text must match an existing potion asset. If the
                                    // asset is missing, Content.Load throws and the whole load
                                    // falls into the catch below.
                                    Deeper.invPotion[tempCount].ptn_sprite = Deeper.content.Load<Texture2D>("items\\Potion" + Deeper.invPotion[tempCount].ptn_color);

                                    //scrolls
                                    Deeper.invScroll[tempCount].scr_alive = bool.Parse(reader.ReadLine());
                                    Deeper.invScroll[tempCount].scr_quantity = int.Parse(reader.ReadLine());
                                    Deeper.invScroll[tempCount].scr_known = bool.Parse(reader.ReadLine());
                                    Deeper.invScroll[tempCount].scr_description = reader.ReadLine();
                                    Deeper.invScroll[tempCount].scr_name = reader.ReadLine();
                                    Deeper.invScroll[tempCount].scr_type = int.Parse(reader.ReadLine());
                                    // Scroll sprites are chosen by the numeric type, so type 4
                                    // loads "items\scroll4".
                                    Deeper.invScroll[tempCount].scr_sprite = Deeper.content.Load<Texture2D>("items\\scroll" + Deeper.invScroll[tempCount].scr_type);

                                    //weapons
                                    Deeper.invWeapon[tempCount].wpn_alive = bool.Parse(reader.ReadLine());
                                    Deeper.invWeapon[tempCount].wpn_known = bool.Parse(reader.ReadLine());
                                    Deeper.invWeapon[tempCount].wpn_name = reader.ReadLine();
                                    Deeper.invWeapon[tempCount].wpn_type = int.Parse(reader.ReadLine());
                                    Deeper.invWeapon[tempCount].wpn_equiped = bool.Parse(reader.ReadLine());
                                    Deeper.invWeapon[tempCount].wpn_ammo = int.Parse(reader.ReadLine());
                                    Deeper.invWeapon[tempCount].wpn_ammoName = reader.ReadLine();
                                    Deeper.invWeapon[tempCount].wpn_cursed = bool.Parse(reader.ReadLine());
                                    Deeper.invWeapon[tempCount].wpn_damageDie = int.Parse(reader.ReadLine());
                                    Deeper.invWeapon[tempCount].wpn_damModifier = int.Parse(reader.ReadLine());
                                    Deeper.invWeapon[tempCount].wpn_hitModifier = int.Parse(reader.ReadLine());
                                    Deeper.invWeapon[tempCount].wpn_numberDie = int.Parse(reader.ReadLine());
                                    Deeper.invWeapon[tempCount].wpn_range = int.Parse(reader.ReadLine());
                                    // The hit sound and the sprite are both looked up by weapon
                                    // name, even for slots that are not alive. Every stored weapon
                                    // name therefore needs an asset under Sounds\weapons and under
                                    // weapons.
                                    Deeper.invWeapon[tempCount].wpn_snd_hit = Deeper.content.Load<SoundEffect>("Sounds\\weapons\\" + Deeper.invWeapon[tempCount].wpn_name);
                                    Deeper.invWeapon[tempCount].wpn_sprite = Deeper.content.Load<Texture2D>("weapons\\" + Deeper.invWeapon[tempCount].wpn_name);
                                    // A live weapon with ammo left switches to the "_s" version of
                                    // its sprite: a live "X" with ammo 3 ends with "weapons\X_s".
                                    // With ammo 0, or when not alive, it keeps "weapons\X".
                                    if (Deeper.invWeapon[tempCount].wpn_ammo > 0 && Deeper.invWeapon[tempCount].wpn_alive == true)
                                    {
                                        Deeper.invWeapon[tempCount].wpn_sprite = Deeper.content.Load<Texture2D>("weapons\\" + Deeper.invWeapon[tempCount].wpn_name + "_s");
                                    }

                                    //armours
                                    Deeper.invArmour[tempCount].arm_alive = bool.Parse(reader.ReadLine());
                                    Deeper.invArmour[tempCount].arm_known = bool.Parse(reader.ReadLine());
                                    Deeper.invArmour[tempCount].arm_name = reader.ReadLine();
                                    Deeper.invArmour[tempCount].arm_type = int.Parse(reader.ReadLine());
                                    Deeper.invArmour[tempCount].arm_equiped = bool.Parse(reader.ReadLine());
                                    Deeper.invArmour[tempCount].arm_basemod = int.Parse(reader.ReadLine());
                                    Deeper.invArmour[tempCount].arm_cursed = bool.Parse(reader.ReadLine());
                                    Deeper.invArmour[tempCount].arm_modifier = int.Parse(reader.ReadLine());
                                    // Armour sprites are looked up by the armour name, in the same
                                    // way as weapons.
                                    Deeper.invArmour[tempCount].arm_sprite = Deeper.content.Load<Texture2D>("armour\\" + Deeper.invArmour[tempCount].arm_name);

                                    //rings
                                    Deeper.invRing[tempCount].rng_cursed = bool.Parse(reader.ReadLine());
                                    Deeper.invRing[tempCount].rng_alive = bool.Parse(reader.ReadLine());
                                    Deeper.invRing[tempCount].rng_worn = bool.Parse(reader.ReadLine());
                                    Deeper.invRing[tempCount].rng_type = int.Parse(reader.ReadLine());
                                    Deeper.invRing[tempCount].rng_name = reader.ReadLine();
                                    Deeper.invRing[tempCount].rng_description = reader.ReadLine();
                                    Deeper.invRing[tempCount].rng_known = bool.Parse(reader.ReadLine());
                                    Deeper.invRing[tempCount].rng_special = reader.ReadLine();
                                    // The ring record has a worn flag on both its third and ninth
                                    // lines, and both are parsed into rng_worn, so the ninth
                                    // line's value is the one kept. Map rings and ring types below
                                    // use the same layout.
                                    Deeper.invRing[tempCount].rng_worn = bool.Parse(reader.ReadLine());
                                    // Ring sprites use "items\amulet" followed by the ring type
                                    // number.
                                    Deeper.invRing[tempCount].rng_sprite = Deeper.content.Load<Texture2D>("items\\amulet" + Deeper.invRing[tempCount].rng_type);

                                    //wands
                                    Deeper.invWand[tempCount].wnd_charges = int.Parse(reader.ReadLine());
                                    Deeper.invWand[tempCount].wnd_alive = bool.Parse(reader.ReadLine());
                                    Deeper.invWand[tempCount].wnd_type = int.Parse(reader.ReadLine());
                                    Deeper.invWand[tempCount].wnd_description = reader.ReadLine();
                                    Deeper.invWand[tempCount].wnd_known = bool.Parse(reader.ReadLine());
                                    Deeper.invWand[tempCount].wnd_name = reader.ReadLine();
                                    Deeper.invWand[tempCount].wnd_interval = float.Parse(reader.ReadLine(), CultureInfo.InvariantCulture);
                                    Deeper.invWand[tempCount].wnd_timer = float.Parse(reader.ReadLine(), CultureInfo.InvariantCulture);
                                    Deeper.invWand[tempCount].wnd_frameCount = int.Parse(reader.ReadLine());
                                    Deeper.invWand[tempCount].wnd_currentframe = int.Parse(reader.ReadLine());
                                    Deeper.invWand[tempCount].wnd_sprite = Deeper.content.Load<Texture2D>("items\\wand" + Deeper.invWand[tempCount].wnd_type);
                                }//end hero items

                                //game ticker
                                for (int tempCount = Deeper.sTicker.Length - 1; tempCount >= 0; --tempCount)
                                {
                                    // The ticker is filled from its last element down to index 0,
                                    // so the first ticker line in the file lands in the highest
                                    // index. The number of lines read equals
                                    // Deeper.sTicker.Length, and a null line is stored without
                                    // error.
                                    Deeper.sTicker[tempCount] = reader.ReadLine();
                                }

                                //gameWeapons
                                Deeper.ourHero.obj_Weapon.wpn_damageDie = int.Parse(reader.ReadLine());
                                Deeper.ourHero.obj_Weapon.wpn_numberDie = int.Parse(reader.ReadLine());
                                Deeper.ourHero.obj_Weapon.wpn_cursed = bool.Parse(reader.ReadLine());
                                Deeper.ourHero.obj_Weapon.wpn_damModifier = int.Parse(reader.ReadLine());
                                Deeper.ourHero.obj_Weapon.wpn_hitModifier = int.Parse(reader.ReadLine());
                                Deeper.ourHero.obj_Weapon.wpn_known = bool.Parse(reader.ReadLine());
                                Deeper.ourHero.obj_Weapon.wpn_name = reader.ReadLine();
                                Deeper.ourHero.obj_Weapon.wpn_type = int.Parse(reader.ReadLine());
                                Deeper.ourHero.obj_Weapon.wpn_ammo = int.Parse(reader.ReadLine());
                                Deeper.ourHero.obj_Weapon.wpn_ammoName = reader.ReadLine();
                                Deeper.ourHero.obj_Weapon.wpn_range = int.Parse(reader.ReadLine());
                                Deeper.ourHero.obj_Weapon.wpn_sprite = Deeper.content.Load<Texture2D>("weapons\\" + Deeper.ourHero.obj_Weapon.wpn_name);
                                Deeper.ourHero.obj_Weapon.wpn_snd_hit = Deeper.content.Load<SoundEffect>("Sounds\\weapons\\" + Deeper.ourHero.obj_Weapon.wpn_name);

                                //gameArmours
                                Deeper.ourHero.obj_Armour.arm_basemod = int.Parse(reader.ReadLine());
                                Deeper.ourHero.obj_Armour.arm_cursed = bool.Parse(reader.ReadLine());
                                Deeper.ourHero.obj_Armour.arm_modifier = int.Parse(reader.ReadLine());
                                Deeper.ourHero.obj_Armour.arm_known = bool.Parse(reader.ReadLine());
                                Deeper.ourHero.obj_Armour.arm_name = reader.ReadLine();
                                Deeper.ourHero.obj_Armour.arm_type = int.Parse(reader.ReadLine());
                                Deeper.ourHero.obj_Armour.arm_sprite = Deeper.content.Load<Texture2D>("armour\\" + Deeper.ourHero.obj_Armour.arm_name);

                                //game utilities
                                Deeper.ourHero.obj_start.X = int.Parse(reader.ReadLine());
                                Deeper.ourHero.obj_start.Y = int.Parse(reader.ReadLine());
                                Deeper.moves = int.Parse(reader.ReadLine());
                                Deeper.monsterRevealTurns = int.Parse(reader.ReadLine());
                                Deeper.magicDetectTurns = int.Parse(reader.ReadLine());
                                Deeper.identify = bool.Parse(reader.ReadLine());
                                Deeper.grabDirection = bool.Parse(reader.ReadLine());

                                //monsters and map items, one of each per slot
                                for (int tempCount = 0; tempCount < Deeper.maxItemByType; tempCount++)
                                {
                                    //monsters
                                    Deeper.monsters[tempCount].obj_alive = bool.Parse(reader.ReadLine());
                                    // For each of the Deeper.maxItemByType slots the monster
                                    // record comes first, then that slot's map potion, scroll,
                                    // ring, wand, weapon, armour, projectile and chest. The lists
                                    // are interleaved slot by slot, not stored one after another.
                                    // A monster record has 31 base lines followed by 19 lines of
                                    // weapon and armour data.
                                    Deeper.monsters[tempCount].obj_position.X = int.Parse(reader.ReadLine());
                                    Deeper.monsters[tempCount].obj_position.Y = int.Parse(reader.ReadLine());
                                    Deeper.monsters[tempCount].obj_name = reader.ReadLine();
                                    Deeper.monsters[tempCount].obj_maxhealth = int.Parse(reader.ReadLine());
                                    Deeper.monsters[tempCount].obj_awake = bool.Parse(reader.ReadLine());
                                    Deeper.monsters[tempCount].obj_flyer = bool.Parse(reader.ReadLine());
                                    Deeper.monsters[tempCount].obj_friendsoflava = bool.Parse(reader.ReadLine());
                                    Deeper.monsters[tempCount].obj_swimmer = bool.Parse(reader.ReadLine());
                                    Deeper.monsters[tempCount].obj_blind = bool.Parse(reader.ReadLine());
                                    Deeper.monsters[tempCount].obj_confused = bool.Parse(reader.ReadLine());
                                    Deeper.monsters[tempCount].obj_currentframe = int.Parse(reader.ReadLine());
                                    Deeper.monsters[tempCount].obj_effected = reader.ReadLine();
                                    Deeper.monsters[tempCount].obj_experience = int.Parse(reader.ReadLine());
                                    Deeper.monsters[tempCount].obj_frameCount = int.Parse(reader.ReadLine());
                                    Deeper.monsters[tempCount].obj_frozen = bool.Parse(reader.ReadLine());
                                    Deeper.monsters[tempCount].obj_health = int.Parse(reader.ReadLine());
                                    Deeper.monsters[tempCount].obj_interval = float.Parse(reader.ReadLine(), CultureInfo.InvariantCulture);
                                    Deeper.monsters[tempCount].obj_level = int.Parse(reader.ReadLine());
                                    Deeper.monsters[tempCount].obj_move = int.Parse(reader.ReadLine());
                                    Deeper.monsters[tempCount].obj_onfire = bool.Parse(reader.ReadLine());
                                    Deeper.monsters[tempCount].obj_stoned = bool.Parse(reader.ReadLine());
                                    Deeper.monsters[tempCount].obj_entangled = bool.Parse(reader.ReadLine());
                                    Deeper.monsters[tempCount].obj_poisoned = bool.Parse(reader.ReadLine());
                                    Deeper.monsters[tempCount].obj_special = reader.ReadLine();
                                    Deeper.monsters[tempCount].obj_specialCounter = int.Parse(reader.ReadLine());
                                    Deeper.monsters[tempCount].obj_strength = int.Parse(reader.ReadLine());
                                    Deeper.monsters[tempCount].obj_timer = float.Parse(reader.ReadLine(), CultureInfo.InvariantCulture);
                                    Deeper.monsters[tempCount].obj_type = int.Parse(reader.ReadLine());
                                    Deeper.monsters[tempCount].obj_doWeFlip = bool.Parse(reader.ReadLine());
                                    Deeper.monsters[tempCount].obj_facingLeft = bool.Parse(reader.ReadLine());
                                    // The sprite is looked up by monster name before any special
                                    // case, so every saved monster name, alive or not, needs an
                                    // asset under monsters.
                                    Deeper.monsters[tempCount].obj_sprite = Deeper.content.Load<Texture2D>("monsters\\" + Deeper.monsters[tempCount].obj_name);
                                    Deeper.monsters[tempCount].obj_Weapon = new WeaponInit(Deeper.content.Load<Texture2D>("weapons\\dagger"));
                                    // When the special is exactly "No Move", a monster named
                                    // "Trapper" gets "monsters\Pre_Trapper" and one named "Mimic"
                                    // gets the closed-chest item sprite in place of its normal
                                    // sprite. Other "No Move" monsters keep their own sprite.
                                    if (Deeper.monsters[tempCount].obj_special == "No Move")
                                    {
                                        if (Deeper.monsters[tempCount].obj_name == "Trapper")
                                        {
                                            Deeper.monsters[tempCount].obj_sprite = Deeper.content.Load<Texture2D>("monsters\\Pre_Trapper");
                                        }

                                        if (Deeper.monsters[tempCount].obj_name == "Mimic")
                                        {
                                            Deeper.monsters[tempCount].obj_sprite = Deeper.content.Load<Texture2D>("items\\chest");
                                        }
                                    }
                                    // The weapon in place after this line is a new WeaponInit with
                                    // the dagger sprite, and its hit sound is chosen by monster
                                    // name under Sounds\monster. A new ArmourInit with the "none"
                                    // sprite follows. The next 19 lines fill their stats, and
                                    // neither sprite is reloaded from the saved weapon or armour
                                    // name.
                                    Deeper.monsters[tempCount].obj_Weapon = new WeaponInit(Deeper.content.Load<Texture2D>("weapons\\dagger"));
                                    Deeper.monsters[tempCount].obj_Weapon.wpn_snd_hit = Deeper.content.Load<SoundEffect>("Sounds\\monster\\" + Deeper.monsters[tempCount].obj_name);
                                    Deeper.monsters[tempCount].obj_Armour = new ArmourInit(Deeper.content.Load<Texture2D>("armour\\none"));
                                    Deeper.monsters[tempCount].obj_Weapon.wpn_damageDie = int.Parse(reader.ReadLine());
                                    Deeper.monsters[tempCount].obj_Weapon.wpn_numberDie = int.Parse(reader.ReadLine());
                                    Deeper.monsters[tempCount].obj_Weapon.wpn_cursed = bool.Parse(reader.ReadLine());
                                    Deeper.monsters[tempCount].obj_Weapon.wpn_damModifier = int.Parse(reader.ReadLine());
                                    Deeper.monsters[tempCount].obj_Weapon.wpn_hitModifier = int.Parse(reader.ReadLine());
                                    Deeper.monsters[tempCount].obj_Weapon.wpn_known = bool.Parse(reader.ReadLine());
                                    Deeper.monsters[tempCount].obj_Weapon.wpn_name = reader.ReadLine();
                                    Deeper.monsters[tempCount].obj_Weapon.wpn_type = int.Parse(reader.ReadLine());
                                    Deeper.monsters[tempCount].obj_Weapon.wpn_ammo = int.Parse(reader.ReadLine());
                                    Deeper.monsters[tempCount].obj_Weapon.wpn_ammoName = reader.ReadLine();
                                    Deeper.monsters[tempCount].obj_Weapon.wpn_range = int.Parse(reader.ReadLine());
                                    Deeper.monsters[tempCount].obj_Weapon.wpn_interval = float.Parse(reader.ReadLine(), CultureInfo.InvariantCulture);
                                    Deeper.monsters[tempCount].obj_Weapon.wpn_frameCount = int.Parse(reader.ReadLine());
                                    Deeper.monsters[tempCount].obj_Armour.arm_basemod = int.Parse(reader.ReadLine());
                                    Deeper.monsters[tempCount].obj_Armour.arm_cursed = bool.Parse(reader.ReadLine());
                                    Deeper.monsters[tempCount].obj_Armour.arm_modifier = int.Parse(reader.ReadLine());
                                    Deeper.monsters[tempCount].obj_Armour.arm_known = bool.Parse(reader.ReadLine());
                                    Deeper.monsters[tempCount].obj_Armour.arm_name = reader.ReadLine();
                                    Deeper.monsters[tempCount].obj_Armour.arm_type = int.Parse(reader.ReadLine());

                                    //mapPotions
                                    Deeper.mapPotion[tempCount].ptn_quantity = int.Parse(reader.ReadLine());
                                    Deeper.mapPotion[tempCount].ptn_position.X = int.Parse(reader.ReadLine());
                                    Deeper.mapPotion[tempCount].ptn_position.Y = int.Parse(reader.ReadLine());
                                    Deeper.mapPotion[tempCount].ptn_alive = bool.Parse(reader.ReadLine());
                                    Deeper.mapPotion[tempCount].ptn_known = bool.Parse(reader.ReadLine());
                                    Deeper.mapPotion[tempCount].ptn_color = reader.ReadLine();
                                    Deeper.mapPotion[tempCount].ptn_description = reader.ReadLine();
                                    Deeper.mapPotion[tempCount].ptn_name = reader.ReadLine();
                                    Deeper.mapPotion[tempCount].ptn_type = int.Parse(reader.ReadLine());
                                    Deeper.mapPotion[tempCount].ptn_sprite = Deeper.content.Load<Texture2D>("items\\Potion" + Deeper.mapPotion[tempCount].ptn_color);

                                    //mapScrolls
                                    Deeper.mapScroll[tempCount].scr_quantity = int.Parse(reader.ReadLine());
                                    Deeper.mapScroll[tempCount].scr_position.X = int.Parse(reader.ReadLine());
                                    Deeper.mapScroll[tempCount].scr_position.Y = int.Parse(reader.ReadLine());
                                    Deeper.mapScroll[tempCount].scr_alive = bool.Parse(reader.ReadLine());
                                    Deeper.mapScroll[tempCount].scr_known = bool.Parse(reader.ReadLine());
                                    Deeper.mapScroll[tempCount].scr_description = reader.ReadLine();
                                    Deeper.mapScroll[tempCount].scr_name = reader.ReadLine();
                                    Deeper.mapScroll[tempCount].scr_type = int.Parse(reader.ReadLine());
                                    Deeper.mapScroll[tempCount].scr_sprite = Deeper.content.Load<Texture2D>("items\\scroll" + Deeper.mapScroll[tempCount].scr_type);
                                    // A scroll with exactly this name gets "items\scroll99",
                                    // replacing the type-based sprite loaded just above.
                                    if (Deeper.mapScroll[tempCount].scr_name == "The Tale of Natare")
                                    {
                                        Deeper.mapScroll[tempCount].scr_sprite = Deeper.content.Load<Texture2D>("items\\scroll99");
                                    }

                                    //mapRings
                                    Deeper.mapRing[tempCount].rng_position.X = int.Parse(reader.ReadLine());
                                    Deeper.mapRing[tempCount].rng_position.Y = int.Parse(reader.ReadLine());
                                    Deeper.mapRing[tempCount].rng_cursed = bool.Parse(reader.ReadLine());
                                    Deeper.mapRing[tempCount].rng_alive = bool.Parse(reader.ReadLine());
                                    Deeper.mapRing[tempCount].rng_worn = bool.Parse(reader.ReadLine());
                                    Deeper.mapRing[tempCount].rng_type = int.Parse(reader.ReadLine());
                                    Deeper.mapRing[tempCount].rng_name = reader.ReadLine();
                                    Deeper.mapRing[tempCount].rng_description = reader.ReadLine();
                                    Deeper.mapRing[tempCount].rng_known = bool.Parse(reader.ReadLine());
                                    Deeper.mapRing[tempCount].rng_special = reader.ReadLine();
                                    Deeper.mapRing[tempCount].rng_worn = bool.Parse(reader.ReadLine());
                                    Deeper.mapRing[tempCount].rng_sprite = Deeper.content.Load<Texture2D>("items\\amulet" + Deeper.mapRing[tempCount].rng_type);

                                    //mapWands
                                    Deeper.mapWand[tempCount].wnd_alive = bool.Parse(reader.ReadLine());
                                    Deeper.mapWand[tempCount].wnd_position.X = int.Parse(reader.ReadLine());
                                    Deeper.mapWand[tempCount].wnd_position.Y = int.Parse(reader.ReadLine());
                                    Deeper.mapWand[tempCount].wnd_charges = int.Parse(reader.ReadLine());
                                    Deeper.mapWand[tempCount].wnd_type = int.Parse(reader.ReadLine());
                                    Deeper.mapWand[tempCount].wnd_description = reader.ReadLine();
                                    Deeper.mapWand[tempCount].wnd_known = bool.Parse(reader.ReadLine());
                                    Deeper.mapWand[tempCount].wnd_name = reader.ReadLine();
                                    Deeper.mapWand[tempCount].wnd_interval = float.Parse(reader.ReadLine(), CultureInfo.InvariantCulture);
                                    Deeper.mapWand[tempCount].wnd_timer = float.Parse(reader.ReadLine(), CultureInfo.InvariantCulture);
                                    Deeper.mapWand[tempCount].wnd_frameCount = int.Parse(reader.ReadLine());
                                    Deeper.mapWand[tempCount].wnd_currentframe = int.Parse(reader.ReadLine());
                                    Deeper.mapWand[tempCount].wnd_sprite = Deeper.content.Load<Texture2D>("items\\wand" + Deeper.mapWand[tempCount].wnd_type);

                                    //mapWeapons
                                    Deeper.mapWeapon[tempCount].wpn_alive = bool.Parse(reader.ReadLine());
                                    Deeper.mapWeapon[tempCount].wpn_position.X = int.Parse(reader.ReadLine());
                                    Deeper.mapWeapon[tempCount].wpn_position.Y = int.Parse(reader.ReadLine());
                                    Deeper.mapWeapon[tempCount].wpn_known = bool.Parse(reader.ReadLine());
                                    Deeper.mapWeapon[tempCount].wpn_name = reader.ReadLine();
                                    Deeper.mapWeapon[tempCount].wpn_type = int.Parse(reader.ReadLine());
                                    Deeper.mapWeapon[tempCount].wpn_equiped = bool.Parse(reader.ReadLine());
                                    Deeper.mapWeapon[tempCount].wpn_ammo = int.Parse(reader.ReadLine());
                                    Deeper.mapWeapon[tempCount].wpn_ammoName = reader.ReadLine();
                                    Deeper.mapWeapon[tempCount].wpn_cursed = bool.Parse(reader.ReadLine());
                                    Deeper.mapWeapon[tempCount].wpn_damageDie = int.Parse(reader.ReadLine());
                                    Deeper.mapWeapon[tempCount].wpn_damModifier = int.Parse(reader.ReadLine());
                                    Deeper.mapWeapon[tempCount].wpn_hitModifier = int.Parse(reader.ReadLine());
                                    Deeper.mapWeapon[tempCount].wpn_numberDie = int.Parse(reader.ReadLine());
                                    Deeper.mapWeapon[tempCount].wpn_range = int.Parse(reader.ReadLine());
                                    Deeper.mapWeapon[tempCount].wpn_snd_hit = Deeper.content.Load<SoundEffect>("Sounds\\weapons\\" + Deeper.mapWeapon[tempCount].wpn_name);
                                    Deeper.mapWeapon[tempCount].wpn_sprite = Deeper.content.Load<Texture2D>("weapons\\" + Deeper.mapWeapon[tempCount].wpn_name);
                                    if (Deeper.mapWeapon[tempCount].wpn_ammo > 0 && Deeper.mapWeapon[tempCount].wpn_alive == true)
                                    {
                                        Deeper.mapWeapon[tempCount].wpn_sprite = Deeper.content.Load<Texture2D>("weapons\\" + Deeper.mapWeapon[tempCount].wpn_name + "_s");
                                    }

                                    //mapArmours
                                    Deeper.mapArmour[tempCount].arm_alive = bool.Parse(reader.ReadLine());
                                    Deeper.mapArmour[tempCount].arm_position.X = int.Parse(reader.ReadLine());
                                    Deeper.mapArmour[tempCount].arm_position.Y = int.Parse(reader.ReadLine());
                                    Deeper.mapArmour[tempCount].arm_known = bool.Parse(reader.ReadLine());
                                    Deeper.mapArmour[tempCount].arm_name = reader.ReadLine();
                                    Deeper.mapArmour[tempCount].arm_type = int.Parse(reader.ReadLine());
                                    Deeper.mapArmour[tempCount].arm_equiped = bool.Parse(reader.ReadLine());
                                    Deeper.mapArmour[tempCount].arm_basemod = int.Parse(reader.ReadLine());
                                    Deeper.mapArmour[tempCount].arm_cursed = bool.Parse(reader.ReadLine());
                                    Deeper.mapArmour[tempCount].arm_modifier = int.Parse(reader.ReadLine());
                                    Deeper.mapArmour[tempCount].arm_sprite = Deeper.content.Load<Texture2D>("armour\\" + Deeper.mapArmour[tempCount].arm_name);

                                    //mapProjectiles
                                    Deeper.mapProjectile[tempCount].prj_position.X = int.Parse(reader.ReadLine());
                                    Deeper.mapProjectile[tempCount].prj_position.Y = int.Parse(reader.ReadLine());
                                    Deeper.mapProjectile[tempCount].prj_alive = bool.Parse(reader.ReadLine());
                                    Deeper.mapProjectile[tempCount].prj_name = reader.ReadLine();
                                    Deeper.mapProjectile[tempCount].prj_currentframe = int.Parse(reader.ReadLine());
                                    Deeper.mapProjectile[tempCount].prj_dieNum = int.Parse(reader.ReadLine());
                                    Deeper.mapProjectile[tempCount].prj_dieSides = int.Parse(reader.ReadLine());
                                    Deeper.mapProjectile[tempCount].prj_direction = reader.ReadLine();
                                    Deeper.mapProjectile[tempCount].prj_distance = int.Parse(reader.ReadLine());
                                    Deeper.mapProjectile[tempCount].prj_frameCount = int.Parse(reader.ReadLine());
                                    Deeper.mapProjectile[tempCount].prj_interval = int.Parse(reader.ReadLine());
                                    Deeper.mapProjectile[tempCount].prj_range = int.Parse(reader.ReadLine());
                                    Deeper.mapProjectile[tempCount].prj_timer = float.Parse(reader.ReadLine(), CultureInfo.InvariantCulture);
                                    // Only live projectiles load a sprite by name, so a dead
                                    // projectile's name need not match an asset, and its
                                    // prj_sprite is left as it was.
                                    if (Deeper.mapProjectile[tempCount].prj_alive == true)
                                    {
                                        Deeper.mapProjectile[tempCount].prj_sprite = Deeper.content.Load<Texture2D>("projectiles\\" + Deeper.mapProjectile[tempCount].prj_name);
                                    }

                                    //mapChest
                                    Deeper.mapChest[tempCount].chest_alive = bool.Parse(reader.ReadLine());
                                    Deeper.mapChest[tempCount].chest_open = bool.Parse(reader.ReadLine());
                                    Deeper.mapChest[tempCount].chest_trapped = bool.Parse(reader.ReadLine());
                                    Deeper.mapChest[tempCount].chest_position.X = int.Parse(reader.ReadLine());
                                    Deeper.mapChest[tempCount].chest_position.Y = int.Parse(reader.ReadLine());
                                    Deeper.mapChest[tempCount].chest_type = int.Parse(reader.ReadLine());
                                    // The sprite depends on two stored values. An open chest of
                                    // type 1 gets "items\B.Knight openchest", any other open chest
                                    // gets "items\openchest", and closed chests get the matching
                                    // closed asset; for example, a closed type 2 chest gets
                                    // "items\chest".
                                    if (Deeper.mapChest[tempCount].chest_open == true)
                                    {
                                        if (Deeper.mapChest[tempCount].chest_type == 1)
                                        {
                                            Deeper.mapChest[tempCount].chest_sprite = Deeper.content.Load<Texture2D>("items\\B.Knight openchest");
                                        }
                                        else
                                        {
                                            Deeper.mapChest[tempCount].chest_sprite = Deeper.content.Load<Texture2D>("items\\openchest");
                                        }
                                    }
                                    else
                                    {
                                        if (Deeper.mapChest[tempCount].chest_type == 1)
                                        {
                                            Deeper.mapChest[tempCount].chest_sprite = Deeper.content.Load<Texture2D>("items\\B.Knight chest");
                                        }
                                        else
                                        {
                                            Deeper.mapChest[tempCount].chest_sprite = Deeper.content.Load<Texture2D>("items\\chest");
                                        }
                                    }
                                }//end monsters and map items

                                //gameItems "clean" for user to discover
                                for (int tempCount = 0; tempCount < Deeper.maxPotionTypesinWorld; tempCount++)
                                {
                                    // The per-type item tables come after the per-slot loop,
                                    // starting with maxPotionTypesinWorld potion records of 9
                                    // lines each, laid out like map potions.
                                    Deeper.gamePotion[tempCount].ptn_quantity = int.Parse(reader.ReadLine());
                                    Deeper.gamePotion[tempCount].ptn_position.X = int.Parse(reader.ReadLine());
                                    Deeper.gamePotion[tempCount].ptn_position.Y = int.Parse(reader.ReadLine());
                                    Deeper.gamePotion[tempCount].ptn_alive = bool.Parse(reader.ReadLine());
                                    Deeper.gamePotion[tempCount].ptn_known = bool.Parse(reader.ReadLine());
                                    Deeper.gamePotion[tempCount].ptn_color = reader.ReadLine();
                                    Deeper.gamePotion[tempCount].ptn_description = reader.ReadLine();
                                    Deeper.gamePotion[tempCount].ptn_name = reader.ReadLine();
                                    Deeper.gamePotion[tempCount].ptn_type = int.Parse(reader.ReadLine());
                                    Deeper.gamePotion[tempCount].ptn_sprite = Deeper.content.Load<Texture2D>("items\\Potion" + Deeper.gamePotion[tempCount].ptn_color);
                                }

                                // Scroll types take 8 lines each in the map scroll layout; the
                                // special sprite for the named scroll is not applied to this list.
                                for (int tempCount = 0; tempCount < Deeper.maxScrollTypesinWorld; tempCount++)
                                {
                                    Deeper.gameScroll[tempCount].scr_quantity = int.Parse(reader.ReadLine());
                                    Deeper.gameScroll[tempCount].scr_position.X = int.Parse(reader.ReadLine());
                                    Deeper.gameScroll[tempCount].scr_position.Y = int.Parse(reader.ReadLine());
                                    Deeper.gameScroll[tempCount].scr_alive = bool.Parse(reader.ReadLine());
                                    Deeper.gameScroll[tempCount].scr_known = bool.Parse(reader.ReadLine());
                                    Deeper.gameScroll[tempCount].scr_description = reader.ReadLine();
                                    Deeper.gameScroll[tempCount].scr_name = reader.ReadLine();
                                    Deeper.gameScroll[tempCount].scr_type = int.Parse(reader.ReadLine());
                                    Deeper.gameScroll[tempCount].scr_sprite = Deeper.content.Load<Texture2D>("items\\scroll" + Deeper.gameScroll[tempCount].scr_type);
                                }

                                // Ring types take 11 lines each in the map ring layout, with the
                                // same two worn lines.
                                for (int tempCount = 0; tempCount < Deeper.maxRingTypesinWorld; tempCount++)
                                {
                                    Deeper.gameRing[tempCount].rng_position.X = int.Parse(reader.ReadLine());
                                    Deeper.gameRing[tempCount].rng_position.Y = int.Parse(reader.ReadLine());
                                    Deeper.gameRing[tempCount].rng_cursed = bool.Parse(reader.ReadLine());
                                    Deeper.gameRing[tempCount].rng_alive = bool.Parse(reader.ReadLine());
                                    Deeper.gameRing[tempCount].rng_worn = bool.Parse(reader.ReadLine());
                                    Deeper.gameRing[tempCount].rng_type = int.Parse(reader.ReadLine());
                                    Deeper.gameRing[tempCount].rng_name = reader.ReadLine();
                                    Deeper.gameRing[tempCount].rng_description = reader.ReadLine();
                                    Deeper.gameRing[tempCount].rng_known = bool.Parse(reader.ReadLine());
                                    Deeper.gameRing[tempCount].rng_special = reader.ReadLine();
                                    Deeper.gameRing[tempCount].rng_worn = bool.Parse(reader.ReadLine());
                                    Deeper.gameRing[tempCount].rng_sprite = Deeper.content.Load<Texture2D>("items\\amulet" + Deeper.gameRing[tempCount].rng_type);
                                }

                                // Wand types are shorter than map wands, at 8 lines each with no
                                // interval, timer or frame fields, so those members keep whatever
                                // values they already had.
                                for (int tempCount = 0; tempCount < Deeper.maxWandTypesinWorld; tempCount++)
                                {
                                    Deeper.gameWand[tempCount].wnd_alive = bool.Parse(reader.ReadLine());
                                    Deeper.gameWand[tempCount].wnd_position.X = int.Parse(reader.ReadLine());
                                    Deeper.gameWand[tempCount].wnd_position.Y = int.Parse(reader.ReadLine());
                                    Deeper.gameWand[tempCount].wnd_charges = int.Parse(reader.ReadLine());
                                    Deeper.gameWand[tempCount].wnd_type = int.Parse(reader.ReadLine());
                                    Deeper.gameWand[tempCount].wnd_description = reader.ReadLine();
                                    Deeper.gameWand[tempCount].wnd_known = bool.Parse(reader.ReadLine());
                                    Deeper.gameWand[tempCount].wnd_name = reader.ReadLine();
                                    Deeper.gameWand[tempCount].wnd_sprite = Deeper.content.Load<Texture2D>("items\\wand" + Deeper.gameWand[tempCount].wnd_type);
                                }

                                //room and tile, tile settings
                                for (int tempCount = 0; tempCount < 9; tempCount++)
                                {
                                    // Nine room visibility flags, one per line, for indices 0 to
                                    // 8.
                                    Deeper.mapRoomVisible[tempCount] = bool.Parse(reader.ReadLine());
                                }

                                //gameGrid
                                for (int xCounter = 0; xCounter < Deeper.mapWidth; xCounter++)
                                {
                                    // The grid is read column by column: for each x, every y in
                                    // turn, with two lines per cell. Cell (0,0) is followed by
                                    // (0,1) up to (0, mapHeight-1), then (1,0), so this section
                                    // holds 2 × mapWidth × mapHeight lines.
                                    for (int yCounter = 0; yCounter < Deeper.mapHeight; yCounter++)
                                    {
                                        string tempString = reader.ReadLine();

                                        // Convert.ToChar needs the line to be exactly one
                                        // character; an empty line, a longer line or a null at end
                                        // of file all throw.
                                        Deeper.gameGrid[xCounter, yCounter] = Convert.ToChar(tempString);
                                        // The fog-of-war value for a cell is on the line right
                                        // after that cell's tile character.
                                        Deeper.FOWGrid[xCounter, yCounter] = int.Parse(reader.ReadLine());
                                    }
                                }

                                //see if minimap is visable or not
                                Deeper.miniMapVisable = bool.Parse(reader.ReadLine());

                                //reset tutorial
                                Deeper.tutorial.showArmour = bool.Parse(reader.ReadLine());
                                // Seven tutorial flags close the save. If the file ends before
                                // them, the first missing line makes bool.Parse throw and the
                                // catch reports failure, even though everything above has already
                                // been applied.
                                Deeper.tutorial.showAttack = bool.Parse(reader.ReadLine());
                                Deeper.tutorial.showMap = bool.Parse(reader.ReadLine());
                                Deeper.tutorial.showMovement = bool.Parse(reader.ReadLine());
                                Deeper.tutorial.showPotionorScroll = bool.Parse(reader.ReadLine());
                                Deeper.tutorial.showSearch = bool.Parse(reader.ReadLine());
                                Deeper.tutorial.showWeapon = bool.Parse(reader.ReadLine());

                                // activeSave is set only after every line has parsed, so a failed
                                // load leaves the active slot unchanged.
                                Deeper.activeSave = saveSlot;
                            }
                            catch
                            {
                                // On any read, parse or asset failure the error is shown,
                                // gameState goes to 1 and buildMap to 0, and the reader and
                                // container are disposed. The method then returns before the slot
                                // is rewritten or the theme is set. Fields assigned before the
                                // failing line keep their loaded values.
                                Deeper.UpdateSliderMessage(gameTime, "Error Loading File", "Storage or File not", "ready.", Color.Red, 1.0f, false);
                                Deeper.gameState = 1;
                                Deeper.buildMap = 0;
                                reader.Dispose();
                                container.Dispose();
                                return;
                            }
                        }
                        // After a full load fullyDead is cleared, and the slot file is deleted and
                        // created again, so this save's contents are replaced by the placeholder
                        // below.
                        Deeper.fullyDead = false;
                        container.DeleteFile(filename);
                        // CreateFile replaces the stream variable; the original stream was already
                        // disposed together with its reader.
                        stream = container.CreateFile(filename);
                        using (StreamWriter writer = new StreamWriter(stream))
                        {
                            try
                            {
                                // The placeholder uses the eleven-line header layout that
                                // LoadTheHeaders reads: name "Open Slot", gold 0, level 999,
                                // player level 0, flag False, weapon "fist", armour "none",
                                // strength 12 of 12, hit points 25 of 25. Nothing follows the
                                // header, so a later LoadtheGame on this slot runs out of lines at
                                // moves and takes the failure path.
                                writer.WriteLine("Open Slot");
                                writer.WriteLine(0);
                                writer.WriteLine(999);
                                writer.WriteLine(0);
                                writer.WriteLine(false);
                                writer.WriteLine("fist");
                                writer.WriteLine("none");
                                writer.WriteLine(12);
                                writer.WriteLine(12);
                                writer.WriteLine(25);
                                writer.WriteLine(25);
                            }
                            catch
                            {
                                // A write failure is only reported. The load still counts as done,
                                // and the state changes below still run.
                                Deeper.UpdateSliderMessage(gameTime, "Error Saving File", "Storage or File not", "ready.", Color.Red, 1.0f, false);
                            }
                        }
                        container.Dispose();
                    }
                    // Reached after a full load, and also when FileExists reported false; buildMap
                    // and menuLine are both set to 1 before the theme is chosen.
                    Deeper.buildMap = 1;
                    Deeper.menuLine = 1;
                    switch (Deeper.themeStyle)
                    {
                        // Only "ice", "rock" and "natare" choose a theme; any other value,
                        // including null, leaves currentTheme unchanged.
                        case "ice":
                            Deeper.currentTheme = Deeper.iceTheme;
                            break;
                        case "rock":
                            Deeper.currentTheme = Deeper.rockTheme;
                            break;
                        case "natare":
                            Deeper.currentTheme = Deeper.natareTheme;
                            break;
                    }
                    // gameState 4 is set last, after all data and the theme are in place.
                    Deeper.gameState = 4;
                }
                else
                {
                    // The device is null or disconnected, so nothing is read and no state changes.
                    Deeper.UpdateSliderMessage(Deeper.gameTime, "Load Failed!", "Storage Device", "not ready.", Color.Red, 1.0f, false);
                }
            }
            catch
            {
                // Covers failures while opening the container or slot file and while deleting or
                // recreating it. It only shows the message and does not set gameState.
                Deeper.UpdateSliderMessage(gameTime, "Load Failed!", "Storage Device", "not ready.", Color.Red, 1.0f, false);
            }
        }

        /// <summary>
        /// Fills the loadgame* arrays with the headers of save slots 1 to 4. For each slot the
        /// container copy is preferred; otherwise a bundled file under Content/GameContent is read,
        /// and only its first seven lines are used, so strength, hit points and their maxima keep
        /// their earlier values for that slot. Afterwards gameState moves from 17 to 18, or to 20
        /// from any other state, even with no device. There is no surrounding try, so errors while
        /// opening a container or the bundled file reach the caller.
        /// </summary>
        static public void LoadTheHeaders(GameTime gameTime)
        {
            if (Deeper.device != null && Deeper.device.IsConnected)
            {
                // loadCounter runs from 0 to 3 and indexes the arrays, while file names use
                // loadCounter + 1, so index 0 reads BK_Save1.DAT.
                for (int loadCounter = 0; loadCounter < 4; loadCounter++)
                {
                    // The container is opened and disposed once per slot, so each call opens it
                    // four times.
                    IAsyncResult result = Deeper.device.BeginOpenContainer("Denizen Player", null, null);
                    result.AsyncWaitHandle.WaitOne();
                    StorageContainer container = Deeper.device.EndOpenContainer(result);
                    result.AsyncWaitHandle.Close();

                    string filename = string.Format(@"..//BK_Save" + (loadCounter + 1) + ".DAT");

                    if (container.FileExists(filename))
                    {
                        Stream stream = container.OpenFile(filename, FileMode.Open);
                        using (StreamReader reader = new StreamReader(stream))
                        {
                            // A header that fails to parse shows the error and the loop moves on,
                            // and fields already read for that slot keep their new values. A slot
                            // emptied by LoadtheGame parses cleanly and appears as "Open Slot" at
                            // level 999.
                            try
                            {
                                //utilities
                                Deeper.loadgamename[loadCounter] = reader.ReadLine();
                                Deeper.loadgamegold[loadCounter] = int.Parse(reader.ReadLine());
                                Deeper.loadgamelevel[loadCounter] = int.Parse(reader.ReadLine());
                                Deeper.loadgameplayerlevel[loadCounter] = int.Parse(reader.ReadLine());
                                // The fifth line is kept here as loadgamenatare, while LoadtheGame
                                // reads the same line and discards it.
                                Deeper.loadgamenatare[loadCounter] = bool.Parse(reader.ReadLine());

                                //weapons // armours
                                Deeper.loadgameWeapon[loadCounter] = reader.ReadLine();
                                Deeper.loadgameArmour[loadCounter] = reader.ReadLine();

                                //strength and hit points
                                Deeper.loadgameStrength[loadCounter] = int.Parse(reader.ReadLine());
                                Deeper.loadgameMaxStr[loadCounter] = int.Parse(reader.ReadLine());
                                Deeper.loadgameHitPts[loadCounter] = int.Parse(reader.ReadLine());
                                Deeper.loadgameMaxHP[loadCounter] = int.Parse(reader.ReadLine());
                            }
                            catch
                            {
                                Deeper.UpdateSliderMessage(gameTime, "Error Loading File", "Storage or File not", "ready.", Color.Red, 1.0f, false);
                            }
                        }
                        container.Dispose();
                        // Skips the bundled fallback for this slot once the container copy has
                        // been read, whether or not its parse succeeded.
                        continue;
                    }
                    container.Dispose();

                    // The fallback path is relative to the working directory and is opened with a
                    // plain StreamReader instead of through the container.
                    filename = string.Format(@"Content/GameContent/BK_Save" + (loadCounter + 1) + ".DAT");
                    using (StreamReader reader = new StreamReader(filename))
                    {
                        try
                        {
                            //utilities
                            Deeper.loadgamename[loadCounter] = reader.ReadLine();
                            Deeper.loadgamegold[loadCounter] = int.Parse(reader.ReadLine());
                            Deeper.loadgamelevel[loadCounter] = int.Parse(reader.ReadLine());
                            Deeper.loadgameplayerlevel[loadCounter] = int.Parse(reader.ReadLine());
                            Deeper.loadgamenatare[loadCounter] = bool.Parse(reader.ReadLine());

                            //weapons // armours
                            Deeper.loadgameWeapon[loadCounter] = reader.ReadLine();
                            Deeper.loadgameArmour[loadCounter] = reader.ReadLine();
                        }
                        catch
                        {
                            Deeper.UpdateSliderMessage(gameTime, "Error Loading File", "Storage or File not", "ready.", Color.Red, 1.0f, false);
                        }
                    }
                }
            }
            else
            {
                // With no device no header is loaded, but the gameState change below still runs.
                Deeper.UpdateSliderMessage(gameTime, "Load Failed!", "Storage Device", "not ready.", Color.Red, 1.0f, false);
            }

            // Only state 17 leads to 18; every other current state becomes 20.
            if (Deeper.gameState == 17)
            {
                Deeper.gameState = 18;
            }
            else
            {
                Deeper.gameState = 20;
            }
        }
    }
}
