#region Using Statements
using System;
using System.Threading;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Storage;
using TaldaBex.InGameBG;
using TaldaBex.HUD;
using TaldaBex.SpecialEffects;
#endregion

namespace TaldaBex
{
    public partial class Deeper : Microsoft.Xna.Framework.Game
    {
        #region Variable Declaration

        /// <summary>
        /// Draw fits the playfield to this ratio, about 1.778.
        /// </summary>
        private const float targetAspectRatio = 16.0f / 9.0f;
        public const int staticHeight = 40; // Height of the level in tiles
        public const int staticWidth = 40;  // Width of the level in tiles

        //Globals
        public static ContentManager content; // Game content
        public static ContentManager contentStatic;
        public static SpriteBatch spriteBatch; // Sprite Batch
        public static GameTime gameTime;  // Used mostly for timers
        public static StorageDevice device;
        public static StorageDevice deviceStatic;
        public static SpriteFont font; // In Game font
        public static int activeSave;  // Active Save Number
        public static int level;    // Dungeon Level
        public static int lastLevelUp;
        public static int nextLevelUp;
        public static int maxHitPoints;  // HP Cap for the player  
        public static int maxStrength;  // STR cap for the player
        public static int heroLevel;    // Player Level
        public static int heroQuad;     // Current dungeon quadrant player is in
        public static int heroGold;     // Gold found
        public static int gameState;    // Current state of the game
        public static bool identify; // Identified an item?
        public static int confusionFrame; // Frame of confusion action
        public static float confusionTimer; // Timer for the confusion
        public static int winX; //Winning place
        public static int winY; //Winning place

        public static OptionSet option; // Game Options
        public static GraphicsDeviceManager graphics;
        public static KeyboardState keyboardState;
        
        private Rectangle totalScreen; // Total Screen resolution field
        private Rectangle wholeMapRect; //The whole Map area for FOW
        private Rectangle viewportRect; // Viewport screen resolution field
        private Rectangle textBox; // In game text box size and position

        
        public static Vector2 exito; // The last found item

        //Declares the tutorial monster to be referenced in a later file
        public static GameObjectInit tutorMonster;

        // Declares the map array variables
        public static RoomRect[] mapRooms;
        /// <summary>
        /// One flag per entry of mapRooms, nine in all. UnveilRoom indexes it with heroQuad, which
        /// must stay within 0-8.
        /// </summary>
        public static Boolean[] mapRoomVisible;

        // Declares the map theme variables
        public static MapPieces rockTheme;
        public static MapPieces iceTheme;
        public static MapPieces natareTheme;
        public static MapPieces currentTheme;

        //Player

        public static GameObjectInit ourHero;

        // Monster list
        public static GameObjectInit[] monsters;
        //Players inventory
        public static PotionInit[] invPotion;
        public static PotionInit[] gamePotion;
        public static PotionInit[] mapPotion;
        public static ScrollInit[] invScroll;
        public static ScrollInit[] gameScroll;
        public static ScrollInit[] mapScroll;
        public static RingInit[] invRing;
        public static RingInit[] gameRing;
        public static RingInit[] mapRing;
        public static WandInit[] invWand;
        public static WandInit[] gameWand;
        public static WandInit[] mapWand;
        public static WeaponInit[] invWeapon;
        public static WeaponInit[] mapWeapon;
        public static ArmourInit[] invArmour;
        public static ArmourInit[] mapArmour;
        public static RangeInit[] invRange;
        public static RangeInit[] mapRange;
        public static ChestInit[] mapChest;
        

        // Texts
        public static InGameText[] gameMessage; // Text from the game out of area
        public static SliderText[] slideMessage; // Text presented as overlay

        // Projectiles
        public static Projectile[] mapProjectile; // Projectile on the map

        // Lists of High Scores
        public static HighScore[] highScore; // List of High Scores
        public static HighScore lastScore; // Last Score from player input
        public static HighScore[] endlessScore; // List of High Scores
        

        //Tutorial
        public static Tutorial tutorial;

        //In game message
        public static Message[] mapMessage;
        public static string[] loadgamename;
        public static int[] loadgamelevel;
        public static int[] loadgamegold;
        public static int[] loadgameplayerlevel;
        public static Boolean[] loadgamenatare;
        public static string[] loadgameWeapon;
        public static string[] loadgameArmour;
        public static int[] loadgameStrength;
        public static int[] loadgameMaxStr;
        public static int[] loadgameHitPts;
        public static int[] loadgameMaxHP;
        public static bool[] killThem;
        
