/*
 * Sets up each dungeon level on the static state shared across the Deeper game class. InitMap is
 * the entry point: it picks music and a tile theme, clears rooms, messages, items, monsters and
 * the grid, and optionally spawns random monsters. It then either builds a hand-made level from a
 * .DAT layout through BuildtheSpecialMaps and LoadaMap, or calls BuildRandomMap. For every level
 * but 1 it then adds chance-based decorations and treasure, places stray monsters and unveils the
 * starting room. FlipMap mirrors the grid vertically for LoadaMap. InputReadyItem separately drops
 * the HUD's readied item once its inventory slot no longer qualifies.
 */
#region Using Statements
using System;
using System.Collections.Generic;
using System.IO;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Media;
#endregion

namespace TaldaBex
{
    /// <summary>
    /// This is the main type for your game
    /// </summary>
    public partial class Deeper : Game
    {
        /// <summary>
        /// Loads a level layout file into gameGrid, records the exit and the hero's start, and may
        /// flip the map vertically when flipOK is true. It leaves buildMap at 1 and clears the
        /// hero's obj_effected string.
        /// </summary>
        public static void LoadaMap(GameTime gameTime,string levelName, bool flipOK){
            string path;
            do{
                // The path is always Content/Levels/ followed by levelName and the .DAT extension,
                // relative to the working directory.
                path = string.Format("Content/Levels/" + levelName + ".DAT");
            }while (!File.Exists(path));
            int tlength;
            List<string> tmaplines = new List<string>();
            // The file must hold at least mapHeight lines, all the same length as the first, and
            // each line at least mapWidth characters long, for the copy loop below to index
            // safely.
            using (StreamReader sr = new StreamReader(path)) {
                string temp = sr.ReadLine();
                tlength = temp.Length;
                for (int i = 0; i < mapHeight; i++) {
                    tmaplines.Add(temp);
                    if (temp.Length != tlength) {
                        throw new Exception(string.Format("The length of line {0} is different from all preceeding lines.", tmaplines.Count));
                    }
                    temp = sr.ReadLine();
                }
            }
            // Row i of the file becomes y = i and character j becomes x = j, so the grid is
            // indexed [x, y].
            for (int i = 0; i < mapHeight; i++) {
                for (int j = 0; j < mapWidth; j++) {
                    char temp = tmaplines[i][j];
                    // A raw layout character is stored first and then rewritten by the marker
                    // checks below, so markers never stay in the grid except 'X'.
                    gameGrid[j, i] = temp;
                    if (gameGrid[j, i] == 'X') {
                        exitGrid = new Vector2(j, i);

                    }
                    // '.' in the file is stored as 'V', the same code InitMap uses to clear every
                    // cell.
                    if (gameGrid[j, i] == '.') {
                        gameGrid[j, i] = 'V';
                    }
                    // 'O' marks the hero's start. The cell becomes 'F' so the hero stands on an
                    // ordinary tile code.
                    if (gameGrid[j, i] == 'O') {
                        ourHero.obj_start = new Vector2(j, i);
                        ourHero.obj_position = ourHero.obj_start;
                        gameGrid[j, i] = 'F';
                    }
                }
            }
            // There is a 50% chance, and it only applies when flipOK is set. Every call in
            // BuildtheSpecialMaps passes false.
            if (random.Next(0, 2) == 1) {
                if (flipOK) {
                    FlipMap(gameTime);

                    // FlipMap moves row y to row mapHeight - 2 - y, so the start and the exit are
                    // remapped the same way. For example, with mapHeight 30 a start at y = 5 ends
                    // up at y = 23.
                    ourHero.obj_start = new Vector2(ourHero.obj_start.X, mapHeight - 2 - ourHero.obj_start.Y);
                    ourHero.obj_position = ourHero.obj_start;
                    exitGrid = new Vector2(exitGrid.X, mapHeight - 2 - exitGrid.Y);
                }
            }
            // Set after the layout is in place, whether or not a flip happened.
            buildMap = 1;
            ourHero.obj_effected = "";
        }


