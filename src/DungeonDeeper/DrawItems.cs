/*
 * Renders the map's door and wall-top tiles and the floor items for the Deeper game through the
 * shared spriteBatch, so each method must run between its Begin and End calls. DrawtheDoors scans
 * a fixed 50 by 29 area of gameGrid and picks a texture and tint for each tile from its character,
 * its fog-of-war value and whether the hero or a shown monster is on that cell or the one below
 * it. The item methods share one visibility test built from FOWGrid, gameGrid and the hero's
 * position. Each draws its item relative to the hero, and while magicDetectTurns is positive most
 * of them draw a detection marker instead when the item is hidden.
 */
using System;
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
    /// This is the main type for your game
    /// </summary>
    public partial class Deeper : Microsoft.Xna.Framework.Game
    {

#region Map Utilities

        /////////////
        // DOOR
        /////////////
        private void DrawtheDoors(GameTime gameTime, Vector2 gridStart, int itemWidth, int itemHeight, int mapStartWidth, int mapStartHeight)
        {
            // A blind hero sees none of these tiles, so the whole pass is skipped and nothing is
            // drawn.
            if (ourHero.obj_blind != true)
            {
                // i and j are the screen offsets in tiles: i advances once per finished row and j
                // resets at each row and advances with col, so they always equal row and col here.
                int i = 0;
                int j;

            
                // The scan covers columns 0 to 49 and rows 0 to 28, so FOWGrid and gameGrid must
                // be at least 50 by 29 or the array indexing throws.
                for (int row = 0; row < 29; row++)
                {
                    j = 0;
                    for (int col = 0; col < 50; j++, col++)
                    {


                        //check field of view
                        if (FOWGrid[col, row] == 1 || ((FOWGrid[col, row] == 2) && (System.Math.Abs(ourHero.obj_position.X - col) <= 1)
                                && (System.Math.Abs(ourHero.obj_position.Y - row) <= 1)))
                        {
                            // A cell with FOWGrid value 1 is drawn outright; a cell with value 2
                            // is drawn only within one column and one row of the hero. For
                            // example, with the hero at (10,5) a value-2 cell at (11,4) shows but
                            // one at (12,5) does not. drawHero marks something on this cell, and
                            // drawHero2 marks something on the cell directly below, which the
                            // wall-top cases read.
                            bool drawHero = false; //this should really be passed by reference...
                            bool drawHero2 = false;

                            // Vector2 equality compares both float components exactly, so this
                            // matches only when the hero's position holds exactly col and row.
                            if (ourHero.obj_position == new Vector2(col, row))
                            {
                                drawHero = true;
                            }
                            // On the last scanned row, 28, this compares against row 29 by value
                            // only and reads no array, so it cannot go out of range.
                            if (ourHero.obj_position == new Vector2(col, row + 1))
                            {
                                drawHero2 = true;
                            }

                            //check for monster on top of wall, unseen
                            foreach (GameObjectInit monster in monsters)
                            {

                                // A monster counts as an occupant in three cases. The first is
                                // when it is on a FOW-1 cell in the hero's screen block, the hero
                                // is not on 'H', and the monster is on none of 'V', '[', ']', '{',
                                // '}' or 'H'. The second is when it is within one cell of the
                                // hero, and the third is while monsterRevealTurns is positive.
                                // Since && binds tighter than ||, the long chain forms the first
                                // case. Blocks come from (X-1)/16 and (Y-1)/9: X 1..16 is block 0,
                                // 17..32 is block 1, and X 0 also gives 0 because integer division
                                // truncates toward zero.
                                if (FOWGrid[(int)monster.obj_position.X, (int)monster.obj_position.Y] == 1
                                    && ((int)ourHero.obj_position.X - 1) / 16 == ((int)monster.obj_position.X - 1) / 16
                                    && ((int)ourHero.obj_position.Y - 1) / 9 == ((int)monster.obj_position.Y - 1) / 9
                                   && gameGrid[(int)ourHero.obj_position.X, (int)ourHero.obj_position.Y] != 'H'
                                    && gameGrid[(int)monster.obj_position.X, (int)monster.obj_position.Y] != 'V'
                                    && gameGrid[(int)monster.obj_position.X, (int)monster.obj_position.Y] != '['
                                    && gameGrid[(int)monster.obj_position.X, (int)monster.obj_position.Y] != ']'
                                    && gameGrid[(int)monster.obj_position.X, (int)monster.obj_position.Y] != '{'
                                    && gameGrid[(int)monster.obj_position.X, (int)monster.obj_position.Y] != '}'
                                    && gameGrid[(int)monster.obj_position.X, (int)monster.obj_position.Y] != 'H' || (System.Math.Abs((int)monster.obj_position.X - (int)ourHero.obj_position.X) <= 1
                                    && (System.Math.Abs((int)monster.obj_position.Y - (int)ourHero.obj_position.Y) <= 1) || monsterRevealTurns > 0))

                                {

                                    //check for monster
                                    if (monster.obj_position == new Vector2(col, row))
                                    {
                                        // Only living or stoned monsters count; a dead, unstoned
                                        // monster leaves the tile drawn as if the cell were empty.
                                        if (monster.obj_alive == true || monster.obj_stoned == true)
                                        {
                                            drawHero = true;//this should really be passed by reference...
                                        }
                                    }
                                    // This is the same test one row lower: a shown monster
                                    // standing just below this cell sets drawHero2.
                                    if (monster.obj_position == new Vector2(col, row + 1))
                                    {
                                        if (monster.obj_alive == true || monster.obj_stoned == true)
                                        {
                                            drawHero2 = true; //this should really be passed by reference...
                                        }
                                    }
                                }
                            }

                            // The tile character picks the texture, and any character not listed
                            // here draws nothing in this pass. Each position is
                            // mapStartWidth/Height plus j and i times the item size: for example j
                            // 3, itemWidth 32 and mapStartWidth 100 give x 196.
                            switch (gameGrid[col, row])
                            {
                                case 'D':
                                    spriteBatch.Draw(currentTheme.GameDoorUp, new Rectangle(mapStartWidth + (int)(j * itemWidth), mapStartHeight + (int)(i * itemHeight), (int)itemWidth, (int)itemHeight), Color.White);
                                    // When something is on the door cell, the open door is drawn
                                    // over the closed one instead of replacing it, so GameDoorUp
                                    // stays underneath.
                                    if (drawHero)
                                        spriteBatch.Draw(currentTheme.GameDoorOpen, new Rectangle(mapStartWidth + (int)(j * itemWidth), mapStartHeight + (int)(i * itemHeight), (int)itemWidth, (int)itemHeight), Color.White);
                                    break;
 
                                // Both bridge characters use the same texture and ignore
                                // occupancy.
                                case 's':
                                case 'S':
                                    spriteBatch.Draw(currentTheme.GameSideBridgeUp, new Rectangle(mapStartWidth + (int)(j * itemWidth), mapStartHeight + (int)(i * itemHeight), (int)itemWidth, (int)itemHeight), Color.White);
                                    break;

                                // Side walls always take the grey 196 tint, whatever stands near
                                // them.
                                case 'R':
                                case ']':
                                    spriteBatch.Draw(currentTheme.GameWallRightUp, new Rectangle(mapStartWidth + (int)(j * itemWidth), mapStartHeight + (int)(i * itemHeight), (int)itemWidth, (int)itemHeight), new Color(196, 196, 196, 196));
                                    break;

                                // This is the left-wall counterpart of the 'R'/']' case, with the
                                // same fixed tint.
                                case 'L':
                                case '[':
                                    spriteBatch.Draw(currentTheme.GameWallLeftUp, new Rectangle(mapStartWidth + (int)(j * itemWidth), mapStartHeight + (int)(i * itemHeight), (int)itemWidth, (int)itemHeight), new Color(196, 196, 196, 196));
                                    break;


                                // Wall-top corners switch to the partly transparent grey 196 tint
                                // when something stands on the cell below them, and stay plain
                                // white otherwise. 'U', 'I', 'u' and 'i' all follow this rule with
                                // different textures.
                                case 'U':
                                    if (drawHero2)
                                        spriteBatch.Draw(currentTheme.GameWallCornerTLUp, new Rectangle(mapStartWidth + (int)(j * itemWidth), mapStartHeight + (int)(i * itemHeight), (int)itemWidth, (int)itemHeight), new Color(196, 196, 196, 196));
                                    else
                                        spriteBatch.Draw(currentTheme.GameWallCornerTLUp, new Rectangle(mapStartWidth + (int)(j * itemWidth), mapStartHeight + (int)(i * itemHeight), (int)itemWidth, (int)itemHeight), Color.White);
                                    break;

                                case 'I':
                                    if (drawHero2)
                                        spriteBatch.Draw(currentTheme.GameWallCornerTRUp, new Rectangle(mapStartWidth + (int)(j * itemWidth), mapStartHeight + (int)(i * itemHeight), (int)itemWidth, (int)itemHeight), new Color(196, 196, 196, 196));
                                    else
                                        spriteBatch.Draw(currentTheme.GameWallCornerTRUp, new Rectangle(mapStartWidth + (int)(j * itemWidth), mapStartHeight + (int)(i * itemHeight), (int)itemWidth, (int)itemHeight), Color.White);
                                    break;

                                case 'u':
                                    if (drawHero2)
                                        spriteBatch.Draw(currentTheme.GameWallCornerInTL, new Rectangle(mapStartWidth + (int)(j * itemWidth), mapStartHeight + (int)(i * itemHeight), (int)itemWidth, (int)itemHeight), new Color(196, 196, 196, 196));
                                    else
                                        spriteBatch.Draw(currentTheme.GameWallCornerInTL, new Rectangle(mapStartWidth + (int)(j * itemWidth), mapStartHeight + (int)(i * itemHeight), (int)itemWidth, (int)itemHeight), Color.White);
                                    break;

                                case 'i':
                                    if (drawHero2)
                                        spriteBatch.Draw(currentTheme.GameWallCornerInTR, new Rectangle(mapStartWidth + (int)(j * itemWidth), mapStartHeight + (int)(i * itemHeight), (int)itemWidth, (int)itemHeight), new Color(196, 196, 196, 196));
                                    else
                                        spriteBatch.Draw(currentTheme.GameWallCornerInTR, new Rectangle(mapStartWidth + (int)(j * itemWidth), mapStartHeight + (int)(i * itemHeight), (int)itemWidth, (int)itemHeight), Color.White);
                                    break;

                                // Side door tops switch to the grey tint when something is on the
                                // door cell itself, unlike the corners, which read the cell below.
                                case '{':
                                    if (drawHero)
                                        spriteBatch.Draw(currentTheme.GameDoorLeftUp, new Rectangle(mapStartWidth + (int)(j * itemWidth), mapStartHeight + (int)(i * itemHeight), (int)itemWidth, (int)itemHeight), new Color(196, 196, 196, 196));
                                    else
                                        spriteBatch.Draw(currentTheme.GameDoorLeftUp, new Rectangle(mapStartWidth + (int)(j * itemWidth), mapStartHeight + (int)(i * itemHeight), (int)itemWidth, (int)itemHeight), Color.White);
                                    break;

                                case '}':
                                    // The right-side door top follows the same occupancy rule as
                                    // '{'.
                                    if (drawHero)
                                        spriteBatch.Draw(currentTheme.GameDoorRightUp, new Rectangle(mapStartWidth + (int)(j * itemWidth), mapStartHeight + (int)(i * itemHeight), (int)itemWidth, (int)itemHeight), new Color(196, 196, 196, 196));
                                    else
                                        spriteBatch.Draw(currentTheme.GameDoorRightUp, new Rectangle(mapStartWidth + (int)(j * itemWidth), mapStartHeight + (int)(i * itemHeight), (int)itemWidth, (int)itemHeight), Color.White);
                                    break;
                            }
                        }
                    }
                    // i counts finished rows and is the only vertical offset the draws above use.
                    i++;
                }
            }

        }

        /////////////
        // POTIONS
        /////////////

        private void DrawPotion(GameTime gameTime, Vector2 gridStart, PotionInit drawPotion)
        {
            //check field of view
            if (FOWGrid[(int)drawPotion.ptn_position.X, (int)drawPotion.ptn_position.Y] == 1
                    && ((int)ourHero.obj_position.X - 1) / 16 == ((int)drawPotion.ptn_position.X - 1) / 16
                    && ((int)ourHero.obj_position.Y - 1) / 9 == ((int)drawPotion.ptn_position.Y - 1) / 9
                    && gameGrid[(int)ourHero.obj_position.X, (int)ourHero.obj_position.Y] != 'H'
                    && gameGrid[(int)ourHero.obj_position.X, (int)ourHero.obj_position.Y] != 's'
                    && gameGrid[(int)ourHero.obj_position.X, (int)ourHero.obj_position.Y] != 'S'
                    && gameGrid[(int)ourHero.obj_position.X, (int)ourHero.obj_position.Y] != 'n'
                    && gameGrid[(int)ourHero.obj_position.X, (int)ourHero.obj_position.Y] != 'N'
                    && gameGrid[(int)drawPotion.ptn_position.X, (int)drawPotion.ptn_position.Y] != 'V'
                    && gameGrid[(int)drawPotion.ptn_position.X, (int)drawPotion.ptn_position.Y] != '{'
                    && gameGrid[(int)drawPotion.ptn_position.X, (int)drawPotion.ptn_position.Y] != '}'
                    && gameGrid[(int)drawPotion.ptn_position.X, (int)drawPotion.ptn_position.Y] != 'S'
                    && gameGrid[(int)drawPotion.ptn_position.X, (int)drawPotion.ptn_position.Y] != 's'
                    && gameGrid[(int)drawPotion.ptn_position.X, (int)drawPotion.ptn_position.Y] != 'n'
                    && gameGrid[(int)drawPotion.ptn_position.X, (int)drawPotion.ptn_position.Y] != 'N'
                    && gameGrid[(int)drawPotion.ptn_position.X, (int)drawPotion.ptn_position.Y] != 'H' || (Math.Abs((int)drawPotion.ptn_position.X - (int)ourHero.obj_position.X) <= 1
                    && (Math.Abs((int)drawPotion.ptn_position.Y - (int)ourHero.obj_position.Y) <= 1)))
            {
                // Every item method below shares this visibility rule. The item shows when its
                // cell is FOW 1, it lies in the hero's 16-by-9 block, the hero stands on none of
                // 'H', 's', 'S', 'n' or 'N', and the item on none of 'V', '{', '}', 'S', 's', 'n',
                // 'N' or 'H'. It also shows whenever it is within one cell of the hero. The hero's
                // tile is centred at 37.5% of gameWidth and about 41.7% of gameHeight: with
                // gameWidth 1280 and blockWidth 64, an item two columns right lands at x = 448 +
                // 128 = 576.
                spriteBatch.Draw(drawPotion.ptn_sprite, new Rectangle((int)(gameWidth * 0.375f - blockWidth * 0.5f) - (int)((ourHero.obj_position.X - drawPotion.ptn_position.X) * blockWidth),
                    (int)(gameHeight * 0.41666666f - blockHeight * 0.5f) - (int)((ourHero.obj_position.Y - drawPotion.ptn_position.Y) * blockHeight), blockWidth, blockHeight), drawPotion.ptn_drawColor);
            }
            else if (magicDetectTurns > 0) // if the magic wand is detection is active, show it anyway
            {
                // A hidden potion shows as the shared magicImage at the same spot only while
                // magicDetectTurns is positive; otherwise nothing is drawn. A visible potion is
                // tinted with its own ptn_drawColor, while the marker is always white.
                spriteBatch.Draw(Texture.magicImage, new Rectangle((int)(gameWidth * 0.375f - blockWidth * 0.5f) - (int)((ourHero.obj_position.X - drawPotion.ptn_position.X) * blockWidth),
                    (int)(gameHeight * 0.41666666f - blockHeight * 0.5f) - (int)((ourHero.obj_position.Y - drawPotion.ptn_position.Y) * blockHeight), blockWidth, blockHeight), Color.White);
            }

        }

        /////////////
        // SCROLLS
        /////////////
        private void DrawScroll(GameTime gameTime, Vector2 gridStart, ScrollInit drawScroll)
        {
            //check field of view
            if (FOWGrid[(int)drawScroll.scr_position.X, (int)drawScroll.scr_position.Y] == 1
                    && ((int)ourHero.obj_position.X - 1) / 16 == ((int)drawScroll.scr_position.X - 1) / 16
                    && ((int)ourHero.obj_position.Y - 1) / 9 == ((int)drawScroll.scr_position.Y - 1) / 9
                    && gameGrid[(int)ourHero.obj_position.X, (int)ourHero.obj_position.Y] != 'H'
                    && gameGrid[(int)ourHero.obj_position.X, (int)ourHero.obj_position.Y] != 's'
                    && gameGrid[(int)ourHero.obj_position.X, (int)ourHero.obj_position.Y] != 'S'
                    && gameGrid[(int)ourHero.obj_position.X, (int)ourHero.obj_position.Y] != 'n'
                    && gameGrid[(int)ourHero.obj_position.X, (int)ourHero.obj_position.Y] != 'N'
                    && gameGrid[(int)drawScroll.scr_position.X, (int)drawScroll.scr_position.Y] != 'V'
                    && gameGrid[(int)drawScroll.scr_position.X, (int)drawScroll.scr_position.Y] != '{'
                    && gameGrid[(int)drawScroll.scr_position.X, (int)drawScroll.scr_position.Y] != '}'
                    && gameGrid[(int)drawScroll.scr_position.X, (int)drawScroll.scr_position.Y] != 'S'
                    && gameGrid[(int)drawScroll.scr_position.X, (int)drawScroll.scr_position.Y] != 's'
                    && gameGrid[(int)drawScroll.scr_position.X, (int)drawScroll.scr_position.Y] != 'n'
                    && gameGrid[(int)drawScroll.scr_position.X, (int)drawScroll.scr_position.Y] != 'N'
                    && gameGrid[(int)drawScroll.scr_position.X, (int)drawScroll.scr_position.Y] != 'H' || (Math.Abs((int)drawScroll.scr_position.X - (int)ourHero.obj_position.X) <= 1
                    && (Math.Abs((int)drawScroll.scr_position.Y - (int)ourHero.obj_position.Y) <= 1)))
            {
                // This uses the same test and placement as DrawPotion, with the scroll drawn
                // untinted.
                spriteBatch.Draw(drawScroll.scr_sprite, new Rectangle((int)(gameWidth * 0.375f - blockWidth * 0.5f) - (int)((ourHero.obj_position.X - drawScroll.scr_position.X) * blockWidth),
                    (int)(gameHeight * 0.41666666f - blockHeight * 0.5f) - (int)((ourHero.obj_position.Y - drawScroll.scr_position.Y) * blockHeight), blockWidth, blockHeight), Color.White);
            }
            else if (magicDetectTurns > 0 && drawScroll.scr_name != "The Tale of Natare") // if the magic wand is detection is active, show it anyway
            {
                // A scroll whose scr_name equals this literal never gets the detection marker, so
                // it shows only when the visibility test passes; string != compares by value here.
                spriteBatch.Draw(Texture.magicImage, new Rectangle((int)(gameWidth * 0.375f - blockWidth * 0.5f) - (int)((ourHero.obj_position.X - drawScroll.scr_position.X) * blockWidth),
                    (int)(gameHeight * 0.41666666f - blockHeight * 0.5f) - (int)((ourHero.obj_position.Y - drawScroll.scr_position.Y) * blockHeight), blockWidth, blockHeight), Color.White);
            }

        }


        /////////////
        // RINGS
        /////////////
        private void DrawRing(GameTime gameTime, Vector2 gridStart, RingInit drawRing)
        {
            //check field of view
            if (FOWGrid[(int)drawRing.rng_position.X, (int)drawRing.rng_position.Y] == 1
                    && ((int)ourHero.obj_position.X - 1) / 16 == ((int)drawRing.rng_position.X - 1) / 16
                    && ((int)ourHero.obj_position.Y - 1) / 9 == ((int)drawRing.rng_position.Y - 1) / 9
                    && gameGrid[(int)ourHero.obj_position.X, (int)ourHero.obj_position.Y] != 'H'
                    && gameGrid[(int)ourHero.obj_position.X, (int)ourHero.obj_position.Y] != 's'
                    && gameGrid[(int)ourHero.obj_position.X, (int)ourHero.obj_position.Y] != 'S'
                    && gameGrid[(int)ourHero.obj_position.X, (int)ourHero.obj_position.Y] != 'n'
                    && gameGrid[(int)ourHero.obj_position.X, (int)ourHero.obj_position.Y] != 'N'
                    && gameGrid[(int)drawRing.rng_position.X, (int)drawRing.rng_position.Y] != 'V'
                    && gameGrid[(int)drawRing.rng_position.X, (int)drawRing.rng_position.Y] != '{'
                    && gameGrid[(int)drawRing.rng_position.X, (int)drawRing.rng_position.Y] != '}'
                    && gameGrid[(int)drawRing.rng_position.X, (int)drawRing.rng_position.Y] != 'S'
                    && gameGrid[(int)drawRing.rng_position.X, (int)drawRing.rng_position.Y] != 's'
                    && gameGrid[(int)drawRing.rng_position.X, (int)drawRing.rng_position.Y] != 'n'
                    && gameGrid[(int)drawRing.rng_position.X, (int)drawRing.rng_position.Y] != 'N'
                    && gameGrid[(int)drawRing.rng_position.X, (int)drawRing.rng_position.Y] != 'H' || (Math.Abs((int)drawRing.rng_position.X - (int)ourHero.obj_position.X) <= 1
                    && (Math.Abs((int)drawRing.rng_position.Y - (int)ourHero.obj_position.Y) <= 1)))
            {
                // This uses the same visibility test and hero-relative placement as DrawPotion.
                spriteBatch.Draw(drawRing.rng_sprite, new Rectangle((int)(gameWidth * 0.375f - blockWidth * 0.5f) - (int)((ourHero.obj_position.X - drawRing.rng_position.X) * blockWidth),
                    (int)(gameHeight * 0.41666666f - blockHeight * 0.5f) - (int)((ourHero.obj_position.Y - drawRing.rng_position.Y) * blockHeight), blockWidth, blockHeight), Color.White);
            }
            else if (magicDetectTurns > 0) // if the magic wand is detection is active, show it anyway
            {
                // A hidden ring shows as the white detection marker only while magicDetectTurns is
                // positive.
                spriteBatch.Draw(Texture.magicImage, new Rectangle((int)(gameWidth * 0.375f - blockWidth * 0.5f) - (int)((ourHero.obj_position.X - drawRing.rng_position.X) * blockWidth),
                    (int)(gameHeight * 0.41666666f - blockHeight * 0.5f) - (int)((ourHero.obj_position.Y - drawRing.rng_position.Y) * blockHeight), blockWidth, blockHeight), Color.White);
            }

        }

        /////////////
        // WAND
        /////////////
        private void DrawWand (GameTime gameTime, Vector2 gridStart, WandInit drawWand)
        {
            // Update our sprite animation (for the visible wand)
            drawWand.wnd_timer += (float)gameTime.ElapsedGameTime.TotalMilliseconds;

            // The timer accumulates elapsed milliseconds on the wand object itself, so each wand
            // keeps its own clock across frames. This runs before the visibility test, so hidden
            // wands keep animating too.
            if (drawWand.wnd_timer >= drawWand.wnd_interval)
            {
                // Resetting to 0 instead of subtracting the interval drops any overshoot, so a
                // frame can last a little longer than wnd_interval.
                drawWand.wnd_timer = 0;
                drawWand.wnd_currentframe += 1;
                // The frame wraps after the last one: with wnd_frameCount 4 the sequence is 0, 1,
                // 2, 3, 0.
                if (drawWand.wnd_currentframe > drawWand.wnd_frameCount - 1)
                {
                    drawWand.wnd_currentframe = 0;
                }
            }

            // CENTERED
            drawWand.wnd_DestRect = new Rectangle((int)(gameWidth * 0.375f - blockWidth * 0.5f) - (int)((ourHero.obj_position.X - drawWand.wnd_position.X) * blockWidth),
                    (int)(gameHeight * 0.41666666f - blockHeight * 0.5f) - (int)((ourHero.obj_position.Y - drawWand.wnd_position.Y) * blockHeight), blockWidth, blockHeight);

            // Frames sit side by side in one row of the sheet, each sourceBlockDimension square,
            // so frame 2 with a dimension of 32 is read from x 64, y 0.
            drawWand.wnd_SourceRect = new Rectangle(drawWand.wnd_currentframe * sourceBlockDimension, 0, sourceBlockDimension, sourceBlockDimension);

            //check field of view
            if (FOWGrid[(int)drawWand.wnd_position.X, (int)drawWand.wnd_position.Y] == 1
                    && ((int)ourHero.obj_position.X - 1) / 16 == ((int)drawWand.wnd_position.X - 1) / 16
                    && ((int)ourHero.obj_position.Y - 1) / 9 == ((int)drawWand.wnd_position.Y - 1) / 9
                    && gameGrid[(int)ourHero.obj_position.X, (int)ourHero.obj_position.Y] != 'H'
                    && gameGrid[(int)ourHero.obj_position.X, (int)ourHero.obj_position.Y] != 's'
                    && gameGrid[(int)ourHero.obj_position.X, (int)ourHero.obj_position.Y] != 'S'
                    && gameGrid[(int)ourHero.obj_position.X, (int)ourHero.obj_position.Y] != 'n'
                    && gameGrid[(int)ourHero.obj_position.X, (int)ourHero.obj_position.Y] != 'N'
                    && gameGrid[(int)drawWand.wnd_position.X, (int)drawWand.wnd_position.Y] != 'V'
                    && gameGrid[(int)drawWand.wnd_position.X, (int)drawWand.wnd_position.Y] != '{'
                    && gameGrid[(int)drawWand.wnd_position.X, (int)drawWand.wnd_position.Y] != '}'
                    && gameGrid[(int)drawWand.wnd_position.X, (int)drawWand.wnd_position.Y] != 'S'
                    && gameGrid[(int)drawWand.wnd_position.X, (int)drawWand.wnd_position.Y] != 's'
                    && gameGrid[(int)drawWand.wnd_position.X, (int)drawWand.wnd_position.Y] != 'n'
                    && gameGrid[(int)drawWand.wnd_position.X, (int)drawWand.wnd_position.Y] != 'N'
                    && gameGrid[(int)drawWand.wnd_position.X, (int)drawWand.wnd_position.Y] != 'H' || (Math.Abs((int)drawWand.wnd_position.X - (int)ourHero.obj_position.X) <= 1
                    && (Math.Abs((int)drawWand.wnd_position.Y - (int)ourHero.obj_position.Y) <= 1)))
            {
                // The visibility test is the same as in DrawPotion. The stored DestRect and
                // SourceRect are reused, so the drawn frame matches the animation state just
                // updated, and a SphereOfDominion wand gets sphereBase laid over it with the same
                // rectangles.
                spriteBatch.Draw(drawWand.wnd_sprite, drawWand.wnd_DestRect, drawWand.wnd_SourceRect, Color.White);

                // turduckin hack to replace MAGIC in my spritesheet of very imperfect wands
                if (drawWand.wnd_type == WndType.SphereOfDominion)
                    spriteBatch.Draw(Texture.sphereBase, drawWand.wnd_DestRect, drawWand.wnd_SourceRect, Color.White);
            }
            else if (magicDetectTurns > 0) // if the magic wand is detection is active, show it anyway
            {
                // The detection marker is drawn whole, with no source rectangle, unlike the
                // animated wand frame.
                spriteBatch.Draw(Texture.magicImage, new Rectangle((int)(gameWidth * 0.375f - blockWidth * 0.5f) - (int)((ourHero.obj_position.X - drawWand.wnd_position.X) * blockWidth),
                    (int)(gameHeight * 0.41666666f - blockHeight * 0.5f) - (int)((ourHero.obj_position.Y - drawWand.wnd_position.Y) * blockHeight), blockWidth, blockHeight), Color.White);
            }

        }
        #endregion


        /////////////
        // WEAPON
        /////////////
        private void DrawWeapon(GameTime gameTime, Vector2 gridStart, WeaponInit drawWeapon)
        {
            //check field of view
            if (FOWGrid[(int)drawWeapon.wpn_position.X, (int)drawWeapon.wpn_position.Y] == 1
                    && ((int)ourHero.obj_position.X - 1) / 16 == ((int)drawWeapon.wpn_position.X - 1) / 16
                    && ((int)ourHero.obj_position.Y - 1) / 9 == ((int)drawWeapon.wpn_position.Y - 1) / 9
                    && gameGrid[(int)ourHero.obj_position.X, (int)ourHero.obj_position.Y] != 'H'
                    && gameGrid[(int)ourHero.obj_position.X, (int)ourHero.obj_position.Y] != 's'
                    && gameGrid[(int)ourHero.obj_position.X, (int)ourHero.obj_position.Y] != 'S'
                    && gameGrid[(int)ourHero.obj_position.X, (int)ourHero.obj_position.Y] != 'n'
                    && gameGrid[(int)ourHero.obj_position.X, (int)ourHero.obj_position.Y] != 'N'
                    && gameGrid[(int)drawWeapon.wpn_position.X, (int)drawWeapon.wpn_position.Y] != 'V'
                    && gameGrid[(int)drawWeapon.wpn_position.X, (int)drawWeapon.wpn_position.Y] != '{'
                    && gameGrid[(int)drawWeapon.wpn_position.X, (int)drawWeapon.wpn_position.Y] != '}'
                    && gameGrid[(int)drawWeapon.wpn_position.X, (int)drawWeapon.wpn_position.Y] != 'S'
                    && gameGrid[(int)drawWeapon.wpn_position.X, (int)drawWeapon.wpn_position.Y] != 's'
                    && gameGrid[(int)drawWeapon.wpn_position.X, (int)drawWeapon.wpn_position.Y] != 'n'
                    && gameGrid[(int)drawWeapon.wpn_position.X, (int)drawWeapon.wpn_position.Y] != 'N'
                    && gameGrid[(int)drawWeapon.wpn_position.X, (int)drawWeapon.wpn_position.Y] != 'H' || (Math.Abs((int)drawWeapon.wpn_position.X - (int)ourHero.obj_position.X) <= 1
                    && (Math.Abs((int)drawWeapon.wpn_position.Y - (int)ourHero.obj_position.Y) <= 1)))
            {
                // The visibility test is the same as in DrawPotion. Above level 0 the weapon is
                // placed relative to the hero like the other items, while level 0 uses the fixed
                // grid layout below.
                if (level > 0)
                {
                    spriteBatch.Draw(drawWeapon.wpn_sprite, new Rectangle((int)(gameWidth * 0.375f - blockWidth * 0.5f) - (int)((ourHero.obj_position.X - drawWeapon.wpn_position.X) * blockWidth),
                        (int)(gameHeight * 0.41666666f - blockHeight * 0.5f) - (int)((ourHero.obj_position.Y - drawWeapon.wpn_position.Y) * blockHeight), blockWidth, blockHeight), Color.White);
                }
                else
                {
                    // The level-0 layout counts from gridStartWidth/Height and the gridStart cell,
                    // with tiles of adjustedWidth by adjustedHeight, shifted a quarter tile right
                    // and a quarter tile up. For example, X 5, gridStart.X 2, adjustedWidth 40 and
                    // gridStartWidth 0 give x = 120 + 10 = 130. Weapons have no detection branch,
                    // so a hidden weapon draws nothing.
                    spriteBatch.Draw(drawWeapon.wpn_sprite, new Rectangle((int)(gridStartWidth + ((drawWeapon.wpn_position.X - gridStart.X) * adjustedWidth) + (adjustedWidth * 0.25f)),
                          (int)(gridStartHeight + ((drawWeapon.wpn_position.Y - gridStart.Y) * adjustedHeight) - (adjustedHeight * 0.25f)), adjustedWidth, adjustedHeight), Color.White);
                }
            }

        }


        /////////////
        // RANGED WEAPON
        /////////////
        private void DrawRanged(GameTime gameTime, Vector2 gridStart, RangeInit drawRange)
        {
            //check field of view
            if (FOWGrid[(int)drawRange.ran_position.X, (int)drawRange.ran_position.Y] == 1
                    && ((int)ourHero.obj_position.X - 1) / 16 == ((int)drawRange.ran_position.X - 1) / 16
                    && ((int)ourHero.obj_position.Y - 1) / 9 == ((int)drawRange.ran_position.Y - 1) / 9
                    && gameGrid[(int)ourHero.obj_position.X, (int)ourHero.obj_position.Y] != 'H'
                    && gameGrid[(int)ourHero.obj_position.X, (int)ourHero.obj_position.Y] != 's'
                    && gameGrid[(int)ourHero.obj_position.X, (int)ourHero.obj_position.Y] != 'S'
                    && gameGrid[(int)ourHero.obj_position.X, (int)ourHero.obj_position.Y] != 'n'
                    && gameGrid[(int)ourHero.obj_position.X, (int)ourHero.obj_position.Y] != 'N'
                    && gameGrid[(int)drawRange.ran_position.X, (int)drawRange.ran_position.Y] != 'V'
                    && gameGrid[(int)drawRange.ran_position.X, (int)drawRange.ran_position.Y] != '{'
                    && gameGrid[(int)drawRange.ran_position.X, (int)drawRange.ran_position.Y] != '}'
                    && gameGrid[(int)drawRange.ran_position.X, (int)drawRange.ran_position.Y] != 'S'
                    && gameGrid[(int)drawRange.ran_position.X, (int)drawRange.ran_position.Y] != 's'
                    && gameGrid[(int)drawRange.ran_position.X, (int)drawRange.ran_position.Y] != 'n'
                    && gameGrid[(int)drawRange.ran_position.X, (int)drawRange.ran_position.Y] != 'N'
                    && gameGrid[(int)drawRange.ran_position.X, (int)drawRange.ran_position.Y] != 'H' || (Math.Abs((int)drawRange.ran_position.X - (int)ourHero.obj_position.X) <= 1
                    && (Math.Abs((int)drawRange.ran_position.Y - (int)ourHero.obj_position.Y) <= 1)))
            {
                // Ranged weapons use the same visibility test, but at every level they are placed
                // from gridStartWidth/Height and the gridStart cell with blockWidth and
                // blockHeight and no quarter-tile shift. Positions are cast to int before
                // multiplying, so offsets are whole tiles. There is no detection-marker branch
                // here either.
                spriteBatch.Draw(drawRange.ran_sprite, new Rectangle(gridStartWidth + (((int)drawRange.ran_position.X - (int)gridStart.X) * blockWidth),
                  gridStartHeight + (((int)drawRange.ran_position.Y - (int)gridStart.Y) * blockHeight), blockWidth, blockHeight), Color.White);
            }
        }
    }
}
