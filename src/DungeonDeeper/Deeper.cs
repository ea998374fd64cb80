/*
 * Holds the game's shared state as fields and drives the XNA lifecycle. The constructor fixes a
 * 1280x720 full-screen back buffer at a 60 Hz step. Initialize and LoadContent build the map
 * grids, item pools, monster slots and save-slot placeholders. Update runs every frame: it reacts
 * to the profile signing out or back in by opening storage selectors asynchronously, dispatches
 * input by gameState, and loads options and high scores once those selectors complete. Many fields
 * are static and are read elsewhere, such as level, which CreateMonster uses for gates and
 * scaling.
 */
using System;

namespace DungeonDeeper
{
    /// <summary>
    /// This is the main type for your game
    /// </summary>
    public partial class Deeper : Microsoft.Xna.Framework.Game
    {
        /// <summary>
        /// Seeds the previous-frame pad state when the object is created. A C# field initializer
        /// cannot read instance members, so controllingPlayer is necessarily static. Update
        /// overwrites both previous states at the end of every frame.
        /// </summary>
        Microsoft.Xna.Framework.Input.GamePadState previousGamePadState = Microsoft.Xna.Framework.Input.GamePad.GetState(controllingPlayer);
        Microsoft.Xna.Framework.Input.KeyboardState previousKeyboardState = Microsoft.Xna.Framework.Input.Keyboard.GetState();
        /// <summary>
        /// 1280 / 720 = 16:9, about 1.778, matching the back-buffer size requested in the
        /// constructor.
        /// </summary>
        const float targetAspectRatio = 1280f / 720f;
        /// <summary>
        /// Static alias of this.Content, assigned in the constructor. LoadContent loads the game
        /// font through it.
        /// </summary>
        public static Microsoft.Xna.Framework.Content.ContentManager content;
        public static Microsoft.Xna.Framework.Content.ContentManager contentStatic;
        public static Microsoft.Xna.Framework.Graphics.SpriteBatch spriteBatch;
        public static Microsoft.Xna.Framework.GameTime gameTime;
        OptionSet option;

