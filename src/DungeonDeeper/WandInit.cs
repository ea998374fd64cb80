/*
 * Holds the fields of one wand as a plain mutable record: sprite, position, rotation, animation
 * timing, type, charges and whether it is known. The constructor only sets defaults, and callers
 * fill in the name, start point and rectangles themselves.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace DungeonDeeper
{
    /// <summary>
    /// Structure for a wand
    /// </summary>
    class WandInit
    {
        public Texture2D wnd_sprite;
        public string wnd_name;
        public Vector2 wnd_position;
        public float wnd_rotation;
        public Vector2 wnd_start;
        public int wnd_type; //0 - base projectile, 1 - round spell, 2 - bounce spell, 3 - lit spell, 4 - smoke spell
        public bool wnd_alive;
        public float wnd_timer;
        public float wnd_interval;
        public int wnd_frameCount; // should be 1
        public int wnd_currentframe; //should be 0
        public int wnd_charges; //undefined for basic attack
        public string wnd_description;
        public bool wnd_known;
        public Rectangle wnd_SourceRect;
        public Rectangle wnd_DestRect;

        /// <summary>
        /// Sets a single-frame, inactive, unknown type-0 wand with zero charges, a 70 frame
        /// interval and the description "Undefined"; the name and rectangles keep their default
        /// values.
        /// </summary>
        public WandInit(Texture2D loadedTexture)
        {
            wnd_rotation = 0f;
            wnd_position = new Vector2(0, 0);
            wnd_sprite = loadedTexture;
            wnd_frameCount = 1;
            wnd_currentframe = 0;
            wnd_alive = false;
            wnd_timer = 0;
            wnd_interval = 70f;
            wnd_type = 0;
            wnd_charges = 0;
            wnd_known = false;
            wnd_description = "Undefined";

        }

    }
}
