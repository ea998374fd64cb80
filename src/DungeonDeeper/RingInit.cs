/*
 * Holds one ring's state as public fields. The constructor takes an already loaded texture and
 * starts every ring at the origin, on frame 0, with type 0, not alive, not cursed, not worn and
 * not known. Its description is "Undefined", and its name and special stay null.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace DungeonDeeper
{
    /// <summary>
    /// Structure for a ring
    /// </summary>
    class RingInit
    {
        public Texture2D rng_sprite;
        public string rng_name;
        public Vector2 rng_position;
        public int rng_type;
        public bool rng_alive;
        public bool rng_cursed;
        public bool rng_worn;
        public int rng_currentframe; //should be 0
        public string rng_special;
        public string rng_description;
        public bool rng_known;

        public RingInit(Texture2D loadedTexture)
        {
            rng_position = new Vector2(0, 0);
            rng_sprite = loadedTexture;
            rng_currentframe = 0;
            rng_alive = false;
            rng_cursed = false;
            rng_worn = false;
            rng_type = 0;
            rng_known = false;
            rng_description = "Undefined";
        }

    }
}