        // Game Flags
        public static bool fullyDead; // flag for cleaning up the dead
        public static int deathState; // State of the death request
        public static int winState; // State of the winning
        public static bool showEnemyHP; // Shows Enemy orb
        public static bool grabIt; // Uses direct button
        public static bool grabDirection; // Changed by UseItems
        public static bool miniMapVisable; //Display the minimap?
        public static bool showStoryScroll; //Display the tutorial story
        public static string showStoryString;//Which part should be displayed?
        private float sleepTimer;
        public static int monsterRevealTurns, magicDetectTurns; // how much each monster likes the player
        public static int banishedMonster; // targeted monster for banishment
        public static int sleepMod;

        
        
        //Particles and static effects
        private float map_Timer = 0; // Timer for the mapping background effect
        private int map_Frame = 0; // Timer for the mapping background effect
        private float fire_Timer = 0; // Timer for the onFire effect
        private int fire_Frame = 0; // Frame for the player onFire effect
        private int onFireFrame = 0;
        private float onFireTimer = 0;
        //Game Events
        public static int moves;
        public static int curMoves;
        public static int monsterMove;
        public static bool monsterProjectile;
        public static int buildMap;
        public static int gameHeight; // in game screen height
        public static int gameWidth; // in game screen width
        

        //grid Element building
        public static int genCounter; // Generation counter of Elments
        public static int screens; //0 pause, 1 = menu
        public static int menuLine;
        public static int gridStartWidth; //Calculate position dynamically
        public static int gridStartHeight;
        public static int mapHeight; // Grid Height
        public static int mapWidth; // Grid Width
        public static int genBoxes; // How many boxes are build?
        public static int curPanel; //first line of the map to display
        public static int scrollPanel; //offset lines outside the map
        //Tutorial Element Added
        public static int buttonXAction; // Tutorial Button action
        public static int buttonYAction; // Tutorial Button action
        public static int buttonAAction; // Tutorial Button action
        public static int buttonBAction; // Tutorial Button action


        // Game Grid and Array
        public static char[,] gameGrid;
        public static char[,] staticGrid;
        public static Transition[,] transGrid;
        public static string themeStyle;

        //Directions of external menu
        public static string menuDirection;
        public static string ticker;

        //BG Colors
        public static string currentBG;

        // Fog of War
        public static int[,] FOWGrid;
        private int[,] changeGrid;

        //Exit position;
        public static Vector2 exitGrid;
        
        //Sounds
        public static SoundEffectInstance playerOnFire;
        private SoundEffect onFire;
        public static SoundEffectInstance beatingHeart;
        private SoundEffect heartBeat;
       

        // Delegates for xbox storage
        public static IAsyncResult result;
        public static object stateobj;
        private bool loadGameRequested = false;
        private IAsyncResult resultStatic;
        private object stateobjStatic;
        private bool staticAssigned;
        private int grabStatic;

        public static RubbleObject[] Rubble;

        // Controller Information
        public static GamePadState gamePadState;
        #endregion

        /// <summary>
        /// Constructor intialize the game
        /// </summary>
        public Deeper()
        {
            // The gamer-services component must be registered for Gamer.SignedInGamers and the
            // Guide calls in Update to work.
            Components.Add(new GamerServicesComponent(this));

            graphics = new GraphicsDeviceManager(this);
            // 1280 × 720 is exactly 16:9, so at this size Draw leaves no bars.
            graphics.PreferredBackBufferWidth = 1280;
            graphics.PreferredBackBufferHeight = 720;

            graphics.IsFullScreen = true;

            // Fixed 1/60 s step. storageTimer grows about 16 ms a frame, so each 350 ms storage
            // wait lasts about 22 frames.
            TargetElapsedTime = TimeSpan.FromSeconds(1.0 / 60.0);
            Content.RootDirectory = "Content";
            // Kept in a static so static helpers such as CreateWeapon can load assets.
            content = this.Content;
            
        }

        #region Load Content



