/*
 * Holds one scroll's state as public fields, laid out like PotionInit but without health,
 * strength, experience, awake, colour or rectangle fields.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace DungeonDeeper
{
    class ScrollInit
    {
        // TEXTURE VARIABLES
        public Texture2D scr_sprite;

        // MOVEMENT VARIABLES
        public Vector2 scr_position;
        public float scr_rotation;

        // INSTANCE VARIABLES
        public string scr_name;
        public Vector2 scr_start;
        public int scr_type;
        public bool scr_alive;

        // ANIMTATION and CONSTRUCTOR VARIABLES
        public float scr_timer;
        public float scr_interval;
        public int scr_frameCount;
        public int scr_currentframe;
        public string scr_special;
        public int scr_quantity;
        public string scr_description;

        // FACING and SCALING VARIABLES
        public int scr_width;
        public int scr_height;
        public int scr_onTheMove;
        public int scr_smoothMove;
        public float scr_facing;

        public bool scr_known;

        /// <summary>
        /// Starts as a 40 by 40, single-frame scroll at the origin, not alive and unknown, with
        /// interval 70, type 0, name "None" and description "Undefined"; quantity and special keep
        /// their defaults.
        /// </summary>
        public ScrollInit(Texture2D loadedTexture)
        {
            scr_rotation = 0;
            scr_position = new Vector2(0, 0);
            scr_sprite = loadedTexture;
            scr_frameCount = 1;
            scr_currentframe = 0;
            scr_smoothMove = 0;
            scr_width = 40;
            scr_height = 40;
            scr_onTheMove = 0;
            scr_alive = false;
            scr_timer = 0;
            scr_interval = 70;
            scr_type = 0;
            scr_known = false;
            scr_name = "None";
            scr_description = "Undefined";
        }
    }

}
