/*
 * Holds a fixed set of game images as public static Texture2D fields, so any class can read an
 * image by field name without passing references around. InitializeTextures fills the fields one
 * after another by asking Deeper.content to load each asset by its content path. Until that method
 * has run, each field is null, so it has to be called before any code draws with these fields. The
 * fields are ordinary mutable statics shared by the whole program, and calling the method again
 * simply reassigns each of them.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace TaldaBex
{
    /// <summary>
    /// Has no instance members and is used only as a holder for static fields. With no access
    /// modifier, this top-level class is internal, so only this assembly can reach it even though
    /// its fields are public.
    /// </summary>
    class Texture
    {
        /// <summary>
        /// Both of these are loaded from the logo folder. Like every field in this class, each
        /// stays null until InitializeTextures assigns it.
        /// </summary>
        public static Texture2D ourLogo;
        public static Texture2D ourSplash;

        public static Texture2D gameLogo;

        public static Texture2D CastleBG;

        /// <summary>
        /// Most option buttons come as a plain image and an HL image, and yes also has a yesLocked
        /// image. This class only holds all of them; choosing which one to draw is left to the
        /// caller.
        /// </summary>
        public static Texture2D yes;
        public static Texture2D yesHL;
        public static Texture2D yesLocked;
        public static Texture2D no;
        public static Texture2D noHL;

        /// <summary>
        /// These are loaded as three plain and HL pairs from the Options folder, matched by asset
        /// name: easy with easyhl, normal with normalhl, and hard with hardhl.
        /// </summary>
        public static Texture2D easy;
        public static Texture2D easyHL;
        public static Texture2D normal;
        public static Texture2D normalHL;
        public static Texture2D hard;
        public static Texture2D hardHL;

        public static Texture2D highLight;

        /// <summary>
        /// volumeBar loads the Volume asset and volumeBox loads VolumeBorder. Both come from the
        /// Options folder.
        /// </summary>
        public static Texture2D volumeBar;
        public static Texture2D volumeBox;

        /// <summary>
        /// toExit and toExitKey load two separate assets. The same plain-versus-Key or PC pairing
        /// appears for select/selectPC, continuePrompt/continuePromptKey, pressKey/pressKeyPC
        /// (PressStart and PressSpace) and helpScreen/helpScreenPC (XBoxControls and PCControls).
        /// </summary>
        public static Texture2D toExit;
        public static Texture2D toExitKey;

        ///Map Pieces
        public static Texture2D GameFOW;
        /// <summary>
        /// Most map pieces load from the mappieces folder under matching asset names. GameGold is
        /// the exception: it loads from the items folder.
        /// </summary>
        public static Texture2D Skull;
        public static Texture2D Rubble;
        public static Texture2D GameRock;
        public static Texture2D Cross;
        /// <summary>
        /// OpenGrave has no asset of its own name; it loads Cross_open, the open counterpart of the
        /// Cross asset.
        /// </summary>
        public static Texture2D OpenGrave;
        public static Texture2D Dirt;
        public static Texture2D Statue;
        public static Texture2D BrokenStatue;
        public static Texture2D XMark;
        public static Texture2D GameWater;
        public static Texture2D GameLava;
        public static Texture2D GameGold;
        /// <summary>
        /// GameTrapRoom loads the floor_trap asset and GameHoleInFloor loads Hole, so the field
        /// names do not match their asset names.
        /// </summary>
        public static Texture2D GameTrapRoom;
        public static Texture2D GameHoleInFloor;

        /// <summary>
        /// The four main-menu entries load from menuobjects under the asset names NewGame, Options,
        /// LoadGame and Exit.
        /// </summary>
        public static Texture2D menuNewgame;
        public static Texture2D menuOptions;
        public static Texture2D menuLoadGame;
        public static Texture2D menuExit;

        public static Texture2D sword;
        public static Texture2D behind;

        public static Texture2D select;
        public static Texture2D selectPC;


        //Purchase mode
        public static Texture2D purchase;
        /// <summary>
        /// buyme and visitus load from the demo folder, while purchase and mem2buy (asset memtobuy)
        /// load from menuobjects.
        /// </summary>
        public static Texture2D buyme;
        public static Texture2D visitus;
        public static Texture2D mem2buy;

        //Looking at an item
        public static Texture2D storyScroll;
        public static Texture2D bulletPoint;
        public static Texture2D continuePrompt;
        public static Texture2D continuePromptKey;
        public static Texture2D backGround;
        /// <summary>
        /// HealthBrdr and HealthBar load the HeroHealthBorder and HeroHealthBar assets, and
        /// HealthFrame loads HealthFrame. A second, separate pair, healthBG and healthBar, is
        /// declared further down.
        /// </summary>
        public static Texture2D HealthBrdr;
        /// <summary>
        /// HealthBar and healthBar differ only in letter case. C# treats them as two distinct
        /// fields holding different assets, so a change to one does not touch the other.
        /// </summary>
        public static Texture2D HealthBar;
        public static Texture2D HealthFrame;

        public static Texture2D scrollBar;

        //Help items
        public static Texture2D storage;
        public static Texture2D cursed;
        public static Texture2D enchanted;

        public static Texture2D helpScreen;
        public static Texture2D helpScreenPC;

        //Spells
        public static Texture2D magicImage;

        /// <summary>
        /// Loaded from the directionPrompt asset in gameobjects.
        /// </summary>
        public static Texture2D directRequest;   

        //In-Game Load Screen
        public static Texture2D pixelPaper;
        /// <summary>
        /// loading, blender and zzz load the gameobjects assets loading, Blender and zzz, under
        /// names that match except for case.
        /// </summary>
        public static Texture2D loading;
        public static Texture2D blender;
        public static Texture2D zzz;
        /// <summary>
        /// Loads the same asset name as GameFOW, so both fields show the same image while remaining
        /// two separate fields.
        /// </summary>
        public static Texture2D backGroundFOW;

        //PaperPixel Board
        public static Texture2D controllerMessage;
        /// <summary>
        /// Loads the same controller asset as controllerMessage, so the two fields show the same
        /// image.
        /// </summary>
        public static Texture2D gamerMessage;
        public static Texture2D pressKey;
        public static Texture2D pressKeyPC;
      
        public static Texture2D leftArrows;
        public static Texture2D rightArrows;

        /// <summary>
        /// Nine pieces loaded from gameobjects, each from the asset whose name matches its field.
        /// </summary>
        public static Texture2D darkUL;
        public static Texture2D darkUC;
        public static Texture2D darkUR;
        public static Texture2D darkCL;
        public static Texture2D darkCC;
        public static Texture2D darkCR;
        public static Texture2D darkBL;
        public static Texture2D darkBC;
        public static Texture2D darkBR;

        /// <summary>
        /// FlamePillar loads the asset named Fire. Frozen, Blind and Confused load assets of their
        /// own names.
        /// </summary>
        public static Texture2D FlamePillar;
        public static Texture2D Frozen;
        public static Texture2D Confused;
        public static Texture2D Blind;

        public static Texture2D HeroStatue;
        public static Texture2D web;
        public static Texture2D healthBG;
        public static Texture2D healthBar;

        //Trickster Monsters
        public static Texture2D sleepingBat;
        public static Texture2D sleepingIceBat;
        public static Texture2D stonedTroll;

        /// <summary>
        /// Dirt2Gold loads the asset named Find gold and Dirt2Floor loads Dirt search. Both names
        /// contain a space, and the load paths must match them exactly.
        /// </summary>
        public static Texture2D Dirt2Gold;
        public static Texture2D Dirt2Floor;

        /// <summary>
        /// heroDeathAnima loads Hero_Death, while the separate death field loads Death_Finish, both
        /// from the Hero folder.
        /// </summary>
        public static Texture2D heroDeathAnima;
        public static Texture2D HiScoreBG;
        public static Texture2D menuBG;
        public static Texture2D Credits;

        /// <summary>
        /// Four numbered slot images, each loaded from the menuobjects asset with the same name and
        /// number. The SaveGame fields below follow the same one-to-four pattern.
        /// </summary>
        public static Texture2D LoadGame1;
        public static Texture2D LoadGame2;
        public static Texture2D LoadGame3;
        public static Texture2D LoadGame4;

        public static Texture2D SaveGame1;
        public static Texture2D SaveGame2;
        public static Texture2D SaveGame3;
        public static Texture2D SaveGame4;

        public static Texture2D SaveNote;

        /// <summary>
        /// LoadBG loads the LoadBGBlack asset and LoadBGShadow loads the asset of the same name,
        /// both from gameobjects.
        /// </summary>
        public static Texture2D LoadBG;
        public static Texture2D LoadBGShadow;

        public static Texture2D behindYellow;
        public static Texture2D death;
        /// <summary>
        /// Loaded from the effects folder, unlike Rubble, which loads its own asset from mappieces.
        /// </summary>
        public static Texture2D SERubble;

        //BestiaryHELP
        public static Texture2D ZombieNinja;
        /// <summary>
        /// The bestiary fields are declared in a different order from the one InitializeTextures
        /// loads them in. Since each field is assigned by name, the order of declaration has no
        /// effect.
        /// </summary>
        public static Texture2D IceSkeleton;
        public static Texture2D IceMonster;
        public static Texture2D EarthMonster;
        public static Texture2D Doppleganger;
        public static Texture2D GiantScorpion;
        public static Texture2D GiantSpider;
        public static Texture2D HellHound;
        public static Texture2D GiantSlug;
        public static Texture2D GiantRat;
        public static Texture2D GiantBat;
        public static Texture2D GiantIceBat;
        public static Texture2D Kobold;
        public static Texture2D Ghost;
        public static Texture2D Ghoul;
        public static Texture2D Goblin;
        public static Texture2D Gargoyle;
        public static Texture2D Beholder;
        public static Texture2D Gazer;
        public static Texture2D Ettin;
        public static Texture2D Ogre;
        public static Texture2D Orc;
        public static Texture2D Cube;
        public static Texture2D Shadow;
        public static Texture2D Skeleton;
        public static Texture2D FireSkeleton;
        public static Texture2D Troll;
        public static Texture2D Vampire;
        public static Texture2D Zombie;
        /// <summary>
        /// Mimic has no monster asset of its own; it is loaded from the chest image in the items
        /// folder.
        /// </summary>
        public static Texture2D Mimic;
        public static Texture2D Trapper;
        public static Texture2D Wraith;
        public static Texture2D Succubus;
        public static Texture2D Lich;
        public static Texture2D EvilMage;
        public static Texture2D CynoMex;
        public static Texture2D Demon;
        /// <summary>
        /// Assigns every field declared above, each by a call to
        /// Deeper.content.Load&lt;Texture2D&gt; with a path relative to the content root. Nothing
        /// here checks or catches errors, so if any load throws, the exception leaves this method.
        /// Every field later in the sequence then keeps its earlier value, which is null on a first
        /// call. Each call stands alone, so reordering the loads changes only where such a failure
        /// stops the sequence, not which image a field receives.
        /// </summary>
        public static void InitializeTextures()
        {
            // The arrow images are the first loads. If the content object cannot load anything at
            // all, the failure surfaces here, before any other field is set.
            rightArrows = Deeper.content.Load<Texture2D>("menuobjects\\RightArrow");
            leftArrows= Deeper.content.Load<Texture2D>("menuobjects\\LeftArrow");

            // pixelPaper is the first field taken from the logo folder, ahead of the ourLogo and
            // ourSplash images.
            pixelPaper = Deeper.content.Load<Texture2D>("logo\\pixelpaper");

            ourLogo = Deeper.content.Load<Texture2D>("logo\\badrabbit");
            ourSplash = Deeper.content.Load<Texture2D>("logo\\flatpixel");

            storage = Deeper.content.Load<Texture2D>("logo\\storage");
            gameLogo = Deeper.content.Load<Texture2D>("logo\\title");

            pressKey = Deeper.content.Load<Texture2D>("logo\\PressStart");
            pressKeyPC = Deeper.content.Load<Texture2D>("logo\\PressSpace");
            // CastleBG loads the Background asset from the Options folder, where the option button
            // images below are also found.
            CastleBG = Deeper.content.Load<Texture2D>("Options\\Background");

            yes = Deeper.content.Load<Texture2D>("Options\\yes");
            yesHL = Deeper.content.Load<Texture2D>("Options\\yeshl");
            yesLocked = Deeper.content.Load<Texture2D>("Options\\yesLocked");
            no = Deeper.content.Load<Texture2D>("Options\\no");
            noHL = Deeper.content.Load<Texture2D>("Options\\nohl");

            easy = Deeper.content.Load<Texture2D>("Options\\easy");
            easyHL = Deeper.content.Load<Texture2D>("Options\\easyhl");
            normal = Deeper.content.Load<Texture2D>("Options\\normal");
            normalHL = Deeper.content.Load<Texture2D>("Options\\normalhl");
            hard = Deeper.content.Load<Texture2D>("Options\\hard");
            hardHL = Deeper.content.Load<Texture2D>("Options\\hardhl");

            volumeBar = Deeper.content.Load<Texture2D>("Options\\Volume");
            volumeBox = Deeper.content.Load<Texture2D>("Options\\VolumeBorder");


            // highLight loads the HighLight asset from menuobjects.
            highLight = Deeper.content.Load<Texture2D>("menuobjects\\HighLight");

            toExitKey = Deeper.content.Load<Texture2D>("menuobjects\\toExitKey");
            toExit = Deeper.content.Load<Texture2D>("menuobjects\\toExit");




            //GameMapPieces
            GameFOW = Deeper.content.Load<Texture2D>("mappieces\\FOW");
            // Map pieces are loaded in a different order from their declarations. Every map-piece
            // field declared above is still assigned, GameGold included, although GameGold is
            // loaded later from the items folder.
            GameHoleInFloor = Deeper.content.Load<Texture2D>("mappieces\\Hole");
            GameTrapRoom = Deeper.content.Load<Texture2D>("mappieces\\floor_trap");
            Skull = Deeper.content.Load<Texture2D>("mappieces\\Skull");
            Rubble = Deeper.content.Load<Texture2D>("mappieces\\Rubble");
            GameRock = Deeper.content.Load<Texture2D>("mappieces\\Rock");
            Dirt = Deeper.content.Load<Texture2D>("mappieces\\Dirt");
            Cross = Deeper.content.Load<Texture2D>("mappieces\\Cross");
            OpenGrave = Deeper.content.Load<Texture2D>("mappieces\\Cross_open");
            Statue = Deeper.content.Load<Texture2D>("mappieces\\Statue");
            BrokenStatue = Deeper.content.Load<Texture2D>("mappieces\\Broken_Statue");
            XMark = Deeper.content.Load<Texture2D>("mappieces\\XMark");
            GameWater = Deeper.content.Load<Texture2D>("mappieces\\Water");
            GameLava = Deeper.content.Load<Texture2D>("mappieces\\Lava");
            // sword and behind are loaded in the middle of the map pieces but come from
            // menuobjects. Their place in this sequence has no effect beyond where a failure would
            // stop it.
            sword = Deeper.content.Load<Texture2D>("menuobjects\\sword");
            behind = Deeper.content.Load<Texture2D>("menuobjects\\behind");

            menuNewgame = Deeper.content.Load<Texture2D>("menuobjects\\NewGame");
            menuOptions = Deeper.content.Load<Texture2D>("menuobjects\\Options");
            menuLoadGame = Deeper.content.Load<Texture2D>("menuobjects\\LoadGame");
            menuExit = Deeper.content.Load<Texture2D>("menuobjects\\Exit");
            select = Deeper.content.Load<Texture2D>("menuobjects\\select");
            selectPC = Deeper.content.Load<Texture2D>("menuobjects\\selectKey");

            purchase = Deeper.content.Load<Texture2D>("menuobjects\\purchase");
            mem2buy = Deeper.content.Load<Texture2D>("menuobjects\\memtobuy");
            buyme = Deeper.content.Load<Texture2D>("demo\\buyme");
            visitus = Deeper.content.Load<Texture2D>("demo\\visitus");

            // GameGold sits with the map pieces but is read from the items folder.
            GameGold = Deeper.content.Load<Texture2D>("items\\gold");

            storyScroll = Deeper.content.Load<Texture2D>("items\\storyScroll");
            bulletPoint = Deeper.content.Load<Texture2D>("GameContent\\bulletPoint");
            continuePrompt = Deeper.content.Load<Texture2D>("GameContent\\continue");
            continuePromptKey = Deeper.content.Load<Texture2D>("GameContent\\continueKey");

            backGround = Deeper.content.Load<Texture2D>("gameobjects\\statsBG");
            HealthBar = Deeper.content.Load<Texture2D>("gameobjects\\HeroHealthBar");
            HealthBrdr = Deeper.content.Load<Texture2D>("gameobjects\\HeroHealthBorder");
            HealthFrame = Deeper.content.Load<Texture2D>("gameobjects\\HealthFrame");

            scrollBar = Deeper.content.Load<Texture2D>("gameobjects\\scrollbar");

            cursed = Deeper.content.Load<Texture2D>("items\\cursed");
            enchanted = Deeper.content.Load<Texture2D>("items\\enchanted");
            // helpScreen and helpScreenPC load two different control images, XBoxControls and
            // PCControls.
            helpScreen = Deeper.content.Load<Texture2D>("gameobjects\\XBoxControls");
            helpScreenPC = Deeper.content.Load<Texture2D>("gameobjects\\PCControls");
            magicImage = Deeper.content.Load<Texture2D>("items\\magic");

            directRequest = Deeper.content.Load<Texture2D>("gameobjects\\directionPrompt");
          
            loading = Deeper.content.Load<Texture2D>("gameobjects\\loading");
            blender = Deeper.content.Load<Texture2D>("gameobjects\\Blender");
            zzz = Deeper.content.Load<Texture2D>("gameobjects\\zzz");
            // Asks for the same asset name as GameFOW, so both fields end up holding that image.
            backGroundFOW = Deeper.content.Load<Texture2D>("mappieces\\FOW");

            controllerMessage = Deeper.content.Load<Texture2D>("gameobjects\\controller"); 
            // Loads the same controller asset as controllerMessage just above.
            gamerMessage = Deeper.content.Load<Texture2D>("gameobjects\\controller");

            //Borders texture
            darkUL = Deeper.content.Load<Texture2D>("gameobjects//darkUL");
            darkUC = Deeper.content.Load<Texture2D>("gameobjects//darkUC");
            darkUR = Deeper.content.Load<Texture2D>("gameobjects//darkUR");
            darkCL = Deeper.content.Load<Texture2D>("gameobjects//darkCL");
            darkCC = Deeper.content.Load<Texture2D>("gameobjects//darkCC");
            darkCR = Deeper.content.Load<Texture2D>("gameobjects//darkCR");
            darkBL = Deeper.content.Load<Texture2D>("gameobjects//darkBL");
            darkBC = Deeper.content.Load<Texture2D>("gameobjects//darkBC");
            darkBR = Deeper.content.Load<Texture2D>("gameobjects//darkBR");

            // HeroStatue loads Statue_Hero and death loads Death_Finish, both from the Hero
            // folder.
            HeroStatue = Deeper.content.Load<Texture2D>("Hero//Statue_Hero");
            death = Deeper.content.Load<Texture2D>("Hero//Death_Finish");

            Frozen = Deeper.content.Load<Texture2D>("gameobjects//Frozen");
            Blind = Deeper.content.Load<Texture2D>("gameobjects//Blind");
            Confused = Deeper.content.Load<Texture2D>("gameobjects//Confused");
            // FlamePillar is filled from the asset named Fire, so searching the content for
            // FlamePillar will not find it.
            FlamePillar = Deeper.content.Load<Texture2D>("gameobjects//Fire");
            web = Deeper.content.Load<Texture2D>("gameobjects//web");

            storyScroll = Deeper.content.Load<Texture2D>("items//storyScroll");

            // The second health pair: healthBG loads HealthBorder and healthBar loads HealthBar.
            // These are separate from the HeroHealth assets held by HealthBrdr and HealthBar.
            healthBG = Deeper.content.Load<Texture2D>("gameobjects//HealthBorder");
            healthBar = Deeper.content.Load<Texture2D>("gameobjects//HealthBar");

            ////////TRICKSTERS MONSTERS

            sleepingIceBat = Deeper.content.Load<Texture2D>("monsters//Giant Ice Bat Sleep");
            // The sleeping and statue variants load monster assets whose names contain spaces,
            // such as Giant Bat Sleep and Troll Statue, and the paths must match them exactly.
            sleepingBat = Deeper.content.Load<Texture2D>("monsters//Giant Bat Sleep");
            stonedTroll = Deeper.content.Load<Texture2D>("monsters//Troll Statue");

           Dirt2Gold = Deeper.content.Load<Texture2D>("gameobjects//Find gold");
           Dirt2Floor = Deeper.content.Load<Texture2D>("gameobjects//Dirt search");
 

           // heroDeathAnima and death come from two different Hero assets, Hero_Death and
           // Death_Finish.
           heroDeathAnima = Deeper.content.Load<Texture2D>("Hero//Hero_Death");

           HiScoreBG = Deeper.content.Load<Texture2D>("menuobjects//HiScoreBG");
            // menuBG loads InGameMenuBG from menuobjects, and Credits loads from the logo folder.
            menuBG = Deeper.content.Load<Texture2D>("menuobjects\\InGameMenuBG");
           Credits = Deeper.content.Load<Texture2D>("logo\\Credits");

           LoadBG = Deeper.content.Load<Texture2D>("gameobjects\\LoadBGBlack");
           LoadBGShadow = Deeper.content.Load<Texture2D>("gameobjects\\LoadBGShadow");

           behindYellow = Deeper.content.Load<Texture2D>("menuobjects\\behindYellow");
           // Slots one to four load the LoadGame1 to LoadGame4 assets, and the SaveGame fields
           // that follow load SaveGame1 to SaveGame4 in the same way.
           LoadGame1 = Deeper.content.Load<Texture2D>("menuobjects\\LoadGame1");
           LoadGame2 = Deeper.content.Load<Texture2D>("menuobjects\\LoadGame2");
           LoadGame3 = Deeper.content.Load<Texture2D>("menuobjects\\LoadGame3");
           LoadGame4 = Deeper.content.Load<Texture2D>("menuobjects\\LoadGame4");

           SaveGame1 = Deeper.content.Load<Texture2D>("menuobjects\\SaveGame1");
           SaveGame2 = Deeper.content.Load<Texture2D>("menuobjects\\SaveGame2");
           SaveGame3 = Deeper.content.Load<Texture2D>("menuobjects\\SaveGame3");
           SaveGame4 = Deeper.content.Load<Texture2D>("menuobjects\\SaveGame4");

           SaveNote = Deeper.content.Load<Texture2D>("menuobjects\\SaveNote");

           // SERubble loads the effects rubble asset, which is a different asset from the
           // mappieces one behind Rubble.
           SERubble = Deeper.content.Load<Texture2D>("effects\\rubble");
          

           // BestiaryHELP
           ZombieNinja = Deeper.content.Load<Texture2D>("monsters\\Ninja Zombie");
           IceSkeleton = Deeper.content.Load<Texture2D>("monsters\\Ice Skeleton");
           // IceMonster and EarthMonster load Ice Elemental and Earth Elemental, and ZombieNinja
           // loads Ninja Zombie, so these field names differ from their asset names.
           IceMonster = Deeper.content.Load<Texture2D>("monsters\\Ice Elemental");
           EarthMonster = Deeper.content.Load<Texture2D>("monsters\\Earth Elemental");
           GiantSlug = Deeper.content.Load<Texture2D>("monsters\\Giant Slug");
           HellHound = Deeper.content.Load<Texture2D>("monsters\\Hell Hound");

           GiantScorpion = Deeper.content.Load<Texture2D>("monsters\\Giant Scorpion");
           GiantSpider = Deeper.content.Load<Texture2D>("monsters\\Giant Spider");
           GiantRat = Deeper.content.Load<Texture2D>("monsters\\Giant Rat");
           GiantBat = Deeper.content.Load<Texture2D>("monsters\\Giant Bat");
           Kobold = Deeper.content.Load<Texture2D>("monsters\\Kobold");
           Ghost = Deeper.content.Load<Texture2D>("monsters\\Ghost");
           Ghoul = Deeper.content.Load<Texture2D>("monsters\\Ghoul");
           Goblin = Deeper.content.Load<Texture2D>("monsters\\Goblin");
           Gargoyle = Deeper.content.Load<Texture2D>("monsters\\Gargoyle");
           Beholder = Deeper.content.Load<Texture2D>("monsters\\Beholder");
           Gazer = Deeper.content.Load<Texture2D>("monsters\\Gazer");
           Ettin = Deeper.content.Load<Texture2D>("monsters\\Ettin");
           Ogre = Deeper.content.Load<Texture2D>("monsters\\Ogre");
           Orc = Deeper.content.Load<Texture2D>("monsters\\Orc");
           // Cube loads the asset named Gelatinous Cube.
           Cube = Deeper.content.Load<Texture2D>("monsters\\Gelatinous Cube");
           // GiantIceBat loads the awake image, while sleepingIceBat, assigned earlier, holds the
           // separate Giant Ice Bat Sleep asset.
           GiantIceBat = Deeper.content.Load<Texture2D>("monsters\\Giant Ice Bat");
           Shadow = Deeper.content.Load<Texture2D>("monsters\\Shadow");
           Skeleton = Deeper.content.Load<Texture2D>("monsters\\Skeleton");
           FireSkeleton = Deeper.content.Load<Texture2D>("monsters\\Fire Skeleton");
           Troll = Deeper.content.Load<Texture2D>("monsters\\Troll");
           Vampire = Deeper.content.Load<Texture2D>("monsters\\Vampire");
           Zombie = Deeper.content.Load<Texture2D>("monsters\\Zombie");
           // Mimic is filled from the items chest asset rather than from a file in the monsters
           // folder.
           Mimic = Deeper.content.Load<Texture2D>("items\\chest");
           // Trapper loads the asset named Pre_Trapper.
           Trapper = Deeper.content.Load<Texture2D>("monsters\\Pre_Trapper");
           Wraith = Deeper.content.Load<Texture2D>("monsters\\Wraith");
           Succubus = Deeper.content.Load<Texture2D>("monsters\\Succubus");
           Lich = Deeper.content.Load<Texture2D>("monsters\\Lich");
           // EvilMage loads the asset named Dark Mage.
           EvilMage = Deeper.content.Load<Texture2D>("monsters\\Dark Mage");
           Doppleganger = Deeper.content.Load<Texture2D>("monsters\\Doppleganger");
           CynoMex = Deeper.content.Load<Texture2D>("monsters\\CynoMex");
           // Last load: once this returns without throwing, every field declared in this class has
           // been assigned.
           Demon = Deeper.content.Load<Texture2D>("monsters\\Demon");

        }
    }
}
