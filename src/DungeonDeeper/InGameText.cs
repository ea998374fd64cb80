/*
 * Groups one text item's state in public mutable fields that callers read and change directly; the
 * class has no behavior beyond the defaults its constructor sets.
 */
using Microsoft.Xna.Framework;

namespace DungeonDeeper
{
   class InGameText
    {
        public string txt_message;
        public Vector2 txt_sourceVector;
        public float txt_rotation;
        public int txt_climb;
        public bool txt_alive;
        public float txt_timer;
        public float txt_resize;
        public float txt_interval;
        public Color txt_color;
        public float txt_bounce;
        public int txt_step;

        /// <summary>
        /// Starts the item not alive, white, at the origin, with an interval of 50; txt_resize is
        /// never assigned here, so it keeps the float default of 0.
        /// </summary>
        public InGameText()
        {
            txt_message = "No";
            txt_climb = 0;
            txt_rotation = 0;
            txt_sourceVector = new Vector2(0, 0);
            txt_alive = false;
            txt_bounce = 0;
            txt_rotation = 0;
            txt_timer = 0;
            txt_interval = 50;
            txt_color = Color.White;
            txt_step = 0;
        }
    }
}
