/*
 * Helpers for drawing map objects and for running the game's message systems, all resting on one
 * screen anchor at 37.5% of the width and 41.67% of the height, where the hero's cell is centred.
 * Armour, chests and projectiles are placed by their grid distance from the hero, and are culled
 * against the fog-of-war grid, the hero's 16x9 screen section and some blocking tile codes.
 * Finished transitions write their end tile into gameGrid and push a line to the sTicker queue,
 * which DrawJournal lists. UpdateInGameMessage and UpdateSliderMessage claim free slots that the
 * floating-text and sliding-message code then animate, and LevelUp feeds both the ticker and the
 * floating text.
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

namespace TaldaBex
{
    /// <summary>
    /// This is the main type for your game.
    /// </summary>
    public partial class Deeper : Microsoft.Xna.Framework.Game
    {
        /// <summary>
        /// Message queue with the newest entry at index 0. UpdateTicker shifts it by its own
        /// length, so it must be allocated before any message is posted. DrawJournal reads indices
        /// 0 to 8 and skips entries equal to "", so the array needs at least nine elements.
        /// </summary>
        public static string[] sTicker; // Journal and ticker messages

        /// <summary>
        /// Draws one armour sprite when the visibility test passes. Above level 0 it is placed
        /// relative to the hero. With blockWidth 80 and gameWidth 1280 the hero cell's left edge is
        /// 480-40=440, so armour two cells left of the hero lands at x=440-160=280. At level 0 or
        /// below it uses the fixed grid layout from gridStart and adjustedWidth/adjustedHeight,
        /// shifted a quarter cell right and a quarter cell up.
        /// </summary>
        private void DrawArmour(GameTime gameTime, Vector2 gridStart, ArmourInit drawArmour)
        {  // This method makes sure the armour does not bleed through the FOW or the border
            // Visible if either of two cases holds. In the first, the fog cell is 1, the hero and
            // armour share a 16-wide by 9-tall section, the hero's cell is not H, s, S, n or N,
            // and the armour's cell is not V, {, }, S, s, n, N or H. In the second, the armour is
            // within one cell of the hero on both axes, which bypasses every other check. Sections
            // come from (x-1)/16 with truncating division, so x=17 gives 1 while x=16 gives 0, and
            // column 0 gives 0 like columns 1 to 16.
            if ((FOWGrid[(int)drawArmour.arm_position.X, (int)drawArmour.arm_position.Y] == 1) &&
                ((int)ourHero.obj_position.X - 1) / 16 == ((int)drawArmour.arm_position.X - 1) / 16 &&
                ((int)ourHero.obj_position.Y - 1) / 9 == ((int)drawArmour.arm_position.Y - 1) / 9 &&
                (gameGrid[(int)ourHero.obj_position.X, (int)ourHero.obj_position.Y] != 'H' &&
                gameGrid[(int)ourHero.obj_position.X, (int)ourHero.obj_position.Y] != 's' &&
                gameGrid[(int)ourHero.obj_position.X, (int)ourHero.obj_position.Y] != 'S' &&
                gameGrid[(int)ourHero.obj_position.X, (int)ourHero.obj_position.Y] != 'n' &&
                gameGrid[(int)ourHero.obj_position.X, (int)ourHero.obj_position.Y] != 'N' &&
                gameGrid[(int)drawArmour.arm_position.X, (int)drawArmour.arm_position.Y] != 'V' &&
                gameGrid[(int)drawArmour.arm_position.X, (int)drawArmour.arm_position.Y] != '{' &&
                gameGrid[(int)drawArmour.arm_position.X, (int)drawArmour.arm_position.Y] != '}' &&
                gameGrid[(int)drawArmour.arm_position.X, (int)drawArmour.arm_position.Y] != 'S' &&
                gameGrid[(int)drawArmour.arm_position.X, (int)drawArmour.arm_position.Y] != 's' &&
                gameGrid[(int)drawArmour.arm_position.X, (int)drawArmour.arm_position.Y] != 'n' &&
                gameGrid[(int)drawArmour.arm_position.X, (int)drawArmour.arm_position.Y] != 'N' &&
                gameGrid[(int)drawArmour.arm_position.X, (int)drawArmour.arm_position.Y] != 'H') ||
                (Math.Abs((int)drawArmour.arm_position.X - (int)ourHero.obj_position.X) <= 1 &&
                Math.Abs((int)drawArmour.arm_position.Y - (int)ourHero.obj_position.Y) <= 1))
                if (Deeper.level > 0)
                    spriteBatch.Draw(drawArmour.arm_sprite,
                        new Rectangle(
                    (int)((gameWidth * .375f) - blockWidth * .5f) -
                    (int)((ourHero.obj_position.X - drawArmour.arm_position.X) * blockWidth),
                    (int)((gameHeight * .41666666f) - blockHeight * .5f) -
                    (int)((ourHero.obj_position.Y - drawArmour.arm_position.Y) * blockHeight),
                    blockWidth, blockHeight), Color.White);
                else
                    spriteBatch.Draw(drawArmour.arm_sprite,
                        new Rectangle(
                    (int)(gridStartWidth +
                    ((drawArmour.arm_position.X) - gridStart.X) * adjustedWidth +
                    (adjustedWidth * .25f)),
                    (int)(gridStartHeight +
                    ((drawArmour.arm_position.Y) - gridStart.Y) * adjustedHeight -
                    (adjustedHeight * .25f)),
                    adjustedWidth, adjustedHeight), Color.White);
        } // End of DrawArmour Method

        /// <summary>
        /// Uses the same visibility test as DrawArmour but has no level branch: chests are always
        /// placed relative to the hero, then shifted by winX and winY.
        /// </summary>
        private void DrawChest(GameTime gameTime, Vector2 gridStart, ChestInit drawChest)
        {  // This method helps sort out chest drawing situations
            // Same two-case test as for armour, with the chest's cell in place of the armour's.
            // Adjacency to the hero alone is enough to draw.
            if ((FOWGrid[(int)drawChest.chest_position.X, (int)drawChest.chest_position.Y] == 1) &&
                ((int)ourHero.obj_position.X - 1) / 16 == ((int)drawChest.chest_position.X - 1) / 16 &&
                ((int)ourHero.obj_position.Y - 1) / 9 == ((int)drawChest.chest_position.Y - 1) / 9 &&
                (gameGrid[(int)ourHero.obj_position.X, (int)ourHero.obj_position.Y] != 'H' &&
                gameGrid[(int)ourHero.obj_position.X, (int)ourHero.obj_position.Y] != 's' &&
                gameGrid[(int)ourHero.obj_position.X, (int)ourHero.obj_position.Y] != 'S' &&
                gameGrid[(int)ourHero.obj_position.X, (int)ourHero.obj_position.Y] != 'n' &&
                gameGrid[(int)ourHero.obj_position.X, (int)ourHero.obj_position.Y] != 'N' &&
                gameGrid[(int)drawChest.chest_position.X, (int)drawChest.chest_position.Y] != 'V' &&
                gameGrid[(int)drawChest.chest_position.X, (int)drawChest.chest_position.Y] != '{' &&
                gameGrid[(int)drawChest.chest_position.X, (int)drawChest.chest_position.Y] != '}' &&
                gameGrid[(int)drawChest.chest_position.X, (int)drawChest.chest_position.Y] != 'S' &&
                gameGrid[(int)drawChest.chest_position.X, (int)drawChest.chest_position.Y] != 's' &&
                gameGrid[(int)drawChest.chest_position.X, (int)drawChest.chest_position.Y] != 'n' &&
                gameGrid[(int)drawChest.chest_position.X, (int)drawChest.chest_position.Y] != 'N' &&
                gameGrid[(int)drawChest.chest_position.X, (int)drawChest.chest_position.Y] != 'H') ||
                (Math.Abs((int)drawChest.chest_position.X - (int)ourHero.obj_position.X) <= 1 &&
                Math.Abs((int)drawChest.chest_position.Y - (int)ourHero.obj_position.Y) <= 1))
                spriteBatch.Draw(drawChest.chest_sprite,
                    new Rectangle(
                    (int)((gameWidth * .375f) - blockWidth * .5f) -
                    (int)((ourHero.obj_position.X - drawChest.chest_position.X) * blockWidth) + winX,
                    (int)((gameHeight * .41666666f) - blockHeight * .5f) -
                    (int)((ourHero.obj_position.Y - drawChest.chest_position.Y) * blockHeight) + winY,
                    blockWidth, blockHeight), Color.White);
        } // End of DrawChest Method

        /// <summary>
        /// Advances and draws one tile-change animation. Timing and the grid write use location,
        /// while the on-screen position comes from Pos, drawn with itemWidth by itemHeight relative
        /// to the hero. On the call where the last frame passes, the tile's final value is written,
        /// a ticker line may be posted, and the transition's fields are cleared in that same call.
        /// </summary>
        private void DrawTran(GameTime gameTime, Transition currentTran, Vector2 location, Vector2 gridStart, Vector2 Pos, int itemWidth, int itemHeight)
        {  // This method helps draw and run the boulder and gold sequences
            currentTran.tran_timer += (float)gameTime.ElapsedGameTime.TotalMilliseconds;

            if (currentTran.tran_timer >= currentTran.tran_interval)
            {
                // The timer goes back to 0 rather than having the interval subtracted, so
                // overshoot is dropped. With a 100 ms interval and 16 ms ticks, the frame advances
                // at 112 ms and the extra 12 ms is lost.
                currentTran.tran_timer = 0;
                currentTran.tran_currentFrame++;

                // With frameCount 5, frames 0 to 4 are shown. Stepping to 5 ends the animation,
                // before the rectangles below are built.
                if (currentTran.tran_currentFrame >= currentTran.tran_frameCount)
                {
                    currentTran.tran_currentFrame = 0;
                    currentTran.tran_alive = false;
                    // The grid cell takes tran_endValue at the moment the animation dies, so the
                    // finished tile and the end of the animation appear on the same update.
                    Deeper.gameGrid[(int)location.X, (int)location.Y] = currentTran.tran_endValue;
                    // Only the two known types post a ticker line. Any other tran_type finishes
                    // silently.
                    switch (currentTran.tran_type)
                    {
                        case "Dirt2Floor":
                            UpdateTicker(gameTime, "You search through the mud but find nothing.");
                            break;

                        case "Dirt2Gold":
                            UpdateTicker(gameTime, "You search through the mud and find a bag of gold!");
                            break;
                    }
                }
            }
            // end of updating the timer and next frame

            Rectangle drawRectangle = new Rectangle(
                (int)((gameWidth * .375f) - blockWidth * .5f) -
                (int)((ourHero.obj_position.X - Pos.X) * blockWidth),
                (int)((gameHeight * .41666666f) - blockHeight * .5f) -
                (int)((ourHero.obj_position.Y - Pos.Y) * blockHeight),
                itemWidth, itemHeight);

            // Frames sit side by side in one row of square cells, each sourceBlockDimension wide,
            // indexed by tran_currentFrame.
            Rectangle sourceRectangle = new Rectangle(
               currentTran.tran_currentFrame * sourceBlockDimension, 0,
               sourceBlockDimension, sourceBlockDimension);


            // A transition that ended above fails this test on the same call, so it is not drawn
            // and falls straight into the reset branch.
            if (currentTran.tran_alive)
                switch (currentTran.tran_type)
                {
                    case "Dirt2Floor":
                        spriteBatch.Draw(Texture.Dirt2Floor,
                            drawRectangle,
                            sourceRectangle, Color.White);
                        break;
                    case "Dirt2Gold":
                        spriteBatch.Draw(Texture.Dirt2Gold,
                            drawRectangle,
                            sourceRectangle, Color.White);
                        break;
                }
            else
            {  // initialize curTran
                // Clears the transition to a blank state: empty type, V for both tile values, and
                // zero timer, interval and frame count.
                currentTran.tran_type = "";
                currentTran.tran_currentFrame = 0;
                currentTran.tran_endValue = 'V';
                currentTran.tran_startValue = 'V';
                currentTran.tran_timer = 0;
                currentTran.tran_interval = 0;
                currentTran.tran_frameCount = 0;
            }
        }



        /// <summary>
        /// Draws one projectile-style effect and does nothing while its direction is "Pending".
        /// Lightning, light, portal and banish are culled like armour and drawn over a 3x3 block
        /// area. "prize" is never culled and grows and spins at the hero anchor. Every other name
        /// uses a weaker cull and is drawn one block in size, mirrored or rotated by its direction
        /// string.
        /// </summary>
        private void DrawProjectile(GameTime gameTime, Vector2 gridStart, Projectile drawProjectile)
        {  // This method helps draw and run projectile/attack/portal/banish effects
            if (drawProjectile.prj_direction != "Pending")
            {
                if (drawProjectile.prj_name == "lightning" ||
                    drawProjectile.prj_name == "light" ||
                    drawProjectile.prj_name == "portal" ||
                    drawProjectile.prj_name == "banish")
                {
                    // Same two-case visibility test as DrawArmour, applied to the projectile's
                    // cell.
                    if ((FOWGrid[(int)drawProjectile.prj_position.X, (int)drawProjectile.prj_position.Y] == 1) &&
                    ((int)ourHero.obj_position.X - 1) / 16 == ((int)drawProjectile.prj_position.X - 1) / 16 &&
                    ((int)ourHero.obj_position.Y - 1) / 9 == ((int)drawProjectile.prj_position.Y - 1) / 9 &&
                    (gameGrid[(int)ourHero.obj_position.X, (int)ourHero.obj_position.Y] != 'H' &&
                    gameGrid[(int)ourHero.obj_position.X, (int)ourHero.obj_position.Y] != 's' &&
                    gameGrid[(int)ourHero.obj_position.X, (int)ourHero.obj_position.Y] != 'S' &&
                    gameGrid[(int)ourHero.obj_position.X, (int)ourHero.obj_position.Y] != 'n' &&
                    gameGrid[(int)ourHero.obj_position.X, (int)ourHero.obj_position.Y] != 'N' &&
                    gameGrid[(int)drawProjectile.prj_position.X, (int)drawProjectile.prj_position.Y] != 'V' &&
                    gameGrid[(int)drawProjectile.prj_position.X, (int)drawProjectile.prj_position.Y] != '{' &&
                    gameGrid[(int)drawProjectile.prj_position.X, (int)drawProjectile.prj_position.Y] != '}' &&
                    gameGrid[(int)drawProjectile.prj_position.X, (int)drawProjectile.prj_position.Y] != 'S' &&
                    gameGrid[(int)drawProjectile.prj_position.X, (int)drawProjectile.prj_position.Y] != 's' &&
                    gameGrid[(int)drawProjectile.prj_position.X, (int)drawProjectile.prj_position.Y] != 'n' &&
                    gameGrid[(int)drawProjectile.prj_position.X, (int)drawProjectile.prj_position.Y] != 'N' &&
                    gameGrid[(int)drawProjectile.prj_position.X, (int)drawProjectile.prj_position.Y] != 'H') ||
                    (Math.Abs((int)drawProjectile.prj_position.X - (int)ourHero.obj_position.X) <= 1 &&
                    Math.Abs((int)drawProjectile.prj_position.Y - (int)ourHero.obj_position.Y) <= 1))
                    {
                        // These sheets use 240x240 frames laid out in one row, selected by
                        // prj_currentframe.
                        Rectangle sourceRectangle = new Rectangle(
                               drawProjectile.prj_currentframe * 240, 0,
                               240, 240);

                        // The top-left is the anchor minus 1.5 blocks, so the 3x3 area is centred
                        // on the projectile's cell. With gameWidth 1280 and blockWidth 80, an
                        // effect on the hero's cell spans x 360 to 600, centred on 480.
                        spriteBatch.Draw(drawProjectile.prj_sprite,
                        new Rectangle(
                        ((int)(gameWidth * .375f) - (int)((ourHero.obj_position.X - drawProjectile.prj_position.X) * blockWidth) - (int)((1.5f) * blockWidth)),
                        ((int)(gameHeight * .41666666f - (int)((blockHeight) * 1.5f)) - (int)((ourHero.obj_position.Y - drawProjectile.prj_position.Y) * blockHeight)),
                        blockWidth * 3, blockHeight * 3), sourceRectangle, Color.White);

                    }
                }
                else
                {
                    // The prize is drawn before and without any fog or section check.
                    if (drawProjectile.prj_name == "prize")
                    {
                        // Only the top-left 80x80 region of the sprite is used, whatever the
                        // frame.
                        Rectangle sourceRectangle = new Rectangle(0, 0, 80, 80);
                        // prj_currentframe / blockWidth is integer division, so the box grows 2
                        // pixels per blockWidth frames. With blockWidth 80 and frame 160 the
                        // growth term is 2, giving width 84, and x is the anchor minus 2.
                        Rectangle drawRectangle = new Rectangle((int)((gameWidth * .375f) - drawProjectile.prj_currentframe / blockWidth), (int)((gameHeight * .41666666f) - drawProjectile.prj_currentframe / blockHeight), blockWidth + 2 * drawProjectile.prj_currentframe / blockWidth, blockHeight + 2 * drawProjectile.prj_currentframe / blockHeight);

                        // Rotation is 0.05 radians per frame about the origin (blockWidth/2,
                        // blockHeight/2), so the spin speeds up with neither limit nor wrap.
                        spriteBatch.Draw(drawProjectile.prj_sprite, drawRectangle, sourceRectangle, Color.White, (0.05f * drawProjectile.prj_currentframe), new
                            Vector2(blockWidth / 2, blockHeight / 2), SpriteEffects.None, 0);
                    }
                    else
                    {

                        // Origin for the Up and Down rotations: x 0 and half of 40 on y.
                        Vector2 lightningCenter = new Vector2(0f, (40 / 2));

                        // Looser than the armour test: only the hero's cell is checked, and only
                        // against H. Because && binds tighter than ||, this reads as (fog, same
                        // section, hero not on H) or (within one cell of the hero).
                        if ((FOWGrid[(int)drawProjectile.prj_position.X, (int)drawProjectile.prj_position.Y] == 1) &&
                         ((int)ourHero.obj_position.X - 1) / 16 == ((int)drawProjectile.prj_position.X - 1) / 16 &&
                         ((int)ourHero.obj_position.Y - 1) / 9 == ((int)drawProjectile.prj_position.Y - 1) / 9 &&
                         gameGrid[(int)ourHero.obj_position.X, (int)ourHero.obj_position.Y] != 'H' ||
                         (Math.Abs((int)drawProjectile.prj_position.X - (int)ourHero.obj_position.X) <= 1 &&
                         Math.Abs((int)drawProjectile.prj_position.Y - (int)ourHero.obj_position.Y) <= 1))
                        {
                            // One frame per sourceBlockDimension-wide column, indexed by
                            // prj_currentframe.
                            Rectangle sourceRectangle = new Rectangle(
                               drawProjectile.prj_currentframe * sourceBlockDimension, 0,
                                sourceBlockDimension, sourceBlockDimension);

                            // Right mirrors the sheet horizontally, while Left below draws it as
                            // stored. Both share the plain one-block placement.
                            if (drawProjectile.prj_direction == "Right")
                            {
                                spriteBatch.Draw(drawProjectile.prj_sprite,
                                new Rectangle(
                                (int)((gameWidth * .375f) - blockWidth * .5f) -
                                (int)((ourHero.obj_position.X - drawProjectile.prj_position.X) * blockWidth),
                                (int)((gameHeight * .41666666f) - blockHeight * .5f) -
                                (int)((ourHero.obj_position.Y - drawProjectile.prj_position.Y) * blockHeight),
                                blockWidth, blockHeight), sourceRectangle, Color.White,
                                0, new Vector2(0, 0), SpriteEffects.FlipHorizontally, 0);
                            }
                            else if (drawProjectile.prj_direction == "Left")
                            {
                                spriteBatch.Draw(drawProjectile.prj_sprite,
                                new Rectangle(
                                (int)((gameWidth * .375f) - blockWidth * .5f) -
                                (int)((ourHero.obj_position.X - drawProjectile.prj_position.X) * blockWidth),
                                (int)((gameHeight * .41666666f) - blockHeight * .5f) -
                                (int)((ourHero.obj_position.Y - drawProjectile.prj_position.Y) * blockHeight),
                                blockWidth, blockHeight), sourceRectangle, Color.White,
                                0, new Vector2(0, 0), SpriteEffects.None, 0);
                            }
                            else if (drawProjectile.prj_direction == "Up")
                            {
                                // Up rotates +90 degrees about lightningCenter. Its x starts half
                                // a block right of the anchor instead of half a block left, to
                                // make up for the rotation.
                                spriteBatch.Draw(drawProjectile.prj_sprite,
                                new Rectangle(
                                (int)((gameWidth * .375f) + (blockWidth / 2) -
                                (ourHero.obj_position.X - drawProjectile.prj_position.X) * blockWidth),
                                (int)((gameHeight * .41666666f) - blockHeight * .5f) -
                                (int)((ourHero.obj_position.Y - drawProjectile.prj_position.Y) * blockHeight),
                                blockWidth, blockHeight), sourceRectangle, Color.White,
                                ((float)MathHelper.PiOver2), lightningCenter, SpriteEffects.None, 0);
                            }
                            else if (drawProjectile.prj_direction == "Down")
                            {
                                // Down rotates -90 degrees. The x terms cancel to the anchor minus
                                // the grid offset, and y is pushed one block lower than the plain
                                // case.
                                spriteBatch.Draw(drawProjectile.prj_sprite,
                                new Rectangle(
                                (int)((gameWidth * .375f) - blockWidth -
                                (ourHero.obj_position.X - drawProjectile.prj_position.X) * blockWidth) + blockWidth,
                                (int)((gameHeight * .41666666f) - blockHeight * .5f) -
                                (int)((ourHero.obj_position.Y - drawProjectile.prj_position.Y) * blockHeight) + blockHeight,
                                blockWidth, blockHeight), sourceRectangle, Color.White,
                                (float)(-(MathHelper.PiOver2)), lightningCenter, SpriteEffects.None, 0);
                            }


                            else
                                spriteBatch.Draw(drawProjectile.prj_sprite,
                                new Rectangle(
                                (int)((gameWidth * .375f) - blockWidth * .5f) -
                                (int)((ourHero.obj_position.X - drawProjectile.prj_position.X) * blockWidth),
                                (int)((gameHeight * .41666666f) - blockHeight * .5f) -
                                (int)((ourHero.obj_position.Y - drawProjectile.prj_position.Y) * blockHeight),
                                blockWidth, blockHeight), sourceRectangle, Color.White,
                                0, new Vector2(0, 0), SpriteEffects.None, 0);

                        }
                    }
                }
            }
        } // End of Projectile Method

        /// <summary>
        /// Plays a three-frame looping arrow over the hero and starts the "Select a Direction" help
        /// text. directTimer cycles through 1500 ms in three 500 ms phases, and each phase picks a
        /// 120-pixel-wide cell of directRequest. The arrow box is three blocks square and
        /// horizontally centred on the hero's cell.
        /// </summary>
        private void DrawDirectionRequest(GameTime gameTime, int xHero, int yHero)
        {  // This Method decides where to place the direction prompt
            directTimer += (float)gameTime.ElapsedGameTime.TotalMilliseconds;
            // Resetting to 0 drops any overshoot, so a cycle can run slightly longer than 1500 ms
            // of real time.
            if (directTimer >= 1500)
            {
                directTimer = 0;
            }

            Rectangle dirRectangle = new Rectangle(
                  (int)((gameWidth * .375f) - blockWidth * 1.5f),
                  (int)((gameHeight * .41666666f) - blockHeight * .5 - blockHeight * 1.25),
                  blockWidth * 3, blockHeight * 3);

            // Phases: under 500 ms uses source x 0, 500 to 999 uses 120, and 1000 or more uses
            // 240.
            if (directTimer < 500)
            {
                Rectangle sourceArrow = new Rectangle(0, 0, 120, 120);
                spriteBatch.Draw(Texture.directRequest, dirRectangle, sourceArrow, Color.White);
            }
            else
                if ((directTimer < 1000) && (directTimer >= 500))
                {
                    Rectangle sourceArrow = new Rectangle(120, 0, 120, 120);
                    spriteBatch.Draw(Texture.directRequest, dirRectangle, sourceArrow, Color.White);
                }
                else
                {
                    Rectangle sourceArrow = new Rectangle(240, 0, 120, 120);
                    spriteBatch.Draw(Texture.directRequest, dirRectangle, sourceArrow, Color.White);
                }

            // Runs on every call, so the help message is restarted for as long as the prompt is
            // drawn, with training mode passed through from the options.
            HUD.OnScreenHelp.StartHelpMessage("Select a", "Direction", '!', Deeper.option.opt_trainingMode, false);
        }// End of Direction Request Method

        /// <summary>
        /// Pushes a line onto the front of sTicker, and the string "none" means no message. Every
        /// older entry moves one slot back and the last one falls off. With length 10, entries 0 to
        /// 8 move to 1 to 9 and the old entry 9 is lost.
        /// </summary>
        public static void UpdateTicker(GameTime gameTime, string curTicker)
        {  // This method updates the ticker messages
            if (curTicker != "none")
            {
                // Copying from the end backwards keeps each value from being overwritten before it
                // moves. With a one-element array the loop does not run and the entry is just
                // replaced.
                for (int i = sTicker.Length - 1; i > 0; i--)
                    sTicker[i] = sTicker[i - 1];

                sTicker[0] = curTicker;
                curTicker = "none";
            }
        }// end of scrolling the ticker messages

        /// <summary>
        /// Claims the first slot in gameMessage whose txt_alive is false and fills it in. If every
        /// slot is alive the message is dropped. The start point is offset by +1 on both axes.
        /// txt_interval is not set here, so the slot keeps whatever interval it already held, and
        /// DrawInGameMessage later uses that value.
        /// </summary>
        public static void UpdateInGameMessage(GameTime gameTime, string message, Vector2 startPoint, Color mesColor, float resize)
        {  // This method initializes text messages originating from the Back Pack and those floating in-game.
            // Set once a slot is filled, so the loop finishes its pass but fills no further slots.
            bool isInactive = false;
            foreach (InGameText gameMessage in Deeper.gameMessage)
            {
                if ((!isInactive) && (gameMessage.txt_alive == false))
                {   // Initialize Float text
                    gameMessage.txt_alive = true;
                    gameMessage.txt_message = message;
                    gameMessage.txt_color = mesColor;
                    gameMessage.txt_sourceVector = new Vector2(startPoint.X + 1, startPoint.Y + 1);
                    gameMessage.txt_climb = 0;
                    gameMessage.txt_timer = 0;
                    gameMessage.txt_resize = resize;
                    gameMessage.txt_step = 0;
                    gameMessage.txt_bounce = 0;
                    isInactive = true;
                }
            }// End of updating the Back Pack message
        }

        /// <summary>
        /// Picks one of ten sliding-message slots and resets it to start off-screen on the left. A
        /// music-note message always takes slot 9. Otherwise the scan goes downward from slot 9 and
        /// stops at the first live slot, and insert ends on the lowest dead slot in that unbroken
        /// run. With slots 0 to 3 alive, it gives 4.
        /// </summary>
        public static void UpdateSliderMessage(GameTime gameTime, string message1, string message2, string message3, Color mesColor, float resize, bool musicNote)
        {
            int insert = 10;
            bool isSliding = false;

            if (musicNote)
                insert = 9;
            else
                for (int i = 0; i < 10; i++)
                    if ((!slideMessage[9 - i].slr_alive) && (!isSliding))
                        insert = 9 - i;
                    else
                        isSliding = true;


            // A value of 10 means slot 9 was already alive, so the scan found nothing. The message
            // then overwrites slot 0. If all ten slots are dead the scan also ends at 0.
            if (insert == 10)
                insert = 0;

            slideMessage[insert].slr_alive = true;
            slideMessage[insert].slr_message1 = message1;
            slideMessage[insert].slr_message2 = message2;
            slideMessage[insert].slr_message3 = message3;
            slideMessage[insert].slr_color = mesColor;
            slideMessage[insert].slr_timer = 0;
            slideMessage[insert].slr_interval = 0.1f;
            slideMessage[insert].slr_step = 0;
            slideMessage[insert].slr_static = false;
            slideMessage[insert].slr_growing = true;
            slideMessage[insert].slr_resize = resize;
            slideMessage[insert].slr_music = musicNote;

            // Both columns start at x = -23.4375% of the width. Rows are three blocks apart, with
            // slots 0 to 4 starting two blocks down and slots 5 to 9 restarting one block lower.
            // With blockHeight 40, slot 2 lands at y 80+240=320 and slot 7 at 120+240=360.
            if (insert < 5)
                slideMessage[insert].slr_Vector =
                    new Vector2(-(float)(gameWidth * 0.234375), (2 * blockHeight) + (blockHeight * 3) * (float)insert);
            else
                slideMessage[insert].slr_Vector =
                    new Vector2(-(float)(gameWidth * 0.234375), (3 * blockHeight) + (blockHeight * 3) * (float)(insert - 5));
        }// End of initializing Sliding messages 

        /// <summary>
        /// Raises heroLevel, plays the level-up sound and posts the level line. It then moves the
        /// XP thresholds and grants 4 to 10 extra hit points to both current and maximum health,
        /// shown as floating "Level Up!" text at the hero. The hit-point line is pushed last, so it
        /// ends up at sTicker index 0, above the level line.
        /// </summary>
        public static void LevelUp(GameTime gameTime)
        {  // This method handles updating hero assets when reaching a new level.
            int tempXP = 0, tempHP = 0;
            heroLevel++;
            // Calculate next needed XP
            ticker = ("You have reached level " + heroLevel.ToString() + ".");
            Sound.levelUp.Play(option.opt_soundVolume, 0, 0);
            UpdateTicker(gameTime, (ticker));
            // Each new threshold is the sum of the previous two. With last 100 and next 200, next
            // becomes 300 and last becomes 200.
            tempXP = lastLevelUp + nextLevelUp;
            lastLevelUp = nextLevelUp;
            nextLevelUp = tempXP;

            // Calculate experience reward Hit Points
            tempHP = (Deeper.random.Next(0, 7)) + 4;
            // Random.Next(0, 7) returns 0 to 6, so tempHP runs from 4 to 10. The same amount is
            // added to both health values, so the gap between them is kept.
            ourHero.obj_health = ourHero.obj_health + tempHP;
            maxHitPoints = maxHitPoints + tempHP;
            UpdateInGameMessage(gameTime, "Level Up!", ourHero.obj_position, (Color.Ivory), 0.75f);
            ticker = ("You have gained " + tempHP.ToString() + " Hit Points.");
            UpdateTicker(gameTime, (ticker));
        }// End of HeroLevelUp

        /// <summary>
        /// Draws the journal overlay: the scroll, a title scaled by gameHeight/720, then the first
        /// nine ticker lines, newest first, each with a bullet, and finally the continue prompt.
        /// Font and layout are all fractions of the screen size, so the page scales with
        /// resolution.
        /// </summary>
        private void DrawJournal()
        {
            SpriteFont spriteFont = Content.Load<SpriteFont>(@"Font//scrollFont");

            spriteBatch.Draw(Texture.storyScroll,
                new Rectangle((int)(gameWidth * 0.11734375), (int)(gameHeight * 0.099444),
                (int)(gameWidth * 0.71484375), (int)(gameHeight * 0.763889)), Color.White);

            spriteBatch.DrawString(spriteFont, "Hero's Journal",
                        new Vector2((int)(gameWidth * 0.415), (int)(gameHeight * 0.1305)), Color.Black, 0,
                        new Vector2(0, 0), (float)(gameHeight / 720.0), SpriteEffects.None, 0);

            // Row y as a fraction of the height. It starts at 0.21 and grows by 0.05 only for
            // entries actually drawn, so empty entries leave no gap. At height 720 the first two
            // rows sit at y 151 and 187.
            float step = .21f;
            for (int i = 0; i < 9; i++)
            {
                if (Deeper.sTicker[i] != "")
                {
                    spriteBatch.Draw(Texture.bulletPoint,
                        new Rectangle((int)(gameWidth * 0.19),
                         (int)(gameHeight * step), (int)(gameWidth * 0.03125), (int)(gameHeight * 0.055556)), Color.White);

                    spriteBatch.DrawString(spriteFont, Deeper.sTicker[i],
                        new Vector2((int)(gameWidth * 0.22), (int)(gameHeight * step)), Color.Black, 0,
                        new Vector2(0, 0), (float)(gameHeight / 720.0), SpriteEffects.None, 0);
                    step += 0.05f;
                }
            }

            spriteBatch.Draw(Texture.continuePrompt,
                new Rectangle((int)(gameWidth * 0.34390625), (int)(gameHeight * 0.6897222),
                (int)(gameWidth * 0.29296875), (int)(gameHeight * 0.104166667)), Color.White);
        }

        /// <summary>
        /// Animates one floating text in slot i. A sine wave sways it sideways and a climb counter
        /// lifts it one pixel each time txt_timer passes txt_interval. Each pass draws a black
        /// shadow and then the coloured text. The slot is freed once climb reaches 20, which makes
        /// it available to UpdateInGameMessage again.
        /// </summary>
        private void DrawInGameMessage(GameTime gameTime, Vector2 gridStart, InGameText gameMessage, int i)
        {  // This method displays and tracks floating text messages with a sinusoidal hop
            float lambda;
            SpriteFont inGameSpriteFont = Content.Load<SpriteFont>(@"Font\inGameFont");
            // Phase is three times game seconds minus 1.5 per slot index, so stacked messages sway
            // out of step. The amplitude is 0.28*25 = 7 pixels either way.
            double seconds = (gameTime.TotalGameTime.TotalSeconds * 3) + ((i * 2) * -.75);
            lambda = (float)Math.Sin(seconds) * .28f;
            gameMessage.txt_bounce = lambda * 25;

            gameMessage.txt_timer += (float)gameTime.ElapsedGameTime.TotalMilliseconds;

            // The test is strictly greater, so a tick landing exactly on the interval does not
            // step.
            if (gameMessage.txt_timer > gameMessage.txt_interval)
            {
                gameMessage.txt_climb++;
                gameMessage.txt_step++;
                gameMessage.txt_timer = 0;
            }

            // Above level 0 the text sits 1.5 blocks up-left of the anchor plus one more block up,
            // offset by its grid distance from the hero. Scale is txt_resize*blockHeight/40. The
            // shadow is drawn 1 pixel right of and below the text.
            if (Deeper.level > 0)
            {
                spriteBatch.DrawString(inGameSpriteFont, gameMessage.txt_message,
                    new Vector2(((int)(gameWidth * .375f - blockWidth * 1.5f)) -
                    (ourHero.obj_position.X - gameMessage.txt_sourceVector.X) * blockWidth + 4 + i + (gameMessage.txt_bounce) + 1,
                    (gameHeight * .41666666f) - blockHeight * 1.5f -
                    (ourHero.obj_position.Y - gameMessage.txt_sourceVector.Y) * blockHeight - gameMessage.txt_climb - blockHeight + 1),
                    Color.Black, 0, new Vector2(0, 0),
                    (float)(gameMessage.txt_resize * (blockHeight / 40.0)), SpriteEffects.None, 0);

                spriteBatch.DrawString(inGameSpriteFont, gameMessage.txt_message,
                    new Vector2(((int)(gameWidth * .375f - blockWidth * 1.5f)) -
                    (ourHero.obj_position.X - gameMessage.txt_sourceVector.X) * blockWidth + 4 + i + (gameMessage.txt_bounce),
                    (gameHeight * .41666666f) - blockHeight * 1.5f -
                    (ourHero.obj_position.Y - gameMessage.txt_sourceVector.Y) * blockHeight - gameMessage.txt_climb - blockHeight),
                    gameMessage.txt_color, 0, new Vector2(0, 0),
                    (float)(gameMessage.txt_resize * (blockHeight / 40.0)), SpriteEffects.None, 0);
            }
            else
            {
                // At level 0 or below the grid layout from gridStart is used, with scale
                // gameHeight/720*txt_resize. Here the shadow sits 1 pixel left of and above the
                // coloured text.
                spriteBatch.DrawString(inGameSpriteFont, gameMessage.txt_message,
                    new Vector2(((gameMessage.txt_sourceVector.X - gridStart.X) * adjustedWidth) + 4 + i +
                    (gameMessage.txt_bounce),
                    ((gameMessage.txt_sourceVector.Y - gridStart.Y) * adjustedHeight) - gameMessage.txt_climb -
                    (adjustedHeight / 2)), Color.Black, 0, new Vector2(0, 0), (float)(gameHeight / 720.0 *
                    gameMessage.txt_resize), SpriteEffects.None, 0);

                spriteBatch.DrawString(inGameSpriteFont, gameMessage.txt_message,
                    new Vector2(((gameMessage.txt_sourceVector.X - gridStart.X) * adjustedWidth) + 5 + i +
                    (gameMessage.txt_bounce),
                    ((gameMessage.txt_sourceVector.Y - gridStart.Y) * adjustedHeight) - gameMessage.txt_climb -
                    ((adjustedHeight / 2) - 1)), gameMessage.txt_color, 0,
                    new Vector2(0, 0), (float)(gameHeight / 720.0 *
                    gameMessage.txt_resize), SpriteEffects.None, 0);
            }


            // After 20 climb steps the slot is cleared: not alive, zero bounce and size, white
            // colour and "None" as the text.
            if (gameMessage.txt_climb >= 20)
            {
                gameMessage.txt_climb = 0;
                gameMessage.txt_alive = false;
                gameMessage.txt_bounce = 0;
                gameMessage.txt_resize = 0;
                gameMessage.txt_color = Color.White;
                gameMessage.txt_message = "None";
                gameMessage.txt_step = 0;
            }// End of Message Clean-up

        }// end of Drawing Ingame messages
    }
}