        Microsoft.Xna.Framework.GraphicsDeviceManager graphics;
        public const int staticHeight = 40, staticWidth = 40;
        Microsoft.Xna.Framework.Input.KeyboardState keyboardState;
        Microsoft.Xna.Framework.Rectangle totalScreen;
        Microsoft.Xna.Framework.Rectangle wholeMapRect;
        Microsoft.Xna.Framework.Rectangle viewportRect;
        Microsoft.Xna.Framework.Rectangle textBox;
        /// <summary>
        /// Overwritten every Update from Guide.IsTrialMode, so the false here lasts only until the
        /// first frame.
        /// </summary>
        bool demoMode = false;
        public static Microsoft.Xna.Framework.Storage.StorageDevice device;
        public static Microsoft.Xna.Framework.Storage.StorageDevice deviceStatic;
        bool autoPlay = false;
        int demoState = 0;
        int demoColorValue;
        float demoTime = 0;
        float demoTimeRemaining = 999999;
        int demoStep = 1;
        Microsoft.Xna.Framework.Vector2 introMove = new Microsoft.Xna.Framework.Vector2(0, 0);
        GameObjectInit tutorMonster;
        int introState = 0;
        float introTimer = 0;
        int introStep = 0;
        bool cheater = false;
        /// <summary>
        /// Sizes the monster slots and every map item pool (15 each) created in LoadContent.
        /// </summary>
        int maxItemByType = 15;
        int maxPotionTypesinWorld = 10;
        int maxScrollTypesinWorld = 15;
        int maxRingTypesinWorld = 12;
        int maxWandTypesinWorld = 6;
        int maxWeaponsTypesinWorld = 24;
        int maxArmourTypesinWorld = 9;
        /// <summary>
        /// Exclusive upper bounds of the type roll in CreateMonster: 36 allows types up to 35, and
        /// 41 allows types up to 40 under the expansion option. The larger value also sizes
        /// killThem.
        /// </summary>
        int maxMonsterTypesinWorld = 36;
        int maxExpandedMonstersinWorld = 41;
        float heroTimer = 200;
        int highScoreRank = 999;
        public static int activeSave = 0;
        /// <summary>
        /// Dungeon depth. CreateMonster reads it for the level gates, health rolls, the
        /// per-7-levels strength bonus and the level-30 special types.
        /// </summary>
        public static int level = 0;
        public static int lastLevelUp = 0;
        public static int nextLevelUp = 0;
        public static int maxHitPoints = 0;
        public static int maxStrength = 0;
        public static int heroLevel = 0;
        public static int heroQuad = 0;
        public static int heroGold = 0;
        /// <summary>
        /// Selector for the switch in Update. Initialize sets it to 0, which routes input to
        /// InputIntro.
        /// </summary>
        public static int gameState = 0;
        public static bool identify = false;
        public static int confusionFrame = 0;
        public static float confusionTimer = 0f;
        public static Microsoft.Xna.Framework.Graphics.SpriteFont font;
        public static SpecialEffects.RubbleObject[] Rubble;
        RoomRect[] mapRooms;
        bool[] mapRoomVisible;
        MapPieces stoneTheme;
        MapPieces rockTheme;
        MapPieces snakeTheme;
        MapPieces lavaTheme;
        MapPieces mazeTheme;
        MapPieces natareTheme;
        MapPieces currentTheme;
        GameObjectInit ourHero;
        GameObjectInit[] monsters;
        PotionInit[] invPotion;
        PotionInit[] gamePotion;
        PotionInit[] mapPotion;
        ScrollInit[] invScroll;
        ScrollInit[] gameScroll;
        ScrollInit[] mapScroll;
        RingInit[] invRing;
        RingInit[] gameRing;
        RingInit[] mapRing;
        WandInit[] invWand;
        WandInit[] gameWand;
        WandInit[] mapWand;
        WeaponInit[] invWeapon;
        WeaponInit[] mapWeapon;
        ArmourInit[] invArmour;
        ArmourInit[] mapArmour;
        RangeInit[] invRange;
        RangeInit[] mapRange;
        ChestInit[] mapChest;
        InGameText[] gameMessage;
        SliderText[] slideMessage;
        Projectile[] mapProjectile;
        HighScore[] highScore;
        HighScore lastScore;
        HighScore[] endlessScore;
        Tutorial tutorial;
        string[] loadgamename;
        int[] loadgamelevel;
        int[] loadgamegold;
        int[] loadgameplayerlevel;
        bool[] loadgamenatare;
        string[] loadgameWeapon;
        string[] loadgameArmour;
        int[] loadgameStrength;
        int[] loadgameMaxStr;
        int[] loadgameHitPts;
        int[] loadgameMaxHP;
        /// <summary>
        /// Allocated with maxExpandedMonstersinWorld (41) entries. LoadContent's reset loop touches
        /// only the first 36, and the rest hold false from array creation.
        /// </summary>
        private bool[] killThem;
        bool fullyDead;
        int deathState = 0;
        int winState = 0;
        bool showEnemyHP = false;
        bool grabIt = false;
        bool grabDirection = false;
        bool miniMapVisable = false;
        bool showJournal = false;
        bool showStoryScroll = false;
        bool showHelp = false;
        string showStoryString;
        float sleepTimer = 0;
        int fallFrame = 0;
        int smokeFrame = 0;
        float directTimer = 0f;
        int monsterRevealTurns = 0;
        int magicDetectTurns = 0;
        int banishedMonster = 0;
        int sleepMod = 0;
        float heroCurTime = 0f;
        float highScoreTimer = 0f;
        float genericTimer = 0f;
        float hsTimer = 0f;
        float map_Timer = 0f;
        int map_Frame = 0;
        float fire_Timer = 0f;
        int fire_Frame = 0;
        bool awardMoving = false;
        int awardFrame;
        float awardTimer = 0f;
        float awardCurrent = 0f;
        Award[] gameAwards;
        Award awardLeft;
        Award awardCenter;
        Award awardRight;
        string awardDirection;
        int onFireFrame = 0;
        float onFireTimer = 0f;
        int moves = 0;
        int curMoves = 0;
        int monsterMove = 0;
        bool monsterProjectile = false;
        int buildMap = 0;
        public static int gameHeight, gameWidth;
        int genCounter = 0, screens = 0;
        public static int menuLine = 0;
        float menuTimer = 0.0f;
        int gridStartWidth;
        int gridStartHeight;
        int mapHeight;
        int mapWidth;
        int genBoxes;
        int sourceBlockDimension = 80;
        int curPanel;
        int menuColumn = 1;
        int scrollPanel;
        int buttonXAction;
        int buttonYAction;
        int buttonAAction;
        int buttonBAction;
        /// <summary>
        /// The map grids are 50 wide by 30 high, indexed [x, y], and allocated in Initialize from
        /// mapWidth and mapHeight.
        /// </summary>
        char[,] gameGrid;
        char[,] staticGrid;
        Transition[,] transGrid;
        string[] sTicker = new string[13];
        string themeStyle;
        string menuDirection;
        string ticker;
        string currentBG;
        int[,] FOWGrid;
        int[,] changeGrid;
        bool goingHorizontal = true;
        Microsoft.Xna.Framework.Vector2 exitGrid;
        Microsoft.Xna.Framework.Audio.SoundEffectInstance
        playerOnFire;
        Microsoft.Xna.Framework.Audio.SoundEffect onFire;
        Microsoft.Xna.Framework.Audio.SoundEffectInstance
        beatingHeart;
        Microsoft.Xna.Framework.Audio.SoundEffect heartBeat;
        bool playingMusic = false;
        /// <summary>
        /// Async handle for the per-player game storage selector. Update checks it to decide when
        /// options load and whether the high-score selector may open.
        /// </summary>
        IAsyncResult result;
        object stateobj;
        bool GameSaveRequested;
        private string lastDirection = "Right";
        bool loadGameRequested;
        /// <summary>
        /// Async handle for the second selector, opened without a player index and used for high
        /// scores and endless scores.
        /// </summary>
        IAsyncResult resultStatic;
        object stateobjStatic;
        /// <summary>
        /// While true, Update will not start the high-score selector again. It is set at the moment
        /// that selector is opened.
        /// </summary>
        bool staticAssigned = false;
        int grabStatic = 0;
        /// <summary>
        /// Update moves this to 1 when the game selector opens, 2 when that selector completes, and
        /// 3 when the high-score selector opens.
        /// </summary>
        int storageState = 0; // 0-No query, 1-In query, 2-Load request, 3-Game State, then back to zero
        /// <summary>
        /// Milliseconds accumulated since the last storage step. Update requires more than 350
        /// before opening a selector, and resets it to 0 past 50000 or while the Guide is visible.
        /// </summary>
        float storageTimer = 0.0f;

