using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using Microsoft.Xna.Framework.Storage;

namespace TaldaBex
{
    /// <summary>
    /// Holds one scroll's sprite, state and item data, laid out like PotionInit but without health,
    /// strength, colour or experience.
    /// </summary>
    public class ScrollInit
    {
        //Texture
        public Texture2D scr_sprite;
        public string scr_name;

        //General
        public Vector2 scr_position;
        public float scr_rotation;
        public Vector2 scr_start;
        public int scr_type;
        public bool scr_alive;

        //Movement
        public float scr_timer = 0;
        public float scr_interval = 70;
        public int scr_frameCount;
        public int scr_currentframe;

        //Item-Specific
        public string scr_special;
        public int scr_quantity;
        public string scr_description;


        //New Fields
        public int scr_width = 40;		//anticipated figures
        public int scr_height = 40;
        public int scr_onTheMove = 0;
        public int scr_smoothMove = 0;
        public float scr_facing;
        public bool scr_known = false;

        /// <summary>
        /// Field initializers run first and these assignments overwrite them, so a changed default
        /// only takes effect when it is changed here.
        /// </summary>
        public ScrollInit(Texture2D loadedTexture)
        {
            scr_rotation = 0f;
            scr_position = new Vector2(0, 0);

            scr_sprite = loadedTexture; //loads sprite
            scr_frameCount = 1; //default 1 frame
            scr_currentframe = 0; //starts on frame zero.
            scr_smoothMove = 0; //when not moving, 0. when moving, goes up by one each loop.
            scr_width = 40; //all scrolls are the same size, and therefore have the same bounding box.
            scr_height = 40;
            scr_onTheMove = 0; //acts as a fake boolean to tell if it moving or staying in one place.
            scr_alive = false; //all scrolls are initialized, but are off the screen.  When the gameboard is passed, generator places items on screen, making them true.

            this.scr_timer = 0f;                    //timer variable for animation timing
            this.scr_interval = 70f;                //70ms interval between changing frames
            this.scr_type = 0;                      //scroll type
            this.scr_known = false;
            // Unlike ptn_name in PotionInit, this starts as "None" rather than null.
            this.scr_name = "None";
            this.scr_description = "Undefined";
        }



    }
}
