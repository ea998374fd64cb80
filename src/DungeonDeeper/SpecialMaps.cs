/*
 * Builds each dungeon level's tile grid and contents for the Deeper game. InitMap is the entry
 * point. It resets music, per-level counters, rooms, every item and monster slot and the grid, and
 * picks a visual theme from the level number. It then fills gameGrid in one of three ways: a
 * random generator, one of six prebuilt .DAT layouts, or BuildtheSpecialMaps for the fixed story
 * levels. Afterwards it scatters bookcases, armour stands, statues, treasure and a scroll.
 * LoadaMap turns a text layout into gameGrid, the exit and the hero start. Because InitMap's reset
 * runs before any loading or building, the content placed later is not wiped.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using Microsoft.Xna.Framework.Storage;
using System;
using System.Collections.Generic;
using System.Linq;
using DungeonDeeper.HUD;
using System.IO;
using System.IO.IsolatedStorage;
namespace DungeonDeeper
{
    public partial class Deeper:Game
    {
        /// <summary>
        /// Reads Content/Levels/&lt;levelName&gt;.DAT as rows of tile characters into gameGrid,
        /// recording exitGrid and the hero's start. flipOK only permits the 50% vertical flip at
        /// the end; it never forces one. InitMap calls this after writing 'V' into every cell, so
        /// each cell read from the file overwrites that default.
        /// </summary>
        void LoadaMap(GameTime gameTime, string levelName, bool flipOK)
        {

            string fileName;
            bool exist;            
            do
            {
                // For levelName "maze" the path becomes Content/Levels/maze.DAT; the extra Format
                // argument has no placeholder to fill.
                fileName = String.Format("Content/Levels/"+ levelName +".DAT", levelName);
                exist = (System.IO.File.Exists(fileName));
            } while (exist == false);
            int lines;

            System.Collections.Generic.List<string> map =
                new System.Collections.Generic.List<string>();

            using (System.IO.StreamReader file =
                new System.IO.StreamReader(fileName))
            {
                // The first row's length becomes the width every later row is compared against.
                // Exactly mapHeight rows are read, so any lines after that in the file are
                // ignored.
                string line = file.ReadLine();
                lines = line.Length;
                for (int i = 0; i < mapHeight; i++)
                {
                    map.Add(line);

                    if (line.Length != lines)
                    {
                        throw new Exception(
                            String.Format(
                                "The length of line {0} is different from all preceeding lines.",
                                map.Count));
                    }

                    line = file.ReadLine();
                }
            }
            // Rows are indexed map[y][x] but stored as gameGrid[x, y], and only the first mapWidth
            // characters of each row are used.
            for (int y = 0; y < mapHeight; y++)
            {
                for (int x = 0; x < mapWidth; x++)
                {
                    char tileType = map[y][x];
                    gameGrid[x, y] = tileType;
                    // If several X cells exist, exitGrid keeps the last one scanned: the one in
                    // the lowest row, rightmost within that row. The X itself stays in the grid.
                    if (gameGrid[x, y] == 'X')
                    {
                        exitGrid = new Vector2((x), (y));
                    }
                    // A '.' in the file becomes 'V', the same value InitMap writes as the default
                    // walkable cell.
                    if (gameGrid[x, y] == '.') { gameGrid[x, y] = 'V'; }
                    // An 'O' marks the hero start and is rewritten to 'F', so no 'O' remains in
                    // the grid. obj_position is set to the start so the hero appears there.
                    if (gameGrid[x, y] == 'O')
                    {
                        ourHero.obj_start = new Vector2((x), (y));
                        ourHero.obj_position = ourHero.obj_start;
                        gameGrid[x, y] = 'F';
                    }
                }
                
            }
            // random.Next(0, 2) yields 0 or 1, giving a 50% flip chance. The draw is taken even
            // when flipOK is false, so the generator advances either way.
            if ((random.Next(0, 2) == 1))
            {
                if (flipOK == true)
                {
                    // FlipMap runs on the grid first. The start and exit were recorded before the
                    // flip, so their Y is remapped with mapHeight - 2 - y afterwards; with a
                    // mapHeight of 30, a start at y 5 moves to y 23.
                    FlipMap(gameTime);
                    ourHero.obj_start = new Vector2(ourHero.obj_start.X, mapHeight - 2 - ourHero.obj_start.Y);
                    ourHero.obj_position = ourHero.obj_start;
                    exitGrid = new Vector2(exitGrid.X, mapHeight - 2 - exitGrid.Y);
                }
            }
            // These two assignments happen on every load, whether or not the map was flipped.
            buildMap = 1;
            ourHero.obj_effected = "";
        }

            /// <summary>
            /// Resets monsters[0] to a baseline fighter with a bare-fisted 1d2 punch and "Skin"
            /// armour. It then switches on level to load that level's fixed layout and customise
            /// the monster and any story items. Levels outside the switch get only the baseline.
            /// InitMap calls this after deactivating all item slots, so items marked alive here
            /// survive. Random monsters created earlier in slot 0 are overwritten.
            /// </summary>
            void BuildtheSpecialMaps(GameTime gameTime)
            {
                // New weapon and armour objects are created each time, so no field values from the
                // previous occupant of monsters[0] carry over into the cases below.
                monsters[0].obj_Weapon = new WeaponInit((Texture2D)Content.Load<Texture2D>("weapons\\dagger"));
                monsters[0].obj_Weapon.wpn_snd_hit = (SoundEffect)Content.Load<SoundEffect>(@"Sounds\weapons\punch");
                monsters[0].obj_Weapon.wpn_damageDie = 2;
                monsters[0].obj_Weapon.wpn_numberDie = 1;
                monsters[0].obj_Weapon.wpn_cursed = false;
                monsters[0].obj_Weapon.wpn_damModifier = 0;
                monsters[0].obj_Weapon.wpn_hitModifier = 0;
                monsters[0].obj_Weapon.wpn_known = false;
                monsters[0].obj_Weapon.wpn_name = "bare fisted punch";
                monsters[0].obj_Weapon.wpn_type = 0;
                monsters[0].obj_Weapon.wpn_interval = 0;
                monsters[0].obj_Weapon.wpn_frameCount = 1;
                monsters[0].obj_Weapon.wpn_ammo = 0;
                monsters[0].obj_Weapon.wpn_range = 0;
                monsters[0].obj_Weapon.wpn_ammoName = "";

                monsters[0].obj_Armour = new ArmourInit((Texture2D)Content.Load<Texture2D>("armour\\leather"));
                monsters[0].obj_Armour.arm_basemod = 0;
                monsters[0].obj_Armour.arm_cursed = false;
                monsters[0].obj_Armour.arm_modifier = 0;
                monsters[0].obj_Armour.arm_known = false;
                monsters[0].obj_Armour.arm_name = "Skin";
                monsters[0].obj_Armour.arm_type = 0;
                monsters[0].obj_interval = 0;
                monsters[0].obj_frameCount = 1;
                monsters[0].obj_currentframe = 0;
                monsters[0].obj_onfire = false;
                monsters[0].obj_stoned = false;
                monsters[0].obj_entangled = false;
                monsters[0].obj_flyer = false;
                monsters[0].obj_swimmer = false;
                monsters[0].obj_friendsoflava = false;
                // Awake and alive are both true by default; the troll case sets the monster to
                // sleep and the Natare case stones it.
                monsters[0].obj_awake = true;
                monsters[0].obj_alive = true;
                monsters[0].obj_special = "";

                switch (level)
                {
                //building the tutorial
                    case 0:
                        // The tutorial passes flipOK false, so the hard-coded positions below
                        // match the file: rabbit at (11,5), weapon at (6,7), armour at (8,7).
                        LoadaMap(gameTime, "tutorial",false);
                        monsters[0].obj_interval = 0;
                        monsters[0].obj_frameCount = 4;
                        monsters[0].obj_interval = 500;
                        monsters[0].obj_currentframe = 0;
                        monsters[0].obj_sprite = (Texture2D)Content.Load<Texture2D>("monsters\\Bad Rabbit");
                        monsters[0].obj_position = new Vector2(11, 5);
                        monsters[0].obj_name = "Bad Rabbit";
                        monsters[0].obj_move = 0;
                        monsters[0].obj_special = ("Rabbit");
                        monsters[0].obj_strength = 1;
                        monsters[0].obj_health = 1;
                        monsters[0].obj_Weapon.wpn_interval = 300;
                        monsters[0].obj_Weapon.wpn_frameCount = 1;
                        monsters[0].obj_Weapon.wpn_damageDie = 1;
                        monsters[0].obj_Weapon.wpn_damModifier = 1;
                        monsters[0].obj_Weapon.wpn_name = "really big bite";
                        // The hit sound path is built from obj_name, giving Sounds\monster\Bad
                        // Rabbit; renaming the monster changes which asset is loaded.
                        monsters[0].obj_Weapon.wpn_snd_hit = (SoundEffect)Content.Load<SoundEffect>(@"Sounds\monster\" + monsters[0].obj_name);
                        monsters[0].obj_maxhealth = monsters[0].obj_health;
                        monsters[0].obj_experience = 1;
                        monsters[0].obj_Armour.arm_basemod = 1;
                        // Easy places a 1d4 dagger and leather armour with arm_basemod 2. Normal
                        // places a 1d3 rusty sword and clothing with arm_basemod 1. Any other
                        // opt_dificulty string places neither item, because InitMap left
                        // mapWeapon[0] and mapArmour[0] not alive.
                        switch (this.option.opt_dificulty)
                        {
                            case "Easy":
                                mapWeapon[0].wpn_sprite = (Texture2D)Content.Load<Texture2D>("weapons\\dagger");                  
                                mapWeapon[0].wpn_type = 2;
                                mapWeapon[0].wpn_damageDie = 4;
                                mapWeapon[0].wpn_numberDie = 1;
                                mapWeapon[0].wpn_name = "Dagger";
                                mapWeapon[0].wpn_alive = true;
                                mapWeapon[0].wpn_known = true;
                                mapWeapon[0].wpn_cursed = false;
                                mapWeapon[0].wpn_hitModifier = 0;
                                mapWeapon[0].wpn_damModifier = 0; ;
                                mapWeapon[0].wpn_range = 0;
                                mapWeapon[0].wpn_type = 2;
                                mapWeapon[0].wpn_ammo = 0;
                                mapWeapon[0].wpn_ammoName = "none";
                                mapWeapon[0].wpn_position = new Vector2(6, 7);
                                mapWeapon[0].wpn_snd_hit = (SoundEffect)Content.Load<SoundEffect>(@"Sounds\weapons\dagger");

                                mapArmour[0].arm_alive = true;
                                mapArmour[0].arm_known = true;
                                mapArmour[0].arm_cursed = false;
                                mapArmour[0].arm_basemod = 0;
                                mapArmour[0].arm_modifier = 0;
                                mapArmour[0].arm_type = 1;
                                mapArmour[0].arm_position = new Vector2(8, 7);
                                mapArmour[0].arm_sprite = (Texture2D)Content.Load<Texture2D>("armour\\leather");
                                mapArmour[0].arm_basemod = 2;
                                mapArmour[0].arm_name = "Leather";
                                break;
                            case "Normal":
                                mapWeapon[0].wpn_sprite = (Texture2D)Content.Load<Texture2D>("weapons\\rusty sword");
                                mapWeapon[0].wpn_type = 1;
                                mapWeapon[0].wpn_damageDie = 3;
                                mapWeapon[0].wpn_numberDie = 1;
                                mapWeapon[0].wpn_name = "Rusty Sword";
                                mapWeapon[0].wpn_alive = true;
                                mapWeapon[0].wpn_known = true;
                                mapWeapon[0].wpn_cursed = false;
                                mapWeapon[0].wpn_hitModifier = 0;
                                mapWeapon[0].wpn_damModifier = 0;;
                                mapWeapon[0].wpn_range = 0;
                                mapWeapon[0].wpn_type = 1;
                                mapWeapon[0].wpn_ammo = 0;
                                mapWeapon[0].wpn_ammoName = "none";
                                mapWeapon[0].wpn_position = new Vector2(6, 7);
                                // The Normal weapon's sound path comes from its name, giving
                                // Sounds\weapons\Rusty Sword, while the Easy case uses a fixed
                                // dagger path.
                                mapWeapon[0].wpn_snd_hit = (SoundEffect)Content.Load<SoundEffect>(@"Sounds\weapons\" +mapWeapon[0].wpn_name);
                                mapArmour[0].arm_alive = true;
                                mapArmour[0].arm_known = true;
                                mapArmour[0].arm_cursed = false;
                                mapArmour[0].arm_basemod = 0;
                                mapArmour[0].arm_modifier = 0;
                                mapArmour[0].arm_type = 0;
                                mapArmour[0].arm_position = new Vector2(8, 7);
                                mapArmour[0].arm_sprite = (Texture2D)Content.Load<Texture2D>("armour\\clothing");
                                mapArmour[0].arm_basemod = 1;
                                mapArmour[0].arm_name = "Clothing";
                                break;
                        }
                        // Blanks every ticker line so the tutorial starts with an empty message
                        // log. The other special levels write their intro lines to the ticker
                        // instead.
                        for (int w = 0; w < sTicker.Length;w++)
                        {
                            sTicker[w] = "";
                        }
                    break;
                  //Building the Troll Hideout
                    case 6:
                        LoadaMap(gameTime, "troll",false);
                        // CreateMonster with 13 fills monsters[0] first; the lines after it
                        // override the result. The troll starts asleep at (5,13). random.Next(1,
                        // 9) returns 1 to 8, so health is 2d8+16, ranging from 18 to 32; for
                        // example, rolls of 3 and 7 give 26. maxhealth is copied so the troll
                        // starts at full health.
                        CreateMonster(gameTime, monsters[0], 0, 13);
                        monsters[0].obj_awake = false;
                        monsters[0].obj_position = new Vector2(5, 13);
                        monsters[0].obj_health = random.Next(1, 9) + (random.Next(1, 9)) + 16;
                        monsters[0].obj_maxhealth = monsters[0].obj_health;
                        monsters[0].obj_experience = 5;
                        // Each intro sentence is sent both to the ticker and to OnScreenMessage.
                        // The first sentence uses "Low" and the rest use "High", the same pattern
                        // every special level follows.
                        ticker = "The room around you has been hewn out of the surrounding";
                        UpdateTicker(gameTime, ticker);
                        OnScreenMessage.StartMessage(ticker, "Low");
                        ticker = "rocks.  It appears as though creatures have dug out massive";
                        UpdateTicker(gameTime, ticker);
                        OnScreenMessage.StartMessage(ticker, "High");
                        ticker = "entrances and cleared tunnels to interconnecting chambers.";
                        UpdateTicker(gameTime, ticker);
                        OnScreenMessage.StartMessage(ticker, "High");
                        ticker = "Just who or what could have done this?";
                        UpdateTicker(gameTime, ticker);
                        OnScreenMessage.StartMessage(ticker, "High");
                        break;
                    //building fire hideout
                    case 11:
                        // The fire elemental is configured by hand on top of the baseline, without
                        // CreateMonster. Health is 2d8 plus level - 1, so on level 11 it ranges
                        // from 12 to 26. It also carries 99 "fireball" ammo with wpn_range 5,
                        // alongside a melee weapon with damageDie 8 and damModifier 4.
                        LoadaMap(gameTime, "fire",false);
                        monsters[0].obj_sprite = (Texture2D)Content.Load<Texture2D>("monsters\\Fire Elemental");
                        monsters[0].obj_name = "Fire Elemental";
                        monsters[0].obj_Weapon.wpn_snd_hit = (SoundEffect)Content.Load<SoundEffect>(@"Sounds\monster\" + monsters[0].obj_name);
                        monsters[0].obj_type = 18;
                        monsters[0].obj_position = new Vector2(46, 15);
                        monsters[0].obj_move = 0;
                        monsters[0].obj_special = ("fire");
                        monsters[0].obj_friendsoflava = true;
                        monsters[0].obj_strength = 13;
                        monsters[0].obj_Armour.arm_basemod = 5;
                        monsters[0].obj_health = random.Next(1, 9) + random.Next(1, 9) + (level - 1);
                        monsters[0].obj_maxhealth = monsters[0].obj_health;
                        monsters[0].obj_Weapon.wpn_damageDie = 8;
                        monsters[0].obj_Weapon.wpn_damModifier = 4;
                        monsters[0].obj_Weapon.wpn_name = "burning touch";
                        monsters[0].obj_Weapon.wpn_ammo = 99;
                        monsters[0].obj_Weapon.wpn_interval = 150;
                        monsters[0].obj_Weapon.wpn_frameCount = 3;
                        monsters[0].obj_Weapon.wpn_ammoName = "fireball";
                        monsters[0].obj_Weapon.wpn_range = 5;
                        monsters[0].obj_interval = 300;
                        monsters[0].obj_frameCount = 10;
                        monsters[0].obj_experience = 5;
                        ticker = "As you descend the stairs you can feel the heat rushing up";
                        UpdateTicker(gameTime, ticker);
                        OnScreenMessage.StartMessage(ticker, "Low");
                        ticker = "past you.  The smell of sulfur begins to burn your nose and";
                        UpdateTicker(gameTime, ticker);
                        OnScreenMessage.StartMessage(ticker, "High");
                        ticker = "you can sense that there is a whole different evil awaiting";
                        UpdateTicker(gameTime, ticker);
                        OnScreenMessage.StartMessage(ticker, "High");
                        ticker = "for you in these depths.";
                        UpdateTicker(gameTime, ticker);
                        OnScreenMessage.StartMessage(ticker, "High");
                        break;
                   //Building the snake room
                    case 16:
                        LoadaMap(gameTime, "snake",false);
                        // The snake level creates monster type 31 at (25,28). It then marks all
                        // nine rooms not visible, reversing InitMap's all-visible reset.
                        CreateMonster(gameTime, monsters[0], 0, 31);
                        monsters[0].obj_position = new Vector2(25, 28);
                        monsters[0].obj_experience = 5;
                        ticker = "Dark winding corriders await you";
                        UpdateTicker(gameTime, ticker);
                        OnScreenMessage.StartMessage(ticker, "Low");
                        ticker = "and you can hear slithering creatures abound.";
                        UpdateTicker(gameTime, ticker);
                        OnScreenMessage.StartMessage(ticker, "High");
                        ticker = "What awaits you at the end of the darkness?";
                        UpdateTicker(gameTime, ticker);
                        OnScreenMessage.StartMessage(ticker, "High");
                        for (int w = 0; w <= 8; w++)
                        {
                            mapRoomVisible[w] = false;
                        }
                        break;
                   //Building the Maze
                    case 21:
                        // The maze is the only special layout passed flipOK true. All rooms are
                        // hidden except room 4.
                        LoadaMap(gameTime, "maze",true);
                        CreateMonster(gameTime, monsters[0], 0, 26);
                        monsters[0].obj_position = new Vector2(25, 15);
                        monsters[0].obj_experience = 5;
                        ticker = "A message in blood on the wall says:";
                        UpdateTicker(gameTime, ticker);
                        OnScreenMessage.StartMessage(ticker, "Low");
                        ticker = "You are going to die!!  It will find you and kill you.";
                        UpdateTicker(gameTime, ticker);
                        OnScreenMessage.StartMessage(ticker, "High");
                		ticker = "All hope is lost...turn back now..";
                        UpdateTicker(gameTime, ticker);
                        OnScreenMessage.StartMessage(ticker, "High");
                        ticker = "Fear what you can not see.";
                        UpdateTicker(gameTime, ticker);
                        OnScreenMessage.StartMessage(ticker, "High");
                        for (int w = 0; w <= 8; w++)
                        {
                            mapRoomVisible[w] = false;
                        }
                        mapRoomVisible[4] = true;
                        break;
                 //building the water room
                    case 25:
                        LoadaMap(gameTime, "natare",false);
                        // The water level depends on opt_playasNatare: one branch places a stoned,
                        // dead type 667 monster, the other a live type 666 monster plus the Sphere
                        // of Souls.
                        if (option.opt_playasNatare == true)
                        {                
                            // Because obj_alive is false, InitMap's later relocation loop leaves
                            // this monster at (11,26).
                            CreateMonster(gameTime, monsters[0], 0, 667);
                            monsters[0].obj_position = new Vector2(11, 26);
                            monsters[0].obj_experience = 25;
                            monsters[0].obj_stoned = true;
                            monsters[0].obj_alive = false;
                        }    

                        else
                        {

                            // Type 666 is placed at (1,25), and CreateTreasure is called with kind
                            // 7 at (1,27). mapWand[0] is then set directly: type 99, so the sprite
                            // path is items\wand99, 20 charges, and a 4-frame animation at
                            // interval 250.
                            CreateMonster(gameTime, monsters[0], 0, 666);
                            CreateTreasure(gameTime, new Vector2(1, 27), 7);
                            mapWand[0].wnd_type = 99;
                            mapWand[0].wnd_sprite = (Texture2D)Content.Load<Texture2D>("items\\wand" + mapWand[0].wnd_type);
                            mapWand[0].wnd_name = "Sphere of Souls";
                            mapWand[0].wnd_known = true;
                            mapWand[0].wnd_description = "Soul bowl";
                            mapWand[0].wnd_currentframe = 0;
                            mapWand[0].wnd_frameCount = 4;
                            mapWand[0].wnd_interval = 250;
                            mapWand[0].wnd_timer = 0;
                            mapWand[0].wnd_charges = 20;

                            monsters[0].obj_position = new Vector2(1, 25);
                            monsters[0].obj_experience = 25;
                        }    
                        ticker = "Water seems to flow through every inch of this place.  The";
                        UpdateTicker(gameTime, ticker);
                        OnScreenMessage.StartMessage(ticker, "Low");
                        ticker = "water's soft sounds offer a calm that you feel instantly.";
                        UpdateTicker(gameTime, ticker);
                        OnScreenMessage.StartMessage(ticker, "High");
                        ticker = "The water almost seems to be lit up offering illumination";
                        UpdateTicker(gameTime, ticker);
                        OnScreenMessage.StartMessage(ticker, "High");
                        ticker = "into the room despite how deep into the dungeon you must";
                        UpdateTicker(gameTime, ticker);
                        OnScreenMessage.StartMessage(ticker, "High");
                        ticker = "truely be...";
                        UpdateTicker(gameTime, ticker);
                        OnScreenMessage.StartMessage(ticker, "High");
                        break;
                        
                }

                 }
        /// <summary>
        /// Prepares a new level. It sets the music, resets counters, the theme, rooms, all item
        /// slots and the grid. It then chooses how to build the map, and on every level except 0 it
        /// adds decorations, treasure and sometimes a scroll. Each step below relies on the resets
        /// above it having run first.
        /// </summary>
        void InitMap(GameTime gameTime)
        {
            // The home song is loaded on every call but played only on level 0.
            Song song = Content.Load<Song>("music\\home");
            OnScreenHelp.Initialize();
            // If music is already playing when level 1 begins, the volume is dropped to 0 before
            // StartTheMusic runs below.
            if (playingMusic == true && level ==1){ MediaPlayer.Volume = 0.0f;}
             if (level==0)
                {
                    MediaPlayer.Play(song);
                    MediaPlayer.IsRepeating=true;
                    MediaPlayer.Volume = option.opt_soundVolume;
                    playingMusic = true;
               
                }
             else if (gameState==1 ){StartTheMusic(gameTime, 9);}
             else {StartTheMusic(gameTime, 0);
                   // LvlStatus is set to "Down" unless it already reads "Open", which is left
                   // unchanged.
                   if (HUD_LevelInfo.LvlStatus != "Open")
                     {
                     HUD.HUD_LevelInfo.LvlStatus ="Down";
                     }
                   }
             demoColor = 0;
             demoColorValue = 0;
             demoStep = 1;
             demoTime = 0.0f;
 
            // The hero start returns to (0,0); a loaded layout replaces it when the file contains
            // an 'O'.
            ourHero.obj_start = new Vector2(0, 0);
            moves = 0;
            monsterRevealTurns = 0;
            magicDetectTurns = 0;
            monsterProjectile = false;
            identify = false;
            grabDirection = false;
            // The theme comes from level % 25 through descending thresholds, each overriding the
            // one before. Values 1–5 give stone, 6–10 rock, 11–15 lava, 16–20 snake, 21–24 maze,
            // and 0 natare. For example, level 13 gives lava, level 31 gives 6 and so rock, and
            // both level 0 and level 25 give 0 and so natare.
            int currentRoom = level % 25;
            if (currentRoom <= 24){themeStyle = "maze";}
            if (currentRoom <= 20) { themeStyle = "snake"; }
            if (currentRoom <= 15) { themeStyle = "lava"; }
            if (currentRoom <= 10) { themeStyle = "rock"; }
            if (currentRoom <= 5) { themeStyle = "stone"; }
            if (currentRoom == 0) { themeStyle = "natare"; }
            switch (themeStyle)
            {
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
                case "natare":
                    currentTheme = natareTheme;
                    break;
                case "maze":
                    currentTheme = mazeTheme;
                    break;
            }
            // All nine rooms are reset to zero size with Active 1 and visible. The snake and maze
            // special maps hide rooms afterwards.
            for (int i = 0; i < 9; i++)
            {
                mapRooms[i].UpperLeft = new Vector2(0, 0);
                mapRooms[i].WidthHeight = new Vector2(0, 0);
                mapRooms[i].Active = 1;
                mapRooms[i].doorLoc = 0;
                mapRoomVisible[i] = true;
            }
            // Every slot up to maxItemByType in each item array is deactivated and moved to the
            // origin, so each array must be at least that long. Scroll and chest sprites are
            // reloaded per slot.
            for (int aa = 0; aa < this.maxItemByType; aa++)
            {
                monsters[aa].obj_alive = false;
                monsters[aa].obj_stoned = false;
                monsters[aa].obj_position = new Vector2(0, 0);
                monsters[aa].obj_name = "Ninja Zombie";
                monsters[aa].obj_maxhealth = 0;
                mapPotion[aa].ptn_quantity = 0;
                mapPotion[aa].ptn_position = new Vector2(0, 0);
                mapPotion[aa].ptn_alive = false;
                mapScroll[aa].scr_sprite = (Texture2D)Content.Load<Texture2D>("items\\scroll0");
                mapScroll[aa].scr_quantity = 0;
                mapScroll[aa].scr_position = new Vector2(0, 0);
                mapScroll[aa].scr_alive = false;
                mapRing[aa].rng_position = new Vector2(0, 0);
                mapRing[aa].rng_alive = false;
                mapWand[aa].wnd_alive = false;
                mapWand[aa].wnd_position = new Vector2(0, 0);
                mapWeapon[aa].wpn_alive = false;
                mapWeapon[aa].wpn_position = new Vector2(0, 0);
                mapRange[aa].ran_alive = false;
                mapRange[aa].ran_position = new Vector2(0, 0);
                mapArmour[aa].arm_alive = false;
                mapArmour[aa].arm_position = new Vector2(0, 0);
                mapProjectile[aa].prj_position = new Vector2(0, 0);
                mapProjectile[aa].prj_alive = false;
                mapProjectile[aa].prj_name = "lightning";
                mapChest[aa].chest_sprite = (Texture2D)Content.Load<Texture2D>("items\\chest");
                mapChest[aa].chest_alive = false;
                mapChest[aa].chest_open = false;
                mapChest[aa].chest_trapped = false;
                mapChest[aa].chest_position = new Vector2(0, 0);
            }
            // Every cell becomes 'V' with no transition. FOWGrid is set to 1 everywhere on level 0
            // and to 0 on every other level.
            for (int x = 0; x < mapWidth; x++)
            {
                for (int y = 0; y < mapHeight; y++)
                {
                    gameGrid[x, y] = 'V'; //Set the default case as a place to walk
                    if (level == 0) { FOWGrid[x, y] = 1; } else { FOWGrid[x, y] = 0; }
                    transGrid[x, y].tran_alive = false;
                }
            }
            // Each of the first maxItemByType - 5 monster slots gets a 50% chance of
            // CreateMonster; with maxItemByType 20, slots 0 to 14 are rolled. This is skipped when
            // gameState is 1 and on level 0.
            if (gameState != 1 && level != 0)
            {
                    for (int i = 0; i < (this.maxItemByType - 5); i++)
                    {
                        if (random.Next(0, 2) == 1) { CreateMonster(gameTime, monsters[i], 0, 0); }

                    }
                    
            }
                // Since && binds tighter than ||, BuildtheSpecialMaps runs only when level is 0,
                // 6, 11, 16, 21 or 25 and gameState is 4 and autoPlay is false. Any other
                // combination takes the random or prebuilt path; for example, level 6 with
                // autoPlay true gets a random map.
                if (level != 0 && level != 6 && level != 11 && level != 16 && level != 21 && level != 25 || (gameState != 4 || autoPlay == true))
                {
                    // There is a 1-in-100 chance of a prebuilt layout, and only in gameState 4
                    // without autoPlay. random.Next(0, 6) + 1 picks a layout from 1 to 6, and
                    // layouts 4 and 6 are loaded with flipOK false, so they never flip.
                    if (random.Next(0, 100) == 0 && gameState == 4 && autoPlay == false)
                    {
                        int map = (random.Next(0, 6) + 1);
                        switch (map)
                        {
                            case 1:
                                LoadaMap(gameTime, "1", true);
                                break;
                            case 2:
                                LoadaMap(gameTime, "2", true);
                                break;
                            case 3:
                                LoadaMap(gameTime, "3", true);
                                break;
                            case 4:
                                LoadaMap(gameTime, "4", false);
                                break;
                            case 5:
                                LoadaMap(gameTime, "5", true);
                                break;
                            case 6:
                                LoadaMap(gameTime, "6", false);
                                break;
                        }
                    }
                    else
                    {
                        BuildRandomMap(gameTime);
                    }
                }
                else { BuildtheSpecialMaps(gameTime); }
                // Level 0 skips all decorations, treasure and the scroll.
                if (level != 0)
                {
                    // bkcase runs from 1 to 100. Only values above 95 (a 5% chance) build
                    // anything, and subtracting 95 leaves 1 to 5 bookcases. Armour stands and
                    // statues use the same scheme. A bookcase replaces a 'T' cell that has an 'F'
                    // directly below it, turning it into 'P'. y stays below mapHeight - 1, so y +
                    // 1 is inside the grid.
                    int bkcase = (random.Next(0, 100) + 1);
                    if (bkcase > 95)
                    {
                        if (cheater == true) { UpdateTicker(gameTime, "Built some book cases"); }
                        bkcase -= 95;
                        for (int aa = 0; aa < (bkcase); aa++)
                        {
                            int x = 0;
                            int y = 0;
                            bool placed = false;
                            while (placed == false)
                            {
                                x = random.Next(1, mapWidth - 1);
                                y = random.Next(0, mapHeight - 1);
                                if (gameGrid[x, y] == 'T' && gameGrid[x, y + 1] == 'F')
                                {
                                    gameGrid[x, y] = 'P';
                                    placed = true;
                                }

                            }
                        }
                    }

                    //build armour stands
                    int armstand = (random.Next(0, 100) + 1);
                    if (armstand > 95)
                    {
                        if (cheater == true) { UpdateTicker(gameTime, "Built some armour stands"); }
                        armstand -= 95;
                        for (int aa = 0; aa < (armstand); aa++)
                        {
                            // A stand's cell only has to be something other than 'X' and not the
                            // hero's position. Each of its four neighbours must be 'F' or a digit.
                            // Each stand gets up to 100 random tries; if all fail, it reports
                            // "Couldn't Place them." and the loop moves on to the next stand.
                            int tryMore = 0;
                            int x = 0;
                            int y = 0;
                            bool placed = false;
                            while (placed == false && tryMore < 100)
                            {
                                x = random.Next(1, mapWidth - 1);
                                y = random.Next(0, mapHeight - 1);
                                if (gameGrid[x, y] != 'X' && new Vector2(x, y) != ourHero.obj_position)
                                {
                                    if (gameGrid[x - 1, y] == 'F' || (gameGrid[x - 1, y] >= '0' && gameGrid[x - 1, y] <= '9'))
                                    {
                                        if (gameGrid[x + 1, y] == 'F' || (gameGrid[x + 1, y] >= '0' && gameGrid[x + 1, y] <= '9'))
                                        {
                                            if (gameGrid[x, y - 1] == 'F' || (gameGrid[x, y - 1] >= '0' && gameGrid[x, y - 1] <= '9'))
                                            {
                                                if (gameGrid[x, y + 1] == 'F' || (gameGrid[x, y + 1] >= '0' && gameGrid[x, y + 1] <= '9'))
                                                {
                                                    gameGrid[x, y] = 'C';
                                                    placed = true;
                                                }
                                            }
                                        }
                                    }
                                }
                                tryMore++;
                            }
                            if (tryMore >= 100) { UpdateTicker(gameTime, "Couldn't Place them."); }
                        }
                    }

                    //build statues
                    int statue = (random.Next(0, 100) + 1);
                    // Level 17 forces statue to 110, which leaves 15 statues after subtracting 95.
                    // Level 16 never gets statues. Unlike stands, a statue's own cell must be 'F'.
                    if (level == 17) { statue = 110; }
                    if (statue > 95 && level != 16)
                    {
                        statue -= 95;
                        for (int aa = 0; aa < (statue); aa++)
                        {
                            int x = 0;
                            int y = 0;
                            bool placed = false;
                            while (placed == false)
                            {
                                x = random.Next(1, mapWidth - 1);
                                y = random.Next(0, mapHeight - 1);
                                if (gameGrid[x, y] == 'F' && new Vector2(x, y) != ourHero.obj_position)
                                {
                                    if (gameGrid[x - 1, y] == 'F' || (gameGrid[x - 1, y] >= '0' && gameGrid[x - 1, y] <= '9'))
                                    {
                                        if (gameGrid[x + 1, y] == 'F' || (gameGrid[x + 1, y] >= '0' && gameGrid[x + 1, y] <= '9'))
                                        {
                                            if (gameGrid[x, y - 1] == 'F' || (gameGrid[x, y - 1] >= '0' && gameGrid[x, y - 1] <= '9'))
                                            {
                                                if (gameGrid[x, y + 1] == 'F' || (gameGrid[x, y + 1] >= '0' && gameGrid[x, y + 1] <= '9'))
                                                {
                                                    // A statue is written as '9', which passes the digit
                                                    // test for neighbours, so later statues can be
                                                    // placed beside earlier ones.
                                                    gameGrid[x, y] = '9';
                                                    placed = true;
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        if (cheater == true) { UpdateTicker(gameTime, "Build some Statues."); OnScreenMessage.StartMessage("Built some statues", "High"); }

                    }


                    //relocate any live monster still left at the origin
                    for (int aa = 0; aa < maxItemByType; aa++)
                    {
                        // Any live monster still at (0,0) is given (10,10) as a starting point for
                        // FindanEmptySpot. Types 23 and 32 pass false as the last argument and all
                        // other types pass true.
                        if (monsters[aa].obj_alive == true && monsters[aa].obj_position == new Vector2(0, 0))
                        {
                            monsters[aa].obj_position = new Vector2(10, 10);
                            if (monsters[aa].obj_type == 23 || monsters[aa].obj_type == 32)
                            {
                                monsters[aa].obj_position = FindanEmptySpot(gameTime, monsters[aa].obj_position, false);
                            }
                            else
                            {
                                monsters[aa].obj_position = FindanEmptySpot(gameTime, monsters[aa].obj_position, true);
                            }
                        }
                    }



                    // Between 5 and 14 treasures are placed. The roll from 1 to 115 selects a kind
                    // using bucket widths 30, 20, 20, 10, 10, 10, 5, 5 and 5; for example, a roll
                    // of 104 falls in 101–105 and gives kind 7. Each search for a spot starts from
                    // the previous result.
                    int treasureForLevel = random.Next(0, 10) + 5;
                    Vector2 spotAvailable = new Vector2(0, 0);

                    for (int aa = 0; aa < treasureForLevel; aa++)
                    {
                        int treasure = random.Next(0, 115) + 1;
                        int gottaRegen = 0;
                        if (treasure >= 1 && treasure <= 30) { gottaRegen = 1; }
                        if (treasure >= 31 && treasure <= 50) { gottaRegen = 2; }
                        if (treasure >= 51 && treasure <= 70) { gottaRegen = 3; }
                        if (treasure >= 71 && treasure <= 80) { gottaRegen = 4; }
                        if (treasure >= 81 && treasure <= 90) { gottaRegen = 5; }
                        if (treasure >= 91 && treasure <= 100) { gottaRegen = 6; }
                        if (treasure >= 101 && treasure <= 105) { gottaRegen = 7; }
                        if (treasure >= 106 && treasure <= 110) { gottaRegen = 8; }
                        if (treasure >= 111 && treasure <= 115) { gottaRegen = 9; }
                        spotAvailable = FindanEmptySpot(gameTime, spotAvailable, false);
                        CreateTreasure(gameTime, spotAvailable, gottaRegen);
                    }
                    // Odd levels 1 through 25 get one extra scroll. It goes in the first mapScroll
                    // slot whose scr_alive is false and copies the name, description and known
                    // flag from gameScroll[0], with type 0 and the scroll99 sprite.
                    if (level == 1 || level == 3 || level == 5 || level == 7 || level == 9 || level == 11 || level == 13 || level == 15 || level == 17 || level == 19 || level == 21 || level == 23 || level == 25)
                    {
                        spotAvailable = FindanEmptySpot(gameTime, spotAvailable, false);
                        bool placed = false;
                        int XIndex = 0;
                        while (placed == false)
                        {
                            if (mapScroll[XIndex].scr_alive == false)
                            {
                                placed = true;
                                mapScroll[XIndex].scr_alive = true;
                                mapScroll[XIndex].scr_sprite = (Texture2D)Content.Load<Texture2D>("items//scroll99");
                                mapScroll[XIndex].scr_description = gameScroll[0].scr_description;
                                mapScroll[XIndex].scr_known = gameScroll[0].scr_known;
                                mapScroll[XIndex].scr_name = gameScroll[0].scr_name;
                                mapScroll[XIndex].scr_position = spotAvailable;
                                mapScroll[XIndex].scr_type = 0;
                            }
                            else
                            {
                                XIndex++;
                            }
                        }
                    }
                    // UnveilRoom runs last, after every change to the grid and the item
                    // placements.
                    UnveilRoom(gameTime);
                }
        }


    }
}