        protected override void Initialize()
        {
            // base.Initialize() runs LoadContent, so everything LoadContent does happens before
            // the HUD, sound and texture initializers below. GraphicsDevice is ready for the
            // viewport reads further down.
            base.Initialize();

            // The size here must match the bound of the fill loop at the end of this method.
            Rubble = new RubbleObject[5000];

            // HUD Initializer
            HUD_Skin.Initialize();
            HUD_Stats.Initialize();
            HUD_Inventory.Initialize();
            HUD_ReadyItem.Initialize();
            HUD_LevelInfo.Initialize();
            OnScreenMessage.Initialize();
            OnScreenHelp.Initialize();

            // BG Initializer
            Mist.Initialize();
    
            // Audio Initializer
            Sound.InitializeSounds();
            MusicPlayer.InitializeMusic();

            // Texture Initializer
            Texture.InitializeTextures();

            gameState = 0;
            buildMap = 0;
            menuDirection = "Left";
            genCounter = 0;
            miniMapVisable = false;
            grabIt = false;
            monsterMove = 0;
            magicDetectTurns = 0;
            heroLevel = 0;
            heroGold = 0;
            curMoves = 0;
            activeSave = 99;
            moves = 1;
            menuLine = 1;
            screens = 1;
            mapHeight = 30;
            mapWidth = 50;
            sleepMod = 0;
            sleepTimer = 0;
            monsterRevealTurns = 0;
            curPanel = 0;
            scrollPanel = 0;
            buttonAAction = 0;
            buttonBAction = 0;
            buttonXAction = 0;
            buttonYAction = 0;
            // All grids are indexed [x, y], with x 0-49 and y 0-29. UnveilRoom's bands assume
            // exactly these sizes.
            gameGrid = new char[mapWidth, mapHeight];
            staticGrid = new char[mapWidth, mapHeight];
            FOWGrid = new int[mapWidth, mapHeight];
            changeGrid = new int[mapWidth, mapHeight];
            transGrid = new Transition[mapWidth, mapHeight];
            ticker = "none";
            for (int i = 0; i < sTicker.Length; i++)
            {
                sTicker[i] = "";
            }
            fullyDead = true;
            deathState = 0;
            // Replaces the value set in LoadContent. Draw rebuilds it every frame from the
            // letterboxed viewport.
            totalScreen = new Rectangle(0, 0, GraphicsDevice.Viewport.Width, GraphicsDevice.Viewport.Height);
            wholeMapRect = new Rectangle(1, 1, 2050, 1230);
         
            // Nine rooms, all flagged visible at the start. UnveilRoom splits the grid into 3 × 3
            // bands.
            mapRooms = new RoomRect[9];
            mapRoomVisible = new Boolean[9];
            for (int i = 0; i < 9; i++)
            {
                mapRooms[i] = new RoomRect();
                mapRoomVisible[i] = true;

            }
            
            // Initializes the transition grid
            for(int x = 0; x < mapWidth; x++)
            {
                for(int y = 0; y < mapHeight; y++)
                {
                    transGrid[x, y] = new Transition();
                  
                }
            }
            
            // Load and create the sound effect instances
            onFire = content.Load<SoundEffect>(@"Sounds\onfire");
            playerOnFire = onFire.CreateInstance();
            // Looping has to be set before the instance is first played. Update stops both sounds
            // whenever gameState is not 4.
            playerOnFire.IsLooped = true;

            heartBeat = content.Load<SoundEffect>(@"Sounds\heartbeat");
            beatingHeart = heartBeat.CreateInstance();
            beatingHeart.IsLooped = true;

            // Initialize Rubble Counter
            
            for(int i = 0; i < 5000; i++)
            {
                Rubble[i] = new RubbleObject(Texture.SERubble);

            }
        }
        /// <summary>
        /// Runs from inside base.Initialize(), before the rest of Initialize. It allocates the
        /// item, message, score and save-slot arrays and fills every slot with a placeholder, so
        /// later code can assign fields into any index.
        /// </summary>
        protected override void LoadContent()
        {
            HUD_Skin.LoadContent("SS_Stone");
            HUD_Stats.LoadContent();
            HUD_Inventory.LoadContent();
            HUD_ReadyItem.LoadContent();
            HUD_LevelInfo.LoadContent();
            OnScreenMessage.LoadContent();
            OnScreenHelp.LoadContent();

            Mist.LoadContent();

            // Create a new SpriteBatch, which can be used to draw textures.          
            spriteBatch = new SpriteBatch(GraphicsDevice);
            monsters = new GameObjectInit[maxItemByType];
            // One entry more than maxPotionTypesinWorld. The random potion pick never reaches the
            // last entry, while the fixed potion choice uses index 10.
            gamePotion = new PotionInit[maxPotionTypesinWorld+1];
            gameScroll = new ScrollInit[maxScrollTypesinWorld];
            // The fill loop further down also uses 20; keep the two equal.
            gameMessage = new InGameText[20];
            slideMessage = new SliderText[10];
            mapMessage = new Message[10];
            gameRing = new RingInit[maxRingTypesinWorld];
            gameWand = new WandInit[maxWandTypesinWorld];
            // Every map array has maxItemByType slots, and treasure generation only fills the
            // first maxItemByType - 5.
            mapPotion = new PotionInit[maxItemByType];
            mapScroll = new ScrollInit[maxItemByType];
            mapWeapon = new WeaponInit[maxItemByType];
            mapRange = new RangeInit[maxItemByType];
            mapArmour = new ArmourInit[maxItemByType];
            mapProjectile = new Projectile[maxItemByType];
            mapRing = new RingInit[maxItemByType];
            mapWand = new WandInit[maxItemByType];
            mapChest = new ChestInit[maxItemByType];
            invPotion = new PotionInit[5];
            invScroll = new ScrollInit[5];
            invWeapon = new WeaponInit[5];
            invRange = new RangeInit[5];
            invArmour = new ArmourInit[5];
            invRing = new RingInit[5];
            invWand = new WandInit[5];
            highScore = new HighScore[10];
            endlessScore = new HighScore[10];
            lastScore = new HighScore();

            slideMessage = new SliderText[10];
            // Four save slots. The defaults loop at the end of this method uses the same count.
            loadgamename = new string[4];
            loadgamelevel = new int[4];
            loadgamegold = new int[4];
            loadgameplayerlevel = new int[4];
            loadgamenatare = new Boolean[4];
            loadgameWeapon = new string[4];
            loadgameArmour = new string[4];
            loadgameHitPts = new int[4];
            loadgameMaxHP = new int[4];
            loadgameStrength = new int[4];
            loadgameMaxStr = new int[4];

            // Initialize the map theme
            rockTheme = new MapPieces("rock");
            iceTheme = new MapPieces("ice");
            natareTheme = new MapPieces("natare");
            currentTheme = new MapPieces("natare");

            
            //Game Font
            font = content.Load<SpriteFont>(@"Font\Gamefont");
            
            
            option = new OptionSet(); // Initialize the game options
            currentBG = option.opt_skin;
            
            ourHero = new GameObjectInit(content.Load<Texture2D>(@"hero\hero"));
            ourHero.obj_frameCount = 10;
            ourHero.obj_interval = 800;
            
            totalScreen = new Rectangle(0, 0, GraphicsDevice.Viewport.Width, GraphicsDevice.Viewport.Height);

            showEnemyHP = option.opt_showEnemyHealth;

            // One loop fills highScore, endlessScore and mapMessage, so all three must keep length
            // 10.
            for (int i = 0; i < 10; i++)
            {
                highScore[i] = new HighScore();
                endlessScore[i] = new HighScore();
                
                mapMessage[i] = new Message();
                
            }
            
            
            
            //Items init
            for (int i = 0; i < maxPotionTypesinWorld+1; i++)
            {
                gamePotion[i] = new PotionInit(content.Load<Texture2D>(@"items\PotionWhite"));
                gamePotion[i].ptn_type = 0;
            }
            for (int i = 0; i < maxScrollTypesinWorld; i++)
            {
                gameScroll[i] = new ScrollInit(content.Load<Texture2D>(@"items\scroll0"));
                gameScroll[i].scr_type = 0;
            }
            for (int i = 0; i < maxRingTypesinWorld; i++)
            {
                gameRing[i] = new RingInit(content.Load<Texture2D>(@"items\amulet0"));
                gameRing[i].rng_type = 0;
            }
            for (int i = 0; i < maxWandTypesinWorld; i++)
            {
                gameWand[i] = new WandInit(content.Load<Texture2D>(@"items\wand0"));
                gameWand[i].wnd_type = 0;
            }
            //Message init
           
            
            for (int i = 0; i < 20; i++)
            {
                gameMessage[i] = new InGameText();
            }
            
            // Placeholder textures only. Each monster and map slot is a live object from the
            // start, and claiming a slot overwrites its fields. Repeated loads of the same asset
            // name return the one cached texture.
            for (int i = 0; i < maxItemByType; i++)
            {
                monsters[i] = new GameObjectInit(content.Load<Texture2D>(@"monsters\Ninja Zombie"));
                monsters[i].obj_Weapon = new WeaponInit(content.Load<Texture2D>(@"weapons\hatchet"));
                monsters[i].obj_Weapon.wpn_ammoName = "fireball";
                monsters[i].obj_Armour = new ArmourInit(content.Load<Texture2D>(@"armour\none"));
                
                mapPotion[i] = new PotionInit(content.Load<Texture2D>(@"items\PotionWhite"));
                mapScroll[i] = new ScrollInit(content.Load<Texture2D>(@"items\scroll0"));
                mapWeapon[i] = new WeaponInit(content.Load<Texture2D>(@"weapons\hatchet"));
                mapRange[i] = new RangeInit(content.Load<Texture2D>(@"weapons\Crossbow"));
                mapArmour[i] = new ArmourInit(content.Load<Texture2D>(@"armour\none"));
                mapRing[i] = new RingInit(content.Load<Texture2D>(@"items\amulet0"));
                mapWand[i] = new WandInit(content.Load<Texture2D>(@"items\wand0"));
                mapChest[i] = new ChestInit(content.Load<Texture2D>(@"items\chest"));
                mapProjectile[i] = new Projectile(content.Load<Texture2D>(@"projectiles\lightning"));
                
            }
            for (int i = 0; i < 5; i++)
            {
                
                invPotion[i] = new PotionInit(content.Load<Texture2D>(@"items\PotionWhite"));
                invScroll[i] = new ScrollInit(content.Load<Texture2D>(@"items\scroll0"));
                invRing[i] = new RingInit(content.Load<Texture2D>(@"items\amulet0"));
                invWand[i] = new WandInit(content.Load<Texture2D>(@"items\wand0"));
                invWeapon[i] = new WeaponInit(content.Load<Texture2D>(@"weapons\hatchet"));
                invRange[i] = new RangeInit(content.Load<Texture2D>(@"weapons\Crossbow"));
                invArmour[i] = new ArmourInit(content.Load<Texture2D>(@"armour\none"));
            }
            
            
            for (int i = 0; i < 10; i++)
            {
                slideMessage[i] = new SliderText();

            }

            // Tutorial initialisation
            tutorial = new Tutorial();
            tutorial.showWeapon = false;
            tutorial.showArmour = false;
            tutorial.showAttack = false;
            tutorial.showMovement = false;
            tutorial.showPotionorScroll = false;
            tutorial.showMap = false;
            tutorial.showSearch = false;

            for (int i = 0; i < 4; i++)
            {
                loadgamegold[i] = 0;
                // Values every empty save slot carries until a header is loaded into it.
                loadgamelevel[i] = 999;
                loadgamename[i] = "Open Slot";
                loadgameplayerlevel[i] = 0;
                loadgamenatare[i] = false;
                loadgameWeapon[i] = "fist";
                loadgameArmour[i] = "None";
                loadgameHitPts[i] = 25;
                loadgameMaxHP[i] = 25;
                loadgameStrength[i] = 14;
                loadgameMaxStr[i] = 14;
            }

        }



