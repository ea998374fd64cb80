/*
 * Holds one projectile's sprite, hit sound, position, direction, owner, attacker, distance and
 * range counters, dice values, animation timing and frame rectangles. The constructor stores the
 * given texture and starts the projectile inactive at the origin, with zero distance and range.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace DungeonDeeper
{
    public class Projectile
    {
        public Texture2D prj_sprite;
        public SoundEffect prj_snd_hit;
        public string prj_name;
        public Vector2 prj_position;
        public string prj_direction;
        public string prj_owner;
        internal GameObjectInit prj_attacker;
        public int prj_distance;
        public int prj_range;
        public int prj_dieNum;
        public int prj_dieSides;
        public bool prj_alive;
        public float prj_timer;
        public float prj_interval;
        public int prj_frameCount;
        public int prj_currentframe;
        public Rectangle prj_SourceRect;
        public Rectangle prj_DestRect;
        /// <summary>
        /// Fields left unset here keep their defaults: direction and attacker are null, the dice
        /// and frame counts are zero, and both rectangles are empty.
        /// </summary>
        public Projectile(Texture2D loadedTexture)
        {
            prj_sprite              = loadedTexture;
            prj_name                = "lightning";
            prj_alive               = false;
            prj_position            = new Vector2(0, 0);
            prj_timer               = 0;
            prj_distance            = 0;
            prj_range               = 0;
            prj_interval            = 100;
            prj_owner               = "";
        }
    }
}