        /// <summary>
        /// Gives monsters[0] an unarmed attack, no armour and a plain status, then lays out the
        /// hand-built level for the current level number. Levels without a case keep only that
        /// monsters[0] setup. InitMap calls this only for levels 1, 11, 16 and 20.
        /// </summary>
        public static void BuildtheSpecialMaps(GameTime gameTime) {
            // The weapon is rebuilt around the dagger texture with the punch sound, 1 die of size
            // 2 and no modifiers, range or ammo.
            monsters[0].obj_Weapon = new WeaponInit(content.Load<Texture2D>("weapons\\dagger"));
            monsters[0].obj_Weapon.wpn_snd_hit = content.Load<SoundEffect>("Sounds\\weapons\\punch");
            monsters[0].obj_Weapon.wpn_damageDie = 2;
            monsters[0].obj_Weapon.wpn_numberDie = 1;
            monsters[0].obj_Weapon.wpn_cursed = false;
            monsters[0].obj_Weapon.wpn_damModifier = 0;
            monsters[0].obj_Weapon.wpn_hitModifier = 0;
            monsters[0].obj_Weapon.wpn_known = false;
            monsters[0].obj_Weapon.wpn_name = "bare fisted punch";
            monsters[0].obj_Weapon.wpn_type = 0;
            monsters[0].obj_Weapon.wpn_interval = 200f;
            monsters[0].obj_Weapon.wpn_frameCount = 5;
            monsters[0].obj_Weapon.wpn_ammo = 0;
            monsters[0].obj_Weapon.wpn_range = 0;
            monsters[0].obj_Weapon.wpn_ammoName = "";

            monsters[0].obj_Armour = new ArmourInit(content.Load<Texture2D>("armour\\none"));
            monsters[0].obj_Armour.arm_basemod = 0;
            monsters[0].obj_Armour.arm_cursed = false;
            monsters[0].obj_Armour.arm_modifier = 0;
            monsters[0].obj_Armour.arm_known = false;
            monsters[0].obj_Armour.arm_name = "Skin";
            monsters[0].obj_Armour.arm_type = 0;
            
            // Status flags are reset so no effect left over from an earlier level carries onto
            // monsters[0]: awake and alive, with no fire, stone, entanglement, flying or swimming.
            monsters[0].obj_interval = 0;
            monsters[0].obj_frameCount = 1;
            monsters[0].obj_currentframe = 0;
            monsters[0].obj_onfire = false;
            monsters[0].obj_stoned = false;
            monsters[0].obj_entangled = false;
            monsters[0].obj_flyer = false;
            monsters[0].obj_swimmer = false;
            monsters[0].obj_friendsoflava = false;
            monsters[0].obj_awake = true;
            monsters[0].obj_alive = true;
            monsters[0].obj_special = "";

            // Each case loads its layout without flipping, so the positions given below match the
            // file as written.
            switch (level) {
                case 1:
                    LoadaMap(gameTime, "Castle", false);
                    // Level 1 has no enemy, so the monsters[0] just prepared is marked dead.
                    monsters[0].obj_alive = false;
                    
                    // Each message slot is built first, and then its text, grid location and
                    // messType are filled in. Two of these messages share the cell (24, 7).
                    MapMessageHandler.BuildMessage(mapMessage[0]);
                    mapMessage[0].messString = "It would appear somebody has trashed your study!";
                    mapMessage[0].messLocation = new Vector2(24, 7);
                    mapMessage[0].messType = 2;

                    MapMessageHandler.BuildMessage(mapMessage[1]);
                    mapMessage[1].messString = "Oh my!";
                    mapMessage[1].messLocation = new Vector2(24, 7);
                    mapMessage[1].messType = 1;
                    
                    MapMessageHandler.BuildMessage(mapMessage[2]);
                    mapMessage[2].messString = "A sign over the doorway reads: \"Wine Cellar\".  The wine cellar used to be"; 
                    mapMessage[2].messString += " the dungeons under the castle many, many years ago.";
                    mapMessage[2].messLocation = new Vector2(4, 26); 
                    mapMessage[2].messType = 3;

                    MapMessageHandler.BuildMessage(mapMessage[3]); 
                    mapMessage[3].messString = "At least they didn't find your treasure room.";
                    mapMessage[3].messLocation = new Vector2(40, 23);
                    mapMessage[3].messType = 2;

                    // Only one chest is placed on level 1, untrapped.
                    mapChest[0].chest_alive = true;
                    mapChest[0].chest_position = new Vector2(38, 25);
                    mapChest[0].chest_trapped = false;
                    break;
                // Four monsters are created with the value 20 and then placed in two pairs on
                // columns 21 and 29. The chests below sit on the cells of monsters[1] and
                // monsters[3].
                case 11:
                    LoadaMap(gameTime, "ghoul", false);

                    CreateMonster(gameTime, monsters[0], 0, 20);
                    monsters[0].obj_position = new Vector2(21, 5);
                    CreateMonster(gameTime, monsters[1], 0, 20);
                    monsters[1].obj_position = new Vector2(21, 4);

                    CreateMonster(gameTime, monsters[2], 0, 20);
                    monsters[2].obj_position = new Vector2(29, 5);
                    CreateMonster(gameTime, monsters[3], 0, 20);
                    monsters[3].obj_position = new Vector2(29, 4);

                    // The three lines go to both the ticker and the on-screen messages. The first
                    // uses priority "Low" and the rest use "High".
                    ticker = "As you descend the stairs you can feel that the air has a";
                    UpdateTicker(gameTime,ticker);
                    TaldaBex.HUD.OnScreenMessage.StartMessage(ticker, "Low");
                    ticker = "much more noticable chill to it.  The cold seems to cut";
                    UpdateTicker(gameTime,ticker);
                    TaldaBex.HUD.OnScreenMessage.StartMessage(ticker, "High");
                    ticker = "right through you.";
                    UpdateTicker(gameTime,ticker);
                    TaldaBex.HUD.OnScreenMessage.StartMessage(ticker, "High");

                    MapMessageHandler.BuildMessage(mapMessage[3]);
                    mapMessage[0].messString = "There is a door here that has been boarded over.  Somebody";
                    mapMessage[0].messLocation = new Vector2(25, 6);
                    mapMessage[0].messType = 2;
                    mapMessage[0].messAlive = true;
                    mapMessage[1].messString = "must want to keep you out.... or something in.";
                    mapMessage[1].messLocation = new Vector2(25, 6);
                    mapMessage[1].messType = 2;
                    mapMessage[1].messAlive = true;

                    mapChest[0].chest_alive = true;
                    mapChest[0].chest_position = new Vector2(21, 4);
                    mapChest[0].chest_trapped = false;
                    mapChest[1].chest_alive = true;
                    mapChest[1].chest_position = new Vector2(29, 4);
                    mapChest[1].chest_trapped = false;
                    break;
                // A single monster created with 665 is fixed in place by the "No Move" special
                // string.
                case 16:
                    LoadaMap(gameTime, "DOPPLE", false);

                    CreateMonster(gameTime, monsters[0], 0, 665);
                    monsters[0].obj_position = new Vector2(27,27);
                    monsters[0].obj_special = "No Move";
                    break;
                // A single monster created with 666 is placed at (24, 25), with two chests in the
                // row above it.
                case 20:
                    LoadaMap(gameTime, "LICH", false);

                    CreateMonster(gameTime, monsters[0], 0, 666);
                    monsters[0].obj_position = new Vector2(24, 25);
                    
                    mapChest[0].chest_alive = true;
                    mapChest[0].chest_position = new Vector2(23, 21);
                    mapChest[0].chest_trapped = false;
                    // chest_type 1 with the B.Knight chest sprite is the same pairing InitMap uses
                    // for its fixed chest on levels 2, 5, 10 and 15.
                    mapChest[0].chest_type = 1;
                    mapChest[0].chest_sprite = content.Load<Texture2D>("items\\B.Knight chest");
                    mapChest[1].chest_alive = true;
                    mapChest[1].chest_position = new Vector2(25, 21);
                    mapChest[1].chest_trapped = false;
                    break;
            }
        }
        



