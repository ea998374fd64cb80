/*
 * Renders one frame of the dungeon map into the shared spriteBatch as a grid of tiles, with
 * overlays for fog, items, monsters and projectiles. DrawtheMap first advances two animation
 * clocks and picks the range of grid cells to show. It then walks that range row by row, placing
 * each cell at a screen position built from running column and row counters times the tile size.
 * For each cell it draws an optional animated background, the tile chosen by the character in
 * gameGrid when FOWGrid allows it, shelf and death overlays, and fog. After the grid it calls the
 * separate draw routines for items, monsters and projectiles, so their sprites are issued after
 * every tile, and the showAll and transparent flags change what is drawn and how opaque it is.
 */
using System;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

//A dungeon crawler exploring adventure game. Explore a number dungeon levels each with a number of monsters and objects. Maybe even find a few items. You might even die.

namespace DungeonDeeper
{
    /// <summary>
    /// This is the main type for your game
    /// </summary>
    public partial class Deeper : Microsoft.Xna.Framework.Game
    {
        // Draw a grid

        private void DrawtheMap(GameTime gameTime, Vector2 gridStart, int itemWidth, int itemHeight, int mapStartWidth, int mapStartHeight, bool showAll, bool transparent)
        {
            // Tint used for every sprite in this call; white keeps the texture colours, so only
            // the alpha differs between the two cases.
            Color colTrans;

            // Transparent mode halves the alpha (128 of 255) so the map is drawn see-through, and
            // it also turns off the themed background strip further down.
            if (transparent)
            {
                colTrans = new Color(255, 255, 255, 128);
            }
            else
            {
                colTrans = new Color(255, 255, 255, 255);
            }

            //  Draw floor in the background

            map_Timer = map_Timer + (float)gameTime.ElapsedGameTime.TotalMilliseconds;

            // Water frames step each time 150 ms have built up and cycle through 0 to 3. Resetting
            // to 0 instead of subtracting 150 drops any overshoot, so only one step happens per
            // call: a single 400 ms frame still advances map_Frame by one.
            if (map_Timer >= 150)
            {
                map_Timer = 0;
                map_Frame++;
                if (map_Frame >= 4)
                {
                    map_Frame = 0;
                }
            }

            // Lava frames run on their own clock at a slower 400 ms per step, also wrapping at 4,
            // so lava and water animate independently.
            fire_Timer = fire_Timer + (float)gameTime.ElapsedGameTime.TotalMilliseconds;

            if (fire_Timer >= 400)
            {
                fire_Timer = 0;
                fire_Frame++;
                if (fire_Frame >= 4)
                {
                    fire_Frame = 0;
                }
            }

            // Half-open cell range [startY, endY) by [startX, endX) to draw; both branches below
            // replace these defaults.
            int startY = 0;
            int startX = 0;

            int endY = 0;
            int endX = 0;

            // Screen row and column counters start at 0, so the first drawn cell lands at
            // mapStartWidth, mapStartHeight whichever grid cell it is.
            int yyy = 0;
            int xxx = 0;

            // Limit visibilty

            if (level == 0)
            {
                // On level 0 the range starts at gridStart and ends 14 rows and 23 columns past an
                // origin set 7 rows and 12 columns back from the hero (clamped at 0), capped at 29
                // and 50. Example: a hero at (5, 20) gives endY = min(max(13, 0) + 14, 29) = 27
                // and endX = min(max(-7, 0) + 23, 50) = 23.
                startY = (int)gridStart.Y;
                startX = (int)gridStart.X;

                endY = (int)MathHelper.Min(MathHelper.Max((int)ourHero.obj_position.Y - 7, 0) + 14, 29);
                endX = (int)MathHelper.Min(MathHelper.Max((int)ourHero.obj_position.X - 12, 0) + 23, 50);
            }
            else
            {
                // Every other level draws the full 50 by 29 grid from the origin, so gameGrid,
                // FOWGrid and transGrid must be at least 50 wide and 29 tall.
                startY = 0;
                startX = 0;

                endY = 29;
                endX = 50;
            }

            for (int yy = startY; yy < endY; yy++)
            {
                // The column counter restarts on each row while xx restarts at startX, which keeps
                // screen columns aligned from row to row.
                xxx = 0;

                for (int xx = startX; xx < endX; xx++)
                {
                    // On the lava theme every cell first gets an animated lava tile, which shows
                    // through any transparent part of the tile drawn over it. The source column is
                    // (xxx + fire_Frame) % 4 times sourceBlockDimension: for example, xxx 2 with
                    // frame 3 gives column 1. Neighbouring cells are therefore one frame apart and
                    // the strip appears to flow.
                    if (themeStyle == "lava" && transparent == false)
                    {
                        Rectangle lavaSrc = new Rectangle(((xxx + fire_Frame) % 4) * sourceBlockDimension, 0, sourceBlockDimension, sourceBlockDimension);
                        Rectangle lavaOut = new Rectangle(mapStartWidth + xxx * itemWidth, mapStartHeight + yyy * itemHeight, itemWidth, itemHeight);
                        spriteBatch.Draw(Texture.GameLava, lavaOut, lavaSrc, colTrans);
                    }
                    // Same background for the "natare" theme, using the water texture and the
                    // faster map_Frame clock.
                    if (themeStyle == "natare" && transparent == false)
                    {
                        Rectangle natareSrc = new Rectangle(((xxx + map_Frame) % 4) * sourceBlockDimension, 0, sourceBlockDimension, sourceBlockDimension);
                        Rectangle natareOut = new Rectangle(mapStartWidth + xxx * itemWidth, mapStartHeight + yyy * itemHeight, itemWidth, itemHeight);
                        spriteBatch.Draw(Texture.GameWater, natareOut, natareSrc, colTrans);

                    }

                    // Tiles are drawn for cells with FOWGrid 1, and for cells with FOWGrid 2 only
                    // when they are within one step of the hero on both axes, diagonals included.
                    // FOWGrid 0 draws no tile here, and the fog pass below covers that cell.
                    if (FOWGrid[xx, yy] == 1 || (FOWGrid[xx, yy] == 2 && Math.Abs((int)ourHero.obj_position.X - xx) <= 1 && Math.Abs((int)ourHero.obj_position.Y - yy) <= 1))
                    {
                        // Each map character selects a texture; characters without a case draw
                        // nothing and leave only the background. Several characters share one
                        // texture: for example, 'd', 'P' and 'p' all draw the top wall, and 'P'
                        // and 'p' get a shelf overlay while the row below is drawn.
                        switch (gameGrid[xx, yy])
                        {
                            case 'R':
                                // Wall and corner characters each map to one sprite of
                                // currentTheme; uppercase 'U', 'I', 'J', 'K' pick the corner
                                // sprites, and lowercase 'u', 'i', 'j', 'k' pick the "In" corner
                                // variants.
                                spriteBatch.Draw(currentTheme.GameWallRight, new Rectangle(mapStartWidth + xxx * itemWidth, mapStartHeight + yyy * itemHeight, itemWidth, itemHeight), colTrans);
                                break;
                            case 'L':
                                spriteBatch.Draw(currentTheme.GameWallLeft, new Rectangle(mapStartWidth + xxx * itemWidth, mapStartHeight + yyy * itemHeight, itemWidth, itemHeight), colTrans);
                                break;
                            case 'T':
                                spriteBatch.Draw(currentTheme.GameWallTop, new Rectangle(mapStartWidth + xxx * itemWidth, mapStartHeight + yyy * itemHeight, itemWidth, itemHeight), colTrans);
                                break;
                            case 'B':
                                spriteBatch.Draw(currentTheme.GameWallBottom, new Rectangle(mapStartWidth + xxx * itemWidth, mapStartHeight + yyy * itemHeight, itemWidth, itemHeight), colTrans);
                                break;
                            case 'U':
                                spriteBatch.Draw(currentTheme.GameWallCornerTL, new Rectangle(mapStartWidth + xxx * itemWidth, mapStartHeight + yyy * itemHeight, itemWidth, itemHeight), colTrans);
                                break;
                            case 'I':
                                spriteBatch.Draw(currentTheme.GameWallCornerTR, new Rectangle(mapStartWidth + xxx * itemWidth, mapStartHeight + yyy * itemHeight, itemWidth, itemHeight), colTrans);
                                break;
                            case 'J':
                                spriteBatch.Draw(currentTheme.GameWallCornerBL, new Rectangle(mapStartWidth + xxx * itemWidth, mapStartHeight + yyy * itemHeight, itemWidth, itemHeight), colTrans);
                                break;
                            case 'K':
                                spriteBatch.Draw(currentTheme.GameWallCornerBR, new Rectangle(mapStartWidth + xxx * itemWidth, mapStartHeight + yyy * itemHeight, itemWidth, itemHeight), colTrans);
                                break;
                            case 'u':
                                spriteBatch.Draw(currentTheme.GameWallCornerInTL, new Rectangle(mapStartWidth + xxx * itemWidth, mapStartHeight + yyy * itemHeight, itemWidth, itemHeight), colTrans);
                                break;
                            case 'i':
                                spriteBatch.Draw(currentTheme.GameWallCornerInTR, new Rectangle(mapStartWidth + xxx * itemWidth, mapStartHeight + yyy * itemHeight, itemWidth, itemHeight), colTrans);
                                break;
                            case 'j':
                                spriteBatch.Draw(currentTheme.GameWallCornerInBL, new Rectangle(mapStartWidth + xxx * itemWidth, mapStartHeight + yyy * itemHeight, itemWidth, itemHeight), colTrans);
                                break;
                            case 'k':
                                spriteBatch.Draw(currentTheme.GameWallCornerInBR, new Rectangle(mapStartWidth + xxx * itemWidth, mapStartHeight + yyy * itemHeight, itemWidth, itemHeight), colTrans);
                                break;
                            // Water cells use the same (xxx + map_Frame) % 4 column pick as the
                            // natare background; 'W' and 'w' draw identically.
                            case 'W':
                                Rectangle waterSrc = new Rectangle(((xxx + map_Frame) % 4) * sourceBlockDimension, 0, sourceBlockDimension, sourceBlockDimension);
                                Rectangle waterOut = new Rectangle(mapStartWidth + xxx * itemWidth, mapStartHeight + yyy * itemHeight, itemWidth, itemHeight);
                                spriteBatch.Draw(Texture.GameWater, waterOut, waterSrc, colTrans);
                                break;
                            case 'w':
                                Rectangle waterSrc2 = new Rectangle(((xxx + map_Frame) % 4) * sourceBlockDimension, 0, sourceBlockDimension, sourceBlockDimension);
                                Rectangle waterOut2 = new Rectangle(mapStartWidth + xxx * itemWidth, mapStartHeight + yyy * itemHeight, itemWidth, itemHeight);
                                spriteBatch.Draw(Texture.GameWater, waterOut2, waterSrc2, colTrans);
                                break;
                            // Bridge cells draw animated water first and then the bridge sprite on
                            // the same rectangle, so the bridge sits on top. 's' uses the side
                            // bridge and 'n' the straight one.
                            case 's':
                                Rectangle waterSrc3 = new Rectangle(((xxx + map_Frame) % 4) * sourceBlockDimension, 0, sourceBlockDimension, sourceBlockDimension);
                                Rectangle waterOut3 = new Rectangle(mapStartWidth + xxx * itemWidth, mapStartHeight + yyy * itemHeight, itemWidth, itemHeight);
                                spriteBatch.Draw(Texture.GameWater, waterOut3, waterSrc3, colTrans);
                                spriteBatch.Draw(currentTheme.GameSideBridge, waterOut3, colTrans);
                                break;
                            case 'n':
                                Rectangle waterSrc4 = new Rectangle(((xxx + map_Frame) % 4) * sourceBlockDimension, 0, sourceBlockDimension, sourceBlockDimension);
                                Rectangle waterOut4 = new Rectangle(mapStartWidth + xxx * itemWidth, mapStartHeight + yyy * itemHeight, itemWidth, itemHeight);
                                spriteBatch.Draw(Texture.GameWater, waterOut4, waterSrc4, colTrans);
                                spriteBatch.Draw(currentTheme.GameBridge, waterOut4, colTrans);
                                break;
                            // Lava counterparts of the bridges, animated by fire_Frame; 'm' and
                            // 'M' below are plain lava with no overlay.
                            case 'S':
                                Rectangle lavaSrc = new Rectangle(((xxx + fire_Frame) % 4) * sourceBlockDimension, 0, sourceBlockDimension, sourceBlockDimension);
                                Rectangle lavaOut = new Rectangle(mapStartWidth + xxx * itemWidth, mapStartHeight + yyy * itemHeight, itemWidth, itemHeight);
                                spriteBatch.Draw(Texture.GameLava, lavaOut, lavaSrc, colTrans);
                                spriteBatch.Draw(currentTheme.GameSideBridge, lavaOut, colTrans);
                                break;
                            case 'N':
                                Rectangle lavaSrc2 = new Rectangle(((xxx + fire_Frame) % 4) * sourceBlockDimension, 0, sourceBlockDimension, sourceBlockDimension);
                                Rectangle lavaOut2 = new Rectangle(mapStartWidth + xxx * itemWidth, mapStartHeight + yyy * itemHeight, itemWidth, itemHeight);
                                spriteBatch.Draw(Texture.GameLava, lavaOut2, lavaSrc2, colTrans);
                                spriteBatch.Draw(currentTheme.GameBridge, lavaOut2, colTrans);
                                break;
                            case 'm':
                                Rectangle lavaSrc3 = new Rectangle(((xxx + fire_Frame) % 4) * sourceBlockDimension, 0, sourceBlockDimension, sourceBlockDimension);
                                Rectangle lavaOut3 = new Rectangle(mapStartWidth + xxx * itemWidth, mapStartHeight + yyy * itemHeight, itemWidth, itemHeight);
                                spriteBatch.Draw(Texture.GameLava, lavaOut3, lavaSrc3, colTrans);
                                break;
                            case 'M':
                                Rectangle lavaSrc4 = new Rectangle(((xxx + fire_Frame) % 4) * sourceBlockDimension, 0, sourceBlockDimension, sourceBlockDimension);
                                Rectangle lavaOut4 = new Rectangle(mapStartWidth + xxx * itemWidth, mapStartHeight + yyy * itemHeight, itemWidth, itemHeight);
                                spriteBatch.Draw(Texture.GameLava, lavaOut4, lavaSrc4, colTrans);
                                break;
                            // Prop cells draw the room floor first and then the prop sprite on the
                            // same rectangle, so the prop's transparent parts show floor.
                            case 'F':
                                spriteBatch.Draw(currentTheme.GameFloorRoom, new Rectangle(mapStartWidth + xxx * (itemWidth), mapStartHeight + yyy * (itemHeight), itemWidth, itemHeight), colTrans);
                                break;
                            case '1':
                                spriteBatch.Draw(currentTheme.GameFloorRoom, new Rectangle(mapStartWidth + xxx * (itemWidth), mapStartHeight + yyy * (itemHeight), itemWidth, itemHeight), colTrans);
                                spriteBatch.Draw(Texture.GameRock, new Rectangle(mapStartWidth + xxx * (itemWidth), mapStartHeight + yyy * (itemHeight), itemWidth, itemHeight), colTrans);
                                break;
                            case '2':
                                spriteBatch.Draw(currentTheme.GameFloorRoom, new Rectangle(mapStartWidth + xxx * (itemWidth), mapStartHeight + yyy * (itemHeight), itemWidth, itemHeight), colTrans);
                                spriteBatch.Draw(Texture.Skull, new Rectangle(mapStartWidth + xxx * (itemWidth), mapStartHeight + yyy * (itemHeight), itemWidth, itemHeight), colTrans);
                                break;
                            case '3':
                                spriteBatch.Draw(currentTheme.GameFloorRoom, new Rectangle(mapStartWidth + xxx * (itemWidth), mapStartHeight + yyy * (itemHeight), itemWidth, itemHeight), colTrans);
                                spriteBatch.Draw(Texture.Rubble, new Rectangle(mapStartWidth + xxx * (itemWidth), mapStartHeight + yyy * (itemHeight), itemWidth, itemHeight), colTrans);
                                break;
                            case '4':
                                spriteBatch.Draw(currentTheme.GameFloorRoom, new Rectangle(mapStartWidth + xxx * (itemWidth), mapStartHeight + yyy * (itemHeight), itemWidth, itemHeight), colTrans);
                                spriteBatch.Draw(Texture.Cross, new Rectangle(mapStartWidth + xxx * (itemWidth), mapStartHeight + yyy * (itemHeight), itemWidth, itemHeight), colTrans);
                                break;
                            case '5':
                                spriteBatch.Draw(currentTheme.GameFloorRoom, new Rectangle(mapStartWidth + xxx * (itemWidth), mapStartHeight + yyy * (itemHeight), itemWidth, itemHeight), colTrans);

                                // A '5' cell shows its transGrid entry through DrawTran while that
                                // entry is alive and the view is not showAll; otherwise, including
                                // every showAll view, it shows dirt. DrawTran receives the grid
                                // position, the map origin and the screen counters.
                                if (transGrid[xx, yy].tran_alive && !showAll)
                                {
                                    DrawTran(gameTime, transGrid[xx, yy], new Vector2(xx, yy), new Vector2(mapStartWidth, mapStartHeight), new Vector2(xxx, yyy), itemWidth, itemHeight);
                                }
                                else
                                {
                                    spriteBatch.Draw(Texture.Dirt, new Rectangle(mapStartWidth + xxx * (itemWidth), mapStartHeight + yyy * (itemHeight), itemWidth, itemHeight), colTrans);
                                }
                                break;
                            case '6':
                                spriteBatch.Draw(currentTheme.GameFloorRoom, new Rectangle(mapStartWidth + xxx * (itemWidth), mapStartHeight + yyy * (itemHeight), itemWidth, itemHeight), colTrans);
                                spriteBatch.Draw(Texture.OpenGrave, new Rectangle(mapStartWidth + xxx * (itemWidth), mapStartHeight + yyy * (itemHeight), itemWidth, itemHeight), colTrans);
                                break;
                            case '8':
                                spriteBatch.Draw(currentTheme.GameFloorRoom, new Rectangle(mapStartWidth + xxx * (itemWidth), mapStartHeight + yyy * (itemHeight), itemWidth, itemHeight), colTrans);
                                spriteBatch.Draw(Texture.BrokenStatue, new Rectangle(mapStartWidth + xxx * (itemWidth), mapStartHeight + yyy * (itemHeight), itemWidth, itemHeight), colTrans);
                                break;
                            case '9':
                                spriteBatch.Draw(currentTheme.GameFloorRoom, new Rectangle(mapStartWidth + xxx * (itemWidth), mapStartHeight + yyy * (itemHeight), itemWidth, itemHeight), colTrans);
                                spriteBatch.Draw(Texture.Statue, new Rectangle(mapStartWidth + xxx * (itemWidth), mapStartHeight + yyy * (itemHeight), itemWidth, itemHeight), colTrans);
                                break;
                            case 'G':
                                spriteBatch.Draw(currentTheme.GameFloorRoom, new Rectangle(mapStartWidth + xxx * (itemWidth), mapStartHeight + yyy * (itemHeight), itemWidth, itemHeight), colTrans);
                                spriteBatch.Draw(Texture.GameGold, new Rectangle(mapStartWidth + xxx * (itemWidth), mapStartHeight + yyy * (itemHeight), itemWidth, itemHeight), colTrans);
                                break;
                            // Doors draw the open sprite first; the closed sprite is laid over it
                            // at the end of this case unless the hero or a seen monster stands in
                            // the doorway.
                            case 'D':
                                spriteBatch.Draw(currentTheme.GameDoor, new Rectangle(mapStartWidth + xxx * itemWidth, mapStartHeight + yyy * itemHeight, itemWidth, itemHeight), colTrans);
                                Boolean doorwayOccupied = false;
                                // Vector2 equality compares exact float components, so this
                                // matches only when the hero's position holds exactly these
                                // whole-number coordinates.
                                if (ourHero.obj_position == new Vector2(xx, yy))
                                {
                                    doorwayOccupied = true;
                                }
                                // Scans every monster in the collection, not just the first
                                // maxItemByType entries that the loops further down use.
                                foreach (GameObjectInit item in monsters)
                                {
                                    // Because && binds tighter than ||, a monster counts as seen
                                    // when any one of three things holds. First, it stands on a
                                    // FOWGrid 1 cell in the same 16 by 9 block as the hero (blocks
                                    // come from (pos - 1) / 16 and (pos - 1) / 9, so X 17 and X 20
                                    // both give 1), the hero is not on 'H', and the monster is not
                                    // on 'V', '{', '}' or 'H'. Second, it is within one cell of
                                    // the hero. Third, monsterRevealTurns is above zero.
                                    if (FOWGrid[(int)item.obj_position.X, (int)item.obj_position.Y] == 1
                                        && ((int)ourHero.obj_position.X - 1) / 16 == ((int)item.obj_position.X - 1) / 16
                                        && ((int)ourHero.obj_position.Y - 1) / 9 == ((int)item.obj_position.Y - 1) / 9
                                        && gameGrid[(int)ourHero.obj_position.X, (int)ourHero.obj_position.Y] != 'H'
                                        && gameGrid[(int)item.obj_position.X, (int)item.obj_position.Y] != 'V'
                                        && gameGrid[(int)item.obj_position.X, (int)item.obj_position.Y] != '{'
                                        && gameGrid[(int)item.obj_position.X, (int)item.obj_position.Y] != '}'
                                        && gameGrid[(int)item.obj_position.X, (int)item.obj_position.Y] != 'H'
                                        || (Math.Abs((int)item.obj_position.X - (int)ourHero.obj_position.X) <= 1
                                        && Math.Abs((int)item.obj_position.Y - (int)ourHero.obj_position.Y) <= 1) || monsterRevealTurns > 0)
                                    {
                                        if (item.obj_position == new Vector2(xx, yy))
                                        {
                                            // A stoned monster also keeps the door open even when
                                            // it is not alive.
                                            if (item.obj_alive == true || item.obj_stoned == true)
                                            {
                                                doorwayOccupied = true;
                                            }
                                        }
                                    }
                                }
                                // An occupied doorway leaves the switch early, skipping the closed
                                // sprite so the open one stays visible.
                                if (doorwayOccupied == true)
                                {
                                    break;
                                }
                                spriteBatch.Draw(currentTheme.GameDoorClosed, new Rectangle(mapStartWidth + xxx * itemWidth, mapStartHeight + yyy * itemHeight, itemWidth, itemHeight), colTrans);
                                break;
                            case '{':
                                spriteBatch.Draw(currentTheme.GameDoorLeft, new Rectangle(mapStartWidth + xxx * itemWidth, mapStartHeight + yyy * itemHeight, itemWidth, itemHeight), colTrans);
                                break;
                            case '}':
                                spriteBatch.Draw(currentTheme.GameDoorRight, new Rectangle(mapStartWidth + xxx * itemWidth, mapStartHeight + yyy * itemHeight, itemWidth, itemHeight), colTrans);
                                break;
                            case 'd':
                                spriteBatch.Draw(currentTheme.GameWallTop, new Rectangle(mapStartWidth + xxx * itemWidth, mapStartHeight + yyy * itemHeight, itemWidth, itemHeight), colTrans);
                                break;
                            // '[' and ']' reuse the side wall sprites, just as 'd' reuses the top
                            // wall, so they look like walls although the grid holds distinct
                            // characters.
                            case '[':
                                spriteBatch.Draw(currentTheme.GameWallLeft, new Rectangle(mapStartWidth + xxx * itemWidth, mapStartHeight + yyy * itemHeight, itemWidth, itemHeight), colTrans);
                                break;
                            case ']':
                                spriteBatch.Draw(currentTheme.GameWallRight, new Rectangle(mapStartWidth + xxx * itemWidth, mapStartHeight + yyy * itemHeight, itemWidth, itemHeight), colTrans);
                                break;
                            case 'H':
                                spriteBatch.Draw(currentTheme.GameFloorHall, new Rectangle(mapStartWidth + xxx * itemWidth, mapStartHeight + yyy * itemHeight, itemWidth, itemHeight), colTrans);
                                break;
                            case 'X':
                                spriteBatch.Draw(currentTheme.GameStairs, new Rectangle(mapStartWidth + xxx * itemWidth, mapStartHeight + yyy * itemHeight, itemWidth, itemHeight), colTrans);
                                break;
                            // 'V' cells use the fog texture as their tile, so they look unexplored
                            // even when FOWGrid marks them seen.
                            case 'V':
                                spriteBatch.Draw(Texture.GameFOW, new Rectangle(mapStartWidth + xxx * itemWidth, mapStartHeight + yyy * itemHeight, itemWidth, itemHeight), colTrans);
                                break;
                            case 'P':
                                spriteBatch.Draw(currentTheme.GameWallTop, new Rectangle(mapStartWidth + xxx * itemWidth, mapStartHeight + yyy * itemHeight, itemWidth, itemHeight), colTrans);
                                break;
                            case 'p':
                                spriteBatch.Draw(currentTheme.GameWallTop, new Rectangle(mapStartWidth + xxx * itemWidth, mapStartHeight + yyy * itemHeight, itemWidth, itemHeight), colTrans);
                                break;
                            case 'C':
                                spriteBatch.Draw(currentTheme.GameFloorRoom, new Rectangle(mapStartWidth + xxx * itemWidth, mapStartHeight + yyy * itemHeight, itemWidth, itemHeight), colTrans);
                                spriteBatch.Draw(Texture.GameArmorStand, new Rectangle(mapStartWidth + xxx * itemWidth, mapStartHeight + yyy * itemHeight, itemWidth, itemHeight), colTrans);
                                break;
                            case 'c':
                                spriteBatch.Draw(currentTheme.GameFloorRoom, new Rectangle(mapStartWidth + xxx * itemWidth, mapStartHeight + yyy * itemHeight, itemWidth, itemHeight), colTrans);
                                spriteBatch.Draw(Texture.GameArmorStandEmpty, new Rectangle(mapStartWidth + xxx * itemWidth, mapStartHeight + yyy * itemHeight, itemWidth, itemHeight), colTrans);
                                break;
                            case 'o':
                                spriteBatch.Draw(currentTheme.GameFloorRoom, new Rectangle(mapStartWidth + xxx * itemWidth, mapStartHeight + yyy * itemHeight, itemWidth, itemHeight), colTrans);
                                spriteBatch.Draw(currentTheme.Pillar, new Rectangle(mapStartWidth + xxx * itemWidth, mapStartHeight + yyy * itemHeight, itemWidth, itemHeight), colTrans);
                                break;
                            // 'Q' draws the same as plain floor 'F'; 'q' adds a trap sprite over
                            // the floor.
                            case 'Q':
                                spriteBatch.Draw(currentTheme.GameFloorRoom, new Rectangle(mapStartWidth + xxx * itemWidth, mapStartHeight + yyy * itemHeight, itemWidth, itemHeight), colTrans);
                                break;
                            case 'q':
                                spriteBatch.Draw(currentTheme.GameFloorRoom, new Rectangle(mapStartWidth + xxx * itemWidth, mapStartHeight + yyy * itemHeight, itemWidth, itemHeight), colTrans);
                                spriteBatch.Draw(Texture.GameTrapRoom, new Rectangle(mapStartWidth + xxx * itemWidth, mapStartHeight + yyy * itemHeight, itemWidth, itemHeight), colTrans);
                                break;
                            case '#':
                                spriteBatch.Draw(currentTheme.GameFloorRoom, new Rectangle(mapStartWidth + xxx * itemWidth, mapStartHeight + yyy * itemHeight, itemWidth, itemHeight), colTrans);
                                spriteBatch.Draw(Texture.GameHoleInFloor, new Rectangle(mapStartWidth + xxx * itemWidth, mapStartHeight + yyy * itemHeight, itemWidth, itemHeight), colTrans);
                                break;
                        }
                    }

                    // Draw Top Of Block

                    if (yy > 0)
                    {
                        // The shelf overlay belongs to the 'P' or 'p' cell one row up but is drawn
                        // while the cell below is visited, after that cell's tile. Its rectangle
                        // starts a quarter tile below the upper row, so with itemHeight 32 it sits
                        // 8 pixels down and reaches into the top quarter of the current cell. The
                        // outer yy > 0 test keeps yy - 1 inside the arrays.
                        if ((FOWGrid[xx, yy - 1] == 1 || FOWGrid[xx, yy - 1] == 2))
                        {
                            if (gameGrid[xx, yy - 1] == 'P' && yy > 0)
                            {
                                // Blindness hides the shelf but not the wall tile already drawn
                                // for that cell.
                                if (!ourHero.obj_blind)
                                {
                                    spriteBatch.Draw(currentTheme.GameBookShelf, new Rectangle(mapStartWidth + xxx * itemWidth, mapStartHeight + (yyy - 1) * itemHeight + (int)(itemHeight * .25f), itemWidth, itemHeight), colTrans);
                                }

                            }

                            if (gameGrid[xx, yy - 1] == 'p' && yy > 0)
                            {
                                if (!ourHero.obj_blind)
                                {
                                    spriteBatch.Draw(currentTheme.GameBookShelfEmpty, new Rectangle(mapStartWidth + xxx * itemWidth, mapStartHeight + (yyy - 1) * itemHeight + (int)(itemHeight * .25f), itemWidth, itemHeight), colTrans);
                                }
                            }
                        }
                    }


                    // Death Message

                    if ((deathState >= 3) && (ourHero.obj_health <= 0) && (ourHero.obj_position == new Vector2(xx, yy)))
                    {
                        // The death sprite appears once deathState reaches 3 and hero health is 0
                        // or less, on the hero's cell, raised a quarter tile above it.
                        spriteBatch.Draw(Texture.death, new Rectangle(mapStartWidth + xxx * itemWidth, mapStartHeight + yyy * itemHeight - (int)(itemHeight * .25f), itemWidth, itemHeight), colTrans);
                    }

                    // Draw based one field of vision

                    // Out of line of sight
                    if (FOWGrid[xx, yy] == 0 || (ourHero.obj_blind == true && new Vector2(xx, yy) != ourHero.obj_position))
                    {
                        // Fog covers never-seen cells (FOWGrid 0) and, while the hero is blind,
                        // every cell except the hero's own. It is drawn after the tile, so it
                        // covers whatever the tile showed.
                        spriteBatch.Draw(Texture.GameFOW, new Rectangle(mapStartWidth + xxx * itemWidth, mapStartHeight + yyy * itemHeight, itemWidth, itemHeight), colTrans);
                    }

                    // Outside but in close range
                    int deltaX = Math.Abs((int)(ourHero.obj_position.X - xx));
                    int deltaY = Math.Abs((int)(ourHero.obj_position.Y - yy));

                    // FOWGrid 2 cells more than one step from the hero are fogged again, matching
                    // the tile test above. Such cells drew no tile, so here the fog lands only on
                    // the background.
                    if (FOWGrid[xx, yy] == 2)
                    {
                        if (deltaX > 1 || deltaY > 1)
                        {
                            spriteBatch.Draw(Texture.GameFOW, new Rectangle(mapStartWidth + xxx * itemWidth, mapStartHeight + yyy * itemHeight, itemWidth, itemHeight), colTrans);
                        }
                    }


                    // Item Drawing

                    for (int n = 0; n < maxItemByType; n++)
                    {

                        // While monsterRevealTurns is positive, each living monster is drawn when
                        // its own cell is visited, right after that cell's fog. Stoned monsters
                        // are left out of this pass, and each cell scans the first maxItemByType
                        // monsters.
                        if (monsters[n].obj_alive == true && monsterRevealTurns > 0 && (monsters[n].obj_position == new Vector2(xx, yy) && showAll == false))
                        {
                            DrawMonster(gameTime, gridStart, monsters[n]);
                        }
                    }

                    // XMark the hero

                    if (showAll == true && ourHero.obj_confused == false && new Vector2(xxx, yyy) == ourHero.obj_position)
                    {
                        // In the showAll view the hero's cell gets an X mark unless the hero is
                        // confused. The test compares the screen counters xxx and yyy with the
                        // hero position; these equal grid coordinates when the range starts at 0,
                        // as on every level other than 0.
                        spriteBatch.Draw(Texture.XMark, new Rectangle(mapStartWidth + xxx * itemWidth, mapStartHeight + yyy * itemHeight, itemWidth, itemHeight), colTrans);
                    }

                    // Counters advance in step with the loops, so drawn cells stay in contiguous
                    // screen slots even when startX or startY is not 0.
                    xxx++;
                }
                yyy++;
            }
            // Items are drawn after the whole grid, so they come after tiles and fog. showAll
            // hides all of them and blindness hides every kind. Each array is read at indices 0 to
            // maxItemByType - 1, so each needs at least that many entries. The routines receive
            // gridStart rather than the mapStartWidth and mapStartHeight origin used above.
            for (int n = 0; n < maxItemByType; n++)
            {
                if (showAll == false)
                {
                    if (mapPotion[n].ptn_alive == true && ourHero.obj_blind == false)
                    {
                        DrawPotion(gameTime, gridStart, mapPotion[n]);
                    }
                    if (mapRing[n].rng_alive == true && ourHero.obj_blind == false)
                    {
                        DrawRing(gameTime, gridStart, mapRing[n]);
                    }
                    if (mapWand[n].wnd_alive == true && ourHero.obj_blind == false)
                    {
                        DrawWand(gameTime, gridStart, mapWand[n]);
                    }
                    if (mapScroll[n].scr_alive == true && ourHero.obj_blind == false)
                    {
                        DrawScroll(gameTime, gridStart, mapScroll[n]);
                    }
                    if (mapWeapon[n].wpn_alive == true && ourHero.obj_blind == false)
                    {
                        DrawWeapon(gameTime, gridStart, mapWeapon[n]);
                    }
                    if (mapRange[n].ran_alive == true && ourHero.obj_blind == false)
                    {
                        DrawRanged(gameTime, gridStart, mapRange[n]);
                    }
                    if (mapArmour[n].arm_alive == true && ourHero.obj_blind == false)
                    {
                        DrawArmour(gameTime, gridStart, mapArmour[n]);
                    }
                    if (mapChest[n].chest_alive == true && ourHero.obj_blind == false)
                    {
                        DrawChest(gameTime, gridStart, mapChest[n]);
                    }
                }
            }

            // When no reveal is active, living or stoned monsters of types 23, 27 and 32 are drawn
            // in this first pass. Every other type follows in the next loop, so those draws are
            // issued later than these.
            for (int n = 0; n < maxItemByType; n++)
            {
                if (monsters[n].obj_alive == true || monsters[n].obj_stoned == true)
                {
                    if (monsterRevealTurns == 0 && showAll == false)
                    {
                        if (monsters[n].obj_type == 23 || monsters[n].obj_type == 27 || monsters[n].obj_type == 32)
                        {
                            DrawMonster(gameTime, gridStart, monsters[n]);
                        }
                    }
                }
            }

            // Second pass covers every living or stoned monster not drawn in the first, under the
            // same reveal and showAll conditions.
            for (int n = 0; n < maxItemByType; n++)
            {
                if (monsters[n].obj_alive == true || monsters[n].obj_stoned == true)
                {
                    if (monsterRevealTurns == 0 && showAll == false && monsters[n].obj_type != 23 && monsters[n].obj_type != 27 && monsters[n].obj_type != 32)
                    {
                        DrawMonster(gameTime, gridStart, monsters[n]);
                    }
                }
            }

            // Draw projectiles

            foreach (Projectile prj in mapProjectile)
            {
                // Live projectiles are drawn last of all, after monsters, and are hidden in the
                // showAll view.
                if (prj.prj_alive == true && showAll == false)
                {
                    DrawProjectile(gameTime, gridStart, prj);
                }
            }
        }
    }
}
