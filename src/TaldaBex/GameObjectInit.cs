/*
 * Plain data record for a creature or object in the game. It holds the sprite and movement sound,
 * name, position and rotation, health, strength and level, status and ability flags, animation
 * timing and frame fields, and slots for weapon, armour and ranged items. The constructor only
 * sets starting values and callers fill in the rest. A new object starts not alive, awake, at
 * level 1 with zero health.
 */
using System.IO.IsolatedStorage;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace TaldaBex
{
    public class GameObjectInit
    {
        public Texture2D obj_sprite;
        public SoundEffect obj_snd_move;
        public string obj_name;
        public Vector2 obj_position;
        public float obj_rotation;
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
        public float obj_timer;
        public float obj_interval;
        public int obj_frameCount;
        public int obj_experience;
        public int obj_currentframe;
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
        public WeaponInit obj_Weapon;
        public ArmourInit obj_Armour;
        public RangeInit obj_Range;

        
        /// <summary>
        /// Apart from the texture, the defaults are fixed: a 40 by 40 size, one animation frame
        /// starting at frame 0, timer 0 with interval 200, move 1, facing left, and no status
        /// effects. The behavior, special and effected strings start empty. Name, movement sound,
        /// both rectangles and the weapon, armour and range objects are not assigned, so they stay
        /// null or default until set.
        /// </summary>
        public GameObjectInit(Texture2D loadedTexture)
        {

            this.obj_rotation = 0f;
            this.obj_behavior = "";
            this.obj_position = new Vector2(0f, 0f);
            this.obj_start = new Vector2(0f, 0f);
            this.obj_sprite = loadedTexture;
            this.obj_frameCount = 1;
            this.obj_currentframe = 0;
            this.obj_move = 1;
            this.obj_weaponHeld = 0;
            this.obj_armourWorn = 0;
            this.obj_width = 40;
            this.obj_height = 40;
            this.obj_onTheMove = 0;
            this.obj_experience = 0;
            this.obj_facingLeft = true;
            this.obj_alive = false;
            this.obj_onfire = false;
            this.obj_poisoned = false;
            this.obj_frozen = false;
            this.obj_entangled = false;
            this.obj_stoned = false;
            this.obj_confused = false;
            this.obj_blind = false;
            this.obj_flyer = false;
            this.obj_attacking = false;
            this.obj_swimmer = false;
            this.obj_friendsoflava = false;
            this.obj_doWeFlip = false;
            // Among the flags only obj_awake and obj_facingLeft start true, so a new object is
            // awake but, with obj_alive false, not yet alive.
            this.obj_awake = true;
            this.obj_timer = 0f;
            this.obj_interval = 200f;
            this.obj_maxhealth = 0;
            this.obj_health = 0;
            this.obj_level = 1;
            this.obj_strength = 0;
            this.obj_type = 0;
            this.obj_special = "";
            this.obj_effected = "";
        }
    }
}
