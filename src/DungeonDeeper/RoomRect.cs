/*
 * Plain data record for a room: an upper-left corner and a width-height pair as vectors, plus
 * integer active, room type and door location fields, all zero on construction.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Content;

namespace DungeonDeeper
{
    public class RoomRect
    {
        public Vector2 UpperLeft;
        public Vector2 WidthHeight;
        public int Active;
        public int RoomType;
        public int doorLoc;

        public RoomRect()
        {
            UpperLeft = Vector2.Zero;
            WidthHeight = Vector2.Zero;
            Active = 0;
            RoomType = 0;
            doorLoc = 0;
        }

    }
}