        protected override void UnloadContent()
        {
        }

        #endregion
        #region Update and Draw
        
        /// <summary>
        /// Allows the game to run logic.
        /// </summary>
        protected override void Update(GameTime gameTime)
        {
            // Loaded every frame. After the first load, ContentManager returns its cached copy.
            SoundEffect badThing = content.Load<SoundEffect>(@"Sounds\badthing");

            // Check to make sure a profile has been selected and is still active
            if(gamerGrabbed == true && Gamer.SignedInGamers[controllingPlayer] == null && gamerGone == false && gameState != 25)
            {
                // If the user is not active anymore, set the storage to false and clear the
                // device.
                gamerGone = true;
                // gamerGone keeps this from firing again each frame until the profile is back. The
                // splash state, 25, is excluded.
                getStorage = false;
                storageState = 0;
                device = null;
                UpdateSliderMessage(gameTime, "Profile Lost", "You will not be able", "to save data.", Color.Red, 1f, false);
            }
            
            // Build the map
            if (gameState == 3)
            {
                // Draw also calls InitGame while gameState is 3.
                InitGame(gameTime);
            }


            // Update the current controller pad state every frame
            gamePadState = GamePad.GetState(controllingPlayer);
            demoMode = Guide.IsTrialMode;

            // Increment the storage, to allow for game time required to handle multiple message
            // boxes (i.e. save game prompt, get storage device prompt, etc)
            storageTimer += gameTime.ElapsedGameTime.Milliseconds;
            // The timer wraps after 50 s and is held at 0 while the Guide shows, so the 350 ms
            // waits below restart once it closes.
            if (storageTimer > 50000 || Guide.IsVisible == true)
            {
                storageTimer = 0;
            }


            // Check to see if a default storage device has been set for saving
            // If a device has not been set for storage, check for the capabilities of loading
            // the game. We only probe for loading the game if there is no save request. Saving
            // a game also loads the game.
            if (result != null && resultStatic == null)
            {
                // BeginShowSelector throws GuideAlreadyVisibleException while the Guide is up,
                // hence the visibility check before each call.
                if (Guide.IsVisible == false && result.IsCompleted)
                {
                    if (storageTimer > 350f && staticAssigned == false)
                    {
                        // If the default storage device has also been assigned then...
                        storageTimer = 0;
                        storageState = 3;
                        loadGameRequested = true;

                        // Retrieve the storage for loading
                        deviceStatic = null;
                        // Set before the call so the selector is not requested again on the next
                        // frame.
                        staticAssigned = true;
                        stateobjStatic = "GetDevice for Game.";
                        // This overload takes no PlayerIndex, so the load device is not tied to
                        // the controlling player.
                        resultStatic = StorageDevice.BeginShowSelector(new AsyncCallback(GetStaticDevice), stateobjStatic);
                    }
                }
            }
            else if (resultStatic == null && gamerGone == true && gamerGrabbed == true)
            {
                    // Get the storage for loading
                    if (Guide.IsVisible == false)
                {
                    if (storageTimer > 350f && staticAssigned == false && gamerGrabbed == true && gamerGone == true)
                    {
                        storageTimer = 0;

                        storageState = 3;
                        loadGameRequested = true;
                        // Retrieve the storage for loading
                        deviceStatic = null;
                        staticAssigned = true;
                        stateobjStatic = "GetDevice for Game.";
                        resultStatic = StorageDevice.BeginShowSelector(new AsyncCallback(GetStaticDevice), stateobjStatic);
                    }
                }
            }

            // Check to make sure a profile has been selected. We cannot prompt to open the
            // storage until a controller has been chosen, so we set a flag every cycle until
            // the player selects a profile. Also, since we are prompting the player with a
            // message box (storage device), if the guide is visible then we should not try to
            // bring the message up again.
            if (Gamer.SignedInGamers[controllingPlayer] != null && gamerGrabbed == true && gamerGone == true && storageTimer > 350f)
            {
                if (Guide.IsVisible == false)
                {
                    // The profile has been lost, but has been reacquired so now respond and
                    // prompt the user to retrieve the storage for saving.
                    gamerGone = false;
                    GameSaveRequested = true;
                    storageState = 1;
                    getStorage = true;
                    storageTimer = 0;
                    device = null;
                    stateobj = "GetDevice for Game.";
                    // result is assigned in the same step that raises GameSaveRequested. The check
                    // further down reads result.IsCompleted only after that flag passes, so the
                    // flag must never be true while result is null.
                    result = StorageDevice.BeginShowSelector(controllingPlayer, new AsyncCallback(GetDevice), stateobj);
                }
            }



            // Check to see that we are just not playing the game
            if ((int)gameState != 4)
            {
                // Let the sound stop if we are not playing
                playerOnFire.Stop();
                beatingHeart.Stop();
            }

            // Check for valid input
            if (demoMode == false || demoState < 2)
            {
            // Input is handled only outside demo mode or in its first two demo states. State 3 is
            // handled before this switch and takes no input.
            switch (gameState)
            {
                
                //Intro
                case 0:
                    // Show Intro and start the menu
                    Input.InputIntro(gameTime);
                    break;
                //Menu
                case 1:
                    // Showing the main menu and checking input
                    Input.InputMenu(gameTime);
                    break;
                //Options
                case 2:
                    // Input for the game options
                    Input.InputOptions(gameTime);
                    break;
                
                //gameState == 3 is loading the game now with "initialize game";
                // Game Input
                case 4:
                    // In game input handler
                    InputGame(gameTime);
                    HUD_Inventory.Update(gameTime);
                    HUD_ReadyItem.Update(gameTime);
                    HUD_LevelInfo.Update(gameTime);
                    break;
                //Death Screen
                case 5:
                    HeroDeath(gameTime);
                    break;
                //Hall of Fame
                case 7:
                    Input.InputHighScores(gameTime);
                    break;
                //In Game Menu
                case 10:
                case 15:
                    Input.InputGameMenu(gameTime);
                    break;
                //Save A Game
                case 16:
                    // Input for the save game state
                    SaveState.SavetheGame(gameTime, 1);
                    break;
                //Load a game
                case 17:
                    // Loading needs a connected device. Without one, the warning plays and the
                    // game falls back to the main menu.
                    if (device != null && device.IsConnected)
                    {
                        LoadState.LoadTheHeaders(gameTime);
                    }
                    else
                    {
                        // If the device is not ready, play a warning and return to the main menu.
                        badThing.Play(option.opt_soundVolume, 1.0f, 1.0f);
                        gameState = 1;
                    }
                    break;
                //Saved games menu
                case 18:
                    Input.InputSavedGamesMenu(gameTime);
                    break;
                //What are the last options screen
                case 20:
                    Input.InputSavedGamesMenu(gameTime);
                    break;

                //Splash Screen
                case 25:
                    Input.InputSplash(gameTime, this);
                    break;

                case 26:
                    Input.InputCredits(gameTime);
                    break;

                 // Winner Screen
                case 80:
                    OnScreenHelp.Update(gameTime);
                    OnScreenMessage.Update(gameTime);
                    InputWinner(gameTime);
                    break;
                case 27:
                    Input.InputBuyDD(gameTime);
                    break;
                 }
            }

            // Check to see if we are in the demo mode and if so, display the demo
            if (demoMode == true)
            {
                InputDemoMode(gameTime);
            }

            // Check to see a save request has been made and the storage prompt has returned
            if (GameSaveRequested == true && result.IsCompleted == true)
            {
                storageState = 2;
                // Check to see if the device has already been retrieved
                if (device != null && device.IsConnected)
                {
                    LoadState.LoadOptions(device);
                }

                GameSaveRequested = false;
            }

            // loadGameRequested is cleared whether or not the device connected, so each request is
            // handled once.
            if (result != null && resultStatic != null && resultStatic.IsCompleted && loadGameRequested == true && staticAssigned == true)
            {

                // Check to see if the device has already been retrieved
                if (deviceStatic != null && deviceStatic.IsConnected && loadGameRequested == true)
                {
                    LoadState.LoadHighScores(deviceStatic);
                }

                loadGameRequested = false;

            }


            // Save Input info for compare
            Input.UpdateInput();


            // Input.UpdateInput above must stay after every input handler so they compare against
            // last frame's state. base.Update then updates the registered components, including
            // gamer services.
            base.Update(gameTime);
            
            
        }
        /// <summary>
        /// Draw the game
        /// </summary>
        protected override void Draw(GameTime gameTime)
        {
            // Letterboxes the game to 16:9. The whole back buffer is first painted, then the
            // viewport shrinks to the largest centred 16:9 box and everything else draws inside
            // it.
            int width, height;

            //Fit to Screen
            GraphicsDevice.Viewport = new Viewport()
            {
                X = 0,
                Y = 0,
                Width = GraphicsDevice.PresentationParameters.BackBufferWidth,
                Height = GraphicsDevice.PresentationParameters.BackBufferHeight,
                MinDepth = 0.0f,
                MaxDepth = 1.0f
            };
            GraphicsDevice.Clear(Color.Black);
            spriteBatch.Begin();
            // Drawn while the viewport still covers the whole buffer, so the bars outside the box
            // show this texture.
            spriteBatch.Draw(Texture.pixelPaper, new Rectangle(0,0, GraphicsDevice.Viewport.Width, GraphicsDevice.Viewport.Height), Color.White);
            spriteBatch.End();

            width = GraphicsDevice.PresentationParameters.BackBufferWidth;
            // Adding 0.5f rounds to nearest before the int cast truncates. At 1280 × 720 the box
            // is the whole buffer. At 1280 × 1024 it is 1280 × 720, placed at Y 152.
            height = (int)((width / targetAspectRatio) + 0.5f);

            // On buffers wider than 16:9 the height is the limit instead: 2560 × 1080 gives 1920 ×
            // 1080 at X 320.
            if (height > GraphicsDevice.PresentationParameters.BackBufferHeight)
            {
                height = GraphicsDevice.PresentationParameters.BackBufferHeight;
                width = (int)((height * targetAspectRatio) + 0.5f);
            }

            // SpriteBatch positions are relative to this viewport, so every coordinate below
            // starts at the box's top-left corner.
            GraphicsDevice.Viewport = new Viewport()
            {
                X = (GraphicsDevice.PresentationParameters.BackBufferWidth / 2) - (width / 2),
                Y = (GraphicsDevice.PresentationParameters.BackBufferHeight / 2) - (height / 2),
                Width = width,
                Height = height,
                MinDepth = 0.0f,
                MaxDepth = 1.0f
            };
            gameHeight = height;
            gameWidth = width;
            // A tile is 1/18 of the height and 1/32 of the width, 40 × 40 at 1280 × 720.
            adjustedHeight = (int)((gameHeight * 0.05555555556));
            adjustedWidth = (int)(gameWidth * 0.03125);
            // The map panel is 0.71875 of the width and 0.777778 of the height, and the 23 × 14
            // tile grid is centred in it with whatever rounding leaves. At 1280 × 720 both starts
            // come out as 40, since 40 + (920 - 920) / 2 = 40 and 40 + (560 - 560) / 2 = 40.
            gridStartWidth = (int)(((gameWidth * 0.03125f) + ((gameWidth * 0.718750) - (23 * adjustedWidth)) / 2));
            gridStartHeight = (int)(((gameHeight * 0.05555555556) + ((gameHeight * 0.777778) - (14 * adjustedHeight)) / 2));

            // Redeclare text size and position to ensure proper display
            textBox = new Rectangle((int)(gameWidth * 0.1915625), (int)(gameHeight * 0.238333), (int)(gameWidth * 0.4296875), (int)(gameHeight * 0.694444));

            // Create a rectangle of the size of the window for the background
            totalScreen = new Rectangle(0, 0, GraphicsDevice.Viewport.Width, GraphicsDevice.Viewport.Height);
            // 23 × 14 tiles from the grid start, 920 × 560 at 1280 × 720.
            viewportRect = new Rectangle(gridStartWidth, gridStartHeight, (int)((gameWidth * 0.03125f) * 23), (int)((gameHeight * 0.0555555556f) * 14));
            
            spriteBatch.Begin();
            // Draw the background color Render MUST go after Sprite Batch beginning
            
            spriteBatch.Draw(Texture.backGroundFOW, totalScreen, Color.White);

            // Write the game text only if we are not in demo mode or demo mode is greater than 2
            if (demoMode == false || demoState < 2)
            {
                switch ((int)gameState)
                {
                    //Title 0
                    case 0:
                        // Draws the screen
                        DrawIntro(gameTime);
                        break;
                    //Menu 1
                    case 1:
                        spriteBatch.Draw(Texture.loading, new Rectangle((int)(0.1f * gameWidth), (int)(0.1f * gameHeight), (int)(0.8f * gameWidth), (int)(0.8f * gameHeight)), Color.White);
                        spriteBatch.Draw(HUD_Skin.GameBG, totalScreen, Color.White);
                        // Draws the screen
                        DrawMenu(gameTime);
                        break;
                    //Options 2
                    case 2:
                        // Draw options screen
                        DrawOptions(gameTime);
                        break;
                    //case 3 is loading the game now with "initialize game";
                    case 3:
                        spriteBatch.Draw(Texture.loading, new Rectangle((int)(0.1f * gameWidth), (int)(0.1f * gameHeight), (int)(0.8f * gameWidth), (int)(0.8f * gameHeight)), Color.White);
                        spriteBatch.Draw(HUD_Skin.GameBG, totalScreen, Color.White);
                        InitGame(gameTime);
                        break;
                    //In Game 4
                    case 4:
                        spriteBatch.Draw(Texture.loading, new Rectangle((int)(0.1f * gameWidth), (int)(0.1f * gameHeight), (int)(0.8f * gameWidth), (int)(0.8f * gameHeight)), Color.White);
                        spriteBatch.Draw(HUD_Skin.GameBG, totalScreen, Color.White);

                        // The map is drawn only once it is built and while the hero's effect is
                        // not "fell". Otherwise the loading screen stays up.
                        if (buildMap == 1 && ourHero.obj_effected != "fell")
                        {
                            DrawGame(gameTime);
                        }
                        else
                        {
                            spriteBatch.Draw(Texture.loading, new Rectangle((int)(0.1f * gameWidth), (int)(0.1f * gameHeight), (int)(0.8f * gameWidth), (int)(0.8f * gameHeight)), Color.White);
                            spriteBatch.Draw(HUD_Skin.GameBG, totalScreen, Color.White);
                        }
                        break;
                    //Death Screen 5
                    case 5:
                        DrawDeath(gameTime);
                        break;
                    //Hall of Fame 7
                    case 7:
                        DrawHighScores(gameTime);
                        break;


                    // In Game Menu 10, 15
                    case 10:
                    case 15:
                        DrawGameMenu(gameTime);
                        break;
                    //Saved game menu 18
                    case 18:
                        DrawSavedGamesMenu(gameTime);
                        break;
                    //Saved game menu 20
                    case 20:
                        DrawSavedGamesMenu(gameTime);
                        break;

                    case 25:
                        DrawSplash(gameTime);
                        break;

                    case 26:
                        DrawCredits(gameTime);
                        break;

                    //Winner Screen
                    case 80:
                        DrawWinner(gameTime);
                        break;
                    case 27:
                        DrawBuyDD(gameTime);
                        break;
                    case 99:
                        DrawExit(gameTime);
                        break;
                    default:
                        break;
                }
            }


            // Draw the demo if we are in demo mode
            if (demoMode == true)
            {
                // Drawn after the state screens so the demo overlays them.
                DrawDemoMode(gameTime);

            }

            // Check for no controller and display the warning message if so
            
            if (GamePad.GetState(controllingPlayer).IsConnected == false && gameState != 0 && gameState != 25)
            {
                // Drawn last in the batch so the warning sits on top. The intro (0) and splash
                // (25) never show it.
                spriteBatch.Draw(Texture.controllerMessage, new Rectangle((int)(0.25f * gameWidth), (int)(0.25f * gameHeight), (int)(0.5f * gameWidth), (int)(0.5f * gameHeight)), Color.White);
            }
            

            spriteBatch.End();
            base.Draw(gameTime);
            
        }

    }
        #endregion
}
