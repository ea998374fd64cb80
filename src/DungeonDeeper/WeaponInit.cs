/*
 * Holds one weapon's stats and display state as public fields. The constructor fills in a starting
 * weapon named "dagger" that is not alive, equipped, known or cursed. It is a melee weapon with
 * damageDie 2, numberDie 1, no modifiers and no ammo or range.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace DungeonDeeper
{
    public class WeaponInit
    {
        public Texture2D wpn_sprite;
        public SoundEffect wpn_snd_hit;
        public string wpn_name;
        public Vector2 wpn_position;
        public bool wpn_alive;
        public bool wpn_equiped;
        public bool wpn_known;
        public bool wpn_cursed;
        public float wpn_timer;
        public float wpn_interval;
        public int wpn_type;//0 = melee, 1 =ranged
        public int wpn_damageDie;
        public int wpn_numberDie;
        public int wpn_hitModifier;
        public int wpn_damModifier;
        public int wpn_frameCount;
        public int wpn_currentframe;
        public int wpn_ammo;
        public int wpn_range;
        public string wpn_ammoName;
        public Rectangle wpn_SourceRect;
        public Rectangle wpn_DestRect;
        /// <summary>
        /// The sprite is kept as passed in. Position, timer, interval, frame counts, hit sound and
        /// rectangles are left at C# defaults: zero, null or empty.
        /// </summary>
        public WeaponInit(Texture2D loadedTexture)
        {
            wpn_sprite      = loadedTexture;
            wpn_name        = "dagger";
            wpn_alive       = false;
            wpn_known       = false;
            wpn_equiped     = false;
            wpn_type        = 0;
            wpn_damageDie   = 2;
            wpn_numberDie   = 1;
            wpn_ammo        = 0;
            wpn_ammoName    = "none";
            wpn_range       = 0;
            wpn_damModifier = 0;
            wpn_hitModifier = 0;
            wpn_cursed      = false;
        }
    }
}
