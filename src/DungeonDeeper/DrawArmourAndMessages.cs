/*
 * Draws the world objects (armour, chests, tile transitions and projectiles), the direction
 * prompt, the journal and floating text for the game, and keeps the message queues those draws
 * read. Most world objects share one visibility test against FOWGrid and gameGrid, and one
 * hero-centred placement in which the hero's tile has its left edge at gameWidth * 0.375 -
 * blockWidth / 2 and every other tile is offset from it by whole blocks. UpdateTicker,
 * UpdateInGameMessage and UpdateSliderMessage only fill the sTicker, gameMessage and slideMessage
 * arrays. DrawJournal and DrawInGameMessage later read and age those entries each frame, and
 * LevelUp feeds both the ticker and the floating text.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using Microsoft.Xna.Framework.Storage;
using DungeonDeeper.HUD;

namespace DungeonDeeper
{
    /// <summary>
    /// This is the main type for your game
    /// </summary>
    public partial class Deeper : Microsoft.Xna.Framework.Game
    {
        #region Draw - Logic
        /// <summary>
        /// Draws one armour item only when it passes the shared visibility test, and places it one
        /// of two ways depending on whether the current level is above zero.
        /// </summary>
        private void DrawArmour(GameTime gameTime, Vector2 gridStart, ArmourInit drawArmour)
        {
            // The item shows when either of two cases holds. In the first, its FOWGrid cell is 1,
            // it shares the hero's screen chunk, the hero's own cell is not 'H', 's', 'S', 'n' or
            // 'N', and the item's cell is none of 'V', '{', '}', 'S', 's', 'n', 'N' or 'H'. A
            // chunk is 16 columns by 9 rows counted from coordinate 1, so X 1–16 map to 0 and X 17
            // maps to 1. In the second case the item is within one tile of the hero in both axes,
            // diagonals included, and the other checks are skipped.
            if((FOWGrid[(int)drawArmour.arm_position.X, (int)drawArmour.arm_position.Y] == 1 && ((int)ourHero.obj_position.X - 1) / 16 == ((int)drawArmour.arm_position.X - 1) / 16 && ((int)ourHero.obj_position.Y - 1) / 9 == ((int)drawArmour.arm_position.Y - 1) / 9 && gameGrid[(int)ourHero.obj_position.X, (int)ourHero.obj_position.Y] != 'H' && gameGrid[(int)ourHero.obj_position.X, (int)ourHero.obj_position.Y] != 's' && gameGrid[(int)ourHero.obj_position.X, (int)ourHero.obj_position.Y] != 'S' && gameGrid[(int)ourHero.obj_position.X, (int)ourHero.obj_position.Y] != 'n' && gameGrid[(int)ourHero.obj_position.X, (int)ourHero.obj_position.Y] != 'N' && gameGrid[(int)drawArmour.arm_position.X, (int)drawArmour.arm_position.Y] != 'V' && gameGrid[(int)drawArmour.arm_position.X, (int)drawArmour.arm_position.Y] != '{' && gameGrid[(int)drawArmour.arm_position.X, (int)drawArmour.arm_position.Y] != '}' && gameGrid[(int)drawArmour.arm_position.X, (int)drawArmour.arm_position.Y] != 'S' && gameGrid[(int)drawArmour.arm_position.X, (int)drawArmour.arm_position.Y] != 's' && gameGrid[(int)drawArmour.arm_position.X, (int)drawArmour.arm_position.Y] != 'n' && gameGrid[(int)drawArmour.arm_position.X, (int)drawArmour.arm_position.Y] != 'N' && gameGrid[(int)drawArmour.arm_position.X, (int)drawArmour.arm_position.Y] != 'H') || (Math.Abs((int)drawArmour.arm_position.X - (int)ourHero.obj_position.X) <= 1 && Math.Abs((int)drawArmour.arm_position.Y - (int)ourHero.obj_position.Y) <= 1))
            {
                // Above level zero the view follows the hero. At level zero a fixed grid drawn
                // from gridStart is used instead.
                if (level > 0)
                {
                    // Worked example with gameWidth 1280, gameHeight 720 and 40-pixel blocks. The
                    // hero's tile sits at (460, 280), and an item two tiles right of the hero has
                    // hero.X - item.X = -2, so it lands at x = 460 + 80 = 540.
                    spriteBatch.Draw(drawArmour.arm_sprite,
                        new Rectangle((int)(gameWidth * 0.375f - blockWidth * 0.5f) - (int)((ourHero.obj_position.X - drawArmour.arm_position.X) * blockWidth),
                                      (int)(gameHeight * 0.41666666f - blockHeight * 0.5f) - (int)((ourHero.obj_position.Y - drawArmour.arm_position.Y) * blockHeight), blockWidth, blockHeight), Color.White);
                }
                else
                {
                    // The fixed-grid placement counts tiles from gridStart in
                    // adjustedWidth/adjustedHeight steps, then nudges the sprite a quarter tile
                    // right and a quarter tile up.
                    spriteBatch.Draw(drawArmour.arm_sprite,
                        new Rectangle((int)(gridStartWidth + (drawArmour.arm_position.X - gridStart.X) * adjustedWidth + adjustedWidth * 0.25f),
                                       (int)(gridStartHeight + (drawArmour.arm_position.Y - gridStart.Y) * adjustedHeight - adjustedHeight * 0.25f), adjustedWidth, adjustedHeight), Color.White);
                }
            }
        }

        /// <summary>
        /// Draws a chest with the same visibility test as armour. It always uses the hero-centred
        /// placement, whatever the level.
        /// </summary>
        private void DrawChest(GameTime gameTime, Vector2 gridStart, ChestInit drawChest)
        {
            // Same rule as for armour: the item is in fog-cleared cells of the hero's 16-by-9
            // chunk with the listed cell values excluded, or it is adjacent to the hero.
            if((FOWGrid[(int)drawChest.chest_position.X, (int)drawChest.chest_position.Y] == 1 && ((int)ourHero.obj_position.X - 1) / 16 == ((int)drawChest.chest_position.X - 1) / 16 && ((int)ourHero.obj_position.Y - 1) / 9 == ((int)drawChest.chest_position.Y - 1) / 9 && gameGrid[(int)ourHero.obj_position.X, (int)ourHero.obj_position.Y] != 'H' && gameGrid[(int)ourHero.obj_position.X, (int)ourHero.obj_position.Y] != 's' && gameGrid[(int)ourHero.obj_position.X, (int)ourHero.obj_position.Y] != 'S' && gameGrid[(int)ourHero.obj_position.X, (int)ourHero.obj_position.Y] != 'n' && gameGrid[(int)ourHero.obj_position.X, (int)ourHero.obj_position.Y] != 'N' && gameGrid[(int)drawChest.chest_position.X, (int)drawChest.chest_position.Y] != 'V' && gameGrid[(int)drawChest.chest_position.X, (int)drawChest.chest_position.Y] != '{' && gameGrid[(int)drawChest.chest_position.X, (int)drawChest.chest_position.Y] != '}' && gameGrid[(int)drawChest.chest_position.X, (int)drawChest.chest_position.Y] != 'S' && gameGrid[(int)drawChest.chest_position.X, (int)drawChest.chest_position.Y] != 's' && gameGrid[(int)drawChest.chest_position.X, (int)drawChest.chest_position.Y] != 'n' && gameGrid[(int)drawChest.chest_position.X, (int)drawChest.chest_position.Y] != 'N' && gameGrid[(int)drawChest.chest_position.X, (int)drawChest.chest_position.Y] != 'H') || (Math.Abs((int)drawChest.chest_position.X - (int)ourHero.obj_position.X) <= 1 && Math.Abs((int)drawChest.chest_position.Y - (int)ourHero.obj_position.Y) <= 1))
            {
                spriteBatch.Draw(drawChest.chest_sprite,
                        new Rectangle((int)(gameWidth * 0.375f - blockWidth * 0.5f) - (int)((ourHero.obj_position.X - drawChest.chest_position.X) * blockWidth),
                                      (int)(gameHeight * 0.41666666f - blockHeight * 0.5f) - (int)((ourHero.obj_position.Y - drawChest.chest_position.Y) * blockHeight), blockWidth, blockHeight), Color.White);
            }        
        }

        /// <summary>
        /// Advances a tile-transition animation by the frame time and draws its current frame at
        /// Pos. When the last frame has passed, it writes the end value into gameGrid at location,
        /// which may differ from Pos.
        /// </summary>
        private void DrawTran(GameTime gameTime, Transition currentTran, Vector2 location, Vector2 gridStart, Vector2 Pos, int itemWidth, int itemHeight)
        {
            // The timer counts milliseconds, so tran_interval is the time each frame stays on
            // screen.
            currentTran.tran_timer += (float)gameTime.ElapsedGameTime.TotalMilliseconds;

            // At most one frame is advanced per call, however much time has built up past the
            // interval.
            if (currentTran.tran_timer >= currentTran.tran_interval)
            {
                        currentTran.tran_timer = 0f;
                        currentTran.tran_currentFrame = currentTran.tran_currentFrame + 1;
                        
                            // Example: with tran_frameCount 4, frames 0 to 3 are shown, and
                            // stepping to 4 ends the animation.
                            if (currentTran.tran_currentFrame >= currentTran.tran_frameCount)
                            {
                                currentTran.tran_currentFrame = 0;

                                // Marking the transition dead here means the draw below takes the
                                // reset branch in this same call. The finished animation therefore
                                // does not flash frame 0 again.
                                currentTran.tran_alive = false;
                                gameGrid[(int)location.X, (int)location.Y] = currentTran.tran_endValue;

                                // Only the two named transition types add a journal line. Any
                                // other type changes the grid silently.
                                switch (currentTran.tran_type)
                                {                                
                                    case "Dirt2Floor":
                                        UpdateTicker(gameTime, "You search through the mud but find nothing.");
                                        break;
                                    case "Dirt2Gold":
                                        UpdateTicker(gameTime, "You search through the mud and find a bag of gold!");
                                        break;
                                    default:
                                        break;
                                }
                            }
            }

            // The destination uses the hero-centred offset but takes its size from
            // itemWidth/itemHeight rather than the block size.
            Rectangle tranDrawing = new Rectangle((int)(gameWidth * 0.375f - blockWidth * 0.5f) - (int)((ourHero.obj_position.X - Pos.X) * blockWidth),
                                                  (int)(gameHeight * 0.41666666f - blockHeight * 0.5f) - (int)((ourHero.obj_position.Y - Pos.Y) * blockHeight), itemWidth, itemHeight);

            // Frames lie left to right in one row of square cells of sourceBlockDimension pixels.
            Rectangle tranSource = new Rectangle(currentTran.tran_currentFrame * sourceBlockDimension, 0, sourceBlockDimension, sourceBlockDimension);

                    // Only live transitions of a known type are drawn. An unknown type still runs
                    // its timer and grid write but draws nothing.
                    if (currentTran.tran_alive)
                    {
                        switch (currentTran.tran_type)
                        {

                            case "Dirt2Floor":
                                {
                                    spriteBatch.Draw(Texture.Dirt2Floor, tranDrawing, tranSource, Color.White);
                                    break;
                                }
                            case "Dirt2Gold":
                                {
                                    spriteBatch.Draw(Texture.Dirt2Gold, tranDrawing, tranSource, Color.White);
                                    break;
                                }
                            default:
                                break;
                        }
                    }
                    else
                    {
                        // Clears the slot to neutral values ('V' cells, empty type, zero timing)
                        // so that a dead transition carries no leftover state.
                        currentTran.tran_type = "";
                        currentTran.tran_currentFrame = 0;
                        currentTran.tran_endValue = 'V';
                        currentTran.tran_startValue = 'V';
                        currentTran.tran_timer = 0f;
                        currentTran.tran_interval = 0f;
                        currentTran.tran_frameCount = 0;
                    }
        }

        /// <summary>
        /// Draws one projectile or spell frame. Projectiles whose direction is still "Pending" draw
        /// nothing.
        /// </summary>
        private void DrawProjectile(GameTime gameTime, Vector2 gridStart, Projectile drawProjectile)
        {
            if (drawProjectile.prj_direction != "Pending")
            { 
                // These four named spells use large 240-pixel frames drawn over a 3-by-3 block
                // area. All other projectiles draw a single tile whose orientation follows
                // prj_direction.
                if (drawProjectile.prj_name == "lightning" || drawProjectile.prj_name == "light" || drawProjectile.prj_name == "portal" || drawProjectile.prj_name == "banish")
                {
                    // Same visibility rule as armour and chests, tested at the spell's own cell.
                    if((FOWGrid[(int)drawProjectile.prj_position.X, (int)drawProjectile.prj_position.Y] == 1 && ((int)ourHero.obj_position.X - 1) / 16 == ((int)drawProjectile.prj_position.X - 1) / 16 && ((int)ourHero.obj_position.Y - 1) / 9 == ((int)drawProjectile.prj_position.Y - 1) / 9 && gameGrid[(int)ourHero.obj_position.X, (int)ourHero.obj_position.Y] != 'H' && gameGrid[(int)ourHero.obj_position.X, (int)ourHero.obj_position.Y] != 's' && gameGrid[(int)ourHero.obj_position.X, (int)ourHero.obj_position.Y] != 'S' && gameGrid[(int)ourHero.obj_position.X, (int)ourHero.obj_position.Y] != 'n' && gameGrid[(int)ourHero.obj_position.X, (int)ourHero.obj_position.Y] != 'N' && gameGrid[(int)drawProjectile.prj_position.X, (int)drawProjectile.prj_position.Y] != 'V' && gameGrid[(int)drawProjectile.prj_position.X, (int)drawProjectile.prj_position.Y] != '{' && gameGrid[(int)drawProjectile.prj_position.X, (int)drawProjectile.prj_position.Y] != '}' && gameGrid[(int)drawProjectile.prj_position.X, (int)drawProjectile.prj_position.Y] != 'S' && gameGrid[(int)drawProjectile.prj_position.X, (int)drawProjectile.prj_position.Y] != 's' && gameGrid[(int)drawProjectile.prj_position.X, (int)drawProjectile.prj_position.Y] != 'n' && gameGrid[(int)drawProjectile.prj_position.X, (int)drawProjectile.prj_position.Y] != 'N' && gameGrid[(int)drawProjectile.prj_position.X, (int)drawProjectile.prj_position.Y] != 'H') || (Math.Abs((int)drawProjectile.prj_position.X - (int)ourHero.obj_position.X) <= 1 && Math.Abs((int)drawProjectile.prj_position.Y - (int)ourHero.obj_position.Y) <= 1))
                    {
                        // The source rectangle picks frame prj_currentframe from a single row of
                        // 240-pixel cells.
                        Rectangle spellRect = new Rectangle(drawProjectile.prj_currentframe * 240, 0, 240, 240);

                        // The 3-by-3 area is centred on the spell's tile. With 40-pixel blocks and
                        // the spell on the hero's tile, the left edge is 480 - 60 = 420 for a
                        // 1280-wide screen, so the hero's tile (460–500) sits in the middle
                        // column.
                        spriteBatch.Draw(drawProjectile.prj_sprite,
                            new Rectangle((int)(gameWidth * 0.375f) - (int)((ourHero.obj_position.X - drawProjectile.prj_position.X) * blockWidth) - (int)(1.5f * blockWidth),
                                      (int)(gameHeight * 0.41666666f - (int)(blockHeight * 1.5f)) - (int)((ourHero.obj_position.Y - drawProjectile.prj_position.Y) * blockHeight), blockWidth * 3, blockHeight * 3),
                                      spellRect, Color.White);
                    }
                }
                else
                {
                    // Ordinary projectiles take frame prj_currentframe from a row of
                    // sourceBlockDimension-sized cells.
                    Rectangle projectileRect = new Rectangle(drawProjectile.prj_currentframe * sourceBlockDimension, 0, sourceBlockDimension, sourceBlockDimension);

                    Vector2 origin = new Vector2(0f, (40 ) / 2);

                    // This test is looser than the one for spells. It checks only that the hero's
                    // cell is not 'H' and does not screen the projectile's own cell values, and
                    // adjacency to the hero still overrides it.
                    if((FOWGrid[(int)drawProjectile.prj_position.X, (int)drawProjectile.prj_position.Y] == 1 && ((int)ourHero.obj_position.X - 1) / 16 == ((int)drawProjectile.prj_position.X - 1) / 16 && ((int)ourHero.obj_position.Y - 1) / 9 == ((int)drawProjectile.prj_position.Y - 1) / 9 && gameGrid[(int)ourHero.obj_position.X, (int)ourHero.obj_position.Y] != 'H') || (Math.Abs((int)drawProjectile.prj_position.X - (int)ourHero.obj_position.X) <= 1 && Math.Abs((int)drawProjectile.prj_position.Y - (int)ourHero.obj_position.Y) <= 1))
                    { 
                        // "Left" draws the sprite as stored and "Right" mirrors it horizontally.
                        // "Up" and "Down" rotate it a quarter turn each way, and any other
                        // direction falls through to the unrotated draw.
                        if (drawProjectile.prj_direction == "Right")
                        {
                            spriteBatch.Draw(drawProjectile.prj_sprite,
                                new Rectangle((int)(gameWidth * 0.375f - blockWidth * 0.5f) - (int)((ourHero.obj_position.X - drawProjectile.prj_position.X) * blockWidth),
                                          (int)(gameHeight * 0.41666666f - blockHeight * 0.5f) - (int)((ourHero.obj_position.Y - drawProjectile.prj_position.Y) * blockHeight), blockWidth, blockHeight), 
                                          projectileRect, Color.White, 0f, new Vector2(0f, 0f), SpriteEffects.FlipHorizontally, 0.0f);
                        }
                        else if (drawProjectile.prj_direction == "Left")
                        {
                            spriteBatch.Draw(drawProjectile.prj_sprite,
                                new Rectangle((int)(gameWidth * 0.375f - blockWidth * 0.5f) - (int)((ourHero.obj_position.X - drawProjectile.prj_position.X) * blockWidth),
                                          (int)(gameHeight * 0.41666666f - blockHeight * 0.5f) - (int)((ourHero.obj_position.Y - drawProjectile.prj_position.Y) * blockHeight), blockWidth, blockHeight), 
                                          projectileRect, Color.White, 0f, new Vector2(0f, 0f), SpriteEffects.None, 0.0f);
                        }
                        else if (drawProjectile.prj_direction == "Up")
                        {
                            // A rotation of +π/2 turns the sprite clockwise about origin. The x
                            // position therefore starts half a block right of the usual tile
                            // origin so the rotated image lands on the tile.
                            spriteBatch.Draw(drawProjectile.prj_sprite,
                                new Rectangle((int)(gameWidth * 0.375f + blockWidth / 2 - (ourHero.obj_position.X - drawProjectile.prj_position.X) * blockWidth),
                                          (int)(gameHeight * 0.41666666f - blockHeight * 0.5f) - (int)((ourHero.obj_position.Y - drawProjectile.prj_position.Y) * blockHeight), blockWidth, blockHeight),
                                          projectileRect, Color.White, (float)(((float)Math.PI) / 2), origin, SpriteEffects.None, 0.0f);
                        }
                        else if (drawProjectile.prj_direction == "Down")
                        {
                            // A rotation of -π/2 turns the sprite counter-clockwise. The x and y
                            // here are shifted by a full block each from the plain-tile formula to
                            // compensate.
                            spriteBatch.Draw(drawProjectile.prj_sprite,
                                new Rectangle((int)(gameWidth * 0.375f - blockWidth - (ourHero.obj_position.X - drawProjectile.prj_position.X) * blockWidth) + blockWidth,
                                           (int)(gameHeight * 0.41666666f - blockHeight * 0.5f) - (int)((ourHero.obj_position.Y - drawProjectile.prj_position.Y) * blockHeight) + blockHeight, blockWidth, blockHeight),
                                           projectileRect, Color.White, (float)(((float)-Math.PI) / 2), origin, SpriteEffects.None, 0.0f);
                        }
                        else
                        {
                            // This fallback covers directions other than the four named ones
                            // except "Pending", drawing the frame like "Left".
                            spriteBatch.Draw(drawProjectile.prj_sprite,
                                new Rectangle((int)(gameWidth * 0.375f - blockWidth * 0.5f) - (int)((ourHero.obj_position.X - drawProjectile.prj_position.X) * blockWidth),
                                                   (int)(gameHeight * 0.41666666f - blockHeight * 0.5f) - (int)((ourHero.obj_position.Y - drawProjectile.prj_position.Y) * blockHeight), blockWidth, blockHeight),
                                                   projectileRect, Color.White, 0f, new Vector2(0f, 0f), SpriteEffects.None, 0.0f);
                        }

                    }
                }
            }
                
            
           
        }

        /// <summary>
        /// Draws the animated direction prompt over the hero and shows the matching help text. It
        /// is called each frame while a direction is awaited.
        /// </summary>
        private void DrawDirectionRequest(GameTime gameTime, int xHero, int yHero)
        {
            // directTimer loops from 0 to 1500 ms, giving a three-frame cycle of 500 ms per frame.
            directTimer += (float)gameTime.ElapsedGameTime.TotalMilliseconds;

            if (directTimer >= (1500))
            {
                directTimer = 0f;
            }

            // The prompt covers 3-by-3 blocks centred horizontally on the hero's tile and raised
            // about 1.25 blocks above the hero-centred tile origin.
            Rectangle drawDirectRequest = new Rectangle((int)(gameWidth * 0.375f - blockWidth * 1.5f),(int)(gameHeight * 0.41666666f -  blockHeight * 0.5  - blockHeight * 1.25),blockWidth * 3, blockHeight * 3);

            // Frames are 120-pixel cells in one row. Example: at directTimer 700 the second cell
            // (x 120) is shown.
            if (directTimer < 500)
            {
                Rectangle directSource = new Rectangle(0,0,120,120);
                spriteBatch.Draw(Texture.directRequest, drawDirectRequest, directSource, Color.White);
            }
            else if (directTimer < 1000 && directTimer >= 500)
            {
                Rectangle directSource = new Rectangle(120,0,120,120);
                spriteBatch.Draw(Texture.directRequest, drawDirectRequest, directSource, Color.White);
            }
            else
            {
                Rectangle directSource = new Rectangle(240,0,120,120);
                spriteBatch.Draw(Texture.directRequest, drawDirectRequest, directSource, Color.White);
            }

            // The help text is requested on every call. Whether it actually shows is passed on
            // through the training-mode option.
            OnScreenHelp.StartHelpMessage("Select a", "Direction", '!', option.opt_trainingMode, false);

        }

        /// <summary>
        /// Pushes a line onto the front of the sTicker history, moving every older line back one
        /// slot and dropping the oldest. The value "none" is treated as no message and leaves the
        /// history unchanged.
        /// </summary>
        private void UpdateTicker(GameTime gameTime, string curTicker)
        {
            if (curTicker != "none")
            {
                // Copying from the end backwards keeps each entry from being overwritten before it
                // has moved. Example: ["a","b","c"] plus "d" becomes ["d","a","b"].
                for (int k = sTicker.Length - 1; k > 0; k--)
                {
                    sTicker[k] = sTicker[k - 1];
                }
                sTicker[0] = curTicker;
                curTicker = "none";
            }
        }

        /// <summary>
        /// Starts a floating text in the first dead gameMessage slot. If every slot is alive, the
        /// message is dropped without error.
        /// </summary>
        private void UpdateInGameMessage(GameTime gameTime, string message, Vector2 startPoint, Color mesColor, float resize)
        {
            bool done = false;

            // The done flag makes sure only one slot is claimed even though the loop still visits
            // every item.
            foreach (InGameText item in gameMessage)
            {
                if (!done && !item.txt_alive)
                {
                    item.txt_alive = true;
                    item.txt_message = message;
                    item.txt_color = mesColor;
                    // The stored source point is startPoint plus one tile on each axis, and
                    // DrawInGameMessage's placement formulas work from that shifted point.
                    item.txt_sourceVector = new Vector2(startPoint.X + 1, startPoint.Y + 1);
                    item.txt_climb = 0;
                    item.txt_timer = 0f;
                    item.txt_resize = resize;
                    item.txt_step = 0;
                    item.txt_bounce = 0f;
                    done = true;
                }
            }
        }

        /// <summary>
        /// Picks a slideMessage slot, fills it with up to three lines of text, and sets it growing
        /// from a position off the left edge of the screen. The code indexes slots 0 to 9, so the
        /// array needs at least ten entries.
        /// </summary>
        private void UpdateSliderMessage(GameTime gameTime, string message1, string message2, string message3, Color mesColor, float resize, bool musicNote)
        {
            // Jump through the slider messages and find the best option
            int taken = 10;
            bool done = false;

            // Music-note messages always take slot 9, replacing whatever is there.
            if(musicNote)
            {
                taken = 9;
            }
            else
            {
                // Scans downward from slot 9 and keeps moving while slots are dead, stopping at
                // the first live one. The result is the lowest slot in the trailing run of dead
                // slots. Example: slots 0–2 alive and 3–9 dead gives taken = 3.
                for (int k = 0; k < 10; k++)
                {
                    if (!slideMessage[9 - k].slr_alive && !done) // If the one before it is dead, we have a winner.
                    {
                        taken = 9 - k;
                    }
                    else // Exit the loop
                    {
                        done = true;
                    }
                }
            }

            // If slot 9 itself is alive the scan claims nothing, so the new message overwrites
            // slot 0. When all slots are dead the scan also ends at 0.
            if (taken == 10)
            {
                taken = 0;
            }

            slideMessage[taken].slr_alive = true;
            slideMessage[taken].slr_message1 = message1;
            slideMessage[taken].slr_message2 = message2;
            slideMessage[taken].slr_message3 = message3;
            slideMessage[taken].slr_color = mesColor;
            slideMessage[taken].slr_timer = 0f;
            slideMessage[taken].slr_interval = 0.100f;
            slideMessage[taken].slr_step = 0;
            slideMessage[taken].slr_static = false;
            slideMessage[taken].slr_growing = true;
            slideMessage[taken].slr_resize = resize;
            slideMessage[taken].slr_music = musicNote;
            
            // Slots 0–4 form one column and slots 5–9 a second one, each starting a different
            // number of blocks down with rows three blocks apart.
            if (taken < 5)
            {
                // The x start is negative, 0.234375 of the screen width (-300 at 1280 wide), so
                // the message begins off screen to the left. Example: slot 2 starts at y = 2 + 6 =
                // 8 blocks.
                slideMessage[taken].slr_Vector = new Vector2(-(float)((float)gameWidth * 0.234375f), (float)(2 * blockHeight + (blockHeight * 3) * taken));
            }
            else
            {
                // Example: slot 7 uses (7 - 5) = 2, so y = 3 + 6 = 9 blocks.
                slideMessage[taken].slr_Vector = new Vector2(-(float)((float)gameWidth * 0.234375f), (float)(3 * blockHeight + (blockHeight * 3) * (taken-5)));
            }

        }

        /// <summary>
        /// Raises the hero one level, plays the level-up sound, moves the experience thresholds
        /// forward, adds random hit points, and reports each step in the journal and as floating
        /// text.
        /// </summary>
        private void LevelUp(GameTime gameTime)
        {
            heroLevel += 1;
            int newObj = 0;
            int healthGained = 0;

            // Generate some text...
            ticker = "You have reached level " + heroLevel.ToString() + ".";
            Sound.levelUp.Play(option.opt_soundVolume, 0f, 0f);
            UpdateTicker(gameTime, ticker);

            // The new threshold is the sum of the last two, Fibonacci-style. Example: lastLevelUp
            // 10 and nextLevelUp 20 become 20 and 30.
            newObj = lastLevelUp + nextLevelUp;
            lastLevelUp = nextLevelUp;
            nextLevelUp = newObj;

            // Random.Next(0, 7) returns 0 to 6, so each level adds 4 to 10 hit points to both the
            // current and the maximum total.
            healthGained = random.Next(0, 7) + 4;
            ourHero.obj_health += healthGained;
            maxHitPoints += healthGained;

            // The floating text starts from the hero's tile at three-quarter scale, and takes a
            // slot only if one is free.
            UpdateInGameMessage(gameTime, "Level Up!", ourHero.obj_position, Color.Ivory, 0.75f);

            ticker = "You have gained " + healthGained.ToString() + " Hit Points.";
            UpdateTicker(gameTime, ticker);
        }
        #endregion

        #region DrawJournal
        /// <summary>
        /// Draws the journal overlay: a scroll background, a title, up to nine ticker lines with
        /// bullets, and a continue prompt. All positions are fractions of the screen size, so the
        /// layout scales with resolution.
        /// </summary>
        private void DrawJournal()
        {
            SpriteFont scrollFont = Content.Load<SpriteFont>("Font//scrollFont");

            // Draw a 'scrolling' background with journal text.

            spriteBatch.Draw(Texture.storyScroll, new Rectangle((int)(gameWidth * 0.11734375), (int)(gameHeight * 0.099444), (int)(gameWidth * 0.71484375), (int)(gameHeight * 0.763889)), 
                                                  Color.White);
            // A text scale of gameHeight / 720 keeps the font at its native size on a
            // 720-pixel-high screen and scales it in proportion elsewhere.
            spriteBatch.DrawString(scrollFont, "Hero's Journal", new Vector2(((int)(gameWidth * 0.415)), (int)(gameHeight * 0.1305)), 
                                       Color.Black, 0f, new Vector2(0f, 0f), gameHeight/720f, SpriteEffects.None, 0.0f);

            // journalHeight is a fraction of screen height. The first line sits 21% down and each
            // printed line moves the next one down by 5%.
            float journalHeight = 0.21f;

            // Only the first nine ticker entries are shown, most recent first, because
            // UpdateTicker inserts at index 0.
            for (int i = 0; i < 9; i++)
            {
                if (sTicker[i] != "")
                {
                    spriteBatch.Draw(Texture.bulletPoint, new Rectangle((int)(gameWidth * 0.19), (int)(gameHeight * (journalHeight)),
                                                                             (int)(gameWidth * 0.03125), (int)(gameHeight * 0.055556)), Color.White);

                    spriteBatch.DrawString(scrollFont, sTicker[i], new Vector2(((int)(gameWidth * 0.22)), (int)(gameHeight * (journalHeight))), 
                                           Color.Black, 0f, new Vector2(0f, 0f), gameHeight / 720f, SpriteEffects.None, 0.0f);

                    // The row only advances for non-empty entries, so empty slots leave no gaps in
                    // the list.
                    journalHeight += 0.05f;
                }
            }

            spriteBatch.Draw(Texture.continuePrompt, new Rectangle((int)(gameWidth * 0.34390625), (int)(gameHeight * 0.6897222), (int)(gameWidth * 0.29296875), (int)(gameHeight * 0.104166667)), Color.White);

        }
        #endregion

        #region DrawInGameMessage
        /// <summary>
        /// Animates and draws one floating text, then retires it once it has climbed far enough.
        /// Its index i both staggers the bounce phase and shifts the text i pixels right so that
        /// stacked messages separate.
        /// </summary>
        private void DrawInGameMessage(GameTime gameTime, Vector2 gridStart, InGameText gameMessage, int i)
        {
            SpriteFont inGameFont = Content.Load<SpriteFont>(@"Font\inGameFont");

            // The sine wave swings ±0.28 and the next line scales it by 25, so the text sways ±7
            // pixels horizontally at 3 radians per second. Each index adds a phase lag of 1.5
            // radians.
            gameMessage.txt_bounce = (float)Math.Sin(gameTime.TotalGameTime.TotalSeconds * (3) + (i * 2 * -0.75f)) * (0.28f);


            gameMessage.txt_bounce *= (25f);
            gameMessage.txt_timer += (float)gameTime.ElapsedGameTime.TotalMilliseconds;


            // Each time txt_interval milliseconds pass, the text climbs one more pixel.
            if (gameMessage.txt_timer > gameMessage.txt_interval)
            {
                gameMessage.txt_climb++;
                gameMessage.txt_step++;
                gameMessage.txt_timer = 0f;
            }

            // Above level zero the text follows the hero-centred view. At level zero it is placed
            // on the fixed grid from gridStart.
            if (level > 0)
            {
                // Draw a Shadow (slightly) to the south-east, then draw the main part where it should be.
                spriteBatch.DrawString(inGameFont, gameMessage.txt_message, new Vector2((int)(gameWidth * 0.375f - blockWidth * 1.5f) - 
                                                                                        (ourHero.obj_position.X - gameMessage.txt_sourceVector.X) * blockWidth + 4 + (i) + (gameMessage.txt_bounce) + 1,
                                                                                        (float)(gameHeight * 0.41666666f - blockHeight * 1.5f) - (ourHero.obj_position.Y - gameMessage.txt_sourceVector.Y) * blockHeight - (gameMessage.txt_climb) - blockHeight + 1), 
                                                                                        Color.Black, 0f, new Vector2(0f, 0f), gameMessage.txt_resize * (blockHeight/40f), SpriteEffects.None, 0.0f);

                // The coloured text is drawn at the shadow's position minus one pixel on each
                // axis, and both scale with blockHeight / 40 so the text matches the tile size.
                spriteBatch.DrawString(inGameFont, gameMessage.txt_message, new Vector2((int)(gameWidth * 0.375f - blockWidth * 1.5f) - 
                                                                                        (ourHero.obj_position.X - gameMessage.txt_sourceVector.X) * blockWidth + 4 + (i) + (gameMessage.txt_bounce),
                                                                                        (float)(gameHeight * 0.41666666f - blockHeight * 1.5f) - (ourHero.obj_position.Y - gameMessage.txt_sourceVector.Y) * blockHeight - (gameMessage.txt_climb) - blockHeight), 
                                                                                        gameMessage.txt_color, 0f, new Vector2(0f, 0f), gameMessage.txt_resize * (blockHeight / 40f), SpriteEffects.None, 0.0f);

            }
            else
            {
                // Draw a Shadow (slightly) to the north-west, then draw the main part where it should be.
                spriteBatch.DrawString(inGameFont, gameMessage.txt_message, new Vector2((gameMessage.txt_sourceVector.X - gridStart.X) * adjustedWidth + 4 + (i) + (gameMessage.txt_bounce),
                                                                                        (gameMessage.txt_sourceVector.Y - gridStart.Y) * adjustedHeight - (gameMessage.txt_climb) - (adjustedHeight / 2)), 
                                                                                        Color.Black, 0f, new Vector2(0f, 0f), gameHeight / 720f * gameMessage.txt_resize, SpriteEffects.None, 0.0f);
                // On the fixed grid the coloured text is drawn one pixel right of and one pixel
                // below the black shadow drawn just before it.
                spriteBatch.DrawString(inGameFont, gameMessage.txt_message, new Vector2((gameMessage.txt_sourceVector.X - gridStart.X) * adjustedWidth + 5 + (i) + (gameMessage.txt_bounce),
                                                                                        (gameMessage.txt_sourceVector.Y - gridStart.Y) * adjustedHeight - (gameMessage.txt_climb) - ((adjustedHeight / 2) - 1)), 
                                                                                        gameMessage.txt_color, 0f, new Vector2(0f, 0f), (gameHeight / 720f) * gameMessage.txt_resize, SpriteEffects.None, 0.0f);

            }
            
            // If the message has run its course, reset message and deactivate.
            if (gameMessage.txt_climb >= 20)
            {
                // After 20 climbs (20 pixels), the slot is cleared and marked dead so that
                // UpdateInGameMessage can reuse it.
                gameMessage.txt_climb = 0;
                gameMessage.txt_alive = false;
                gameMessage.txt_bounce = 0f;
                gameMessage.txt_resize = 0f;
                gameMessage.txt_color = Color.White;
                gameMessage.txt_message = "None";
                gameMessage.txt_step = 0;
                
            }

        }
        #endregion

    }
}