        /// <summary>
        /// Constructor, Move settings to here, as they can not be changed.
        /// </summary>
        public Deeper()
        {
            // The GamerServicesComponent has to be registered for the Guide, SignedInGamers and
            // the StorageDevice selectors used in Update to function.
            Components.Add(new Microsoft.Xna.Framework.GamerServices.GamerServicesComponent(this));

            // The requested 1280x720 full-screen mode takes effect when the graphics device is
            // created during startup.
            graphics = new Microsoft.Xna.Framework.GraphicsDeviceManager(this)
            {
                PreferredBackBufferWidth = 1280,
                PreferredBackBufferHeight = 720,
                IsFullScreen = true,
            };
            // Fixed step of 1/60 s. Game.IsFixedTimeStep defaults to true, so Update is driven at
            // that rate.
            this.TargetElapsedTime = System.TimeSpan.FromSeconds(1.0 / 60.0);
            Content.RootDirectory = "Content";
            content = this.Content;
        }

        /// <summary>
        /// Initializes the sizes and locations of game objects
        /// </summary>
        protected override void Initialize()
        {
            // Game.Initialize calls LoadContent. By the next line LoadContent has therefore
            // already built the pools, hero and options, and the GraphicsDevice exists for the
            // viewport reads below. The HUD Initialize calls further down consequently run after
            // the HUD LoadContent calls.
            base.Initialize();

            this.buttonAAction = this.buttonBAction = this.buttonXAction = this.buttonYAction = 0;
            this.curPanel = scrollPanel = 0;
            this.monsterRevealTurns = 0;
            // Chained assignment: sleepMod gets int 0 first, and that value is converted to float
            // for sleepTimer.
            this.sleepTimer = sleepMod = 0;
            // The grid size must be set before the arrays below are allocated from it. Changing
            // mapWidth or mapHeight later would not resize them.
            this.mapHeight = 30;
            this.mapWidth = 50;
            HUD.HUD_Skin.Initialize();
            HUD.HUD_Stats.Initialize();
            HUD.HUD_Inventory.Initialize();
            HUD.HUD_ReadyItem.Initialize();
            HUD.HUD_LevelInfo.Initialize();
            HUD.OnScreenMessage.Initialize();
            HUD.OnScreenHelp.Initialize();
            InGameBG.Mist.Initialize();
            Sound.InitializeSounds();
            MusicPlayer.InitializeMusic();
            Texture.InitializeTextures();
            gameState = 0;
            this.buildMap = 0;
            this.menuDirection = "Left";
            this.genCounter = 0;
            this.miniMapVisable = false;
            this.grabIt = false;

            this.gameGrid = new char[this.mapWidth, this.mapHeight];
            this.staticGrid = new char[this.mapWidth, this.mapHeight];
            this.FOWGrid = new int[this.mapWidth, this.mapHeight];
            this.changeGrid = new int[this.mapWidth, this.mapHeight];
            this.transGrid = new Transition[this.mapWidth, this.mapHeight];

            this.monsterMove = 0;
            this.magicDetectTurns = 0;
            Deeper.heroLevel = 0;
            Deeper.heroGold = 0;
            this.curMoves = 0;
            Deeper.activeSave = 99;
            this.moves = 1;
            this.ticker = "none";
            Deeper.menuLine = 1;
            this.screens = 1;
            // Clears all 13 ticker lines so none holds null before text is drawn from them.
            for (int i = 0; i < sTicker.Length; i++)
            {
                this.sTicker[i] = "";
            }
            this.fullyDead = true;
            this.deathState = 0;
            // Recomputed from the viewport, with the same values LoadContent already stored during
            // base.Initialize.
            this.totalScreen = new Microsoft.Xna.Framework.Rectangle(0, 0, GraphicsDevice.Viewport.Width, GraphicsDevice.Viewport.Height);

            // Rectangle at (1, 1) measuring 1920 + 130 = 2050 by 1200 + 30 = 1230.
            this.wholeMapRect = new Microsoft.Xna.Framework.Rectangle(1, 1,
                1920 + 130,
                1200 + 30);

            // Nine room slots are created, and every room starts visible.
            this.mapRooms = new RoomRect[9];
            this.mapRoomVisible = new bool[9];
            for (int i = 0; i < 9; i++)
            {
                this.mapRooms[i] = new RoomRect();
                this.mapRoomVisible[i] = true;
            }
            // Every one of the 50 × 30 cells gets its own Transition object, so no cell is left
            // unset.
            for (int i = 0; i < this.mapWidth; i++)
            {
                for (int j = 0; j < this.mapHeight; j++)
                {
                    this.transGrid[i, j] = new Transition();
                }
            }
            // The looped instances are created once and reused. Update stops both in every state
            // except 4, so they can only be heard during play.
            onFire = Content.Load<Microsoft.Xna.Framework.Audio.SoundEffect>("Sounds\\onfire");
            playerOnFire = onFire.CreateInstance();
            playerOnFire.IsLooped = true;
            heartBeat = Content.Load<Microsoft.Xna.Framework.Audio.SoundEffect>("Sounds\\heartbeat");
            beatingHeart = heartBeat.CreateInstance();
            beatingHeart.IsLooped = true;
        }
        /// <summary>
        /// Loads graphics and more.
        /// </summary>
        protected override void LoadContent()
        {
            // Runs inside base.Initialize, before the rest of Initialize's body.
            HUD.HUD_Skin.LoadContent("SS_Stone");
            HUD.HUD_Stats.LoadContent();
            HUD.HUD_Inventory.LoadContent();
            HUD.HUD_ReadyItem.LoadContent();
            HUD.HUD_LevelInfo.LoadContent();
            HUD.OnScreenMessage.LoadContent();
            HUD.OnScreenHelp.LoadContent();
            InGameBG.Mist.LoadContent();

            // Initiate arrays from classes

            spriteBatch = new Microsoft.Xna.Framework.Graphics.SpriteBatch(GraphicsDevice);

            // Fifteen monster slots. LoadContent fills each with placeholder textures, and
            // CreateMonster later refills a slot with new weapon and armour objects.
            this.monsters = new GameObjectInit[this.maxItemByType];
            this.gamePotion = new PotionInit[this.maxPotionTypesinWorld];
            this.gameScroll = new ScrollInit[this.maxScrollTypesinWorld];
            this.gameMessage = new InGameText[20];
            this.slideMessage = new SliderText[10];
            this.gameRing = new RingInit[maxRingTypesinWorld];
            this.gameWand = new WandInit[this.maxWandTypesinWorld];

            this.mapPotion = new PotionInit[this.maxItemByType];
            this.mapScroll = new ScrollInit[this.maxItemByType];
            this.mapWeapon = new WeaponInit[this.maxItemByType];
            this.mapRange = new RangeInit[this.maxItemByType];
            this.mapArmour = new ArmourInit[this.maxItemByType];
            this.mapProjectile = new Projectile[this.maxItemByType];
            this.mapRing = new RingInit[this.maxItemByType];
            this.mapWand = new WandInit[this.maxItemByType];
            this.mapChest = new ChestInit[this.maxItemByType];

            this.invPotion = new PotionInit[5];
            this.invScroll = new ScrollInit[5];
            this.invWeapon = new WeaponInit[5];
            this.invRange = new RangeInit[5];
            this.invArmour = new ArmourInit[5];
            this.invRing = new RingInit[5];
            this.invWand = new WandInit[5];
            this.highScore = new HighScore[10];
            this.endlessScore = new HighScore[10];
            this.lastScore = new HighScore();
            this.slideMessage = new SliderText[10];

            this.loadgamename = new string[4];
            this.loadgamelevel = new int[4];
            this.loadgamegold = new int[4];
            this.loadgameplayerlevel = new int[4];
            this.loadgamenatare = new bool[4];
            this.loadgameWeapon = new string[4];
            this.loadgameArmour = new string[4];
            this.loadgameHitPts = new int[4];
            this.loadgameMaxHP = new int[4];
            this.loadgameStrength = new int[4];
            this.loadgameMaxStr = new int[4];
            // Sized to the expanded type count so any type number from the roll indexes inside the
            // array.
            killThem = new bool[maxExpandedMonstersinWorld];
            gameAwards = new Award[9];
            awardLeft = new Award();
            awardCenter = new Award();
            awardRight = new Award();

            stoneTheme = new MapPieces("stone");
            rockTheme = new MapPieces("rock");
            snakeTheme = new MapPieces("snake");
            lavaTheme = new MapPieces("lava");
            mazeTheme = new MapPieces("maze");
            natareTheme = new MapPieces("natare");
            currentTheme = new MapPieces("stone");

            // Loaded through the static alias, which refers to the same ContentManager as Content.
            font = content.Load<Microsoft.Xna.Framework.Graphics.SpriteFont>("Font\\Gamefont");
            // A new OptionSet supplies the values used below (skin, hero choice, enemy-health
            // display). Update replaces them through LoadOptions once a game storage device is
            // chosen.
            option = new OptionSet();
            currentBG = option.opt_skin;
            // The hero texture is picked here from opt_playasNatare.
            if (option.opt_playasNatare)
            {
                this.ourHero = new GameObjectInit(Content.Load<Microsoft.Xna.Framework.Graphics.Texture2D>("hero\\natare"));
            }
            else
            {
                this.ourHero = new GameObjectInit(Content.Load<Microsoft.Xna.Framework.Graphics.Texture2D>("hero\\hero"));
            }
            this.ourHero.obj_frameCount = 10;
            this.ourHero.obj_interval = 800;
            this.totalScreen = new Microsoft.Xna.Framework.Rectangle(0, 0, GraphicsDevice.Viewport.Width, GraphicsDevice.Viewport.Height);
            this.showEnemyHP = option.opt_showEnemyHealth;

            // Clears only the first maxMonsterTypesinWorld (36) entries; the other 5 are already
            // false.
            for (int i = 0; i < this.maxMonsterTypesinWorld; i++)
            {
                this.killThem[i] = false;
            }

            for (int i = 0; i < 9; i++)
            {
                this.gameAwards[i] = new Award();
            }
            for (int i = 0; i < 10; i++)
            {
                this.highScore[i] = new HighScore();
                this.endlessScore[i] = new HighScore();
            }
            for (int i = 0; i < this.maxPotionTypesinWorld; i++)
            {
                this.gamePotion[i] = new PotionInit(
                    Content.Load<Microsoft.Xna.Framework.Graphics.Texture2D>("items\\PotionWhite"));
                this.gamePotion[i].ptn_type = 0;
            }
            for (int i = 0; i < this.maxScrollTypesinWorld; i++)
            {
                this.gameScroll[i] = new ScrollInit(
                    Content.Load<Microsoft.Xna.Framework.Graphics.Texture2D>("items\\scroll0"));
                this.gameScroll[i].scr_type = 0;
            }
            for (int i = 0; i < this.maxRingTypesinWorld; i++)
            {
                this.gameRing[i] = new RingInit(Content.Load<Microsoft.Xna.Framework.Graphics.Texture2D>("items\\ring0"));
                this.gameRing[i].rng_type = 0;
            }
            for (int i = 0; i < this.maxWandTypesinWorld; i++)
            {
                this.gameWand[i] = new WandInit(Content.Load<Microsoft.Xna.Framework.Graphics.Texture2D>("items\\wand0"));
                this.gameWand[i].wnd_type = 0;
            }
            for (int i = 0; i < 20; i++)
            {
                this.gameMessage[i] = new InGameText();
            }
            // Placeholder monster and map-item objects are created with textures up front so every
            // slot is non-null before a level is built.
            for (int i = 0; i < this.maxItemByType; i++)
            {
                this.monsters[i] = new GameObjectInit(
                    Content.Load<Microsoft.Xna.Framework.Graphics.Texture2D>("monsters\\Ninja Zombie"));
                this.monsters[i].obj_Weapon = new WeaponInit(
                    Content.Load<Microsoft.Xna.Framework.Graphics.Texture2D>("weapons\\hatchet"));
                this.monsters[i].obj_Weapon.wpn_ammoName = "fireball";
                this.monsters[i].obj_Armour = new ArmourInit(
                    Content.Load<Microsoft.Xna.Framework.Graphics.Texture2D>("armour\\leather"));


                this.mapPotion[i] = new PotionInit(
                    Content.Load<Microsoft.Xna.Framework.Graphics.Texture2D>("items\\PotionWhite"));

                this.mapScroll[i] = new ScrollInit(
                    Content.Load<Microsoft.Xna.Framework.Graphics.Texture2D>("items\\scroll0"));

                this.mapWeapon[i] = new WeaponInit(
                    Content.Load<Microsoft.Xna.Framework.Graphics.Texture2D>("weapons\\hatchet"));

                this.mapRange[i] = new RangeInit(
             Content.Load<Microsoft.Xna.Framework.Graphics.Texture2D>("weapons\\sling"));

                this.mapArmour[i] = new ArmourInit(
                    Content.Load<Microsoft.Xna.Framework.Graphics.Texture2D>("armour\\leather"));

                this.mapRing[i] = new RingInit(
                    Content.Load<Microsoft.Xna.Framework.Graphics.Texture2D>("items\\ring0"));

                this.mapWand[i] = new WandInit(
                    Content.Load<Microsoft.Xna.Framework.Graphics.Texture2D>("items\\wand0"));
                this.mapChest[i] = new ChestInit(
                    Content.Load<Microsoft.Xna.Framework.Graphics.Texture2D>("items\\chest"));
                this.mapProjectile[i] = new Projectile(
                    Content.Load<Microsoft.Xna.Framework.Graphics.Texture2D>("projectiles\\lightning"));
            }
            for (int i = 0; i < 5; i++)
            {
                this.invPotion[i] = new PotionInit(
                    Content.Load<Microsoft.Xna.Framework.Graphics.Texture2D>("items\\PotionWhite"));

                this.invScroll[i] = new ScrollInit(
                    Content.Load<Microsoft.Xna.Framework.Graphics.Texture2D>("items\\scroll0"));

                this.invRing[i] = new RingInit(
                    Content.Load<Microsoft.Xna.Framework.Graphics.Texture2D>("items\\ring0"));
                this.invWand[i] = new WandInit(
                    Content.Load<Microsoft.Xna.Framework.Graphics.Texture2D>("items\\wand0"));
                this.invWeapon[i] = new WeaponInit(
                    Content.Load<Microsoft.Xna.Framework.Graphics.Texture2D>("weapons\\hatchet"));

                this.invRange[i] = new RangeInit(
                    Content.Load<Microsoft.Xna.Framework.Graphics.Texture2D>("weapons\\sling"));

                this.invArmour[i] = new ArmourInit(
                    Content.Load<Microsoft.Xna.Framework.Graphics.Texture2D>("armour\\leather"));
            }
            for (int i = 0; i < 10; i++)
            {
                slideMessage[i] = new SliderText();
            }
            this.tutorial = new Tutorial();
            this.tutorial.showWeapon = false;
            this.tutorial.showArmour = false;
            this.tutorial.showAttack = false;
            this.tutorial.showMovement = false;
            this.tutorial.showProjectile = false;
            this.tutorial.showMap = false;
            this.tutorial.showSearch = false;
            // Each of the four save slots starts as Open Slot with level 999, 0 gold, fist and no
            // armour, and 25 of 25 hit points with strength 14 of 14.
            for (int i = 0; i < 4; i++)
            {
                this.loadgamegold[i] = 0;
                this.loadgamelevel[i] = 999;
                this.loadgamename[i] = "Open Slot";
                this.loadgameplayerlevel[i] = 0;
                this.loadgamenatare[i] = false;
                this.loadgameWeapon[i] = "fist";
                this.loadgameArmour[i] = "None";
                this.loadgameHitPts[i] = 25;
                this.loadgameMaxHP[i] = 25;
                this.loadgameStrength[i] = 14;
                this.loadgameMaxStr[i] = 14;
            }
            // Called last, after gameAwards and the three award slots have been allocated above.
            this.LoadAwards();
        }
        /// <summary>
        /// Unloads the content for game
        /// </summary>
        protected override void UnloadContent()
        {
        }
        /// <summary>
        /// Requests storage through GetDevice for the game or GetStaticDevice for high scores based on need,
        /// then runs the input for the current game state.
        /// Also keeps high scores updated if profile is logged out.
        /// </summary>
        protected override void Update(Microsoft.Xna.Framework.GameTime gameTime)
        {
            // Load runs every frame, but ContentManager caches by asset name, so after the first
            // call it returns the same SoundEffect. It is played only in case 17 below.
            var sound = Content.Load<Microsoft.Xna.Framework.Audio.SoundEffect>("Sounds\\badthing");
            // Profile loss is handled once per loss because gamerGone is set true inside, and the
            // check is skipped on the splash screen (state 25). Dropping device and clearing
            // getStorage stops further save access until the profile returns.
            if (gamerGrabbed && Microsoft.Xna.Framework.GamerServices.Gamer.SignedInGamers[controllingPlayer] == null && gamerGone == false && gameState != 25)
            {
                gamerGone = true;
                getStorage = false;
                storageState = 0;
                device = null;
                UpdateSliderMessage(gameTime, "Profile Lost",
                "You will not be able", "to save data.", Microsoft.Xna.Framework.Color.Red, 1f, false);
            }
            // State 3 calls InitGame on every frame that the state remains 3.
            if (gameState == 3)
            {
                this.InitGame(gameTime);
            }
            // The current state is read before dispatch and kept as the previous state at the end
            // of the frame.
            Microsoft.Xna.Framework.Input.GamePadState currentGamePadState
                = Microsoft.Xna.Framework.Input.GamePad.GetState(controllingPlayer);
            keyboardState = Microsoft.Xna.Framework.Input.Keyboard.GetState();
            demoMode = Microsoft.Xna.Framework.GamerServices.Guide.IsTrialMode;

            // ElapsedGameTime.Milliseconds is the millisecond component, about 16 per frame at 60
            // Hz, so the 350 threshold below is roughly 21 frames.
            storageTimer += gameTime.ElapsedGameTime.Milliseconds;
            if (storageTimer > 50000 || Microsoft.Xna.Framework.GamerServices.Guide.IsVisible)
                storageTimer = 0;

            // The game selector has been started but the high-score one has not. Once the game
            // selector has completed, the Guide is closed and more than 350 ms have passed, the
            // high-score selector opens.
            if (result != null && resultStatic == null)
            {
                if (Microsoft.Xna.Framework.GamerServices.Guide.IsVisible == false && result.IsCompleted == true && storageTimer > 350 && !staticAssigned)
                {
                    this.storageTimer = 0;
                    storageState = 3;
                    this.loadGameRequested = true;
                    Deeper.deviceStatic = null;
                    staticAssigned = true;
                    this.stateobjStatic = "GetDevice for Game.";
                    // BeginShowSelector without a player index lets any signed-in player pick the
                    // device. GetStaticDevice receives the completion callback.
                    this.resultStatic = Microsoft.Xna.Framework.Storage.StorageDevice.BeginShowSelector(
                        new AsyncCallback(this.GetStaticDevice), this.stateobjStatic);
                }
            }
            else
            {
                // The else branch means result is null or resultStatic is set. The resultStatic ==
                // null test narrows it to result being null, so after a profile loss the
                // high-score selector can open even when no game selector was ever started.
                if (resultStatic == null && gamerGone == true && gamerGrabbed == true && Microsoft.Xna.Framework.GamerServices.Guide.IsVisible == false && storageTimer > 350 && !staticAssigned && Deeper.gamerGrabbed == true && Deeper.gamerGone == true)
                {
                    this.storageTimer = 0;
                    storageState = 3;
                    this.loadGameRequested = true;
                    Deeper.deviceStatic = null;
                    staticAssigned = true;
                    this.stateobjStatic = "GetDevice for Game.";
                    this.resultStatic = Microsoft.Xna.Framework.Storage.StorageDevice.BeginShowSelector(
                        new AsyncCallback(this.GetStaticDevice), this.stateobjStatic);
                }
            }

            // When the profile returns and the Guide is closed, gamerGone is cleared and the
            // returning player is asked to choose a game storage device. GameSaveRequested marks
            // that options should load when that selector completes.
            if (Microsoft.Xna.Framework.GamerServices.Gamer.SignedInGamers[controllingPlayer] != null && gamerGrabbed == true && gamerGone == true && storageTimer > 350)
            {

                if (Microsoft.Xna.Framework.GamerServices.Guide.IsVisible == false)
                {
                    gamerGone = false;
                    this.GameSaveRequested = true;
                    storageState = 1;
                    Deeper.getStorage = true;
                    storageTimer = 0;
                    Deeper.device = null;
                    this.stateobj = "GetDevice for Game.";
                    this.result = Microsoft.Xna.Framework.Storage.StorageDevice.BeginShowSelector(Deeper.controllingPlayer,
                        new AsyncCallback(this.GetDevice), this.stateobj);
                }
            }

            // Stops the looped fire and heartbeat sounds in every state except gameplay.
            if (gameState != 4)
            {
                this.playerOnFire.Stop();
                this.beatingHeart.Stop();
            }

            // Normal input runs unless demo mode is on with demoState at 2 or higher.
            // InputDemoMode below runs in addition whenever demoMode is set.
            if (demoMode == false || this.demoState < 2)
                 {
                    switch (gameState)
                    {
                        case 0:
                            this.InputIntro(gameTime);
                            break;
                        case 1:
                            this.InputMenu(gameTime);
                            break;
                        case 2:
                            this.InputOptions(gameTime);
                            break;
                        // Gameplay also advances the inventory, ready-item and level-info HUD
                        // parts after the input has been handled.
                        case 4:
                            this.InputGame(gameTime);
                            HUD.HUD_Inventory.Update(gameTime);
                            HUD.HUD_ReadyItem.Update(gameTime);
                            HUD.HUD_LevelInfo.Update(gameTime);
                            break;
                        case 5:
                            this.HeroDeath(gameTime);
                            break;
                        case 7:
                            this.InputHighScores(gameTime);
                            break;
                        case 10:
                        // States 10 and 15 share the same in-game menu handler.
                        case 15:
                            this.InputGameMenu(gameTime);
                            break;
                        case 16:
                            this.SavetheGame(gameTime, 1);
                            break;
                        case 17:
                            // Loading the save headers needs a connected device. Without one, the
                            // error sound plays and the game returns to menu state 1.
                            if (device != null && device.IsConnected)
                                this.LoadTheHeaders(gameTime);
                            else
                            {
                                sound.Play(option.opt_soundVolume, 1f, 1f);
                                DungeonDeeper.Deeper.gameState = 1;
                            }
                            break;
                        case 18:
                            this.InputSavedGamesMenu(gameTime);
                            break;
                        // States 18 and 20 share the saved-games menu handler.
                        case 20:
                            this.InputSavedGamesMenu(gameTime);
                            break;
                        case 25:
                            this.InputSplash(gameTime);
                            break;
                        case 26:
                            this.InputCredits(gameTime);
                            break;
                        case 27:
                            this.InputEndlessScores(gameTime);
                            break;

                        case 30:
                            this.InputTutorial(gameTime);
                            break;
                        case 50:
                            this.UpdateAchieve(gameTime);
                            break;
                        case 51:
                            this.InputAchieve(gameTime);
                            break;
                        case 80:
                            HUD.OnScreenHelp.Update(gameTime);
                            HUD.OnScreenMessage.Update(gameTime);
                            this.InputWinner(gameTime);
                            break;
                        case 85:
                            this.InputNatareWinner(gameTime);
                            break;
                    }
                }
            if (demoMode == true)
            {
                this.InputDemoMode(gameTime);
            }

            // GameSaveRequested is set only together with a new result, so result is non-null
            // whenever this reaches IsCompleted. Options load only if a connected device came
            // back, and the flag is cleared either way.
            if (this.GameSaveRequested == true && result.IsCompleted == true)
            {
                storageState = 2;
                if (device != null && device.IsConnected)
                {
                    this.LoadOptions(device);
                }
                this.GameSaveRequested = false;
            }

            // High scores and endless scores load once both selectors exist and the high-score one
            // has completed. loadGameRequested is cleared even when no device was chosen, so this
            // runs once per selector. Because result must also be non-null, scores wait for a game
            // selector when the profile-loss branch opened the high-score one first.
            if (result != null && resultStatic != null && resultStatic.IsCompleted == true && this.loadGameRequested == true && this.staticAssigned == true)
            {
                if (deviceStatic != null && deviceStatic.IsConnected && this.loadGameRequested == true)
                {
                    this.LoadHighScores(deviceStatic);
                    this.LoadEndlessScores(deviceStatic);
                }
                this.loadGameRequested = false;
            }
            // Kept so that the next frame sees this frame's input as its previous state.
            this.previousGamePadState = currentGamePadState;
            this.previousKeyboardState = keyboardState;
            // base.Update updates the registered components, including the GamerServicesComponent.
            base.Update(gameTime);
        }
    }
}
