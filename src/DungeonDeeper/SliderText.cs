/*
 * Holds one sliding message as public fields: up to three text lines, with colour, timer, step,
 * size and flag fields. The constructor only sets it not alive, white and at the origin, so every
 * other field keeps its type default of null, zero or false.
 */
using Microsoft.Xna.Framework;

namespace DungeonDeeper
{
    /// <summary>
    /// A message that slides onto the screen
    /// </summary>
    class SliderText
    {
        public bool slr_alive;
        public string slr_message1;
        public string slr_message2;
        public string slr_message3;
        public Color slr_color;
        public float slr_timer;
        public float slr_interval;
        public int slr_step;
        public bool slr_static;
        public bool slr_growing;
        public float slr_resize;
        public bool slr_music;
        public Vector2 slr_Vector;

        public SliderText()
        {
            slr_alive = false;
            slr_color = Color.White;
            slr_Vector = new Vector2(0, 0);
        }

    }
}