        /// <summary>
        /// Resets all per-level state and builds the level for the current level and gameState. The
        /// special-map builder runs only in gameState 4 without autoPlay; every other case uses
        /// BuildRandomMap.
        /// </summary>
        public static void InitMap(GameTime gameTime) {
            HUD.OnScreenHelp.Initialize();
            // gameState 1 always plays track 2. Any other state plays a random track from
            // gameMusic and marks the level status "Down" unless it is already "Open".
            if (gameState == 1) {
                MusicPlayer.StartTheMusic(2);
            }
            else {
                
                MusicPlayer.StartTheMusic(random.Next(0, MusicPlayer.gameMusic.Length));
                if (HUD.HUD_LevelInfo.LvlStatus != "Open") {
                    HUD.HUD_LevelInfo.LvlStatus = "Down";
                }
            }

            // Demo counters and per-level turn counters start from zero. exito and the hero's
            // start go back to (0, 0) so stale positions from the last level are not reused.
            demoColor = 0;
            demoColorValue = 0;
            demoStep = 1;
            demoTime = 0;

            exito = new Vector2(0, 0);
            ourHero.obj_start = new Vector2(0, 0);
            moves = 0;
            monsterRevealTurns = 0;
            magicDetectTurns = 0;
            monsterProjectile = false;
            identify = false;
            grabDirection = false;

            // The checks run from widest to narrowest, so the last one that matches wins. Since
            // mod is at most 20 the "ice" check always matches. For example, level 12 gives mod 12
            // and "ice", level 5 gives "rock", and level 22 gives mod 1 and "natare".
            int mod = level % 21;
            if (mod <= 20) {
                themeStyle = "ice";
            }
            if (mod <= 11) {
                themeStyle = "rock";
            }
            if (mod <= 1) {
                themeStyle = "natare";
            }
            // The chosen style string selects which prebuilt theme object becomes currentTheme.
            switch (themeStyle) {
                case "rock":
                    currentTheme = rockTheme;
                    break;
                case "ice":
                    currentTheme = iceTheme;
                    break;
                case "natare":
                    currentTheme = natareTheme;
                    break;
            }

            // Nine room records and ten message slots are reset; the room records are marked
            // active and visible.
            for (int i = 0; i < 9; i++) {
                mapRooms[i].UpperLeft = new Vector2(0, 0);
                mapRooms[i].WidthHeight = new Vector2(0, 0);
                mapRooms[i].Active = 1;
                mapRooms[i].doorLoc = 0;
                mapRoomVisible[i] = true;
            }
            for (int i = 0; i < 10; i++) {
                MapMessageHandler.InitializeMessage(mapMessage[i]);
            }

            // Every slot of each item array is cleared, and each monster is given the placeholder
            // name "Ninja Zombie" and zero max health. All arrays are indexed up to maxItemByType,
            // so each must be at least that long.
            for (int i = 0; i < maxItemByType; i++) {
                monsters[i].obj_alive = false;
                monsters[i].obj_stoned = false;
                monsters[i].obj_position = new Vector2(0, 0);
                monsters[i].obj_name = "Ninja Zombie";
                monsters[i].obj_maxhealth = 0;
                mapPotion[i].ptn_quantity = 0;
                mapPotion[i].ptn_position = new Vector2(0, 0);
                mapPotion[i].ptn_alive = false;

                mapScroll[i].scr_sprite = content.Load<Texture2D>("items\\scroll0");
                mapScroll[i].scr_quantity = 0;
                mapScroll[i].scr_position = new Vector2(0, 0);
                mapScroll[i].scr_alive = false;
                mapRing[i].rng_position = new Vector2(0, 0);
                mapRing[i].rng_alive = false;
                mapWand[i].wnd_alive = false;
                mapWand[i].wnd_position = new Vector2(0, 0);
                mapWeapon[i].wpn_alive = false;
                mapWeapon[i].wpn_position = new Vector2(0, 0);
                mapRange[i].ran_alive = false;
                mapRange[i].ran_position = new Vector2(0, 0);
                mapArmour[i].arm_alive = false;
                mapArmour[i].arm_position = new Vector2(0, 0);
                mapProjectile[i].prj_position = new Vector2(0, 0);
                mapProjectile[i].prj_alive = false;
                mapProjectile[i].prj_name = "lightning";
                mapChest[i].chest_sprite = content.Load<Texture2D>("items\\chest");
                mapChest[i].chest_alive = false;
                mapChest[i].chest_open = false;
                mapChest[i].chest_trapped = false;
                mapChest[i].chest_type = 0;
                mapChest[i].chest_position = new Vector2(0, 0);
                
            }
            // Every cell is set to 'V' before the layout is built. Fog is 1 everywhere on level 0
            // and 0 on all other levels, and all transition cells are turned off.
            for (int i = 0; i < mapWidth; i++) {
                for (int j = 0; j < mapHeight; j++) {
                    gameGrid[i, j] = 'V';
                    if (level == 0) {
                        FOWGrid[i, j] = 1;
                    }
                    else {
                        FOWGrid[i, j] = 0;
                    }
                    transGrid[i, j].tran_alive = false;
                }
            }

            // Each of the first maxItemByType - 5 monster slots gets a 50% chance of a random
            // monster. This is skipped for gameState 1 and for level 1, and it runs before the map
            // build, so a special map can then overwrite slots such as monsters[0].
            if (gameState != 1 && level != 1) {
                for (int i = 0; i < maxItemByType - 5; i++) {
                    int r = 0;
                    r = random.Next(0, 2);
                    if (r == 1) {
                        CreateMonster(gameTime, monsters[i], 0, 0);
                    }
                }
            }

            // All four conditions are needed for the hand-made layouts. With autoPlay on or
            // another gameState, even these level numbers get a random map.
            if ((level == 1  || level == 11 || level == 16 || level == 20 ) && (gameState == 4) && !autoPlay  ) {
                BuildtheSpecialMaps(gameTime);
            }
            else {
                BuildRandomMap(gameTime);
            }

            // Everything from here to the end of the method is skipped on level 1. It runs for the
            // other special maps as well as random ones.
            if (level != 1) {
                // r runs from 1 to 100, so bookcases appear 5% of the time, and r - 95 gives
                // between 1 and 5 of them. For example, r = 98 builds 3.
                int r = random.Next(0, 100) + 1;
                if (r > 95) {
                    if (cheater) {
                        TaldaBex.HUD.OnScreenMessage.StartMessage("Built some book cases", "Low");
                    }
                    r -= 95;
                    for (int i = 0; i < r; i++) {
                        int tx = 0;
                        int ty = 0;
                        bool good = false;
                        while (!good) {
                            // The x range 1 to mapWidth - 2 keeps horizontal neighbours in range.
                            // The y range 0 to mapHeight - 2 keeps the ty + 1 check in range.
                            tx = random.Next(1, mapWidth - 1);
                            ty = random.Next(0, mapHeight - 1);
                            // A bookcase 'P' replaces a 'T' cell only where the cell below it is
                            // 'F'. The loop keeps drawing cells until one fits.
                            if (gameGrid[tx, ty] == 'T' && gameGrid[tx, ty + 1] == 'F') {
                                gameGrid[tx, ty] = 'P';
                                good = true;
                            }
                        }
                    }
                }

                // A fountain is tried 25% of the time, with at most 100 random cells drawn.
                r = random.Next(0, 100) + 1;
                if (r > 75) {
                    if (cheater) {
                        TaldaBex.HUD.OnScreenMessage.StartMessage("Built a fountain", "Low");
                    }
                    r -= 95;
                    for (int i = 0; i < 1; i++) {
                        int q = 0;
                        int tx = 0;
                        int ty = 0;
                        bool good = false;
                        for (; !good && q < 100; q++) {

                            tx = random.Next(1, mapWidth - 1);
                            ty = random.Next(0, mapHeight - 1);

                            // The cell must not be the exit or the hero's cell. All four
                            // neighbours must be 'F' or a digit character, so statues ('9') count
                            // as open neighbours.
                            if (gameGrid[tx, ty] != 'X' && new Vector2(tx, ty) != ourHero.obj_position) {
                                if (gameGrid[tx - 1, ty] == 'F' || (gameGrid[tx - 1, ty] >= '0' && gameGrid[tx - 1, ty] <= '9')) {
                                    if (gameGrid[tx + 1, ty] == 'F' || (gameGrid[tx + 1, ty] >= '0' && gameGrid[tx + 1, ty] <= '9')) {
                                        if (gameGrid[tx, ty - 1] == 'F' || (gameGrid[tx, ty - 1] >= '0' && gameGrid[tx, ty - 1] <= '9')) {
                                            if (gameGrid[tx, ty + 1] == 'F' || (gameGrid[tx, ty + 1] >= '0' && gameGrid[tx, ty + 1] <= '9')) {
                                                gameGrid[tx, ty] = 'C';
                                                good = true;
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        // Posts a ticker note once the counter reaches the 100-try limit.
                        if (q >= 100) {
                            UpdateTicker(gameTime, "Couldn't Place them.");
                        }
                    }
                }

                // Statues appear 5% of the time, never on level 16, and between 1 and 5 of them
                // are placed.
                r = random.Next(0, 100) + 1;
                if (r > 95 && level!= 16) {
                    r -= 95;
                    for (int i = 0; i < r; i++) {
                        int tx = 0;
                        int ty = 0;
                        bool good = false;
                        while (!good) {
                            tx = random.Next(1, mapWidth - 1);
                            ty = random.Next(0, mapHeight - 1);
                            // Unlike the fountain, a statue needs the cell itself to be 'F' and
                            // has no try limit. It needs the same four open neighbours and must
                            // not be the hero's cell.
                            if (gameGrid[tx, ty] == 'F' && new Vector2(tx, ty) != ourHero.obj_position) {
                                if (gameGrid[tx - 1, ty] == 'F' || (gameGrid[tx - 1, ty] >= '0' && gameGrid[tx - 1, ty] <= '9')) {
                                    if (gameGrid[tx + 1, ty] == 'F' || (gameGrid[tx + 1, ty] >= '0' && gameGrid[tx + 1, ty] <= '9')) {
                                        if (gameGrid[tx, ty - 1] == 'F' || (gameGrid[tx, ty - 1] >= '0' && gameGrid[tx, ty - 1] <= '9')) {
                                            if (gameGrid[tx, ty + 1] == 'F' || (gameGrid[tx, ty + 1] >= '0' && gameGrid[tx, ty + 1] <= '9')) {
                                                gameGrid[tx, ty] = '9';
                                                good = true;
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                    if (cheater) {
                        UpdateTicker(gameTime, "Build some Statues.");
                        TaldaBex.HUD.OnScreenMessage.StartMessage("Built some statues", "High");
                    }
                }

                // Any live monster still at (0, 0) was never placed by the map build. It is moved
                // to (10, 10) and then to an empty spot near it.
                for (int i = 0; i < maxItemByType; i++) {
                    if (monsters[i].obj_alive && (monsters[i].obj_position == new Vector2(0, 0))) {
                        monsters[i].obj_position = new Vector2(10, 10);
                        // Monster types 23 and 32 pass false to FindanEmptySpot and every other
                        // type passes true.
                        if (monsters[i].obj_type == 23 || monsters[i].obj_type == 32) {
                            monsters[i].obj_position = FindanEmptySpot(gameTime, monsters[i].obj_position, false);
                        }
                        else {
                            monsters[i].obj_position = FindanEmptySpot(gameTime, monsters[i].obj_position, true);
                        }
                    }
                }

                // Between 5 and 14 treasures are placed.
                r = random.Next(0, 10) + 5;
                Vector2 tPos = new Vector2(0, 0);
                
                for (int i = 0; i < r; i++) {
                    // i2 runs from 1 to 105 and is split into seven bands of 30, 20, 20, 10, 10,
                    // 10 and 5. For example, i2 = 75 gives u = 4, and u is handed to
                    // CreateTreasure.
                    int i2 = random.Next(0, 105) + 1;
                    int u = 0;

                    if (i2 >= 1 && i2 <= 30) {
                        u = 1;
                    }
                    if (i2 >= 31 && i2 <= 50) {
                        u = 2;
                    }
                    if (i2 >= 51 && i2 <= 70) {
                        u = 3;
                    }
                    if (i2 >= 71 && i2 <= 80) {
                        u = 4;
                    }
                    if (i2 >= 81 && i2 <= 90) {
                        u = 5;
                    }
                    if (i2 >= 91 && i2 <= 100) {
                        u = 6;
                    }
                    if (i2 >= 101 && i2 <= 105) {
                        u = 7;
                    }
                    // Each search starts from the previous treasure's spot, and the first one
                    // starts from (0, 0).
                    tPos = FindanEmptySpot(gameTime, tPos, false);
                    
                    CreateTreasure(gameTime, tPos, u);
                    
                }

                //Uncover to start
                UnveilRoom(gameTime);

                // On levels 2, 5, 10 and 15 chest 0 becomes a type 1 chest at exito. exito was
                // reset to (0, 0) at the start of this method, so the chest lands elsewhere only
                // if the map build changed it.
                if (level == 2 || level == 5 || level == 10 || level == 15){
                    mapChest[0].chest_alive = true;
                    mapChest[0].chest_position = exito;
                    mapChest[0].chest_trapped = false;
                    mapChest[0].chest_type = 1;
                    mapChest[0].chest_sprite = content.Load <Texture2D> ("items\\B.Knight chest");
                }
            }
        }
        
        /// <summary>
        /// Mirrors gameGrid top to bottom, leaving the bottom row as it was. Row y receives old row
        /// mapHeight - 2 - y, which is the mapping LoadaMap applies to the hero and the exit.
        /// </summary>
        public static void FlipMap(GameTime gameTime) {
            // A full copy is taken first so that rows can be written back without overwriting ones
            // still to be read.
            char[,] tGrid = new char[mapWidth, mapHeight];
            for (int i = 0; i < mapHeight; i++) {
                for (int j = 0; j < mapWidth; j++) {
                    tGrid[j, i] = gameGrid[j, mapHeight - 1 - i];
                }
            }
            // tGrid is the grid reversed, so reading row j + 1 shifts everything up by one. For
            // example, with mapHeight 30, new row 0 takes old row 28 and old row 29 stays in the
            // last row.
            for (int i=0;i<mapWidth;i++){
                for (int j=0;j<mapHeight-1;j++){
                    gameGrid[i,j]=tGrid[i,j+1];
                    // Each letter in these pairs is replaced by its partner as it is copied. Any
                    // other character is copied unchanged.
                    switch (tGrid[i, j + 1]) {
                        case 'T':
                            gameGrid[i, j] = 'B';
                            break;
                        case 'B':
                            gameGrid[i, j] = 'T';
                            break;
                        case 'U':
                            gameGrid[i, j] = 'J';
                            break;
                        case 'J':
                            gameGrid[i, j] = 'U';
                            break;
                        case 'I':
                            gameGrid[i, j] = 'K';
                            break;
                        case 'K':
                            gameGrid[i, j] = 'I';
                            break;
                        case 'u':
                            gameGrid[i, j] = 'j';
                            break;
                        case 'j':
                            gameGrid[i, j] = 'u';
                            break;
                        case 'i':
                            gameGrid[i, j] = 'k';
                            break;
                        case 'k':
                            gameGrid[i, j] = 'i';
                            break;

                    }

                }
            }


        }

        /// <summary>
        /// Drops the HUD's readied item when the inventory slot on its page no longer qualifies.
        /// Pages with no case here are never unreadied.
        /// </summary>
        public static void InputReadyItem() {

            switch (HUD.HUD_ReadyItem.readyPage) {
                case 1:
                    if (!invPotion[HUD.HUD_ReadyItem.readySlot].ptn_alive) {
                        HUD.HUD_ReadyItem.UnReadyItem();
                    }
                    break;
                case 2:
                    if (!invScroll[HUD.HUD_ReadyItem.readySlot].scr_alive) {
                        HUD.HUD_ReadyItem.UnReadyItem();
                    }
                    break;
                case 4:
                    // A wand is dropped when its slot is empty, or when its type is 98 or above
                    // and it has no charges left.
                    if (!invWand[HUD.HUD_ReadyItem.readySlot].wnd_alive || (invWand[HUD.HUD_ReadyItem.readySlot].wnd_type >= 98 && invWand[HUD.HUD_ReadyItem.readySlot].wnd_charges == 0)) {
                        HUD.HUD_ReadyItem.UnReadyItem();
                    }
                    break;
                case 5:
                    // A weapon with an empty slot or no ammo is kept readied while a projectile is
                    // still pending, and dropped once none is pending.
                    if (!invWeapon[HUD.HUD_ReadyItem.readySlot].wpn_alive || invWeapon[HUD.HUD_ReadyItem.readySlot].wpn_ammo <= 0) {
                        if (!HUD.HUD_ReadyItem.readyPendingProjectile) {
                            HUD.HUD_ReadyItem.UnReadyItem();
                        }
                    }
                    break;
            }
        }

        //Thus ends the methods used for Deeper's Dens
    }
}
