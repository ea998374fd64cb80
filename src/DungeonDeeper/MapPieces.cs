/*
 * Loads one full set of dungeon tile textures for a named theme, so the map can be drawn in that
 * theme's style. The constructor builds each asset path from the theme name and loads it through
 * the shared static content manager on Deeper, so that manager must exist before any MapPieces is
 * created. Every texture is loaded at once and kept in a public field for drawing code to read. An
 * asset missing from the theme's folder makes ContentManager.Load throw, and construction fails.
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
    /// <summary>
    /// Holds textures and the theme name only; nothing is drawn here.
    /// </summary>
    class MapPieces
    {
        public Texture2D GameFloorHall;
        public Texture2D GameWallRight;
        public Texture2D GameWallLeft;
        public Texture2D GameWallTop;
        public Texture2D GameWallBottom;
        public Texture2D GameWallCornerTL;
        public Texture2D GameWallCornerTR;
        public Texture2D GameWallCornerBL;
        /// <summary>
        /// The four inner-corner fields load the assets whose names end in "2", not the plain
        /// corner assets.
        /// </summary>
        public Texture2D GameWallCornerInBR;
        public Texture2D GameWallCornerInTL;
        public Texture2D GameWallCornerInTR;
        public Texture2D GameWallCornerInBL;
        public Texture2D GameWallCornerBR;
        public Texture2D GameFloorRoom;
        public Texture2D GameDoor;
        public Texture2D GameDoorClosed;
        public Texture2D GameDoorRight;
        public Texture2D GameDoorLeft;
        public Texture2D GameStairs;
        public Texture2D GameBridge;
        public Texture2D GameSideBridge;
        public Texture2D GameBookShelf;
        public Texture2D GameBookShelfEmpty;

        /// <summary>
        /// Pillar is loaded with a capital P, as are the BookShelf assets, so the asset names must
        /// match that spelling.
        /// </summary>
        public Texture2D Pillar;

        public Texture2D GameDoorOpen;
        /// <summary>
        /// Each field ending in Up loads an asset whose name ends in "_top", except
        /// GameSideBridgeUp, which loads "side_bridge_Up", and GameDoorUp, which loads
        /// "door_room_up".
        /// </summary>
        public Texture2D GameSideBridgeUp;
        public Texture2D GameDoorUp;
        public Texture2D GameDoorRightUp;
        public Texture2D GameDoorLeftUp;
        public Texture2D GameWallRightUp;
        public Texture2D GameWallLeftUp;
        public Texture2D GameWallCornerTLUp;
        public Texture2D GameWallCornerTRUp;


        /// <summary>
        /// Keeps the theme name passed to the constructor, so other code can tell which set is
        /// loaded.
        /// </summary>
        public string currentTileSet;
        
        /// <summary>
        /// The theme name picks the folder for every asset. All assets in one instance therefore
        /// come from a single theme folder.
        /// </summary>
        public MapPieces(string themeStyle)
        {
            currentTileSet = themeStyle;
            // Given the theme "stone", this loads "mappieces\stone_theme\floor_hall". Each later
            // line follows the same folder rule with a different file name.
            GameFloorHall  = Deeper.content.Load<Texture2D>("mappieces\\" + themeStyle + "_theme\\floor_hall");
            GameWallRight = Deeper.content.Load<Texture2D>("mappieces\\" + themeStyle + "_theme\\wall_room_right");
            GameWallLeft = Deeper.content.Load<Texture2D>("mappieces\\" + themeStyle + "_theme\\wall_room_left");
            // Loads the top variant of each side wall right after the plain wall of the same side.
            GameWallRightUp = Deeper.content.Load<Texture2D>("mappieces\\" + themeStyle + "_theme\\wall_room_right_top");
            GameWallLeftUp = Deeper.content.Load<Texture2D>("mappieces\\" + themeStyle + "_theme\\wall_room_left_top");
            GameWallTop = Deeper.content.Load<Texture2D>("mappieces\\" + themeStyle + "_theme\\wall_room_top");
            GameWallBottom = Deeper.content.Load<Texture2D>("mappieces\\" + themeStyle + "_theme\\wall_room_bottom");
            GameWallCornerTL = Deeper.content.Load<Texture2D>("mappieces\\" + themeStyle + "_theme\\wall_corner_tl");
            GameWallCornerTR = Deeper.content.Load<Texture2D>("mappieces\\" + themeStyle + "_theme\\wall_corner_tr");
            GameWallCornerTLUp = Deeper.content.Load<Texture2D>("mappieces\\" + themeStyle + "_theme\\wall_corner_tl_top");
            GameWallCornerTRUp = Deeper.content.Load<Texture2D>("mappieces\\" + themeStyle + "_theme\\wall_corner_tr_top");
            GameWallCornerBL = Deeper.content.Load<Texture2D>("mappieces\\" + themeStyle + "_theme\\wall_corner_bl");
            GameWallCornerBR = Deeper.content.Load<Texture2D>("mappieces\\" + themeStyle + "_theme\\wall_corner_br");
            // Inner corners use the same letter pairs as the outer corners, with "2" added to the
            // asset name.
            GameWallCornerInTL = Deeper.content.Load<Texture2D>("mappieces\\" + themeStyle + "_theme\\wall_corner_tl2");
            GameWallCornerInTR = Deeper.content.Load<Texture2D>("mappieces\\" + themeStyle + "_theme\\wall_corner_tr2");
            GameWallCornerInBL = Deeper.content.Load<Texture2D>("mappieces\\" + themeStyle + "_theme\\wall_corner_bl2");
            GameWallCornerInBR = Deeper.content.Load<Texture2D>("mappieces\\" + themeStyle + "_theme\\wall_corner_br2");
            GameFloorRoom = Deeper.content.Load<Texture2D>("mappieces\\" + themeStyle + "_theme\\floor_room");
            Pillar = Deeper.content.Load<Texture2D>("mappieces\\" + themeStyle + "_theme\\Pillar");
            // GameDoor takes "door_room", while GameDoorClosed below takes the asset named just
            // "door". The field names do not follow the file names here.
            GameDoor = Deeper.content.Load<Texture2D>("mappieces\\" + themeStyle + "_theme\\door_room");     
            GameDoorUp = Deeper.content.Load<Texture2D>("mappieces\\" + themeStyle + "_theme\\door_room_up");
            GameDoorLeftUp = Deeper.content.Load<Texture2D>("mappieces\\" + themeStyle + "_theme\\door_left_top");
            GameDoorRightUp = Deeper.content.Load<Texture2D>("mappieces\\" + themeStyle + "_theme\\door_right_top");

            // Closed and side-facing doors come from assets without the "room" or "top" part in
            // their names.
            GameDoorClosed = Deeper.content.Load<Texture2D>("mappieces\\" + themeStyle + "_theme\\door");
            GameDoorLeft = Deeper.content.Load<Texture2D>("mappieces\\" + themeStyle + "_theme\\door_left");
            GameDoorRight = Deeper.content.Load<Texture2D>("mappieces\\" + themeStyle + "_theme\\door_right");
            GameBridge = Deeper.content.Load<Texture2D>("mappieces\\" + themeStyle + "_theme\\bridge");
            GameSideBridge = Deeper.content.Load<Texture2D>("mappieces\\" + themeStyle + "_theme\\side_bridge");
            // This asset name keeps a capital U, unlike the other top variants.
            GameSideBridgeUp = Deeper.content.Load<Texture2D>("mappieces\\" + themeStyle + "_theme\\side_bridge_Up");
            GameStairs = Deeper.content.Load<Texture2D>("mappieces\\" + themeStyle + "_theme\\floor_stairs");
            GameBookShelf = Deeper.content.Load<Texture2D>("mappieces\\" + themeStyle + "_theme\\BookShelf");
            GameBookShelfEmpty = Deeper.content.Load<Texture2D>("mappieces\\" + themeStyle + "_theme\\BookShelf_empty");

            // The open door is loaded last, separate from the other door textures.
            GameDoorOpen = Deeper.content.Load<Texture2D>("mappieces\\" + themeStyle + "_theme\\door_open");

        }
    }
}
