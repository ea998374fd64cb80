/*
 * Plain data record for a ranged weapon: sprite and hit sound, name, position, state flags,
 * timing, ammo and range, damage values, and animation frame and rectangle fields.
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
    public class RangeInit
    {
        public Texture2D ran_sprite;
        public SoundEffect ran_snd_hit;
        public string ran_name;
        public Vector2 ran_position;
        public bool ran_alive;
        public bool ran_equiped;
        public bool ran_cursed;
        public float ran_timer;
        public float ran_interval;
        public int ran_type;
        public int ran_ammo;
        public int ran_range;
        public string ran_ammoName;
        public int ran_damageDie;
        public int ran_numberDie;
        public int ran_damModifier;
        public int ran_frameCount;
        public int ran_currentframe;
        public Rectangle ran_SourceRect;
        public Rectangle ran_DestRect;

        /// <summary>
        /// A new item is not alive, not equipped and not cursed. It is named "a stone", with ammo
        /// name "stone", zero ammo and range, damageDie 2, numberDie 1 and no modifier. The hit
        /// sound, position, timers and rectangles keep their type defaults.
        /// </summary>
        public RangeInit(Texture2D loadedTexture)
        {
            ran_sprite = loadedTexture;
            this.ran_name = "a stone";
            this.ran_alive = false;
            this.ran_equiped = false;
            this.ran_type = 0;
            this.ran_range = 0;
            this.ran_ammo = 0;
            this.ran_ammoName = "stone";
            this.ran_damageDie = 2;
            this.ran_numberDie = 1;
            this.ran_damModifier = 0;
            this.ran_cursed = false;
        }
    }


}
