/*
 * Draws one monster (or summoned hero copy) per call. It places the sprite on screen by its tile
 * offset from the hero and advances its animation. It also finishes timed state changes: a summon
 * finishing, a blink ending, and "healing" turning into "heal". A companion method draws the
 * health bar and sleep marker over the same monster. Both methods repeat one visibility test: fog
 * value 1 at the tile, the same 16-by-9 tile chunk as the hero, and then either no blocking tile
 * code, adjacency to the hero, or a running monsterRevealTurns. Both issue spriteBatch.Draw calls,
 * so they must run between the batch's Begin and End.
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

namespace DungeonDeeper
{
    /// <summary>
    /// This is the main type for your game
    /// </summary>
    public partial class Deeper : Microsoft.Xna.Framework.Game
    {
        /// <summary>
        /// Mutates drawMonster as it draws it (timer, frame, behavior, special, sprite, stats).
        /// Calling it more than once per frame for the same monster advances its animation faster.
        /// </summary>
        void DrawMonster(GameTime gameTime, Vector2 gridStart, GameObjectInit drawMonster)
        {
            // The armour overlay texture is chosen up front. Only type 4 monsters whose special is
            // empty or "heal" use their own armour name; every other monster loads the "Hero None"
            // asset. ContentManager caches by asset name, so repeated loads return the same
            // texture.
            Texture2D heroArmour;
            if (drawMonster.obj_type == 4 && (drawMonster.obj_special == "" || drawMonster.obj_special == "heal"))
            {
                heroArmour = Content.Load<Texture2D>("Hero//Armour//Hero " + drawMonster.obj_Armour.arm_name);
            }
            else { heroArmour = Content.Load<Texture2D>("Hero//Armour//Hero None"); }

            // Lifts the sprite a quarter block above its tile, e.g. 16 px for a blockHeight of 64.
            // Types 23, 27 and 32 sit flush at zero.
            int offsetY = (int)(blockHeight * 0.25);

            if (drawMonster.obj_type == 23  || drawMonster.obj_type == 27  || drawMonster.obj_type == 32)
            {
                offsetY = 0;
            }

            // Stays empty unless the visible branch below replaces it.
            Rectangle sourceRectangle = new Rectangle(0, 0, 0, 0);
            // The hero is drawn at (0.375 * gameWidth, 0.41666 * gameHeight) minus half a block,
            // and each monster is offset by its tile distance from him. For a width of 1280,
            // blockWidth 64 and a monster two tiles right of the hero: 480 - 32 + 128 + 1 = 577.
            // For a height of 720, blockHeight 64 and a monster one row up: 300 - 32 - 64 - 16 =
            // 188.
            Rectangle destinationRectangle = new Rectangle((int)((gameWidth * 0.375f) - (blockWidth * 0.5f) - (ourHero.obj_position.X - drawMonster.obj_position.X) * blockWidth) + 1, (int)((gameHeight * .41666666f) - (blockHeight * 0.5f) - (ourHero.obj_position.Y - drawMonster.obj_position.Y) * blockHeight) - offsetY, blockWidth, blockHeight);

            // A stoned monster accumulates no timer, so its animation stays frozen until the flag
            // clears.
            if (!drawMonster.obj_stoned)
            {
                // The timer grows even while the hero is blind. When sight returns, the frame
                // check below fires on the first call.
                drawMonster.obj_timer += (float)gameTime.ElapsedGameTime.TotalMilliseconds;

                if (!ourHero.obj_blind || drawMonster.obj_position == ourHero.obj_position) //Hero is blind, he can only see himself!
                {

                    // Three timing rules apply. With no behavior, frames step every obj_interval
                    // ms. During "summon" they step every 150 ms. "Blink" spreads 500 ms over the
                    // whole strip, e.g. 100 ms per frame for 5 frames. Any other behavior string
                    // never advances frames here.
                    if ((drawMonster.obj_behavior == "" && drawMonster.obj_timer > drawMonster.obj_interval) || (drawMonster.obj_behavior == "summon" && drawMonster.obj_timer > 150) || (drawMonster.obj_behavior == "Blink" && drawMonster.obj_timer > (500f/drawMonster.obj_frameCount)))
                    {
                        drawMonster.obj_currentframe++;
                        // Wraps the strip. It also pins a sleeping monster to frame 0 on every
                        // step, so it never animates.
                        if (drawMonster.obj_currentframe > drawMonster.obj_frameCount - 1 || !drawMonster.obj_awake)
                        {
                            drawMonster.obj_currentframe = 0;
                            // A summon ends after one full pass through its strip. The plain
                            // sprite is then restored from the monsters folder by name.
                            if (drawMonster.obj_behavior == "summon")
                            {
                                drawMonster.obj_behavior = "";
                                drawMonster.obj_sprite = Content.Load<Texture2D>("monsters\\" + drawMonster.obj_name);
                                // For a type 4 summon, the sprite switches to a hero image. Its
                                // health and strength are reset to the hero's maxima, and it takes
                                // the hero's armour base modifier. The Natare option also sets
                                // special to "heal", which keeps the armour overlay drawn.
                                if (drawMonster.obj_type == 4) 
                                {
                                    if (option.opt_playasNatare == true)
                                    {
                                        drawMonster.obj_sprite = Content.Load<Texture2D>("hero\\Natare");
                                        drawMonster.obj_special = "heal";
                                    }   
                                    else { drawMonster.obj_sprite = Content.Load<Texture2D>("hero\\hero"); }
                                    drawMonster.obj_maxhealth = maxHitPoints;
                                    drawMonster.obj_health = maxHitPoints;
                                    drawMonster.obj_strength = maxStrength;
                                    drawMonster.obj_Armour.arm_basemod = ourHero.obj_Armour.arm_basemod;
                                    
                                }
                            }
                            // Ending the blink clears the behavior and zeroes obj_start in the
                            // same step. The fading copy at the start tile below then stops
                            // drawing.
                            if (drawMonster.obj_behavior == "Blink")
                            {
                                drawMonster.obj_behavior = "";
                                drawMonster.obj_start = new Vector2(0,0);
                            }
                            // "healing" lasts one animation cycle. It then becomes "heal", with
                            // the Natare monster sprite.
                            if (drawMonster.obj_special == "healing")
                            {
                                drawMonster.obj_special = "heal";
                                drawMonster.obj_sprite = Content.Load<Texture2D>("monsters\\Natare");
                            }
                        }
                        // The timer resets only when a frame step happened. Leftover time past the
                        // threshold is discarded, so real frame spacing runs slightly longer than
                        // the threshold.
                        drawMonster.obj_timer = 0;
                    }

                    // Visible when the tile's fog value is 1 and both share a screen chunk. Chunks
                    // are found by integer division: columns 1-16 give chunk 0 and 17-32 give
                    // chunk 1, and rows work the same way in steps of 9. Because && binds tighter
                    // than ||, the tile-code checks only need to pass when the monster is not
                    // adjacent to the hero and no reveal is running.
                    if (FOWGrid[(int)drawMonster.obj_position.X, (int)drawMonster.obj_position.Y] == 1 && (((int)ourHero.obj_position.X - 1) / 16 == ((int)drawMonster.obj_position.X - 1) / 16 && ((int)ourHero.obj_position.Y - 1) / 9 == ((int)drawMonster.obj_position.Y - 1) / 9) && ((gameGrid[(int)ourHero.obj_position.X, (int)ourHero.obj_position.Y] != 'H') && (gameGrid[(int)ourHero.obj_position.X, (int)ourHero.obj_position.Y] != 's') && (gameGrid[(int)ourHero.obj_position.X, (int)ourHero.obj_position.Y] != 'S') && (gameGrid[(int)ourHero.obj_position.X, (int)ourHero.obj_position.Y] != 'n') && (gameGrid[(int)ourHero.obj_position.X, (int)ourHero.obj_position.Y] != 'N') && (gameGrid[(int)drawMonster.obj_position.X, (int)drawMonster.obj_position.Y] != 'V') && (gameGrid[(int)drawMonster.obj_position.X, (int)drawMonster.obj_position.Y] != '{') && (gameGrid[(int)drawMonster.obj_position.X, (int)drawMonster.obj_position.Y] != '}') && (gameGrid[(int)drawMonster.obj_position.X, (int)drawMonster.obj_position.Y] != 'H') || (Math.Abs((int)drawMonster.obj_position.X - (int)ourHero.obj_position.X) <= 1 && Math.Abs((int)drawMonster.obj_position.Y - (int)ourHero.obj_position.Y) <= 1) || monsterRevealTurns > 0))
                    {
                        // Level 0 uses the grid layout from gridStart and the adjusted cell size.
                        // The sprite is shifted a quarter cell right and half a cell up, replacing
                        // the hero-relative placement.
                        if (level == 0)
                        {

                            destinationRectangle = new Rectangle((int)(gridStartWidth + (drawMonster.obj_position.X - gridStart.X) * adjustedWidth + (adjustedWidth * 0.25f)), gridStartHeight + ((int)drawMonster.obj_position.Y - (int)gridStart.Y) * adjustedHeight - (int)(0.5f * adjustedHeight), adjustedWidth, adjustedHeight);
                        }

                        if ((drawMonster.obj_position.Y + 1) == ourHero.obj_position.Y && FOWGrid[(int)drawMonster.obj_position.X, (int)drawMonster.obj_position.Y] == 2)
                        {
                            sourceRectangle = new Rectangle(drawMonster.obj_currentframe * sourceBlockDimension, 20, sourceBlockDimension, sourceBlockDimension - 20);
                            destinationRectangle = new Rectangle((int)((gameWidth * 0.375f) - (blockWidth * 0.5f) - (ourHero.obj_position.X - drawMonster.obj_position.X) * blockWidth) + 1, (int)((gameHeight * .41666666f) - (blockHeight * 0.5f) - (ourHero.obj_position.Y - drawMonster.obj_position.Y) * blockHeight) + 1, blockWidth, blockHeight - offsetY);
                        }
                        else
                        {
                            // Frame N is the Nth square of the horizontal sprite strip, e.g. frame
                            // 2 with a 32 px cell starts at x = 64.
                            sourceRectangle = new Rectangle(drawMonster.obj_currentframe * sourceBlockDimension, 0, sourceBlockDimension, sourceBlockDimension);
                        }

                        // Recomputed with each term truncated separately and without offsetY. Type
                        // 27 already has offsetY 0, so only rounding can differ from the placement
                        // above.
                        if (drawMonster.obj_type == 27)
                        {
                            destinationRectangle = new Rectangle((int)((gameWidth * 0.375f) - (blockWidth * 0.5f)) - (int)((ourHero.obj_position.X - drawMonster.obj_position.X) * blockWidth) + 1, (int)((gameHeight * .41666666f) - (blockHeight * 0.5f)) - (int)((ourHero.obj_position.Y - drawMonster.obj_position.Y) * blockHeight), blockWidth, blockHeight);
                        }
                        // Frozen monsters are tinted blue, and a sleeping Giant Bat swaps to its
                        // own texture. Neither of these two paths applies the horizontal flip.
                        if (drawMonster.obj_special == "froze")
                        {
                            spriteBatch.Draw(drawMonster.obj_sprite, destinationRectangle, sourceRectangle, Color.Blue);
                        }
                        else if (!drawMonster.obj_awake && drawMonster.obj_name == "Giant Bat")
                        {
                            spriteBatch.Draw(Texture.sleepingBat, destinationRectangle, sourceRectangle, Color.White);
                        }
                        else
                        {
                            SpriteEffects effects;
                            effects = SpriteEffects.None;
                            effects = SpriteEffects.None;
                            // Strips are drawn unflipped when the monster faces left. They are
                            // mirrored only when it faces right and obj_doWeFlip allows it.
                            if (!drawMonster.obj_facingLeft && drawMonster.obj_doWeFlip == true)
                            {
                                effects = SpriteEffects.FlipHorizontally;
                            }
                            // A Vampire standing on an 'M' tile is drawn with the Giant Bat
                            // texture, unflipped, using the same frame rectangle.
                            if (drawMonster.obj_name == "Vampire" && gameGrid[(int)drawMonster.obj_position.X, (int)drawMonster.obj_position.Y] == 'M')
                            {
                                Texture2D vampBat;
                                vampBat = Content.Load<Texture2D>("monsters\\Giant Bat");
                                spriteBatch.Draw(vampBat, destinationRectangle, sourceRectangle, Color.White);
                            }
                            else if (drawMonster.obj_behavior != "Blink")
                            {
                                spriteBatch.Draw(drawMonster.obj_sprite, destinationRectangle, sourceRectangle, Color.White, 0, new Vector2(0.0f, 0.0f), effects, 0);
                            }
                            else
                            {
                                // Fades the monster in at its new tile while blinking. Alpha is
                                // 255 * (frame + 1) / frameCount, e.g. 63, 127, 191, 255 over four
                                // frames.
                                spriteBatch.Draw(drawMonster.obj_sprite, destinationRectangle, sourceRectangle, new Color(255, 255, 255, (int)(255*((float)(drawMonster.obj_currentframe+1)/drawMonster.obj_frameCount))), 0, new Vector2(0.0f, 0.0f), effects, 0);
                            }
                        }
                        // Type 4 sprites get the armour texture drawn on top with the same
                        // destination. The armour uses its own two-frame strip.
                        if (drawMonster.obj_type == 4)
                        {
                            if (drawMonster.obj_special == "" || drawMonster.obj_special == "heal")
                            {
                                int currentframeArmour = 0;
                                // Outside a summon, the armour alternates between its two cells
                                // with the body frame's parity. During a summon it holds the first
                                // cell.
                                if (drawMonster.obj_behavior != "summon")
                                {
                                    currentframeArmour = drawMonster.obj_currentframe % 2;
                                }
                                Rectangle armourRectangle = new Rectangle(currentframeArmour * sourceBlockDimension, 0, sourceBlockDimension, sourceBlockDimension);
                                if ((drawMonster.obj_position.Y + 1) == ourHero.obj_position.Y && FOWGrid[(int)drawMonster.obj_position.X, (int)drawMonster.obj_position.Y] == 2)
                                {
                                    armourRectangle = new Rectangle(currentframeArmour * sourceBlockDimension, 20, sourceBlockDimension, sourceBlockDimension - 20);
                                }

                                // While any behavior is active, armour appears only from frame 5,
                                // fading in at alpha 5 + 50 * (frame - 5): 5, 55, 105 for frames
                                // 5, 6, 7.
                                if (drawMonster.obj_behavior != "")
                                {
                                    if (drawMonster.obj_currentframe > 4)
                                    {
                                        spriteBatch.Draw(heroArmour, destinationRectangle, armourRectangle, new Color(255, 255, 255, 5 + 50 * (drawMonster.obj_currentframe - 5)));
                                    }
                                }
                                else
                                {
                                    spriteBatch.Draw(heroArmour, destinationRectangle, armourRectangle, Color.White);
                                }
                            }
                        }
                        // A web is drawn over an entangled monster, stretched over the whole
                        // texture into the monster's rectangle.
                        if (drawMonster.obj_entangled)
                        {
                            spriteBatch.Draw(Texture.web, destinationRectangle, Color.White);
                        }
                    }
                }
            }
            else if (FOWGrid[(int)drawMonster.obj_position.X, (int)drawMonster.obj_position.Y] == 1 && ( ((int)ourHero.obj_position.X - 1) / 16 == ((int)drawMonster.obj_position.X - 1) / 16 && ((int)ourHero.obj_position.Y - 1) / 9 == ((int)drawMonster.obj_position.Y - 1) / 9) && ((gameGrid[(int)ourHero.obj_position.X, (int)ourHero.obj_position.Y] != 'H') && (gameGrid[(int)drawMonster.obj_position.X, (int)drawMonster.obj_position.Y] != 'V') && (gameGrid[(int)drawMonster.obj_position.X, (int)drawMonster.obj_position.Y] != '{') && (gameGrid[(int)drawMonster.obj_position.X, (int)drawMonster.obj_position.Y] != '}') && (gameGrid[(int)drawMonster.obj_position.X, (int)drawMonster.obj_position.Y] != 'H') || (Math.Abs((int)drawMonster.obj_position.X - (int)ourHero.obj_position.X) <= 1 && Math.Abs((int)drawMonster.obj_position.Y - (int)ourHero.obj_position.Y) <= 1 || monsterRevealTurns > 0)))
            {
                // Stoned monsters use the first cell of the stone texture. Their visibility test
                // is looser than the live one: it skips the 's', 'S', 'n' and 'N' checks on the
                // hero's tile. Only types below 600 are drawn at all.
                sourceRectangle = new Rectangle(0, 0, sourceBlockDimension, sourceBlockDimension);
                destinationRectangle = new Rectangle((int)((gameWidth * 0.375f) - (blockWidth * 0.5f)) - (int)((ourHero.obj_position.X - drawMonster.obj_position.X) * blockWidth) + 1, (int)((gameHeight * .41666666f) - (blockHeight * 0.5f)) - (int)((ourHero.obj_position.Y - drawMonster.obj_position.Y) * blockHeight) - offsetY, blockWidth, blockHeight);
                if (drawMonster.obj_type < 600)
                {
                    spriteBatch.Draw(Texture.stonedTroll, destinationRectangle, sourceRectangle, Color.White);
                }
            }

            // Runs whether or not the monster itself was drawn above. It draws the fading copy
            // left behind at obj_start during a blink, with its own visibility test at that start
            // tile.
            if (drawMonster.obj_behavior == "Blink")
            {
                SpriteEffects effects;
                effects = SpriteEffects.None;
                effects = SpriteEffects.None;
                if (!drawMonster.obj_facingLeft && drawMonster.obj_doWeFlip == true)
                {
                    effects = SpriteEffects.FlipHorizontally;
                }
                // The same hero-relative formula as the main sprite, but anchored on the start
                // tile rather than the current position.
                Rectangle overdestinationRectangle = new Rectangle((int)((gameWidth * 0.375f) - (blockWidth * 0.5f)) - (int)((ourHero.obj_position.X - drawMonster.obj_start.X) * blockWidth) + 1, (int)((gameHeight * .41666666f) - (blockHeight * 0.5f)) - (int)((ourHero.obj_position.Y - drawMonster.obj_start.Y) * blockHeight) - offsetY, blockWidth, blockHeight);
                if (FOWGrid[(int)drawMonster.obj_start.X, (int)drawMonster.obj_start.Y] == 1 && (((int)ourHero.obj_position.X - 1) / 16 == ((int)drawMonster.obj_start.X - 1) / 16 && ((int)ourHero.obj_position.Y - 1) / 9 == ((int)drawMonster.obj_start.Y - 1) / 9) && ((gameGrid[(int)ourHero.obj_position.X, (int)ourHero.obj_position.Y] != 'H') && (gameGrid[(int)ourHero.obj_position.X, (int)ourHero.obj_position.Y] != 's') && (gameGrid[(int)ourHero.obj_position.X, (int)ourHero.obj_position.Y] != 'S') && (gameGrid[(int)ourHero.obj_position.X, (int)ourHero.obj_position.Y] != 'n') && (gameGrid[(int)ourHero.obj_position.X, (int)ourHero.obj_position.Y] != 'N') && (gameGrid[(int)drawMonster.obj_start.X, (int)drawMonster.obj_start.Y] != 'V') && (gameGrid[(int)drawMonster.obj_start.X, (int)drawMonster.obj_start.Y] != '{') && (gameGrid[(int)drawMonster.obj_start.X, (int)drawMonster.obj_start.Y] != '}') && (gameGrid[(int)drawMonster.obj_start.X, (int)drawMonster.obj_start.Y] != 'H') || (Math.Abs((int)drawMonster.obj_start.X - (int)ourHero.obj_position.X) <= 1 && Math.Abs((int)drawMonster.obj_start.Y - (int)ourHero.obj_position.Y) <= 1 || monsterRevealTurns > 0)))
                {
                    sourceRectangle = new Rectangle(drawMonster.obj_currentframe * sourceBlockDimension, 0, sourceBlockDimension, sourceBlockDimension);
                    // Fades out opposite the fade-in: alpha 255 * (frameCount - frame) /
                    // frameCount gives 255, 191, 127, 63 over four frames, so the two copies
                    // cross-fade.
                    spriteBatch.Draw(drawMonster.obj_sprite, overdestinationRectangle, sourceRectangle, new Color(255, 255, 255, (int)(255 * ((float)(drawMonster.obj_frameCount - drawMonster.obj_currentframe) / drawMonster.obj_frameCount))), 0, new Vector2(0.0f, 0.0f), effects, 0);
                }
            }
        }

        /// <summary>
        /// Draws the overlays above a monster: a health bar and, while it sleeps, a "zzz" marker.
        /// It uses the same visibility test as the live branch of DrawMonster. Stoned monsters get
        /// no overlays. It changes no monster state.
        /// </summary>
        void DrawMonsterStuff(GameTime gameTime, Vector2 gridStart, GameObjectInit drawMonster)
        {
            if (!drawMonster.obj_stoned)
            {
                if (FOWGrid[(int)drawMonster.obj_position.X, (int)drawMonster.obj_position.Y] == 1 && (((int)ourHero.obj_position.X - 1) / 16 == ((int)drawMonster.obj_position.X - 1) / 16 && ((int)ourHero.obj_position.Y - 1) / 9 == ((int)drawMonster.obj_position.Y - 1) / 9) && ((gameGrid[(int)ourHero.obj_position.X, (int)ourHero.obj_position.Y] != 'H') && (gameGrid[(int)ourHero.obj_position.X, (int)ourHero.obj_position.Y] != 's') && (gameGrid[(int)ourHero.obj_position.X, (int)ourHero.obj_position.Y] != 'S') && (gameGrid[(int)ourHero.obj_position.X, (int)ourHero.obj_position.Y] != 'n') && (gameGrid[(int)ourHero.obj_position.X, (int)ourHero.obj_position.Y] != 'N') && (gameGrid[(int)drawMonster.obj_position.X, (int)drawMonster.obj_position.Y] != 'V') && (gameGrid[(int)drawMonster.obj_position.X, (int)drawMonster.obj_position.Y] != '{') && (gameGrid[(int)drawMonster.obj_position.X, (int)drawMonster.obj_position.Y] != '}') && (gameGrid[(int)drawMonster.obj_position.X, (int)drawMonster.obj_position.Y] != 'H') || (Math.Abs((int)drawMonster.obj_position.X - (int)ourHero.obj_position.X) <= 1 && Math.Abs((int)drawMonster.obj_position.Y - (int)ourHero.obj_position.Y) <= 1 || monsterRevealTurns > 0)))
                {
                    // The positive obj_maxhealth check keeps the bar-width division below from
                    // dividing by zero. Monsters with special "No Move" and game state 85 are
                    // excluded.
                    if (showEnemyHP == true && drawMonster.obj_special != "No Move" && drawMonster.obj_maxhealth > 0 && gameState != 85)
                    {
                        // Monsters on or above the hero's row, or any monster while a reveal runs,
                        // get the bar above the head. For blockHeight 64, gameHeight 720 and one
                        // row up, the bar top is at 156 - (64 - 80) = 172, 16 px above the
                        // sprite's top at 188. At level 0 this branch draws nothing.
                        if ((drawMonster.obj_position.Y <= ourHero.obj_position.Y) || monsterRevealTurns > 0)
                        {
                            if (level > 0)
                            {
                                spriteBatch.Draw(Texture.healthBG, new Rectangle((int)((gameWidth * 0.375f) - (blockWidth * 0.5f)) - (int)((ourHero.obj_position.X - drawMonster.obj_position.X) * blockWidth), (int)((gameHeight * .41666666f) - (blockHeight * 2.25f)) - (int)((ourHero.obj_position.Y - drawMonster.obj_position.Y) * blockHeight - (int)(blockHeight * 1.25f)), blockWidth, (int)(blockHeight * 0.125)), Color.White);
                                // The fill is inset 1 px and scaled by health, multiplying before
                                // the integer division. For example, 64 * 30 / 40 - 1 = 47 px for
                                // 30 of 40 health.
                                spriteBatch.Draw(Texture.healthBar, new Rectangle((int)((gameWidth * 0.375f) - (blockWidth * 0.5f)) - (int)((ourHero.obj_position.X - drawMonster.obj_position.X) * blockWidth) + 1, (int)((gameHeight * .41666666f) - (blockHeight * 2.25f)) - (int)((ourHero.obj_position.Y - drawMonster.obj_position.Y) * blockHeight - (int)(blockHeight * 1.25f)) + 1, blockWidth * drawMonster.obj_health / drawMonster.obj_maxhealth - 1, (int)(blockHeight * 0.125) - 1), Color.Green);
                            }
                        }
                        else
                        {
                            // Monsters below the hero get the bar lower, half a block under the
                            // hero-relative baseline. Level 0 places it instead under the cell in
                            // grid coordinates.
                            if (level > 0)
                            {
                                spriteBatch.Draw(Texture.healthBG, new Rectangle((int)((gameWidth * 0.375f) - (blockWidth * 0.5f)) - (int)((ourHero.obj_position.X - drawMonster.obj_position.X) * blockWidth), (int)((gameHeight * .41666666f)) - (int)((ourHero.obj_position.Y - drawMonster.obj_position.Y) * blockHeight - (int)(blockHeight * 0.5f)), blockWidth, (int)(blockHeight * 0.125)), Color.White);
                                spriteBatch.Draw(Texture.healthBar, new Rectangle((int)((gameWidth * 0.375f) - (blockWidth * 0.5f)) - (int)((ourHero.obj_position.X - drawMonster.obj_position.X) * blockWidth) + 1, (int)((gameHeight * .41666666f)) - (int)((ourHero.obj_position.Y - drawMonster.obj_position.Y) * blockHeight - (int)(blockHeight * 0.5f)) + 1, blockWidth * drawMonster.obj_health / drawMonster.obj_maxhealth - 1, (int)(blockHeight * 0.125) - 1), Color.Green);
                            }
                            else
                            {
                                // The level 0 background is 1/64 of the screen width wide (20 px
                                // at 1280). The fill starts 1 px further right and is at most
                                // 0.0140625 of the width (18 px), scaled by the health ratio.
                                spriteBatch.Draw(Texture.healthBG, new Rectangle(gridStartWidth + ((int)drawMonster.obj_position.X - (int)gridStart.X) * blockWidth + 10, gridStartHeight + ((int)drawMonster.obj_position.Y - (int)gridStart.Y) * blockHeight + blockHeight, (int)(gameWidth * 0.015625), (int)(gameHeight * 0.008333)), Color.White);

                                spriteBatch.Draw(Texture.healthBar, new Rectangle(gridStartWidth + ((int)drawMonster.obj_position.X - (int)gridStart.X) * blockWidth + 11, gridStartHeight + ((int)drawMonster.obj_position.Y - (int)gridStart.Y) * blockHeight + blockHeight, (int)(gameWidth * 0.0140625 * drawMonster.obj_health / drawMonster.obj_maxhealth), (int)(gameHeight * 0.008333)), Color.Green);
                            }
                        }
                    }
                    // Sleeping monsters get the zzz marker, shifted a quarter block right and up
                    // from the sprite. Its strip cell comes from the shared sleepMod index, so
                    // every sleeper shows the same frame.
                    if (!drawMonster.obj_awake)
                    {
                        Rectangle destinationRectangle = new Rectangle((int)((gameWidth * 0.375f) - (blockWidth * 0.25f)) - (int)((ourHero.obj_position.X - drawMonster.obj_position.X) * blockWidth), (int)((gameHeight * .41666666f) - (blockHeight * 0.75f)) - (int)((ourHero.obj_position.Y - drawMonster.obj_position.Y) * blockHeight) - (int)(blockHeight * 0.25f), blockWidth, blockHeight);
                        Rectangle sleepRectangle = new Rectangle(sleepMod * sourceBlockDimension, 0, sourceBlockDimension, sourceBlockDimension);
                        spriteBatch.Draw(Texture.zzz, destinationRectangle, sleepRectangle, Color.White);
                    }
                }
            }
        }
    }
}
