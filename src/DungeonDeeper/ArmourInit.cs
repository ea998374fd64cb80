/*
 * Holds the state of one piece of armour as public fields: its texture, name and position, flags
 * for alive, equipped, known and cursed, a type with base and current modifiers, and animation and
 * rectangle values.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Audio;


namespace DungeonDeeper
{
    class ArmourInit
    {
        // TEXTURE VARIABLES
        public Texture2D arm_sprite;

        // INSTANCE VARIABLES
        public string arm_name;
        
        // MOVEMENT AND POSITION VARIABLES
        public Vector2 arm_position;
        public bool arm_alive;
        public bool arm_equiped;
        public bool arm_known;
        public bool arm_cursed;

        // ANIMTATION and CONSTRUCTOR VARIABLES
        public float arm_timer;
        public float arm_interval;
        public int arm_type;
        public int arm_basemod;
        public int arm_modifier;
        public int arm_frameCount;
        public int arm_currentframe;

        public Rectangle arm_SourceRect;
        public Rectangle arm_DestRect;

        /// <summary>
        /// New armour is named "clothing" and is not alive, unknown, unequipped and uncursed, with
        /// type and both modifiers at 0; the timer, interval, frame and rectangle fields keep their
        /// default values.
        /// </summary>
        public ArmourInit(Texture2D loadedTexture)
        {
            arm_sprite = loadedTexture;
            arm_name = "clothing";
            arm_alive = false;
            arm_known = false;
            arm_equiped = false;
            arm_type = 0;
            arm_basemod = 0;
            arm_modifier = 0;
            arm_cursed = false;
        }
    }

}
