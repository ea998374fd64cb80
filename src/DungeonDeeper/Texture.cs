/*
 * Loads the images the game draws into public static Texture2D fields, so menus, map pieces,
 * status effects and monsters can all read a shared texture by field name without passing
 * references around. The one entry point, InitializeTextures, pulls each asset through
 * Deeper.content, which must already exist when it runs; until then every field is null. The
 * fields keep whatever that call assigns until something assigns them again. Several fields are
 * given the same asset name, and some monster fields reuse item or map images, so the asset path
 * in each Load line decides what a field shows.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace DungeonDeeper
{
    /// <summary>
    /// Has no instance state; every member is static, so the class acts as one global table of
    /// textures, filled by InitializeTextures.
    /// </summary>
    class Texture
    {
        /// <summary>
        /// Loaded from items\\wand99base; it is declared apart from the main list but filled by the
        /// same method as every other field.
        /// </summary>
        public static Texture2D sphereBase;
        /// <summary>
        /// InitializeTextures assigns each field here once, except storyScroll, which it loads
        /// twice from the same asset name. Read the matching Load line, not the field name, to
        /// learn which image a field holds before reusing it.
        /// </summary>
        public static Texture2D ourLogo, ourSplash, gameLogo, CastleBG,
            yes, yesHL, yesLocked, no, noHL, easy, easyHL, normal, normalHL, hard, hardHL, Stone, StoneHL,
            Rock, RockHL, Lava, LavaHL, Snake, SnakeHL, Marble, MarbleHL, Water, WaterHL, Locked, LockedHL,
            highLight, volumeBar, volumeBox, toExit, toExitKey, GameFOW, GameArmorStand, GameArmorStandEmpty,
            Skull, Rubble, GameRock, Cross, OpenGrave, Dirt, Statue, BrokenStatue, XMark, GameWater, GameLava, GameGold,
             GameTrapRoom, GameHoleInFloor, menuNewgame, menuOptions, menuAchievement,
            menuLoadGame, menuExit, sword, behind, select, selectPC, purchase, buyme, visitus, mem2buy,
            storyScroll, bulletPoint, continuePrompt, continuePromptKey, backGround, HealthBrdr, HealthBar,
            HealthFrame, scrollBar, cursed, enchanted, helpScreen, helpScreenPC, magicImage,
            directRequest, pixelPaper, loading, blender, zzz, backGroundFOW, controllerMessage, gamerMessage,
            pressKey, pressKeyPC, awardCardBG, awardCardShadow, locked, unlocked, leftArrows, rightArrows,
            darkUL, darkUC, darkUR, darkCL, darkCC, darkCR, darkBL, darkBC,
            darkBR, FlamePillar, Frozen, Confused, Blind, HeroStatue, NatareStatue, web, postTutorial,
            preTutorial, TutorOverLay, healthBG, healthBar, sleepingBat, stonedTroll, Dirt2Gold, Dirt2Floor,
            heroDeathAnima, natareDeathAnima, HiScoreBG, HiScoreEndBG, menuBG, Credits, LoadGame1,
            LoadGame2, LoadGame3, LoadGame4, SaveGame1, SaveGame2, SaveGame3, SaveGame4, LoadBG, LoadBGShadow,
            behindYellow, death;
            //ALL MONSTERS
        public static Texture2D ZombieNinja, FireMonster, IceMonster, EarthMonster, GiantScorpion, GiantSpider, GiantSnake,
                                GiantSlug, GiantRat, GiantBat, Kobold, Ghost, Ghoul, Goblin, Griffon, Gargoyle,
                                Beholder, Gazer, Ettin, Ogre, Orc, Cube, Doppleganger, Shadow, Skeleton, FireSkeleton,
                                Troll,Vampire,Zombie,Mimic, Trapper,Minotaur,Wraith,Medusa,AnimArmor,EvilMage,
                                AirMonster,GoblinMage,GoblinWarrior,KoboldMage,TheSwarm,Natare, CynoMex;
        /// <summary>
        /// Declared on its own, but loaded at the end of InitializeTextures along with the monster
        /// list above.
        /// </summary>
        public static Texture2D Demon;
        
        /// <summary>
        /// Must run after Deeper.content is ready and before anything draws these fields. The loads
        /// are plain sequential statements, so if one Load throws (for example, because an asset is
        /// missing from the content build), the exception leaves the method and every field
        /// assigned below that line stays null. Calling the method again reassigns all fields with
        /// whatever the loader returns for the same names.
        /// </summary>
        public static void InitializeTextures()
        {
            // Each load is independent of the others, so their order only matters where a field is
            // assigned more than once.
            rightArrows = Deeper.content.Load<Texture2D>("menuobjects\\RightArrow");
            leftArrows = Deeper.content.Load<Texture2D>("menuobjects\\LeftArrow");
            awardCardBG = Deeper.content.Load<Texture2D>("GameContent\\AwardCardBG");
            awardCardShadow = Deeper.content.Load<Texture2D>("GameContent\\AwardCardShadow");
            locked = Deeper.content.Load<Texture2D>("GameContent\\locked");
            unlocked = Deeper.content.Load<Texture2D>("GameContent\\unlocked");
            pixelPaper = Deeper.content.Load<Texture2D>("logo\\pixelpaper");
            ourLogo = Deeper.content.Load<Texture2D>("logo\\dalnotra");
            ourSplash = Deeper.content.Load<Texture2D>("logo\\teltaro");
            gameLogo = Deeper.content.Load<Texture2D>("logo\\title");
            // pressKey and pressKeyPC load two prompt images, PressStart and PressSpace. This
            // method loads both and leaves the choice between them to the drawing code.
            pressKey = Deeper.content.Load<Texture2D>("logo\\PressStart");
            pressKeyPC = Deeper.content.Load<Texture2D>("logo\\PressSpace");
            CastleBG = Deeper.content.Load<Texture2D>("Options\\Background");
            // Option buttons come in pairs: the plain field and its HL partner, loaded from the
            // same name with hl appended. yes also has a third image, yesLocked.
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
            // Rock, Stone, Lava, Snake, Marble, Water and Locked come from the Options folder,
            // each with its HL partner. They are separate from the GameRock, GameWater and
            // GameLava map pieces loaded from mappieces further down.
            Rock = Deeper.content.Load<Texture2D>("Options\\rock");
            RockHL = Deeper.content.Load<Texture2D>("Options\\rockhl");
            Stone = Deeper.content.Load<Texture2D>("Options\\stone");
            StoneHL = Deeper.content.Load<Texture2D>("Options\\stonehl");
            Lava = Deeper.content.Load<Texture2D>("Options\\lava");
            LavaHL = Deeper.content.Load<Texture2D>("Options\\lavahl");
            Snake = Deeper.content.Load<Texture2D>("Options\\snake");
            SnakeHL = Deeper.content.Load<Texture2D>("Options\\snakehl");
            Marble = Deeper.content.Load<Texture2D>("Options\\marble");
            MarbleHL = Deeper.content.Load<Texture2D>("Options\\marblehl");
            Water = Deeper.content.Load<Texture2D>("Options\\water");
            WaterHL = Deeper.content.Load<Texture2D>("Options\\waterhl");
            Locked = Deeper.content.Load<Texture2D>("Options\\locked");
            LockedHL = Deeper.content.Load<Texture2D>("Options\\lockedhl");
            volumeBar = Deeper.content.Load<Texture2D>("Options\\Volume");
            volumeBox = Deeper.content.Load<Texture2D>("Options\\VolumeBorder");
            highLight = Deeper.content.Load<Texture2D>("menuobjects\\HighLight");
            toExitKey = Deeper.content.Load<Texture2D>("menuobjects\\toExitKey");
            toExit = Deeper.content.Load<Texture2D>("menuobjects\\toExit");
            // GameFOW uses the asset name mappieces\\FOW, the same name backGroundFOW loads below,
            // so both fields draw the same image.
            GameFOW = Deeper.content.Load<Texture2D>("mappieces\\FOW");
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
            // GameArmorStand and GameArmorStandEmpty are two states of one map piece. The
            // ArmorStand asset is loaded again later for the AnimArmor monster field.
            GameArmorStand = Deeper.content.Load<Texture2D>("mappieces\\ArmorStand");
            GameArmorStandEmpty = Deeper.content.Load<Texture2D>("mappieces\\ArmorStandEmpty");
            sword = Deeper.content.Load<Texture2D>("menuobjects\\sword");
            behind = Deeper.content.Load<Texture2D>("menuobjects\\behind");
            menuNewgame = Deeper.content.Load<Texture2D>("menuobjects\\NewGame");
            menuOptions = Deeper.content.Load<Texture2D>("menuobjects\\Options");
            menuAchievement = Deeper.content.Load<Texture2D>("menuobjects\\Achievements");
            menuLoadGame = Deeper.content.Load<Texture2D>("menuobjects\\LoadGame");
            menuExit = Deeper.content.Load<Texture2D>("menuobjects\\Exit");
            // select and selectPC, like toExit and toExitKey above, load two versions of one
            // prompt; the Key and PC names only mark the second asset.
            select = Deeper.content.Load<Texture2D>("menuobjects\\select");
            selectPC = Deeper.content.Load<Texture2D>("menuobjects\\selectKey");
            purchase = Deeper.content.Load<Texture2D>("menuobjects\\purchase");
            mem2buy = Deeper.content.Load<Texture2D>("menuobjects\\memtobuy");
            buyme = Deeper.content.Load<Texture2D>("demo\\buyme");
            visitus = Deeper.content.Load<Texture2D>("demo\\visitus");
            sphereBase = Deeper.content.Load<Texture2D>("items\\wand99base");
            GameGold = Deeper.content.Load<Texture2D>("items\\gold");
            // First assignment of storyScroll. The field is loaded again from items//storyScroll
            // further down, and that later value is the one it keeps.
            storyScroll = Deeper.content.Load<Texture2D>("items\\storyScroll");
            bulletPoint = Deeper.content.Load<Texture2D>("GameContent\\bulletPoint");
            // continuePrompt and continuePromptKey form another two-version prompt pair; both are
            // always loaded.
            continuePrompt = Deeper.content.Load<Texture2D>("GameContent\\continue");
            continuePromptKey = Deeper.content.Load<Texture2D>("GameContent\\continueKey");
            backGround = Deeper.content.Load<Texture2D>("gameobjects\\statsBG");
            HealthBar = Deeper.content.Load<Texture2D>("gameobjects\\HeroHealthBar");
            HealthBrdr = Deeper.content.Load<Texture2D>("gameobjects\\HeroHealthBorder");
            HealthFrame = Deeper.content.Load<Texture2D>("gameobjects\\HealthFrame");
            scrollBar = Deeper.content.Load<Texture2D>("gameobjects\\scrollbar");
            cursed = Deeper.content.Load<Texture2D>("items\\cursed");
            enchanted = Deeper.content.Load<Texture2D>("items\\enchanted");
            // The two help screens come from XBoxControls and PCControls; both stay in memory
            // regardless of which one is shown.
            helpScreen = Deeper.content.Load<Texture2D>("gameobjects\\XBoxControls");
            helpScreenPC = Deeper.content.Load<Texture2D>("gameobjects\\PCControls");
            magicImage = Deeper.content.Load<Texture2D>("items\\magic");
            directRequest = Deeper.content.Load<Texture2D>("gameobjects\\directionPrompt");
            loading = Deeper.content.Load<Texture2D>("gameobjects\\loading");
            blender = Deeper.content.Load<Texture2D>("gameobjects\\Blender");
            zzz = Deeper.content.Load<Texture2D>("gameobjects\\zzz");
            // Same asset name as GameFOW, so backGroundFOW and GameFOW hold the same image under
            // two names.
            backGroundFOW = Deeper.content.Load<Texture2D>("mappieces\\FOW");
            controllerMessage = Deeper.content.Load<Texture2D>("gameobjects\\controller");
            // gamerMessage loads the same gameobjects\\controller asset as controllerMessage, so
            // both fields draw the same picture.
            gamerMessage = Deeper.content.Load<Texture2D>("gameobjects\\controller");
            // Nine textures, darkUL through darkBR, are loaded from gameobjects with names that
            // match their field suffixes. This block and the ones after it write the path with //
            // separators.
            darkUL = Deeper.content.Load<Texture2D>("gameobjects//darkUL");
            darkUC = Deeper.content.Load<Texture2D>("gameobjects//darkUC");
            darkUR = Deeper.content.Load<Texture2D>("gameobjects//darkUR");
            darkCL = Deeper.content.Load<Texture2D>("gameobjects//darkCL");
            darkCC = Deeper.content.Load<Texture2D>("gameobjects//darkCC");
            darkCR = Deeper.content.Load<Texture2D>("gameobjects//darkCR");
            darkBL = Deeper.content.Load<Texture2D>("gameobjects//darkBL");
            darkBC = Deeper.content.Load<Texture2D>("gameobjects//darkBC");
            darkBR = Deeper.content.Load<Texture2D>("gameobjects//darkBR");
            HeroStatue = Deeper.content.Load<Texture2D>("Hero//Statue_Hero");
            death = Deeper.content.Load<Texture2D>("Hero//Death_Finish");
            NatareStatue = Deeper.content.Load<Texture2D>("Hero//Statue_Natare");
            Frozen = Deeper.content.Load<Texture2D>("gameobjects//Frozen");
            Blind = Deeper.content.Load<Texture2D>("gameobjects//Blind");
            Confused = Deeper.content.Load<Texture2D>("gameobjects//Confused");
            FlamePillar = Deeper.content.Load<Texture2D>("gameobjects//Fire");
            web = Deeper.content.Load<Texture2D>("gameobjects//web");
            // Second load of storyScroll, which replaces the value assigned from
            // items\\storyScroll earlier in this method.
            storyScroll = Deeper.content.Load<Texture2D>("items//storyScroll");
            postTutorial = Deeper.content.Load<Texture2D>("levels//tutorial_post");
            preTutorial = Deeper.content.Load<Texture2D>("levels//tutorial_pre");
            TutorOverLay = Deeper.content.Load<Texture2D>("levels//tutorial_over");
            healthBG = Deeper.content.Load<Texture2D>("gameobjects//HealthBorder");
            healthBar = Deeper.content.Load<Texture2D>("gameobjects//HealthBar");
            // sleepingBat and stonedTroll come from the monsters folder next to the regular Giant
            // Bat and Troll images loaded below, but they are declared in the general list rather
            // than the monster list.
            sleepingBat = Deeper.content.Load<Texture2D>("monsters//Giant Bat Sleep");
            stonedTroll = Deeper.content.Load<Texture2D>("monsters//Troll Statue");
            // These asset names contain spaces, as do many monster names below; the strings must
            // match the built content names exactly, or Load throws.
            Dirt2Gold = Deeper.content.Load<Texture2D>("gameobjects//Find gold");
            Dirt2Floor = Deeper.content.Load<Texture2D>("gameobjects//Dirt search");
            // The hero and Natare death images come from the Hero folder, next to their statue
            // images loaded above.
            heroDeathAnima = Deeper.content.Load<Texture2D>("Hero//Hero_Death");
            natareDeathAnima = Deeper.content.Load<Texture2D>("Hero//Natare_Death");
            HiScoreBG = Deeper.content.Load<Texture2D>("menuobjects//HiScoreBG");
            HiScoreEndBG = Deeper.content.Load<Texture2D>("menuobjects//HiScoreEndlessBG");
            menuBG = Deeper.content.Load<Texture2D>("menuobjects\\InGameMenuBG");
            Credits = Deeper.content.Load<Texture2D>("logo\\Credits");
            LoadBG = Deeper.content.Load<Texture2D>("gameobjects\\LoadBGBlack");
            LoadBGShadow = Deeper.content.Load<Texture2D>("gameobjects\\LoadBGShadow");
            behindYellow = Deeper.content.Load<Texture2D>("menuobjects\\behindYellow");
            // The four load images and four save images are kept as separate numbered fields
            // rather than an array, one field per number.
            LoadGame1 = Deeper.content.Load<Texture2D>("menuobjects\\LoadGame1");
            LoadGame2 = Deeper.content.Load<Texture2D>("menuobjects\\LoadGame2");
            LoadGame3 = Deeper.content.Load<Texture2D>("menuobjects\\LoadGame3");
            LoadGame4 = Deeper.content.Load<Texture2D>("menuobjects\\LoadGame4");
            SaveGame1 = Deeper.content.Load<Texture2D>("menuobjects\\SaveGame1");
            SaveGame2 = Deeper.content.Load<Texture2D>("menuobjects\\SaveGame2");
            SaveGame3 = Deeper.content.Load<Texture2D>("menuobjects\\SaveGame3");
            SaveGame4 = Deeper.content.Load<Texture2D>("menuobjects\\SaveGame4");
            //All monsters
            ZombieNinja = Deeper.content.Load<Texture2D>("monsters\\Ninja Zombie");
            // Monster images: most come from the monsters folder under names that differ from the
            // field names (for example FireMonster loads Fire Elemental and Cube loads Gelatinous
            // Cube).
            FireMonster = Deeper.content.Load<Texture2D>("monsters\\Fire Elemental");
            IceMonster = Deeper.content.Load<Texture2D>("monsters\\Ice Elemental");
            EarthMonster = Deeper.content.Load<Texture2D>("monsters\\Earth Elemental");
            GiantSlug = Deeper.content.Load<Texture2D>("monsters\\Giant Slug");
            GiantSnake = Deeper.content.Load<Texture2D>("monsters\\Giant Snake");
            GiantScorpion = Deeper.content.Load<Texture2D>("monsters\\Giant Scorpion");
            GiantSpider = Deeper.content.Load<Texture2D>("monsters\\Giant Spider");
            GiantRat = Deeper.content.Load<Texture2D>("monsters\\Giant Rat");
            GiantBat = Deeper.content.Load<Texture2D>("monsters\\Giant Bat");
            Kobold = Deeper.content.Load<Texture2D>("monsters\\Kobold");
            Ghost = Deeper.content.Load<Texture2D>("monsters\\Ghost");
            Ghoul = Deeper.content.Load<Texture2D>("monsters\\Ghoul");
            Goblin = Deeper.content.Load<Texture2D>("monsters\\Goblin");
            Griffon = Deeper.content.Load<Texture2D>("monsters\\Griffon");
            Gargoyle = Deeper.content.Load<Texture2D>("monsters\\Gargoyle");
            Beholder = Deeper.content.Load<Texture2D>("monsters\\Beholder");
            Gazer = Deeper.content.Load<Texture2D>("monsters\\Gazer");
            Ettin = Deeper.content.Load<Texture2D>("monsters\\Ettin");
            Ogre = Deeper.content.Load<Texture2D>("monsters\\Ogre");
            Orc = Deeper.content.Load<Texture2D>("monsters\\Orc");
            Cube = Deeper.content.Load<Texture2D>("monsters\\Gelatinous Cube");
            Doppleganger = Deeper.content.Load<Texture2D>("monsters\\doppleganger");
            Shadow = Deeper.content.Load<Texture2D>("monsters\\Shadow");
            Skeleton = Deeper.content.Load<Texture2D>("monsters\\Skeleton");
            FireSkeleton = Deeper.content.Load<Texture2D>("monsters\\Fire Skeleton");
            Troll = Deeper.content.Load<Texture2D>("monsters\\Troll");
            Vampire = Deeper.content.Load<Texture2D>("monsters\\Vampire");
            Zombie = Deeper.content.Load<Texture2D>("monsters\\Zombie");
            // Mimic has no monster image of its own; it loads the items\\chest asset.
            Mimic = Deeper.content.Load<Texture2D>("items\\chest");
            // Trapper loads the Pre_Trapper asset rather than one named Trapper.
            Trapper = Deeper.content.Load<Texture2D>("monsters\\Pre_Trapper");
            Minotaur = Deeper.content.Load<Texture2D>("monsters\\Minotaur");
            Wraith = Deeper.content.Load<Texture2D>("monsters\\Wraith");
            Medusa = Deeper.content.Load<Texture2D>("monsters\\Medusa");
            // AnimArmor loads mappieces\\ArmorStand, the same asset as the GameArmorStand map
            // piece, so the monster and the stand share one image.
            AnimArmor = Deeper.content.Load<Texture2D>("mappieces\\ArmorStand");
            EvilMage = Deeper.content.Load<Texture2D>("monsters\\Dark Mage");
            AirMonster = Deeper.content.Load<Texture2D>("monsters\\Air Elemental");
            GoblinMage = Deeper.content.Load<Texture2D>("monsters\\Goblin Mage");
            GoblinWarrior = Deeper.content.Load<Texture2D>("monsters\\Goblin Warrior");
            KoboldMage = Deeper.content.Load<Texture2D>("monsters\\Kobold Mage");
            TheSwarm = Deeper.content.Load<Texture2D>("monsters\\The Swarm");
            Natare = Deeper.content.Load<Texture2D>("monsters\\Natare");
            CynoMex = Deeper.content.Load<Texture2D>("monsters\\CynoMex");
            // Last statement of the method. Once it returns without an exception, every declared
            // field has been assigned.
            Demon = Deeper.content.Load<Texture2D>("monsters\\Demon");
           
        }

    }
}
