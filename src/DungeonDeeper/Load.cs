/*
 * Restores a saved game from a numbered slot on the storage device. It opens the device's
 * container synchronously and reads a plain-text file holding one value per line. The values go
 * into the hero, inventory, monster, map-item, world-item and grid fields, and each sprite and
 * sound whose asset name comes from those values is reloaded. The read order is the file format,
 * so each ReadLine must stay in step with whatever writes the slot; one missing or extra line
 * shifts every later field. After a complete read the slot file is replaced by a short "Open Slot"
 * header record, the music theme is picked from the loaded theme style and gameState becomes 4.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Storage;
using System;
using System.IO;

using Microsoft.Xna.Framework.Media;
namespace DungeonDeeper
{
    public partial class Deeper : Microsoft.Xna.Framework.Game
    {
        /// <summary>
        /// Called with the slot number that forms the file name; gameTime is only passed on to
        /// UpdateSliderMessage. Besides the normal path ending with gameState 4, there are three
        /// ways out: device missing or disconnected (message only), an exception while parsing
        /// (inner catch sets gameState to 1 and returns), and any other exception (outermost catch,
        /// message only, state untouched). No exception escapes the method.
        /// </summary>
        private void LoadtheGame(GameTime gameTime, int saveSlot)
        {
            // This outer try catches failures from opening the container, opening the file, and
            // deleting or recreating the slot, none of which have their own handler; it only shows
            // the "Load Failed!" message and leaves gameState as it was.
            try
            {
                // A null or disconnected device goes straight to the "not ready" message at the
                // else branch without touching any game state.
                if (device != null && device.IsConnected == true)
                {
                    //load game here.
                    string saveGamePath;
                    // The begin, wait, end sequence turns the asynchronous container open into a
                    // blocking call, so the game loop stalls here until the storage device
                    // answers.
                    IAsyncResult asyncResult = device.BeginOpenContainer("Denizen Player", null, null);
                    asyncResult.AsyncWaitHandle.WaitOne();
                    // The container must be disposed on every path, which is why all the work that
                    // uses it sits inside the try whose finally disposes it.
                    StorageContainer container = device.EndOpenContainer(asyncResult);
                    try
                    {
                    // The wait handle is no longer needed once EndOpenContainer has returned, so
                    // it is closed before any file work starts.
                    asyncResult.AsyncWaitHandle.Close();
                    // The slot number is concatenated into the path, so slot 2 yields
                    // "..//Save2.DAT"; String.Format receives an already built string with no
                    // placeholders and returns it unchanged.
                    saveGamePath = String.Format("..//Save" + saveSlot + ".DAT");
                    // The file is opened before its existence is tested; if OpenFile throws, the
                    // exception skips the whole reading block and reaches the outermost catch.
                    Stream stream = container.OpenFile(saveGamePath, FileMode.Open);
                    // When this is false no field is read and the slot is not rewritten, yet
                    // control still falls through to the tutorial, map, theme and gameState = 4
                    // steps below with whatever state the game already held.
                    if (container.FileExists(saveGamePath) == true)
                    {
                        //read the saved game file here
                        using (StreamReader reader = new StreamReader(stream))
                        {
                            // Every parse below throws on malformed text, and once the stream ends
                            // ReadLine returns null, which makes Int32.Parse and bool.Parse throw
                            // as well; either case lands in the catch that aborts the load.
                            try
                            {
                                // First header line, the hero's name. The next ten values, gold
                                // through maxHitPoints, are the same fields in the same order as
                                // the reset record written to the slot after a successful load.
                                ourHero.obj_name = reader.ReadLine();

                                // Integers are parsed with the current culture, while the float
                                // fields further down use the invariant culture.
                                heroGold = Int32.Parse(reader.ReadLine());
                                level = Int32.Parse(reader.ReadLine());
                                heroLevel = Int32.Parse(reader.ReadLine());
                                // This flag is read early because it decides both the hero sprite
                                // a few lines below and the sprite of type 4 monsters inside the
                                // monster loop.
                                option.opt_playasNatare = bool.Parse(reader.ReadLine());
                                // Only the name is taken here; the equipped weapon's name is read
                                // again later with its full record, and that later line is the
                                // value that remains. The armour name on the next line works the
                                // same way.
                                ourHero.obj_Weapon.wpn_name = reader.ReadLine();
                                ourHero.obj_Armour.arm_name = reader.ReadLine();
                                ourHero.obj_strength = Int32.Parse(reader.ReadLine());
                                maxStrength = Int32.Parse(reader.ReadLine());

                                ourHero.obj_health = Int32.Parse(reader.ReadLine());
                                maxHitPoints = Int32.Parse(reader.ReadLine());
                                // moves is read a second time just after the equipped armour
                                // record, and that second value overwrites this one.
                                moves = Int32.Parse(reader.ReadLine());
                                curMoves = Int32.Parse(reader.ReadLine());
                                cheater = bool.Parse(reader.ReadLine());
                                option.opt_continuousPlay = bool.Parse(reader.ReadLine());
                                option.opt_expansion = bool.Parse(reader.ReadLine());
                                // The hero sprite follows the flag just read: false loads
                                // hero\hero, true loads hero\natare.
                                if (option.opt_playasNatare == false)
                                {
                                    ourHero.obj_sprite = Content.Load<Texture2D>(@"hero\hero");
                                }
                                else
                                {
                                    ourHero.obj_sprite = Content.Load<Texture2D>(@"hero\natare");
                                }
                                // exitGrid holds grid coordinates, read as X then Y.
                                exitGrid.X = Int32.Parse(reader.ReadLine());
                                exitGrid.Y = Int32.Parse(reader.ReadLine());
                                // themeStyle is kept as raw text; the switch at the end of the
                                // method maps it to a music theme.
                                themeStyle = reader.ReadLine();
                                lastLevelUp = Int32.Parse(reader.ReadLine());
                                nextLevelUp = Int32.Parse(reader.ReadLine());
                                ourHero.obj_position.X = Int32.Parse(reader.ReadLine());
                                ourHero.obj_position.Y = Int32.Parse(reader.ReadLine());
                                ourHero.obj_experience = Int32.Parse(reader.ReadLine());
                                ourHero.obj_weaponHeld = Int32.Parse(reader.ReadLine());
                                ourHero.obj_armourWorn = Int32.Parse(reader.ReadLine());
                                ourHero.obj_poisoned = bool.Parse(reader.ReadLine());
                                ourHero.obj_frozen = bool.Parse(reader.ReadLine());
                                ourHero.obj_awake = bool.Parse(reader.ReadLine());
                                ourHero.obj_flyer = bool.Parse(reader.ReadLine());
                                ourHero.obj_friendsoflava = bool.Parse(reader.ReadLine());
                                ourHero.obj_swimmer = bool.Parse(reader.ReadLine());
                                ourHero.obj_blind = bool.Parse(reader.ReadLine());
                                ourHero.obj_onfire = bool.Parse(reader.ReadLine());
                                ourHero.obj_stoned = bool.Parse(reader.ReadLine());
                                ourHero.obj_entangled = bool.Parse(reader.ReadLine());
                                ourHero.obj_special = reader.ReadLine();
                                curPanel = Int32.Parse(reader.ReadLine());
                                scrollPanel = Int32.Parse(reader.ReadLine());
                                showStoryScroll = bool.Parse(reader.ReadLine());
                                // 20 message slots of 3 lines each (alive flag, X, Y), 60 lines in
                                // all; only these three members are restored, and other members of
                                // each message keep their current values.
                                for (int i = 0; i < 20; i++)
                                {
                                    gameMessage[i].txt_alive = bool.Parse(reader.ReadLine());
                                    gameMessage[i].txt_sourceVector.X = Int32.Parse(reader.ReadLine());
                                    gameMessage[i].txt_sourceVector.Y = Int32.Parse(reader.ReadLine());
                                }
                                // Five inventory slots, each holding one potion, scroll, weapon,
                                // armour, ring and wand record in that interleaved order: 7 + 6 +
                                // 13 + 8 + 9 + 10 = 53 lines per slot, 265 in all. Because the
                                // records interleave, all six inventory arrays need at least five
                                // entries.
                                for (int i = 0; i < 5; i++)
                                {
                                    invPotion[i].ptn_alive = bool.Parse(reader.ReadLine());
                                    invPotion[i].ptn_quantity = Int32.Parse(reader.ReadLine());
                                    invPotion[i].ptn_known = bool.Parse(reader.ReadLine());
                                    invPotion[i].ptn_color = reader.ReadLine();
                                    invPotion[i].ptn_description = reader.ReadLine();
                                    invPotion[i].ptn_name = reader.ReadLine();
                                    invPotion[i].ptn_type = Int32.Parse(reader.ReadLine());
                                    // The sprite asset comes from the colour text, so a colour
                                    // line of Blue loads items\PotionBlue; a colour with no
                                    // matching asset makes Content.Load throw and aborts the load.
                                    invPotion[i].ptn_sprite = Content.Load<Texture2D>(@"items\Potion" + invPotion[i].ptn_color);

                                    invScroll[i].scr_alive = bool.Parse(reader.ReadLine());
                                    invScroll[i].scr_quantity = Int32.Parse(reader.ReadLine());
                                    invScroll[i].scr_known = bool.Parse(reader.ReadLine());
                                    invScroll[i].scr_description = reader.ReadLine();
                                    invScroll[i].scr_name = reader.ReadLine();
                                    invScroll[i].scr_type = Int32.Parse(reader.ReadLine());
                                    // Scroll sprites are keyed by numeric type, so type 3 loads
                                    // items\scroll3.
                                    invScroll[i].scr_sprite = Content.Load<Texture2D>(@"items\scroll" + invScroll[i].scr_type);

                                    invWeapon[i].wpn_alive = bool.Parse(reader.ReadLine());
                                    invWeapon[i].wpn_known = bool.Parse(reader.ReadLine());
                                    invWeapon[i].wpn_name = reader.ReadLine();
                                    invWeapon[i].wpn_type = Int32.Parse(reader.ReadLine());
                                    invWeapon[i].wpn_equiped = bool.Parse(reader.ReadLine());
                                    invWeapon[i].wpn_ammo = Int32.Parse(reader.ReadLine());
                                    invWeapon[i].wpn_ammoName = reader.ReadLine();
                                    invWeapon[i].wpn_cursed = bool.Parse(reader.ReadLine());
                                    invWeapon[i].wpn_damageDie = Int32.Parse(reader.ReadLine());
                                    invWeapon[i].wpn_damModifier = Int32.Parse(reader.ReadLine());
                                    invWeapon[i].wpn_hitModifier = Int32.Parse(reader.ReadLine());
                                    invWeapon[i].wpn_numberDie = Int32.Parse(reader.ReadLine());
                                    invWeapon[i].wpn_range = Int32.Parse(reader.ReadLine());
                                    // The hit sound and sprite are both looked up by weapon name,
                                    // whether or not the slot is alive, so every name stored in a
                                    // save needs matching assets under Sounds\weapons and weapons.
                                    invWeapon[i].wpn_snd_hit = Content.Load<SoundEffect>(@"Sounds\weapons\" + invWeapon[i].wpn_name);
                                    invWeapon[i].wpn_sprite = Content.Load<Texture2D>(@"weapons\" + invWeapon[i].wpn_name);
                                    // A live weapon with ammo above zero gets the "_s" variant: a
                                    // weapon named bow with 10 ammo loads weapons\bow_s, while the
                                    // same bow at 0 ammo keeps weapons\bow.
                                    if (invWeapon[i].wpn_ammo > 0 && invWeapon[i].wpn_alive == true)
                                    {
                                        invWeapon[i].wpn_sprite = Content.Load<Texture2D>(@"weapons\" + invWeapon[i].wpn_name + "_s");
                                    }
                                    invArmour[i].arm_alive = bool.Parse(reader.ReadLine());
                                    invArmour[i].arm_known = bool.Parse(reader.ReadLine());
                                    invArmour[i].arm_name = reader.ReadLine();
                                    invArmour[i].arm_type = Int32.Parse(reader.ReadLine());
                                    invArmour[i].arm_equiped = bool.Parse(reader.ReadLine());
                                    invArmour[i].arm_basemod = Int32.Parse(reader.ReadLine());
                                    invArmour[i].arm_cursed = bool.Parse(reader.ReadLine());
                                    invArmour[i].arm_modifier = Int32.Parse(reader.ReadLine());
                                    // Armour sprites are looked up by armour name under armour.
                                    invArmour[i].arm_sprite = Content.Load<Texture2D>(@"armour\" + invArmour[i].arm_name);

                                    // Each inventory ring record is nine lines with a worn flag at
                                    // its third and ninth positions; the ninth line is the value
                                    // that remains in rng_worn.
                                    invRing[i].rng_cursed = bool.Parse(reader.ReadLine());
                                    invRing[i].rng_alive = bool.Parse(reader.ReadLine());
                                    invRing[i].rng_worn = bool.Parse(reader.ReadLine());
                                    invRing[i].rng_type = Int32.Parse(reader.ReadLine());
                                    invRing[i].rng_name = reader.ReadLine();
                                    invRing[i].rng_description = reader.ReadLine();
                                    invRing[i].rng_known = bool.Parse(reader.ReadLine());
                                    invRing[i].rng_special = reader.ReadLine();
                                    invRing[i].rng_worn = bool.Parse(reader.ReadLine());
                                    // Ring sprite by numeric type, so type 2 loads items\ring2.
                                    invRing[i].rng_sprite = Content.Load<Texture2D>(@"items\ring" + invRing[i].rng_type);

                                    invWand[i].wnd_charges = Int32.Parse(reader.ReadLine());
                                    invWand[i].wnd_alive = bool.Parse(reader.ReadLine());
                                    invWand[i].wnd_type = Int32.Parse(reader.ReadLine());
                                    invWand[i].wnd_description = reader.ReadLine();
                                    invWand[i].wnd_known = bool.Parse(reader.ReadLine());
                                    invWand[i].wnd_name = reader.ReadLine();
                                    // Float fields use the invariant culture, so "0.25" parses the
                                    // same on systems whose decimal separator is a comma.
                                    invWand[i].wnd_interval = float.Parse(reader.ReadLine(), System.Globalization.CultureInfo.InvariantCulture);
                                    invWand[i].wnd_timer = float.Parse(reader.ReadLine(), System.Globalization.CultureInfo.InvariantCulture);
                                    invWand[i].wnd_frameCount = Int32.Parse(reader.ReadLine());
                                    invWand[i].wnd_currentframe = Int32.Parse(reader.ReadLine());
                                    invWand[i].wnd_sprite = Content.Load<Texture2D>(@"items\wand" + invWand[i].wnd_type);

                                }
                                // The ticker lines are read from the last index down to index 0,
                                // so the first ticker line in the file fills the highest index.
                                for (int i = sTicker.Length - 1; i >= 0; i--)
                                {
                                    sTicker[i] = reader.ReadLine();
                                }
                                // Equipped weapon record, eleven lines. Its name, the seventh
                                // line, replaces the one read in the header, and the sprite and
                                // hit sound are then loaded from that final name.
                                ourHero.obj_Weapon.wpn_damageDie = Int32.Parse(reader.ReadLine());
                                ourHero.obj_Weapon.wpn_numberDie = Int32.Parse(reader.ReadLine());
                                ourHero.obj_Weapon.wpn_cursed = bool.Parse(reader.ReadLine());
                                ourHero.obj_Weapon.wpn_damModifier = Int32.Parse(reader.ReadLine());
                                ourHero.obj_Weapon.wpn_hitModifier = Int32.Parse(reader.ReadLine());
                                ourHero.obj_Weapon.wpn_known = bool.Parse(reader.ReadLine());
                                ourHero.obj_Weapon.wpn_name = reader.ReadLine();
                                ourHero.obj_Weapon.wpn_type = Int32.Parse(reader.ReadLine());
                                ourHero.obj_Weapon.wpn_ammo = Int32.Parse(reader.ReadLine());
                                ourHero.obj_Weapon.wpn_ammoName = reader.ReadLine();
                                ourHero.obj_Weapon.wpn_range = Int32.Parse(reader.ReadLine());
                                ourHero.obj_Weapon.wpn_sprite = Content.Load<Texture2D>(@"weapons\" + ourHero.obj_Weapon.wpn_name);
                                ourHero.obj_Weapon.wpn_snd_hit = Content.Load<SoundEffect>(@"Sounds\weapons\" + ourHero.obj_Weapon.wpn_name);
                                // Equipped armour record, six lines; the name read here, the fifth
                                // line, replaces the header value before the armour sprite is
                                // loaded.
                                ourHero.obj_Armour.arm_basemod = Int32.Parse(reader.ReadLine());
                                ourHero.obj_Armour.arm_cursed = bool.Parse(reader.ReadLine());
                                ourHero.obj_Armour.arm_modifier = Int32.Parse(reader.ReadLine());
                                ourHero.obj_Armour.arm_known = bool.Parse(reader.ReadLine());
                                ourHero.obj_Armour.arm_name = reader.ReadLine();
                                ourHero.obj_Armour.arm_type = Int32.Parse(reader.ReadLine());
                                ourHero.obj_Armour.arm_sprite = Content.Load<Texture2D>(@"armour\" + ourHero.obj_Armour.arm_name);
                                // obj_start is read as X then Y, after the hero's current position
                                // which was read earlier.
                                ourHero.obj_start.X = Int32.Parse(reader.ReadLine());
                                ourHero.obj_start.Y = Int32.Parse(reader.ReadLine());
                                moves = Int32.Parse(reader.ReadLine());
                                monsterRevealTurns = Int32.Parse(reader.ReadLine());
                                magicDetectTurns = Int32.Parse(reader.ReadLine());
                                identify = bool.Parse(reader.ReadLine());
                                grabDirection = bool.Parse(reader.ReadLine());

                                // Each index reads one monster, then one map potion, scroll, ring,
                                // wand, weapon, armour, projectile and chest: 50 + 9 + 8 + 11 + 12
                                // + 15 + 10 + 13 + 5 = 133 lines per index. If maxItemByType were
                                // 10 that would be 1330 lines, and all nine arrays need at least
                                // maxItemByType entries.
                                for (int i = 0; i < maxItemByType; i++)
                                {
                                    // Monster record: 31 lines of state here, then 19 weapon and
                                    // armour lines once the sprite and equipment objects have been
                                    // set up.
                                    monsters[i].obj_alive = bool.Parse(reader.ReadLine());
                                    monsters[i].obj_position.X = Int32.Parse(reader.ReadLine());
                                    monsters[i].obj_position.Y = Int32.Parse(reader.ReadLine());
                                    monsters[i].obj_name = reader.ReadLine();
                                    monsters[i].obj_maxhealth = Int32.Parse(reader.ReadLine());
                                    monsters[i].obj_awake = bool.Parse(reader.ReadLine());
                                    monsters[i].obj_flyer = bool.Parse(reader.ReadLine());
                                    monsters[i].obj_friendsoflava = bool.Parse(reader.ReadLine());
                                    monsters[i].obj_swimmer = bool.Parse(reader.ReadLine());
                                    monsters[i].obj_blind = bool.Parse(reader.ReadLine());
                                    monsters[i].obj_confused = bool.Parse(reader.ReadLine());
                                    monsters[i].obj_currentframe = Int32.Parse(reader.ReadLine());
                                    monsters[i].obj_effected = reader.ReadLine();
                                    monsters[i].obj_experience = Int32.Parse(reader.ReadLine());
                                    monsters[i].obj_frameCount = Int32.Parse(reader.ReadLine());
                                    monsters[i].obj_frozen = bool.Parse(reader.ReadLine());
                                    monsters[i].obj_health = Int32.Parse(reader.ReadLine());
                                    // Monster timing values use the invariant culture like the
                                    // other floats.
                                    monsters[i].obj_interval = float.Parse(reader.ReadLine(), System.Globalization.CultureInfo.InvariantCulture);
                                    monsters[i].obj_level = Int32.Parse(reader.ReadLine());
                                    monsters[i].obj_move = Int32.Parse(reader.ReadLine());
                                    monsters[i].obj_onfire = bool.Parse(reader.ReadLine());
                                    monsters[i].obj_stoned = bool.Parse(reader.ReadLine());
                                    monsters[i].obj_entangled = bool.Parse(reader.ReadLine());
                                    monsters[i].obj_poisoned = bool.Parse(reader.ReadLine());
                                    monsters[i].obj_special = reader.ReadLine();
                                    monsters[i].obj_specialCounter = Int32.Parse(reader.ReadLine());
                                    monsters[i].obj_strength = Int32.Parse(reader.ReadLine());
                                    monsters[i].obj_timer = float.Parse(reader.ReadLine(), System.Globalization.CultureInfo.InvariantCulture);
                                    monsters[i].obj_type = Int32.Parse(reader.ReadLine());
                                    monsters[i].obj_doWeFlip = bool.Parse(reader.ReadLine());
                                    monsters[i].obj_facingLeft = bool.Parse(reader.ReadLine());
                                    // Monster sprites are looked up by monster name, so the name
                                    // line must match an asset under monsters.
                                    monsters[i].obj_sprite = Content.Load<Texture2D>(@"monsters\" + monsters[i].obj_name);
                                    monsters[i].obj_Weapon = new WeaponInit(Content.Load<Texture2D>(@"weapons\" + "dagger"));
                                    //Corrections here
                                    if (monsters[i].obj_special == "No Move")
                                    {
                                        if (monsters[i].obj_name == "Trapper")
                                        {
                                            monsters[i].obj_sprite = Content.Load<Texture2D>(@"monsters\" + "Pre_Trapper");
                                        }
                                        if (monsters[i].obj_name == "Mimic")
                                        {
                                            monsters[i].obj_sprite = Content.Load<Texture2D>(@"items\" + "chest");
                                        }
                                        if (monsters[i].obj_name == "Animated Armor")
                                        {
                                            monsters[i].obj_sprite = Content.Load<Texture2D>(@"mappieces\" + "ArmorStand");
                                        }
                                    }
                                    // A type 4 monster with an empty special takes the player's
                                    // sprite, natare or hero depending on the flag from the
                                    // header. This cannot overlap the "No Move" block above, since
                                    // special cannot be both "No Move" and empty.
                                    if (monsters[i].obj_type == 4 && monsters[i].obj_special == "")
                                    {
                                        if (option.opt_playasNatare == true)
                                        {
                                            monsters[i].obj_sprite = Content.Load<Texture2D>(@"hero\" + "Natare");
                                        }
                                        else
                                        {
                                            monsters[i].obj_sprite = Content.Load<Texture2D>(@"hero\" + "hero");
                                        }
                                    }

                                    // A fresh WeaponInit and ArmourInit are created here and only
                                    // then filled from the file, so members the file does not
                                    // supply keep what the constructors gave them. The hit sound
                                    // comes from Sounds\monster plus the monster name, not from
                                    // the weapon.
                                    monsters[i].obj_Weapon = new WeaponInit(Content.Load<Texture2D>(@"weapons\" + "dagger"));
                                    monsters[i].obj_Weapon.wpn_snd_hit = Content.Load<SoundEffect>(@"Sounds\monster\" + monsters[i].obj_name);
                                    monsters[i].obj_Armour = new ArmourInit(Content.Load<Texture2D>(@"armour\" + "leather"));
                                    // Thirteen monster weapon lines followed by six armour lines;
                                    // unlike the hero's equipment, no sprite is loaded from these
                                    // names.
                                    monsters[i].obj_Weapon.wpn_damageDie = Int32.Parse(reader.ReadLine());
                                    monsters[i].obj_Weapon.wpn_numberDie = Int32.Parse(reader.ReadLine());
                                    monsters[i].obj_Weapon.wpn_cursed = bool.Parse(reader.ReadLine());
                                    monsters[i].obj_Weapon.wpn_damModifier = Int32.Parse(reader.ReadLine());
                                    monsters[i].obj_Weapon.wpn_hitModifier = Int32.Parse(reader.ReadLine());
                                    monsters[i].obj_Weapon.wpn_known = bool.Parse(reader.ReadLine());
                                    monsters[i].obj_Weapon.wpn_name = reader.ReadLine();
                                    monsters[i].obj_Weapon.wpn_type = Int32.Parse(reader.ReadLine());
                                    monsters[i].obj_Weapon.wpn_ammo = Int32.Parse(reader.ReadLine());
                                    monsters[i].obj_Weapon.wpn_ammoName = reader.ReadLine();
                                    monsters[i].obj_Weapon.wpn_range = Int32.Parse(reader.ReadLine());
                                    monsters[i].obj_Weapon.wpn_interval = float.Parse(reader.ReadLine(), System.Globalization.CultureInfo.InvariantCulture);
                                    monsters[i].obj_Weapon.wpn_frameCount = Int32.Parse(reader.ReadLine());
                                    monsters[i].obj_Armour.arm_basemod = Int32.Parse(reader.ReadLine());
                                    monsters[i].obj_Armour.arm_cursed = bool.Parse(reader.ReadLine());
                                    monsters[i].obj_Armour.arm_modifier = Int32.Parse(reader.ReadLine());
                                    monsters[i].obj_Armour.arm_known = bool.Parse(reader.ReadLine());
                                    monsters[i].obj_Armour.arm_name = reader.ReadLine();
                                    monsters[i].obj_Armour.arm_type = Int32.Parse(reader.ReadLine());
                                    // Map potion record, nine lines starting with quantity and
                                    // position; sprite from colour as in the inventory.
                                    mapPotion[i].ptn_quantity = Int32.Parse(reader.ReadLine());
                                    mapPotion[i].ptn_position.X = Int32.Parse(reader.ReadLine());
                                    mapPotion[i].ptn_position.Y = Int32.Parse(reader.ReadLine());
                                    mapPotion[i].ptn_alive = bool.Parse(reader.ReadLine());
                                    mapPotion[i].ptn_known = bool.Parse(reader.ReadLine());
                                    mapPotion[i].ptn_color = reader.ReadLine();
                                    mapPotion[i].ptn_description = reader.ReadLine();
                                    mapPotion[i].ptn_name = reader.ReadLine();
                                    mapPotion[i].ptn_type = Int32.Parse(reader.ReadLine());
                                    mapPotion[i].ptn_sprite = Content.Load<Texture2D>(@"items\Potion" + mapPotion[i].ptn_color);
                                    mapScroll[i].scr_quantity = Int32.Parse(reader.ReadLine());
                                    mapScroll[i].scr_position.X = Int32.Parse(reader.ReadLine());
                                    mapScroll[i].scr_position.Y = Int32.Parse(reader.ReadLine());
                                    mapScroll[i].scr_alive = bool.Parse(reader.ReadLine());
                                    mapScroll[i].scr_known = bool.Parse(reader.ReadLine());
                                    mapScroll[i].scr_description = reader.ReadLine();
                                    mapScroll[i].scr_name = reader.ReadLine();
                                    mapScroll[i].scr_type = Int32.Parse(reader.ReadLine());
                                    mapScroll[i].scr_sprite = Content.Load<Texture2D>(@"items\scroll" + mapScroll[i].scr_type);
                                    // A scroll with exactly this name gets items\scroll99 instead
                                    // of the type-based sprite loaded just before.
                                    if (mapScroll[i].scr_name == "The Tale of Natare")
                                    {
                                        mapScroll[i].scr_sprite = Content.Load<Texture2D>(@"items\scroll" + "99");
                                    }
                                    // Map ring record, eleven lines with worn at its fifth and
                                    // eleventh positions; the eleventh is the value that remains.
                                    mapRing[i].rng_position.X = Int32.Parse(reader.ReadLine());
                                    mapRing[i].rng_position.Y = Int32.Parse(reader.ReadLine());
                                    mapRing[i].rng_cursed = bool.Parse(reader.ReadLine());
                                    mapRing[i].rng_alive = bool.Parse(reader.ReadLine());
                                    mapRing[i].rng_worn = bool.Parse(reader.ReadLine());
                                    mapRing[i].rng_type = Int32.Parse(reader.ReadLine());
                                    mapRing[i].rng_name = reader.ReadLine();
                                    mapRing[i].rng_description = reader.ReadLine();
                                    mapRing[i].rng_known = bool.Parse(reader.ReadLine());
                                    mapRing[i].rng_special = reader.ReadLine();
                                    mapRing[i].rng_worn = bool.Parse(reader.ReadLine());
                                    mapRing[i].rng_sprite = Content.Load<Texture2D>(@"items\ring" + mapRing[i].rng_type);
                                    // Map wand record, twelve lines including timer and frame
                                    // values; sprite by type.
                                    mapWand[i].wnd_alive = bool.Parse(reader.ReadLine());
                                    mapWand[i].wnd_position.X = Int32.Parse(reader.ReadLine());
                                    mapWand[i].wnd_position.Y = Int32.Parse(reader.ReadLine());
                                    mapWand[i].wnd_charges = Int32.Parse(reader.ReadLine());
                                    mapWand[i].wnd_type = Int32.Parse(reader.ReadLine());
                                    mapWand[i].wnd_description = reader.ReadLine();
                                    mapWand[i].wnd_known = bool.Parse(reader.ReadLine());
                                    mapWand[i].wnd_name = reader.ReadLine();
                                    mapWand[i].wnd_interval = float.Parse(reader.ReadLine(), System.Globalization.CultureInfo.InvariantCulture);
                                    mapWand[i].wnd_timer = float.Parse(reader.ReadLine(), System.Globalization.CultureInfo.InvariantCulture);
                                    mapWand[i].wnd_frameCount = Int32.Parse(reader.ReadLine());
                                    mapWand[i].wnd_currentframe = Int32.Parse(reader.ReadLine());
                                    mapWand[i].wnd_sprite = Content.Load<Texture2D>(@"items\wand" + mapWand[i].wnd_type);
                                    // Map weapon record, fifteen lines; sound and sprite by name,
                                    // with the "_s" sprite under the same live-with-ammo rule as
                                    // inventory weapons.
                                    mapWeapon[i].wpn_alive = bool.Parse(reader.ReadLine());
                                    mapWeapon[i].wpn_position.X = Int32.Parse(reader.ReadLine());
                                    mapWeapon[i].wpn_position.Y = Int32.Parse(reader.ReadLine());
                                    mapWeapon[i].wpn_known = bool.Parse(reader.ReadLine());
                                    mapWeapon[i].wpn_name = reader.ReadLine();
                                    mapWeapon[i].wpn_type = Int32.Parse(reader.ReadLine());
                                    mapWeapon[i].wpn_equiped = bool.Parse(reader.ReadLine());
                                    mapWeapon[i].wpn_ammo = Int32.Parse(reader.ReadLine());
                                    mapWeapon[i].wpn_ammoName = reader.ReadLine();
                                    mapWeapon[i].wpn_cursed = bool.Parse(reader.ReadLine());
                                    mapWeapon[i].wpn_damageDie = Int32.Parse(reader.ReadLine());
                                    mapWeapon[i].wpn_damModifier = Int32.Parse(reader.ReadLine());
                                    mapWeapon[i].wpn_hitModifier = Int32.Parse(reader.ReadLine());
                                    mapWeapon[i].wpn_numberDie = Int32.Parse(reader.ReadLine());
                                    mapWeapon[i].wpn_range = Int32.Parse(reader.ReadLine());
                                    mapWeapon[i].wpn_snd_hit = Content.Load<SoundEffect>(@"Sounds\weapons\" + mapWeapon[i].wpn_name);
                                    mapWeapon[i].wpn_sprite = Content.Load<Texture2D>(@"weapons\" + mapWeapon[i].wpn_name);
                                    if (mapWeapon[i].wpn_ammo > 0 && mapWeapon[i].wpn_alive == true)
                                    {
                                        mapWeapon[i].wpn_sprite = Content.Load<Texture2D>(@"weapons\" + mapWeapon[i].wpn_name + "_s");
                                    }
                                    // Map armour record, ten lines, sprite by name.
                                    mapArmour[i].arm_alive = bool.Parse(reader.ReadLine());
                                    mapArmour[i].arm_position.X = Int32.Parse(reader.ReadLine());
                                    mapArmour[i].arm_position.Y = Int32.Parse(reader.ReadLine());
                                    mapArmour[i].arm_known = bool.Parse(reader.ReadLine());
                                    mapArmour[i].arm_name = reader.ReadLine();
                                    mapArmour[i].arm_type = Int32.Parse(reader.ReadLine());
                                    mapArmour[i].arm_equiped = bool.Parse(reader.ReadLine());
                                    mapArmour[i].arm_basemod = Int32.Parse(reader.ReadLine());
                                    mapArmour[i].arm_cursed = bool.Parse(reader.ReadLine());
                                    mapArmour[i].arm_modifier = Int32.Parse(reader.ReadLine());
                                    mapArmour[i].arm_sprite = Content.Load<Texture2D>(@"armour\" + mapArmour[i].arm_name);
                                    // Projectile record, thirteen lines; prj_interval is parsed as
                                    // an integer, while prj_timer is an invariant-culture float.
                                    mapProjectile[i].prj_position.X = Int32.Parse(reader.ReadLine());
                                    mapProjectile[i].prj_position.Y = Int32.Parse(reader.ReadLine());
                                    mapProjectile[i].prj_alive = bool.Parse(reader.ReadLine());
                                    mapProjectile[i].prj_name = reader.ReadLine();
                                    mapProjectile[i].prj_currentframe = Int32.Parse(reader.ReadLine());
                                    mapProjectile[i].prj_dieNum = Int32.Parse(reader.ReadLine());
                                    mapProjectile[i].prj_dieSides = Int32.Parse(reader.ReadLine());
                                    mapProjectile[i].prj_direction = reader.ReadLine();
                                    mapProjectile[i].prj_distance = Int32.Parse(reader.ReadLine());
                                    mapProjectile[i].prj_frameCount = Int32.Parse(reader.ReadLine());
                                    mapProjectile[i].prj_interval = Int32.Parse(reader.ReadLine());
                                    mapProjectile[i].prj_range = Int32.Parse(reader.ReadLine());
                                    mapProjectile[i].prj_timer = float.Parse(reader.ReadLine(), System.Globalization.CultureInfo.InvariantCulture);
                                    // Only live projectiles load a sprite, so a dead projectile's
                                    // name need not match an asset, and its prj_sprite keeps
                                    // whatever it held before.
                                    if (mapProjectile[i].prj_alive == true)
                                    {
                                        mapProjectile[i].prj_sprite = Content.Load<Texture2D>(@"projectiles\" + mapProjectile[i].prj_name);
                                    }
                                    // Chest record, five lines; the open flag picks
                                    // items\openchest, otherwise items\chest.
                                    mapChest[i].chest_alive = bool.Parse(reader.ReadLine());
                                    mapChest[i].chest_open = bool.Parse(reader.ReadLine());
                                    mapChest[i].chest_trapped = bool.Parse(reader.ReadLine());
                                    mapChest[i].chest_position.X = Int32.Parse(reader.ReadLine());
                                    mapChest[i].chest_position.Y = Int32.Parse(reader.ReadLine());
                                    if (mapChest[i].chest_open == true)
                                    {
                                        mapChest[i].chest_sprite = Content.Load<Texture2D>(@"items\openchest");
                                    }
                                    else
                                    {
                                        mapChest[i].chest_sprite = Content.Load<Texture2D>(@"items\chest");
                                    }
                                }
                                // World potion table, nine lines per entry, maxPotionTypesinWorld
                                // entries.
                                for (int i = 0; i < maxPotionTypesinWorld; i++)
                                {
                                    gamePotion[i].ptn_quantity = Int32.Parse(reader.ReadLine());
                                    gamePotion[i].ptn_position.X = Int32.Parse(reader.ReadLine());
                                    gamePotion[i].ptn_position.Y = Int32.Parse(reader.ReadLine());
                                    gamePotion[i].ptn_alive = bool.Parse(reader.ReadLine());
                                    gamePotion[i].ptn_known = bool.Parse(reader.ReadLine());
                                    gamePotion[i].ptn_color = reader.ReadLine();
                                    gamePotion[i].ptn_description = reader.ReadLine();
                                    gamePotion[i].ptn_name = reader.ReadLine();
                                    gamePotion[i].ptn_type = Int32.Parse(reader.ReadLine());
                                    gamePotion[i].ptn_sprite = Content.Load<Texture2D>(@"items\Potion" + gamePotion[i].ptn_color);
                                }
                                // World scroll table, eight lines per entry; unlike map scrolls
                                // there is no scroll99 special case here.
                                for (int i = 0; i < maxScrollTypesinWorld; i++)
                                {
                                    gameScroll[i].scr_quantity = Int32.Parse(reader.ReadLine());
                                    gameScroll[i].scr_position.X = Int32.Parse(reader.ReadLine());
                                    gameScroll[i].scr_position.Y = Int32.Parse(reader.ReadLine());
                                    gameScroll[i].scr_alive = bool.Parse(reader.ReadLine());
                                    gameScroll[i].scr_known = bool.Parse(reader.ReadLine());
                                    gameScroll[i].scr_description = reader.ReadLine();
                                    gameScroll[i].scr_name = reader.ReadLine();
                                    gameScroll[i].scr_type = Int32.Parse(reader.ReadLine());
                                    gameScroll[i].scr_sprite = Content.Load<Texture2D>(@"items\scroll" + gameScroll[i].scr_type);
                                }
                                // World ring table, eleven lines per entry in the same layout as
                                // map rings.
                                for (int i = 0; i < maxRingTypesinWorld; i++)
                                {
                                    gameRing[i].rng_position.X = Int32.Parse(reader.ReadLine());
                                    gameRing[i].rng_position.Y = Int32.Parse(reader.ReadLine());
                                    gameRing[i].rng_cursed = bool.Parse(reader.ReadLine());
                                    gameRing[i].rng_alive = bool.Parse(reader.ReadLine());
                                    gameRing[i].rng_worn = bool.Parse(reader.ReadLine());
                                    gameRing[i].rng_type = Int32.Parse(reader.ReadLine());
                                    gameRing[i].rng_name = reader.ReadLine();
                                    gameRing[i].rng_description = reader.ReadLine();
                                    gameRing[i].rng_known = bool.Parse(reader.ReadLine());
                                    gameRing[i].rng_special = reader.ReadLine();
                                    gameRing[i].rng_worn = bool.Parse(reader.ReadLine());
                                    gameRing[i].rng_sprite = Content.Load<Texture2D>(@"items\ring" + gameRing[i].rng_type);
                                }
                                // World wand table, eight lines per entry; no timer or frame
                                // values are read here, unlike the inventory and map wand records.
                                for (int i = 0; i < maxWandTypesinWorld; i++)
                                {
                                    gameWand[i].wnd_alive = bool.Parse(reader.ReadLine());
                                    gameWand[i].wnd_position.X = Int32.Parse(reader.ReadLine());
                                    gameWand[i].wnd_position.Y = Int32.Parse(reader.ReadLine());
                                    gameWand[i].wnd_charges = Int32.Parse(reader.ReadLine());
                                    gameWand[i].wnd_type = Int32.Parse(reader.ReadLine());
                                    gameWand[i].wnd_description = reader.ReadLine();
                                    gameWand[i].wnd_known = bool.Parse(reader.ReadLine());
                                    gameWand[i].wnd_name = reader.ReadLine();
                                    gameWand[i].wnd_sprite = Content.Load<Texture2D>(@"items\wand" + gameWand[i].wnd_type);
                                }
                                // Nine room visibility flags, one line each.
                                for (int i = 0; i < 9; i++)
                                {

                                    mapRoomVisible[i] = bool.Parse(reader.ReadLine());
                                }
                                // Two lines per cell, the map character then the fog value, with
                                // the column index outer. For a width of 3 and height of 2 the
                                // order is (0,0), (0,1), (1,0), (1,1), (2,0), (2,1).
                                // Convert.ToChar throws unless the line has exactly one character,
                                // so a blank or longer line aborts the load.
                                for (int i = 0; i < mapWidth; i++)
                                {
                                    for (int j = 0; j < mapHeight; j++)
                                    {
                                        gameGrid[i, j] = Convert.ToChar(reader.ReadLine());
                                        FOWGrid[i, j] = Int32.Parse(reader.ReadLine());
                                    }
                                }
                                // One flag per entry up to maxExpandedMonstersinWorld.
                                for (int i = 0; i < maxExpandedMonstersinWorld; i++)
                                {

                                    killThem[i] = bool.Parse(reader.ReadLine());
                                }
                                miniMapVisable = bool.Parse(reader.ReadLine());
                                // activeSave is set only after every field has been read; a
                                // failure above leaves it at its previous value.
                                activeSave = saveSlot;
                            }
                            catch
                            {
                                // Reached on any parse or asset failure. Fields assigned before
                                // the failing line keep their new values; gameState 1 and buildMap
                                // 0 are set, and the return skips the slot rewrite while the outer
                                // finally still disposes the container.
                                UpdateSliderMessage(gameTime, "Error Loading File", "Storage or File not", "ready.", Color.Red, 1.0f, false);
                                gameState = 1;
                                buildMap = 0;
                                return;

                            }
                            finally
                            {
                                // Closing the reader also closes the stream opened from the
                                // container.
                                if (reader != null)
                                    reader.Close();
                            }
                            // Only reached when the whole file was read, since the catch returns.
                            fullyDead = false;

                        }
                        // After a complete read the slot file is deleted and recreated with only
                        // the eleven header values. A later load of this slot reads those and then
                        // hits a null line at moves, which throws, unless a full save has been
                        // written to the slot in between.
                        container.DeleteFile(saveGamePath);
                        Stream stream2 = container.CreateFile(saveGamePath);
                        using (StreamWriter writer = new StreamWriter(stream2))
                        {
                            try
                            {
                                // The reset record follows the header order: name "Open Slot",
                                // gold 0, level 999, hero level 0, Natare flag false, weapon
                                // "fist", armour "none", strength and max strength 12, health and
                                // max hit points 25.
                                writer.WriteLine("Open Slot");
                                writer.WriteLine(0);
                                writer.WriteLine(999);
                                writer.WriteLine(0);
                                // The bool is written as "False", which bool.Parse reads back.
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
                                // A write failure only shows this message; the load itself still
                                // counts as done and gameState still becomes 4.
                                UpdateSliderMessage(gameTime, "Error Saving File", "Storage or File not", "ready.", Color.Red, 1.0f, false);
                            }
                            finally
                            {
                                if (writer != null)
                                    writer.Close();
                            }
                        }
                    }
                    }
                    finally
                    {
                        // Runs on every path out of the try, including the early return from the
                        // parse catch.
                        container.Dispose();
                    }

                    // These steps run after a completed read and also when FileExists returned
                    // false.
                    tutorial.showProjectile = true;
                    buildMap = 1;
                    menuLine = 1;
                    //setup the correct music
                    switch (themeStyle)
                    {
                        // A themeStyle that matches none of the six cases leaves currentTheme at
                        // its previous value.
                        case "stone":
                            currentTheme = stoneTheme;
                            break;
                        case "rock":
                            currentTheme = rockTheme;
                            break;
                        case "snake":
                            currentTheme = snakeTheme;
                            break;
                        case "lava":
                            currentTheme = lavaTheme;
                            break;
                        case "maze":
                            currentTheme = mazeTheme;
                            break;
                        case "natare":
                            currentTheme = natareTheme;
                            break;

                    }
                    // gameState 4 is reached only on paths that neither returned from the parse
                    // catch nor threw to the outermost catch.
                    gameState = 4;
                }
                else
                {
                    // Device null or disconnected: only the message is shown, and no state
                    // changes.
                    UpdateSliderMessage(gameTime, "Load Failed!", "Storage Device", "not ready.", Color.Red, 1.0f, false);
                }//full if
            }
            catch
            {
                // Catches container, file open and slot rewrite failures; it shows the same
                // message as the device check, and no game state is reset here.
                UpdateSliderMessage(gameTime, "Load Failed!", "Storage Device", "not ready.", Color.Red, 1.0f, false);

            }
        }//LoadtheGame
    }
}
