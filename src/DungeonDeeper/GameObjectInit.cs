/*
 * Holds the full state of one creature or actor as public fields. These cover sprite and move
 * sound, position and rotation, stats such as health, strength, level and experience, a set of
 * status flags, animation timing, facing and size, and references to a WeaponInit, ArmourInit and
 * RangeInit object. The constructor builds a 40 by 40 object at the origin that is not alive but
 * awake, faces left, has one frame with a 200 interval and carries no status effects. The sound,
 * name, object references and rectangles keep their default values.
 */
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework;

namespace DungeonDeeper
{
    class GameObjectInit
    {
        // TEXTURE VARIABLES
        public Texture2D obj_sprite;

        // AUDIO VARIABLES
        public SoundEffect obj_snd_move;

        // MOVEMENT VARIABLES
        public Vector2 obj_position;
        public float obj_rotation;

        // INSTANCE VARIABLES
        public string obj_name;
        public Vector2 obj_start;
        public int obj_maxhealth;
        public int obj_health;
        public int obj_strength;
        public int obj_type;
        public int obj_weaponHeld;
        public int obj_armourWorn;
        public bool obj_alive;
        public bool obj_awake;
        public string obj_behavior;

        // STATUS VARIABLES
        public bool obj_onfire;
        public bool obj_poisoned;
        public bool obj_frozen;
        public bool obj_confused;
        public bool obj_blind;
        public bool obj_stoned;
        public bool obj_entangled;
        public bool obj_flyer;
        public bool obj_swimmer;
        public bool obj_friendsoflava;
        public bool obj_doWeFlip;
        public bool obj_attacking;

        // ANIMTATION and CONSTRUCTOR VARIABLES
        public float obj_timer;
        public float obj_interval;
        public int obj_frameCount;
        public int obj_experience;
        public int obj_currentframe;

        // FACING and SCALING VARIABLES
        public int obj_width;
        public int obj_height;
        public int obj_onTheMove;
        public int obj_move;
        public int obj_level;
        public bool obj_facingLeft;

        public Rectangle obj_SourceRect;
        public Rectangle obj_DestRect;

        public string obj_special;
        public int obj_specialCounter;
        public string obj_effected;

        // COMPLEX VARIABLES
        public WeaponInit obj_Weapon;
        public ArmourInit obj_Armour;
        public RangeInit obj_Range;

        /// <summary>
        /// Health, max health and strength start at 0 and level at 1. obj_weaponHeld and
        /// obj_armourWorn start at 0 while obj_Weapon, obj_Armour and obj_Range are left unset, so
        /// the caller assigns stats and equipment after construction.
        /// </summary>
        public GameObjectInit(Texture2D loadedTexture)
        {
            obj_rotation = 0;
            obj_behavior = "";
            obj_position = new Vector2(0, 0);
            obj_start = new Vector2(0, 0);
            obj_sprite = loadedTexture;
            obj_frameCount = 1;
            obj_currentframe = 0;
            obj_move = 1;
            obj_weaponHeld = 0;
            obj_armourWorn = 0;
            obj_width = 40;
            obj_height = 40;
            obj_onTheMove = 0;
            obj_experience = 0;
            obj_facingLeft = true;
            obj_alive = false;
            obj_onfire = false;
            obj_poisoned = false;
            obj_frozen = false;
            obj_entangled = false;
            obj_stoned = false;
            obj_confused = false;
            obj_blind = false;
            obj_flyer = false;
            obj_attacking = false;
            obj_swimmer = false;
            obj_friendsoflava = false;
            obj_doWeFlip = false;
            // obj_awake starts true while obj_alive starts false, so the two flags are set
            // independently of each other.
            obj_awake = true;
            obj_timer = 0;
            obj_interval = 200;
            obj_maxhealth = 0;
            obj_health = 0;
            obj_level = 1;
            obj_strength = 0;
            obj_type = 0;
            obj_special = "";
            obj_effected = "";
        }
    }
}
