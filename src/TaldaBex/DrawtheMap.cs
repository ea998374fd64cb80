/*
 * Draws one frame of the tile map through the shared spriteBatch. On level 0 it draws a window
 * around the hero, and on any other level it draws the whole 50-column by 29-row grid. DrawtheMap
 * first advances two animation clocks. It then walks the grid row by row, and for each cell it
 * draws an optional animated lava or water underlay, the tile picked from gameGrid when FOWGrid
 * allows it, bookcase faces from the row above, the death sprite and fog overlays. When showAll is
 * false it then layers items, monsters and projectiles on top through the other Draw helpers, so
 * draw order decides what covers what. Within this method the only fields written are the two
 * animation timers and their frame counters.
 */
#region Using Statements
using System;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Storage;

using TaldaBex.SpecialEffects;
#endregion

namespace TaldaBex
{
    public partial class Deeper : Microsoft.Xna.Framework.Game
    {
        #region Draw the grid
        //Drawing of the full map
        private void DrawtheMap(GameTime gameTime, Vector2 gridStart, int itemWidth, int itemHeight, int mapStartWidth, int mapStartHeight, bool showAll, Color mapColor)
        {
            //Draws the quickest of graphics 4 frames.
            map_Timer += (float)gameTime.ElapsedGameTime.TotalMilliseconds;
            // map_Timer collects elapsed milliseconds, and once it reaches 150 the water frame
            // steps forward. The timer is reset to zero rather than reduced by 150, so any
            // overshoot is dropped: a 160 ms tick still gives one step and loses the extra 10 ms.
            if (map_Timer >= 150f)
            {
                map_Timer = 0f;
                map_Frame++;
                // Wrapping keeps map_Frame within 0..3. The source rectangle math also applies %
                // 4, so the wrap mainly stops the counter from growing without bound.
                if (map_Frame >= 4)
                {
                    map_Frame = 0;
                }
            }
            // Lava runs on its own slower clock. fire_Frame steps every 400 ms, so lava cycles its
            // four frames in about 1.6 s, against about 0.6 s for water.
            fire_Timer += (float)gameTime.ElapsedGameTime.TotalMilliseconds;
            if (fire_Timer >= 400f)
            {
                fire_Timer = 0f;
                fire_Frame++;
                if (fire_Frame >= 4)
                {
                    fire_Frame = 0;
                }
            }

            // k and l count screen rows and columns from the top-left of the drawn area, while i
            // and j are grid coordinates. On level 0 they differ by the window origin.
            int k = 0;
            int l = 0;
            // g2 and h2 are the first grid row and column drawn, and i2 and j2 are the exclusive
            // upper bounds of the loops.
            int i2 = 0; int j2 = 0; int h2 = 0; int g2 = 0;
            //For the main screen, we only refresh what's visible ( gridStart is an offset to refreshing)

            if (level == 0)
            {
                // The window start comes from gridStart, while the window end below is worked out
                // from the hero position.
                g2 = (int)gridStart.Y;
                h2 = (int)gridStart.X;
                // To get the row end, take hero Y minus 7, clamp it at 0, add 14, and cap the
                // result at 29. Hero Y=3 gives max(-4,0)+14=14. Hero Y=25 gives 18+14=32, which is
                // capped to 29, the grid height.
                i2 = (int)MathHelper.Min((float)((int)MathHelper.Max((float)((int)ourHero.obj_position.Y - 7), 0f) + 14), 29f);
                // The column end works the same way with a 12-cell lead, a 23-cell span and a cap
                // of 50. Hero X=30 gives 18+23=41, and hero X=45 gives 33+23=56, which is capped
                // to 50.
                j2 = (int)MathHelper.Min((float)((int)MathHelper.Max((float)((int)ourHero.obj_position.X - 12), 0f) + 23), 50f);
            }
            else
            {
                // Every other level draws all cells of the 50 by 29 grid from 0,0, so here l
                // always equals j and k equals i.
                g2 = 0; h2 = 0; i2 = 29; j2 = 50;
            }

            //loop for all screen grid spaces
            for (int i = g2; i < i2; i++)
            {
                // l restarts for each grid row, so each drawn row begins at mapStartWidth.
                l = 0;
                for (int j = h2; j < j2; j++)
                {
                    // In the lava theme with an untinted map, an animated lava cell is drawn under
                    // every cell before its tile, fogged cells included. With any other mapColor
                    // this layer is skipped.
                    if (themeStyle == "lava" && mapColor == Color.White)
                    {
                        //Draw always lava if there or in fog of war
                        Rectangle sourceRectangle0 = new Rectangle((l + fire_Frame) % 4 * sourceBlockDimension, 0, sourceBlockDimension, sourceBlockDimension);
                        // Each cell takes up itemWidth by itemHeight pixels at column l and row k
                        // from mapStartWidth and mapStartHeight. The same rectangle is rebuilt for
                        // every layer drawn below.
                        Rectangle screenRectangle0 = new Rectangle(mapStartWidth + (l * itemWidth), mapStartHeight + (k * itemHeight), itemWidth, itemHeight);
                        spriteBatch.Draw(Texture.GameLava, screenRectangle0, sourceRectangle0, mapColor);
                    }
                    // The natare and ice themes get the same underlay, but with animated water
                    // driven by map_Frame and again only when mapColor is White.
                    if (themeStyle == "natare" || themeStyle == "ice")
                    {
                        if (mapColor == Color.White) //Only show water for non-fog maps
                        {

                            // The source x picks one of four frames along a horizontal strip.
                            // Adding l shifts the phase per column, so neighbouring cells animate
                            // out of step. With l=2 and map_Frame=3, (2+3)%4=1, so the second
                            // frame at x=sourceBlockDimension is used.
                            Rectangle sourceRectangle0 = new Rectangle((l + map_Frame) % 4 * sourceBlockDimension, 0, sourceBlockDimension, sourceBlockDimension);
                            Rectangle screenRectangle0 = new Rectangle(mapStartWidth + (l * itemWidth), mapStartHeight + (k * itemHeight), itemWidth, itemHeight);
                            spriteBatch.Draw(Texture.GameWater, screenRectangle0, sourceRectangle0, mapColor);

                        }
                    }
                    // A tile is drawn when FOWGrid is 1, or when it is 2 and the hero is within
                    // one cell on both axes, diagonals included. Any other case leaves only the
                    // underlay, which later fog overlays may cover. Both grids are indexed
                    // [column, row].
                    if ((FOWGrid[j, i] == 1) || ((FOWGrid[j, i] == 2) && (Math.Abs((int)(ourHero.obj_position.X - j)) <= 1) && (Math.Abs((int)(ourHero.obj_position.Y - i)) <= 1)))
                    {
                        // Characters with no matching case draw nothing here, as there is no
                        // default branch.
                        switch (gameGrid[j, i])
                        {
                            // Wall and corner tiles are single themed textures stretched to fill
                            // the cell.
                            case 'R': //Right wall and whole DOOR tiles
                                spriteBatch.Draw(currentTheme.GameWallRight, new Rectangle(mapStartWidth + (l * itemWidth), mapStartHeight + (k * itemHeight), itemWidth, itemHeight), mapColor);
                                break;
                            case 'L': //Left wall
                                spriteBatch.Draw(currentTheme.GameWallLeft, new Rectangle(mapStartWidth + (l * itemWidth), mapStartHeight + (k * itemHeight), itemWidth, itemHeight), mapColor);
                                break;
                            case 'T': //Top wall
                                spriteBatch.Draw(currentTheme.GameWallTop, new Rectangle(mapStartWidth + (l * itemWidth), mapStartHeight + (k * itemHeight), itemWidth, itemHeight), mapColor);
                                break;
                            case 'B': //Bottom wall
                                spriteBatch.Draw(currentTheme.GameWallBottom, new Rectangle(mapStartWidth + (l * itemWidth), mapStartHeight + (k * itemHeight), itemWidth, itemHeight), mapColor);
                                break;
                            case 'U': //Top left corner wall
                                spriteBatch.Draw(currentTheme.GameWallCornerTL, new Rectangle(mapStartWidth + (l * itemWidth), mapStartHeight + (k * itemHeight), itemWidth, itemHeight), mapColor);
                                break;
                            case 'I': //Top right corner wall
                                spriteBatch.Draw(currentTheme.GameWallCornerTR, new Rectangle(mapStartWidth + (l * itemWidth), mapStartHeight + (k * itemHeight), itemWidth, itemHeight), mapColor);
                                break;
                            case 'J': //bottom left corner wall
                                spriteBatch.Draw(currentTheme.GameWallCornerBL, new Rectangle(mapStartWidth + (l * itemWidth), mapStartHeight + (k * itemHeight), itemWidth, itemHeight), mapColor);
                                break;
                            case 'K': //bottom right corner wall
                                spriteBatch.Draw(currentTheme.GameWallCornerBR, new Rectangle(mapStartWidth + (l * itemWidth), mapStartHeight + (k * itemHeight), itemWidth, itemHeight), mapColor);
                                break;
                            case 'u': //Inner Corner Top Left (a floor - T)
                                spriteBatch.Draw(currentTheme.GameWallCornerInTL, new Rectangle(mapStartWidth + (l * itemWidth), mapStartHeight + (k * itemHeight), itemWidth, itemHeight), mapColor);
                                break;
                            case 'i': //Inner Corner Top Right (a floor - T)
                                spriteBatch.Draw(currentTheme.GameWallCornerInTR, new Rectangle(mapStartWidth + (l * itemWidth), mapStartHeight + (k * itemHeight), itemWidth, itemHeight), mapColor);
                                break;
                            case 'j': //Inner Corner Bottom left (a floor - T)
                                spriteBatch.Draw(currentTheme.GameWallCornerInBL, new Rectangle(mapStartWidth + (l * itemWidth), mapStartHeight + (k * itemHeight), itemWidth, itemHeight), mapColor);
                                break;
                            case 'k': //Inner Corner Bottom Right (a floor - T)
                                spriteBatch.Draw(currentTheme.GameWallCornerInBR, new Rectangle(mapStartWidth + (l * itemWidth), mapStartHeight + (k * itemHeight), itemWidth, itemHeight), mapColor);
                                break;
                            // The water tiles all reuse the column-shifted water animation, and
                            // 's' and 'n' add an overlay on top.
                            case 'W': //Water
                                Rectangle sourceRectangle = new Rectangle((l + map_Frame) % 4 * sourceBlockDimension, 0, sourceBlockDimension, sourceBlockDimension);
                                Rectangle screenRectangle = new Rectangle(mapStartWidth + (l * itemWidth), mapStartHeight + (k * itemHeight), itemWidth, itemHeight);
                                spriteBatch.Draw(Texture.GameWater, screenRectangle, sourceRectangle, mapColor);
                                break;
                            case 'w': //Water with light down shadow
                                Rectangle sourceRectangle1 = new Rectangle((l + map_Frame) % 4 * sourceBlockDimension, 0, sourceBlockDimension, sourceBlockDimension);
                                Rectangle screenRectangle1 = new Rectangle(mapStartWidth + (l * itemWidth), mapStartHeight + (k * itemHeight), itemWidth, itemHeight);
                                spriteBatch.Draw(Texture.GameWater, screenRectangle1, sourceRectangle1, mapColor);
                                break;
                            case 's': //water crack
                                Rectangle sourceRectangle2 = new Rectangle((l + map_Frame) % 4 * sourceBlockDimension, 0, sourceBlockDimension, sourceBlockDimension);
                                Rectangle screenRectangle2 = new Rectangle(mapStartWidth + (l * itemWidth), mapStartHeight + (k * itemHeight), itemWidth, itemHeight);
                                spriteBatch.Draw(Texture.GameWater, screenRectangle2, sourceRectangle2, mapColor);
                                // The bridge is drawn after the water so it sits on top of it.
                                spriteBatch.Draw(currentTheme.GameSideBridge, screenRectangle2, mapColor);
                                break;
                            case 'n': //water bridge
                                Rectangle sourceRectangle3 = new Rectangle((l + map_Frame) % 4 * sourceBlockDimension, 0, sourceBlockDimension, sourceBlockDimension);
                                Rectangle screenRectangle3 = new Rectangle(mapStartWidth + (l * itemWidth), mapStartHeight + (k * itemHeight), itemWidth, itemHeight);
                                spriteBatch.Draw(Texture.GameWater, screenRectangle3, sourceRectangle3, mapColor);
                                spriteBatch.Draw(currentTheme.GameBridge, screenRectangle3, mapColor);
                                break;
                            // Lava variants use fire_Frame, so they animate on the 400 ms clock
                            // rather than the water clock.
                            case 'S': //lava crack
                                Rectangle sourceRectangle4 = new Rectangle((l + fire_Frame) % 4 * sourceBlockDimension, 0, sourceBlockDimension, sourceBlockDimension);
                                Rectangle screenRectangle4 = new Rectangle(mapStartWidth + (l * itemWidth), mapStartHeight + (k * itemHeight), itemWidth, itemHeight);
                                spriteBatch.Draw(Texture.GameLava, screenRectangle4, sourceRectangle4, mapColor);
                                spriteBatch.Draw(currentTheme.GameSideBridge, screenRectangle4, mapColor);
                                break;
                            case 'N': //lava bridge
                                Rectangle sourceRectangle5 = new Rectangle((l + fire_Frame) % 4 * sourceBlockDimension, 0, sourceBlockDimension, sourceBlockDimension);
                                Rectangle screenRectangle5 = new Rectangle(mapStartWidth + (l * itemWidth), mapStartHeight + (k * itemHeight), itemWidth, itemHeight);
                                spriteBatch.Draw(Texture.GameLava, screenRectangle5, sourceRectangle5, mapColor);
                                spriteBatch.Draw(currentTheme.GameBridge, screenRectangle5, mapColor);
                                break;
                            // 'm' and 'M' both draw plain animated lava with no overlay.
                            case 'm':
                                Rectangle sourceRectangle6 = new Rectangle((l + fire_Frame) % 4 * sourceBlockDimension, 0, sourceBlockDimension, sourceBlockDimension);
                                Rectangle screenRectangle6 = new Rectangle(mapStartWidth + (l * itemWidth), mapStartHeight + (k * itemHeight), itemWidth, itemHeight);
                                spriteBatch.Draw(Texture.GameLava, screenRectangle6, sourceRectangle6, mapColor);
                                break;
                            case 'M':
                                Rectangle sourceRectangle7 = new Rectangle((l + fire_Frame) % 4 * sourceBlockDimension, 0, sourceBlockDimension, sourceBlockDimension);
                                Rectangle screenRectangle7 = new Rectangle(mapStartWidth + (l * itemWidth), mapStartHeight + (k * itemHeight), itemWidth, itemHeight);
                                spriteBatch.Draw(Texture.GameLava, screenRectangle7, sourceRectangle7, mapColor);
                                break;
                            // Tiles with objects draw the room floor first and then the object
                            // sprite over it, so any transparent parts of the sprite show floor.
                            case 'F': //normal tile
                                spriteBatch.Draw(currentTheme.GameFloorRoom, new Rectangle(mapStartWidth + (l * itemWidth), mapStartHeight + (k * itemHeight), itemWidth, itemHeight), mapColor);
                                break;
                            case '1': //normal rock
                                spriteBatch.Draw(currentTheme.GameFloorRoom, new Rectangle(mapStartWidth + (l * itemWidth), mapStartHeight + (k * itemHeight), itemWidth, itemHeight), mapColor);
                                spriteBatch.Draw(Texture.GameRock, new Rectangle(mapStartWidth + (l * itemWidth), mapStartHeight + (k * itemHeight), itemWidth, itemHeight), mapColor);
                                break;
                            case '2': //skull
                                spriteBatch.Draw(currentTheme.GameFloorRoom, new Rectangle(mapStartWidth + (l * itemWidth), mapStartHeight + (k * itemHeight), itemWidth, itemHeight), mapColor);
                                spriteBatch.Draw(Texture.Skull, new Rectangle(mapStartWidth + (l * itemWidth), mapStartHeight + (k * itemHeight), itemWidth, itemHeight), mapColor);
                                break;
                            case '3':
                                spriteBatch.Draw(currentTheme.GameFloorRoom, new Rectangle(mapStartWidth + (l * itemWidth), mapStartHeight + (k * itemHeight), itemWidth, itemHeight), mapColor);
                                spriteBatch.Draw(Texture.Rubble, new Rectangle(mapStartWidth + (l * itemWidth), mapStartHeight + (k * itemHeight), itemWidth, itemHeight), mapColor);
                                break;
                            case '4': //normal tile
                                spriteBatch.Draw(currentTheme.GameFloorRoom, new Rectangle(mapStartWidth + (l * itemWidth), mapStartHeight + (k * itemHeight), itemWidth, itemHeight), mapColor);
                                spriteBatch.Draw(Texture.Cross, new Rectangle(mapStartWidth + (l * itemWidth), mapStartHeight + (k * itemHeight), itemWidth, itemHeight), mapColor);
                                break;
                            case '5': //spikes
                                spriteBatch.Draw(currentTheme.GameFloorRoom, new Rectangle(mapStartWidth + (l * itemWidth), mapStartHeight + (k * itemHeight), itemWidth, itemHeight), mapColor);
                                // While the trap in transGrid at this cell is alive on the active
                                // screen, DrawTran gets the grid cell (j, i), the screen origin
                                // and the screen cell (l, k). On the full map, or once the trap is
                                // no longer alive, a dirt sprite is drawn instead.
                                if ((transGrid[j, i].tran_alive == true) && (showAll == false))
                                {
                                    DrawTran(gameTime, transGrid[j, i], new Vector2((float)j, (float)i), new Vector2((float)mapStartWidth, (float)mapStartHeight), new Vector2((float)l, (float)k), itemWidth, itemHeight);
                                }
                                else
                                {
                                    spriteBatch.Draw(Texture.Dirt, new Rectangle(mapStartWidth + (l * itemWidth), mapStartHeight + (k * itemHeight), itemWidth, itemHeight), mapColor);
                                }
                                break;
                            case '6': //open grave
                                spriteBatch.Draw(currentTheme.GameFloorRoom, new Rectangle(mapStartWidth + (l * itemWidth), mapStartHeight + (k * itemHeight), itemWidth, itemHeight), mapColor);
                                spriteBatch.Draw(Texture.OpenGrave, new Rectangle(mapStartWidth + (l * itemWidth), mapStartHeight + (k * itemHeight), itemWidth, itemHeight), mapColor);
                                break;
                            case '8': //broken statue
                                spriteBatch.Draw(currentTheme.GameFloorRoom, new Rectangle(mapStartWidth + (l * itemWidth), mapStartHeight + (k * itemHeight), itemWidth, itemHeight), mapColor);
                                spriteBatch.Draw(Texture.BrokenStatue, new Rectangle(mapStartWidth + (l * itemWidth), mapStartHeight + (k * itemHeight), itemWidth, itemHeight), mapColor);
                                break;
                            case '9': //statue
                                spriteBatch.Draw(currentTheme.GameFloorRoom, new Rectangle(mapStartWidth + (l * itemWidth), mapStartHeight + (k * itemHeight), itemWidth, itemHeight), mapColor);
                                spriteBatch.Draw(Texture.Statue, new Rectangle(mapStartWidth + (l * itemWidth), mapStartHeight + (k * itemHeight), itemWidth, itemHeight), mapColor);
                                break;
                            case 'G': //gold
                                spriteBatch.Draw(currentTheme.GameFloorRoom, new Rectangle(mapStartWidth + (l * itemWidth), mapStartHeight + (k * itemHeight), itemWidth, itemHeight), mapColor);
                                spriteBatch.Draw(Texture.GameGold, new Rectangle(mapStartWidth + (l * itemWidth), mapStartHeight + (k * itemHeight), itemWidth, itemHeight), mapColor);
                                break;
                            // A door draws the open door first and then the closed door over it.
                            // The closed door is skipped only while the hero or a visible monster
                            // stands in the doorway, so the door looks open just while someone
                            // occupies it.
                            case 'D': //door
                                spriteBatch.Draw(currentTheme.GameDoor, new Rectangle(mapStartWidth + (l * itemWidth), mapStartHeight + (k * itemHeight), itemWidth, itemHeight), mapColor);
                                // TakeHigher becomes true when anything that keeps the door open
                                // is found on this cell.
                                bool TakeHigher = false;
                                if (ourHero.obj_position == new Vector2((float)j, (float)i))
                                {
                                    TakeHigher = true;
                                }
                                // Before a monster can hold the door open it must pass a
                                // visibility test, which the outer condition below checks.
                                foreach (GameObjectInit monster in monsters)
                                {
                                    // There are three ways a monster can count as visible. First:
                                    // its cell is fully revealed, hero and monster share the same
                                    // 16-column by 9-row block, the hero is not on 'H', and the
                                    // monster is not on 'V', '{', '}' or 'H'. The block index is
                                    // (pos-1)/16 with integer division, so X=17 gives block 1 and
                                    // X=33 gives block 2. Second: the monster is within one cell
                                    // of the hero. Third: monsterRevealTurns is positive.
                                    if (((FOWGrid[(int)monster.obj_position.X, (int)monster.obj_position.Y] == 1)
                                        && ((((int)ourHero.obj_position.X - 1) / 16) == (((int)monster.obj_position.X - 1) / 16))
                                        && ((((int)ourHero.obj_position.Y - 1) / 9) == (((int)monster.obj_position.Y - 1) / 9))
                                        && (gameGrid[(int)ourHero.obj_position.X, (int)ourHero.obj_position.Y] != 'H')
                                        && (gameGrid[(int)monster.obj_position.X, (int)monster.obj_position.Y] != 'V')
                                        && (gameGrid[(int)monster.obj_position.X, (int)monster.obj_position.Y] != '{')
                                        && (gameGrid[(int)monster.obj_position.X, (int)monster.obj_position.Y] != '}')
                                        && (gameGrid[(int)monster.obj_position.X, (int)monster.obj_position.Y] != 'H'))
                                        || ((Math.Abs((int)monster.obj_position.X - (int)ourHero.obj_position.X) <= 1) && (Math.Abs((int)monster.obj_position.Y - (int)ourHero.obj_position.Y) <= 1))
                                        || (monsterRevealTurns > 0))
                                    {
                                        if (monster.obj_position == new Vector2((float)j, (float)i))
                                        {
                                            // Stoned monsters count as well as living ones, so a
                                            // petrified monster in the doorway also keeps it open.
                                            if ((monster.obj_alive == true) || (monster.obj_stoned == true))
                                            {
                                                TakeHigher = true;
                                            }
                                        }
                                    }
                                }
                                if (TakeHigher == false)
                                {
                                    // The closed door is drawn over the open one with the same
                                    // rectangle, hiding it completely.
                                    spriteBatch.Draw(currentTheme.GameDoorClosed, new Rectangle(mapStartWidth + (l * itemWidth), mapStartHeight + (k * itemHeight), itemWidth, itemHeight), mapColor);
                                }
                                break;
                            case '{': //left door - open looking
                                spriteBatch.Draw(currentTheme.GameDoorLeft, new Rectangle(mapStartWidth + (l * itemWidth), mapStartHeight + (k * itemHeight), itemWidth, itemHeight), mapColor);
                                break;
                            case '}': //right door open looking
                                spriteBatch.Draw(currentTheme.GameDoorRight, new Rectangle(mapStartWidth + (l * itemWidth), mapStartHeight + (k * itemHeight), itemWidth, itemHeight), mapColor);
                                break;
                            // Dead doors reuse the matching wall textures, so they look like plain
                            // wall.
                            case 'd': //dead door
                                spriteBatch.Draw(currentTheme.GameWallTop, new Rectangle(mapStartWidth + (l * itemWidth), mapStartHeight + (k * itemHeight), itemWidth, itemHeight), mapColor);
                                break;
                            case '[': //dead door left
                                spriteBatch.Draw(currentTheme.GameWallLeft, new Rectangle(mapStartWidth + (l * itemWidth), mapStartHeight + (k * itemHeight), itemWidth, itemHeight), mapColor);
                                break;
                            case ']': //dead door right
                                spriteBatch.Draw(currentTheme.GameWallRight, new Rectangle(mapStartWidth + (l * itemWidth), mapStartHeight + (k * itemHeight), itemWidth, itemHeight), mapColor);
                                break;
                            // Hallway cells use a separate floor texture. The door test above also
                            // treats a hero or monster standing on 'H' differently.
                            case 'H': //hall way sprite
                                spriteBatch.Draw(currentTheme.GameFloorHall, new Rectangle(mapStartWidth + (l * itemWidth), mapStartHeight + (k * itemHeight), itemWidth, itemHeight), mapColor);
                                break;
                            case 'X': //stairs
                                // The stairs are swapped for plain floor when the first chest is
                                // alive, has chest_type 1 and sits at (l, k). These are screen
                                // counters, which match grid coordinates when the window starts at
                                // 0,0.
                                if ((mapChest[0].chest_position == new Vector2((float)l, (float)k)) && (mapChest[0].chest_alive == true) && (mapChest[0].chest_type == 1))
                                { //under Chest
                                    spriteBatch.Draw(currentTheme.GameFloorRoom, new Rectangle(mapStartWidth + (l * itemWidth), mapStartHeight + (k * itemHeight), itemWidth, itemHeight), mapColor);
                                }
                                else
                                {
                                    //stairs
                                    spriteBatch.Draw(currentTheme.GameStairs, new Rectangle(mapStartWidth + (l * itemWidth), mapStartHeight + (k * itemHeight), itemWidth, itemHeight), mapColor);
                                }
                                break;
                            // 'V' cells draw the fog texture even when revealed, so they always
                            // look unexplored.
                            case 'V': //empty, NOT FOR MAP_ALL
                                spriteBatch.Draw(Texture.GameFOW, new Rectangle(mapStartWidth + (l * itemWidth), mapStartHeight + (k * itemHeight), itemWidth, itemHeight), mapColor);
                                break;
                            // Bookcase cells draw only a wall top here. Their face is drawn while
                            // the next row down is processed.
                            case 'P': //book cases
                                spriteBatch.Draw(currentTheme.GameWallTop, new Rectangle(mapStartWidth + (l * itemWidth), mapStartHeight + (k * itemHeight), itemWidth, itemHeight), mapColor);
                                break;
                            case 'p': //empty book cases
                                spriteBatch.Draw(currentTheme.GameWallTop, new Rectangle(mapStartWidth + (l * itemWidth), mapStartHeight + (k * itemHeight), itemWidth, itemHeight), mapColor);
                                //the side view will be drawn later if necessary
                                break;
                            // The fountain is drawn over animated water so the water can show
                            // through it.
                            case 'C': //Drinking Fountain with water
                                Rectangle sourceRectangle8 = new Rectangle((l + map_Frame) % 4 * sourceBlockDimension, 0, sourceBlockDimension, sourceBlockDimension);
                                Rectangle screenRectangle8 = new Rectangle(mapStartWidth + (l * itemWidth), mapStartHeight + (k * itemHeight), itemWidth, itemHeight);
                                spriteBatch.Draw(Texture.GameWater, screenRectangle8, sourceRectangle8, mapColor);
                                spriteBatch.Draw(currentTheme.Fountain, new Rectangle(mapStartWidth + (l * itemWidth), mapStartHeight + (k * itemHeight), itemWidth, itemHeight), mapColor);

                                break;
                            // The dry fountain has no water underlay.
                            case 'c': //Drinking Fountain dry
                                spriteBatch.Draw(currentTheme.EmptyFountain, new Rectangle(mapStartWidth + (l * itemWidth), mapStartHeight + (k * itemHeight), itemWidth, itemHeight), mapColor);
                                break;
                            case 'o': //Pillars
                                spriteBatch.Draw(currentTheme.GameFloorRoom, new Rectangle(mapStartWidth + (l * itemWidth), mapStartHeight + (k * itemHeight), itemWidth, itemHeight), mapColor);
                                spriteBatch.Draw(currentTheme.Pillar, new Rectangle(mapStartWidth + (l * itemWidth), mapStartHeight + (k * itemHeight), itemWidth, itemHeight), mapColor);
                                break;
                            // 'Q' draws only the room floor, with no overlay.
                            case 'Q': //rock hall wall
                                spriteBatch.Draw(currentTheme.GameFloorRoom, new Rectangle(mapStartWidth + (l * itemWidth), mapStartHeight + (k * itemHeight), itemWidth, itemHeight), mapColor);
                                break;
                            case 'q': //rock Room Wall
                                spriteBatch.Draw(currentTheme.GameFloorRoom, new Rectangle(mapStartWidth + (l * itemWidth), mapStartHeight + (k * itemHeight), itemWidth, itemHeight), mapColor);
                                spriteBatch.Draw(Texture.GameTrapRoom, new Rectangle(mapStartWidth + (l * itemWidth), mapStartHeight + (k * itemHeight), itemWidth, itemHeight), mapColor);
                                break;
                            case '#': //hole in floor
                                spriteBatch.Draw(currentTheme.GameFloorRoom, new Rectangle(mapStartWidth + (l * itemWidth), mapStartHeight + (k * itemHeight), itemWidth, itemHeight), mapColor);
                                spriteBatch.Draw(Texture.GameHoleInFloor, new Rectangle(mapStartWidth + (l * itemWidth), mapStartHeight + (k * itemHeight), itemWidth, itemHeight), mapColor);
                                break;
                        }
                    }
                    //Draw side walls - Opposite to what it seems, side wall tiles are Down...Up...Down
                    if (i > 0)
                    {
                        // This step looks at the cell above. When that cell is revealed (1 or 2)
                        // and holds a bookcase, its face is drawn now, after the current cell's
                        // tile, so the face covers part of it. Value 2 counts here at any distance
                        // from the hero.
                        if ((FOWGrid[j, i - 1] == 1) || (FOWGrid[j, i - 1] == 2))
                        {
                            // A blind hero sees no bookcase faces.
                            if ((gameGrid[j, i - 1] == 'P') && (i > 0) && (ourHero.obj_blind == false))
                            {
                                // The face starts one row up plus a quarter cell. It covers the
                                // lower three quarters of the bookcase cell and the top quarter of
                                // the current cell. With itemHeight=40, the top is mapStartHeight
                                // + (k-1)*40 + 10.
                                spriteBatch.Draw(currentTheme.GameBookShelf, new Rectangle(mapStartWidth + (l * itemWidth), mapStartHeight + ((k - 1) * itemHeight) + (int)((itemHeight) * 0.25f), itemWidth, itemHeight), mapColor);
                            }
                            if ((gameGrid[j, i - 1] == 'p') && (i > 0) && (ourHero.obj_blind == false))
                            {
                                spriteBatch.Draw(currentTheme.GameBookShelfEmpty, new Rectangle(mapStartWidth + (l * itemWidth), mapStartHeight + ((k - 1) * itemHeight) + (int)((itemHeight) * 0.25f), itemWidth, itemHeight), mapColor);
                            }
                        }
                    }
                    // Once deathState reaches 3 and the hero's health is 0 or less, the death
                    // sprite is drawn on the hero's cell. It is raised by a quarter cell.
                    if ((deathState >= 3) && (ourHero.obj_health <= 0) && (ourHero.obj_position == new Vector2((float)j, (float)i)))
                    { //Draw Death
                        spriteBatch.Draw(Texture.death, new Rectangle(mapStartWidth + (l * itemWidth), mapStartHeight + (k * itemHeight) - (int)(itemHeight * (0.25f)), itemWidth, itemHeight), mapColor);
                    }
                    // Unseen cells (FOWGrid 0) are covered with fog. A blind hero also has every
                    // cell fogged except his own. The fog is drawn after the tile and underlay for
                    // this cell, so it hides them.
                    if ((FOWGrid[j, i] == 0) || ((ourHero.obj_blind == true) && (new Vector2((float)j, (float)i) != ourHero.obj_position)))
                    { //This is for the blindness option on put the potion into the FOWGrid
                        spriteBatch.Draw(Texture.GameFOW, new Rectangle(mapStartWidth + (l * itemWidth), mapStartHeight + (k * itemHeight), itemWidth, itemHeight), mapColor);
                    }
                    // Both distances are taken in float before being truncated to whole cells.
                    int Xdelta = Math.Abs((int)(ourHero.obj_position.X - j));
                    int Ydelta = Math.Abs((int)(ourHero.obj_position.Y - i));
                    // Cells marked 2 show only within one step of the hero, and beyond that they
                    // are fogged again. The lava or water underlay already drawn for them is
                    // hidden as well.
                    if ((FOWGrid[j, i] == 2) && ((Xdelta > 1) || (Ydelta > 1))) //For open spaces, effectively removing everything we can't get to that is already discovered
                    {
                        spriteBatch.Draw(Texture.GameFOW, new Rectangle(mapStartWidth + (l * itemWidth), mapStartHeight + (k * itemHeight), itemWidth, itemHeight), mapColor);
                    }
                    // While monsterRevealTurns is positive on the active screen, living monsters
                    // are drawn during the cell walk, after this cell's fog, so they appear above
                    // it. Every cell scans all maxItemByType entries, so the work grows with cells
                    // times monsters.
                    for (int m = 0; m < maxItemByType; m++)
                    {
                        if ((monsters[m].obj_alive == true) && (monsterRevealTurns > 0) && (monsters[m].obj_position == new Vector2((float)j, (float)i)) && (showAll == false))
                        {
                            DrawMonster(gameTime, gridStart, monsters[m]);
                        }
                    }
                    // On the full map an XMark shows the hero's cell unless the hero is confused.
                    // The comparison uses (l, k), which equal grid coordinates when the window
                    // starts at 0,0.
                    if ((showAll == true) && (ourHero.obj_confused == false) && (new Vector2((float)l, (float)k) == ourHero.obj_position))
                    {
                        spriteBatch.Draw(Texture.XMark, new Rectangle(mapStartWidth + (l * itemWidth), mapStartHeight + (k * itemHeight), itemWidth, itemHeight), mapColor);
                    }
                    l++; //Last position of j loop
                }
                k++; //Last position of i loop
            }

            // On the active screen, objects are layered after the whole grid, so no later tile can
            // cover them.
            if (showAll == false)//For Active Screen
            {
                // Each item array is read at indexes 0 to maxItemByType-1, so each needs at least
                // that many entries. A blind hero sees no items. Kinds are interleaved by index:
                // potion through chest for index 0, then index 1, so drawing order between kinds
                // holds only within one index.
                for (int item = 0; item < maxItemByType; item++)
                {
                    if ((mapPotion[item].ptn_alive == true) && (ourHero.obj_blind == false))
                    {
                        DrawPotion(gameTime, gridStart, mapPotion[item]);
                    }
                    if ((mapRing[item].rng_alive == true) && (ourHero.obj_blind == false))
                    {
                        DrawRing(gameTime, gridStart, mapRing[item]);
                    }
                    if ((mapWand[item].wnd_alive == true) && (ourHero.obj_blind == false))
                    {
                        DrawWand(gameTime, gridStart, mapWand[item]);
                    }
                    if ((mapScroll[item].scr_alive == true) && (ourHero.obj_blind == false))
                    {
                        DrawScroll(gameTime, gridStart, mapScroll[item]);
                    }
                    if ((mapWeapon[item].wpn_alive == true) && (ourHero.obj_blind == false))
                    {
                        DrawWeapon(gameTime, gridStart, mapWeapon[item]);
                    }
                    if ((mapRange[item].ran_alive == true) && (ourHero.obj_blind == false))
                    {
                        DrawRanged(gameTime, gridStart, mapRange[item]);
                    }
                    if ((mapArmour[item].arm_alive == true) && (ourHero.obj_blind == false))
                    {
                        DrawArmour(gameTime, gridStart, mapArmour[item]);
                    }
                    if ((mapChest[item].chest_alive == true) && (ourHero.obj_blind == false))
                    {
                        DrawChest(gameTime, gridStart, mapChest[item]);
                    }
                }
                // Monster types 23, 27 and 32 are drawn in a first pass, so all other monsters in
                // the second pass appear over them. Both passes run only when monsterRevealTurns
                // is 0, because during a reveal living monsters were already drawn in the cell
                // walk.
                for (int monster = 0; monster < maxItemByType; monster++)
                {
                    // Stoned monsters are drawn here as well as living ones.
                    if ((monsters[monster].obj_alive == true) || (monsters[monster].obj_stoned == true))
                    {
                        if (monsterRevealTurns == 0)
                        {
                            if ((monsters[monster].obj_type == 23) || (monsters[monster].obj_type == 27)
                                || (monsters[monster].obj_type == 32))
                            {
                                DrawMonster(gameTime, gridStart, monsters[monster]);
                            }
                        }
                    }
                }
                // This second pass picks up every remaining living or stoned monster outside the
                // three types above.
                for (int monster = 0; monster < maxItemByType; monster++)
                {
                    if ((monsters[monster].obj_alive == true) || (monsters[monster].obj_stoned == true))
                    {
                        if ((monsterRevealTurns == 0) && (monsters[monster].obj_type != 23)
                           && (monsters[monster].obj_type != 27) && (monsters[monster].obj_type != 32))
                        {
                            DrawMonster(gameTime, gridStart, monsters[monster]);
                        }
                    }
                }
                // Projectiles come last, so live ones are drawn over tiles, items and monsters.
                foreach (Projectile item in mapProjectile)
                {
                    if (item.prj_alive == true)
                    {
                        DrawProjectile(gameTime, gridStart, item);
                    }
                }
            }
        }
        #endregion
    }
}
