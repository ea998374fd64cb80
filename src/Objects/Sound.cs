using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace TaldaBex
{
    class Sound
    {
        public static SoundEffect badMove;
        public static SoundEffect tryDig;
        public static SoundEffect badWand;
        public static SoundEffect goodWand;
        public static SoundEffect criticalMiss;
        public static SoundEffect removeCurse;
        public static SoundEffect sparklySound;
        public static SoundEffect freeze;
        public static SoundEffect doppleTrain;
        public static SoundEffect optionSound;
        public static SoundEffect optionSound2;
        public static SoundEffect swordSound;
        public static SoundEffect poisonCough;
        public static SoundEffect walkStairs;
        public static SoundEffect doorNoise;
        public static SoundEffect fallingScream;
        public static SoundEffect rubbleSound;
        public static SoundEffect dirtMove;
        public static SoundEffect dirtCoins;
        public static SoundEffect searchNoFind;
        public static SoundEffect disarmTrap;
        public static SoundEffect foundDoor;
        public static SoundEffect happySound;
        public static SoundEffect skeletonSpawn;
        public static SoundEffect ghoulSpawn;
        public static SoundEffect earthElementalSpawn;
        public static SoundEffect teleport;
        public static SoundEffect explode;
        public static SoundEffect squish;
        public static SoundEffect fireSkeletonSpawn;
        public static SoundEffect goldCoin;
        public static SoundEffect armourGrab;
        public static SoundEffect potionGrab;
        public static SoundEffect ringGrab;
        public static SoundEffect scrollGrab;
        public static SoundEffect wandGrab;
        public static SoundEffect weaponGrab;
        public static SoundEffect chestOpening;
        public static SoundEffect choking;
        public static SoundEffect gulping;
        public static SoundEffect levelUp;
        public static SoundEffect light;
        public static SoundEffect lightning;
        public static SoundEffect deathNoise;
        public static SoundEffect summon;
        public static SoundEffect banish;
        public static SoundEffect enchant;
        public static SoundEffect healing;
        public static SoundEffect earthQuake;

        public static void InitializeSounds()
        {
            goldCoin = Deeper.content.Load<SoundEffect>("Sounds\\gold");
            badMove = Deeper.content.Load<SoundEffect>("sounds\\badthing");
            tryDig = Deeper.content.Load<SoundEffect>("sounds\\effect\\tryDig");
            badWand = Deeper.content.Load<SoundEffect>("sounds\\effect\\badWand");
            goodWand = Deeper.content.Load<SoundEffect>("sounds\\effect\\goodWand");
            freeze = Deeper.content.Load<SoundEffect>("sounds\\frozen");
            choking = Deeper.content.Load<SoundEffect>("Sounds\\choke");
            poisonCough = Deeper.content.Load<SoundEffect>("sounds\\cough");
            doorNoise = Deeper.content.Load<SoundEffect>("sounds\\door");
            squish = Deeper.content.Load<SoundEffect>("Sounds\\squish");
            levelUp = Deeper.content.Load<SoundEffect>("Sounds\\LevelUp");
            light = Deeper.content.Load<SoundEffect>("Sounds\\light");
            lightning = Deeper.content.Load<SoundEffect>("Sounds\\lightning");
            teleport = Deeper.content.Load<SoundEffect>("Sounds\\trap_teleport");
            explode = Deeper.content.Load<SoundEffect>("Sounds\\trap_explode");
            freeze = Deeper.content.Load<SoundEffect>("Sounds\\frozen");
            deathNoise = Deeper.content.Load<SoundEffect>("Sounds\\PlayerKilled");
            earthQuake = Deeper.content.Load<SoundEffect>("Sounds\\Earthquake");
            armourGrab = Deeper.content.Load<SoundEffect>("Sounds\\effect\\armor");
            chestOpening = Deeper.content.Load<SoundEffect>("sounds\\effect\\chest");
            enchant = Deeper.content.Load<SoundEffect>("sounds\\effect\\Enchant");
            healing = Deeper.content.Load<SoundEffect>("sounds\\effect\\healing");
            swordSound = Deeper.content.Load<SoundEffect>("sounds\\effect\\dirtcoins");
            optionSound = Deeper.content.Load<SoundEffect>("sounds\\effect\\options");
            optionSound2 = Deeper.content.Load<SoundEffect>("sounds\\effect\\options2");
            criticalMiss = Deeper.content.Load<SoundEffect>("sounds\\effect\\criticalmiss");
            removeCurse = Deeper.content.Load<SoundEffect>("sounds\\effect\\removecurse");
            sparklySound = Deeper.content.Load<SoundEffect>("sounds\\effect\\sparkly");
            rubbleSound = Deeper.content.Load<SoundEffect>("sounds\\effect\\Rubble");
            dirtMove = Deeper.content.Load<SoundEffect>("sounds\\effect\\Dirt");
            dirtCoins = Deeper.content.Load<SoundEffect>("sounds\\effect\\DirtCoins");
            potionGrab = Deeper.content.Load<SoundEffect>("Sounds\\effect\\Potion");
            ringGrab = Deeper.content.Load<SoundEffect>("Sounds\\effect\\ring");
            scrollGrab = Deeper.content.Load<SoundEffect>("Sounds\\effect\\Scroll");
            summon = Deeper.content.Load<SoundEffect>("Sounds\\effect\\summon");
            banish = Deeper.content.Load<SoundEffect>("Sounds\\effect\\banish");
            wandGrab = Deeper.content.Load<SoundEffect>("Sounds\\effect\\wand");
            weaponGrab = Deeper.content.Load<SoundEffect>("Sounds\\effect\\weapon");
            searchNoFind = Deeper.content.Load<SoundEffect>("sounds\\effect\\Search");
            disarmTrap = Deeper.content.Load<SoundEffect>("sounds\\effect\\disarm_trap");
            foundDoor = Deeper.content.Load<SoundEffect>("sounds\\effect\\foundSecretdoor");
            happySound = Deeper.content.Load<SoundEffect>("sounds\\effect\\happySound");
            gulping = Deeper.content.Load<SoundEffect>("Sounds\\hero\\PlayerGulp");
            walkStairs = Deeper.content.Load<SoundEffect>("sounds\\hero\\PlayerStairs");
            fallingScream = Deeper.content.Load<SoundEffect>("sounds\\hero\\PlayerFall");
            doppleTrain = Deeper.content.Load<SoundEffect>("sounds\\monster\\Doppleganger Transform");
            skeletonSpawn = Deeper.content.Load<SoundEffect>("sounds\\monster\\Skeleton Spawn");
            fireSkeletonSpawn = Deeper.content.Load<SoundEffect>("sounds\\monster\\Fire Skeleton Spawn");
            ghoulSpawn = Deeper.content.Load<SoundEffect>("sounds\\monster\\Ghoul Spawn");
            earthElementalSpawn = Deeper.content.Load<SoundEffect>("sounds\\monster\\Earth Elemental Spawn");
        }
    }
}
