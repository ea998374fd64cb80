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
    /// Holds one potion's sprite, state and item data. The constructor only sets defaults, so every
    /// potion starts off the board and unidentified until other code fills these in.
    /// </summary>
    public class PotionInit
    {
        //Texture
        public Texture2D ptn_sprite;
        /// <summary>
        /// The constructor never sets this, so it stays null until assigned.
        /// </summary>
        public string ptn_name;

        //General
        public Vector2 ptn_position;
        public float ptn_rotation;
        public Vector2 ptn_start;
        public int ptn_health;
        public int ptn_strength;
        public int ptn_type;
        public bool ptn_alive;
        public bool ptn_awake;

        //Movement
        public float ptn_timer = 0;
        public float ptn_interval = 70;
        public int ptn_frameCount;
        public int ptn_experience;
        public int ptn_currentframe;

        //Item-Specific
        public string ptn_special;
        public int ptn_quantity;
        public string ptn_color;
        public string ptn_description;
        /// <summary>
        /// The constructor sets this and ptn_color to white together. Changing one default without
        /// the other lets the colour name and the tint disagree.
        /// </summary>
        public Color ptn_drawColor;

        public int ptn_width = 40;		//anticipated figures
        public int ptn_height = 40;
        public int ptn_onTheMove = 0;
        public int ptn_smoothMove = 0;
        public float ptn_facing;

        public bool ptn_known = false;

        public Rectangle ptn_SourceRect;	//All of source, destination, and delta will be needed to transform sprites in the proper way.
        public Rectangle ptn_DestRect;

        /// <summary>
        /// Field initializers run first and these assignments overwrite them, so a changed default
        /// only takes effect when it is changed here.
        /// </summary>
        public PotionInit(Texture2D loadedTexture)
        {
            ptn_rotation = 0f;
            ptn_position = new Vector2(0, 0);

            ptn_sprite = loadedTexture; //loads sprite
            ptn_frameCount = 1; //default 1 frame
            ptn_currentframe = 0; //starts on frame zero.
            ptn_smoothMove = 0; //when not moving, 0. when moving, goes up by one each loop.
            ptn_width = 40; //all potions are the same size, and therefore have the same bounding box.
            ptn_height = 40;
            ptn_onTheMove = 0; //acts as a fake boolean to tell if it moving or staying in one place.
            ptn_experience = 0;
            ptn_alive = false; //all potions are initialized, but are off the screen.  When the gameboard is passed, generator places items on screen, making them true.
            ptn_awake = true;

            this.ptn_timer = 0f;                    //timer variable for animation timing
            this.ptn_interval = 70f;                //70ms interval between changing frames
            this.ptn_type = 0;                      //potion to use based on potion type you're attempting to make.
            this.ptn_color = "White";
            this.ptn_drawColor = Color.White;
            this.ptn_known = false;
            this.ptn_description = "Undefined";
        }



    }
}
