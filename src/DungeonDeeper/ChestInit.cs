/*
 * Holds the state of one chest as public fields that other code reads and changes directly; the
 * constructor takes an already loaded texture and sets defaults, so a new chest starts not alive,
 * closed and untrapped at position zero.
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
    class ChestInit
    {
       public Texture2D chest_sprite;
        public Vector2 chest_position;
        public float chest_rotation;
        public int chest_type;
        public bool chest_alive;
        public float chest_timer;
        public float chest_interval;
        public int chest_frameCount;
        public int chest_currentframe;
        public string chest_special;
        public int chest_quantity; 
        public bool chest_open;
        public bool chest_trapped;
        public string chest_description;
        public int chest_width;
        public int chest_height;
        public int chest_smoothMove;

        /// <summary>
        /// chest_special and chest_description stay null and chest_quantity stays 0, since the
        /// constructor never sets them.
        /// </summary>
        public ChestInit(Texture2D loadedTexture)
        {
            chest_rotation = 0;
            chest_position = new Vector2(0, 0);
            chest_sprite = loadedTexture;
            chest_frameCount = 1;
            chest_currentframe = 0;
            chest_smoothMove = 0;
            // Size starts at 40 by 40 whatever the texture's own size.
            chest_width = 40;
            chest_height = 40;
            chest_alive = false;
            chest_trapped = false;
            chest_timer = 0f;
            chest_interval = 70f;
            chest_type = 0;
            chest_open = false;
        }
    }
}
