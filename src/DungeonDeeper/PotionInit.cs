/*
 * Holds one potion's state as public fields: sprite, position, name, effect values, quantity, a
 * colour kept both as a name and as a drawing Color, a description and a known flag, plus
 * animation and rectangle fields.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace DungeonDeeper
{
    class PotionInit
    {
        // TEXTURE VARIABLES
        public Texture2D ptn_sprite;

        // MOVEMENT VARIABLES
        public Vector2 ptn_position;
        public float ptn_rotation;

        // INSTANCE VARIABLES
        public string ptn_name;
        public Vector2 ptn_start;
        public int ptn_health;
        public int ptn_strength;
        public int ptn_type;
        public bool ptn_alive;
        public bool ptn_awake;

        // ANIMTATION and CONSTRUCTOR VARIABLES
        public float ptn_timer;
        public float ptn_interval;
        public int ptn_frameCount;
        public int ptn_experience;
        public int ptn_currentframe;
        public string ptn_special;
        public int ptn_quantity;
        public string ptn_color;
        public string ptn_description;
        public Color ptn_drawColor;

        // FACING and SCALING VARIABLES
        public int ptn_width;
        public int ptn_height;
        public int ptn_onTheMove;
        public int ptn_smoothMove;
        public float ptn_facing;

        public bool ptn_known;

        public Rectangle ptn_SourceRect;
        public Rectangle ptn_DestRect;

        /// <summary>
        /// Creates a 40 by 40, single-frame potion at the origin that is not alive, is awake and
        /// unknown, with interval 70, type 0, colour "White" in both forms and description
        /// "Undefined". Name, special, quantity, health and strength keep their defaults until the
        /// caller sets them.
        /// </summary>
        public PotionInit(Texture2D loadedTexture)
        {
            ptn_rotation = 0;
            ptn_position = new Vector2(0, 0);
            ptn_sprite = loadedTexture;
            ptn_frameCount = 1;
            ptn_currentframe = 0;
            ptn_smoothMove = 0;
            ptn_width = 40;
            ptn_height = 40;
            ptn_onTheMove = 0;
            ptn_experience = 0;
            ptn_alive = false;
            ptn_awake = true;
            ptn_timer = 0;
            ptn_interval = 70;
            ptn_type = 0;
            ptn_color = "White";
            ptn_drawColor = Color.White;
            ptn_known = false;
            ptn_description = "Undefined";
        }


    }
}
