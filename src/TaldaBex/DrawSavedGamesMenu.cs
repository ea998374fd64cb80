/*
 * Draws one frame of the save/load slot menu as part of the Deeper game class, reading shared
 * fields such as menuLine, gameState and the parallel loadgame* arrays, which are indexed by slot.
 * The row under the cursor (menuLine 1 to 4 for the slots, 5 for the exit row) decides which
 * slot's name, stats, hero sprite, gear and dungeon tile set are shown on the scroll and in a
 * small 3x3 room preview. Most of the layout is given as fractions of gameWidth and gameHeight,
 * but the preview uses fixed 40-pixel cells. Each call also advances the shared map_Timer and
 * map_Frame pair that animates the water tiles. The method only issues spriteBatch draw calls, so
 * the caller must already have begun the batch.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Input;
using System.Linq;
using Microsoft.Xna.Framework.Media;

namespace TaldaBex
{
    public partial class Deeper : Microsoft.Xna.Framework.Game
    {
        /// <summary>
        /// Every slot lookup reads index menuLine - 1, so whenever menuLine is 5 or less it must be
        /// at least 1. Throughout, a loadgamelevel value of 999 marks an empty slot.
        /// </summary>
        private void DrawSavedGamesMenu(GameTime gameTime)
        {
            // Alright, lets set these textures going.
            // We want to pick and choose them properly.

            Texture2D GameFloorRoom;
            // These nine tiles make the ring of walls and the floor of the 3x3 preview room; they
            // are filled in per slot below.
            Texture2D GameWallRight;
            Texture2D GameWallLeft;
            Texture2D GameWallTop;
            Texture2D GameWallBottom;

            Texture2D GameWallCornerTL;
            Texture2D GameWallCornerTR;
            Texture2D GameWallCornerBL;
            Texture2D GameWallCornerBR;

            // Hero, armour and weapon are stacked in that order on the centre cell of the preview.
            Texture2D Hero;
            Texture2D currentWeapon;
            Texture2D currentArmour;

            SpriteFont smallFont;

            // Stays empty unless the selected slot is on dungeon level 1, where it becomes
            // "water".
            string liquidString = "";

            // Setup the default.

            GameFloorRoom = natareTheme.GameFloorRoom;
            GameWallRight = natareTheme.GameWallRight;
            GameWallLeft = natareTheme.GameWallLeft;
            GameWallTop = natareTheme.GameWallTop;
            GameWallBottom = natareTheme.GameWallBottom;

            GameWallCornerTL = natareTheme.GameWallCornerTL;
            GameWallCornerTR = natareTheme.GameWallCornerTR;
            GameWallCornerBL = natareTheme.GameWallCornerBL;
            GameWallCornerBR = natareTheme.GameWallCornerBR;

            // These defaults are kept when menuLine is 5, though no preview is drawn then.
            // ContentManager caches assets by name, so loading them on every frame returns the
            // same loaded texture.
            Hero = Content.Load<Texture2D>("hero\\hero");
            currentWeapon = Content.Load<Texture2D>("hero\\weapon\\hero fist");
            currentArmour = Content.Load<Texture2D>("hero\\armour\\hero none");

            smallFont = Content.Load<SpriteFont>("font\\scrollFont");

            // Time is summed in milliseconds across frames, so the animation speed does not depend
            // on the frame rate.
            map_Timer += (float)gameTime.ElapsedGameTime.TotalMilliseconds;

            // Each 250 ms step moves on one frame, so the four frames repeat once a second. The
            // timer is set back to 0 and not reduced by 250, so any overshoot is dropped: a total
            // of 260 ms starts the next step at 0, not at 10.
            if (map_Timer >= 250)
            {
                map_Timer = 0;
                map_Frame++;
                if (map_Frame >= 4)
                {
                    map_Frame = 0;
                }
            }

            // Only the four save slots have data to preview; menuLine 5 is the exit row.
            if (menuLine <= 4)
            {
                // The file name is built from the stored gear name, so a slot holding "fist" loads
                // "hero\\weapon\\hero fist", the same texture as the default above.
                currentWeapon = Content.Load<Texture2D>("hero\\weapon\\hero " + loadgameWeapon[menuLine - 1]);
                currentArmour = Content.Load<Texture2D>("hero\\armour\\hero " + loadgameArmour[menuLine - 1]);

                // A set natare flag for the slot swaps the hero body sprite for the natare one.
                if (loadgamenatare[menuLine - 1])
                {
                    Hero = Content.Load<Texture2D>("hero\\natare");
                }
                else
                {
                    Hero = Content.Load<Texture2D>("hero\\hero");
                }

                // Level 1 keeps the natare tiles that are already the default and also marks the
                // liquid as water.
                if (loadgamelevel[menuLine - 1] == 1)
                {
                    GameFloorRoom = natareTheme.GameFloorRoom;
                    GameWallRight = natareTheme.GameWallRight;
                    GameWallLeft = natareTheme.GameWallLeft;
                    GameWallTop = natareTheme.GameWallTop;
                    GameWallBottom = natareTheme.GameWallBottom;

                    GameWallCornerTL = natareTheme.GameWallCornerTL;
                    GameWallCornerTR = natareTheme.GameWallCornerTR;
                    GameWallCornerBL = natareTheme.GameWallCornerBL;
                    GameWallCornerBR = natareTheme.GameWallCornerBR;

                    liquidString = "water";
                }
                // The rock set covers levels from 2 up whose remainder after division by 25 is 11
                // or less. For example, level 5 gives 5 % 25 = 5, so it uses rock, while level 20
                // gives 20 and skips this block.
                if (loadgamelevel[menuLine - 1] >= 2 && loadgamelevel[menuLine - 1] % 25 <= 11)
                {
                    GameFloorRoom = rockTheme.GameFloorRoom;
                    GameWallRight = rockTheme.GameWallRight;
                    GameWallLeft = rockTheme.GameWallLeft;
                    GameWallTop = rockTheme.GameWallTop;
                    GameWallBottom = rockTheme.GameWallBottom;

                    GameWallCornerTL = rockTheme.GameWallCornerTL;
                    GameWallCornerTR = rockTheme.GameWallCornerTR;
                    GameWallCornerBL = rockTheme.GameWallCornerBL;
                    GameWallCornerBR = rockTheme.GameWallCornerBR;

                }
                // Checked last, so it replaces rock for every level of 11 or more. Level 11 passes
                // the rock test (11 % 25 = 11) but ends up ice, and level 30 (remainder 5) is ice
                // too. Levels 0 and below keep the natare default.
                if (loadgamelevel[menuLine - 1] >= 11)
                {
                    GameFloorRoom = iceTheme.GameFloorRoom;
                    GameWallRight = iceTheme.GameWallRight;
                    GameWallLeft = iceTheme.GameWallLeft;
                    GameWallTop = iceTheme.GameWallTop;
                    GameWallBottom = iceTheme.GameWallBottom;

                    GameWallCornerTL = iceTheme.GameWallCornerTL;
                    GameWallCornerTR = iceTheme.GameWallCornerTR;
                    GameWallCornerBL = iceTheme.GameWallCornerBL;
                    GameWallCornerBR = iceTheme.GameWallCornerBR;

                }
            }

            // This source rectangle takes only the top-left square of each texture, so multi-frame
            // sheets show just their first frame in the preview.
            Rectangle BackgroundBlock = new Rectangle(0, 0, sourceBlockDimension, sourceBlockDimension);
            // Passed to DrawtheMap as its grid origin.
            Vector2 radarStartPoint = new Vector2(gridStartWidth, gridStartHeight);

            // In game state 20 the live map is drawn first, shifted so the hero's cell is centred
            // on the point at 37.5% of the width and 41.67% of the height. With 64-pixel blocks on
            // a 1280-wide screen and the hero at X = 10, the X offset is 480 - 32 - 640 = -192.
            if (gameState == 20)
            {
                DrawtheMap(gameTime, radarStartPoint, blockWidth, blockHeight, (int)((gameWidth * 0.375f) - (blockWidth * 0.5f) - (ourHero.obj_position.X * (float)blockWidth)), (int)((gameHeight * 0.41666666f) - (blockHeight * 0.5f) - (ourHero.obj_position.Y * (float)blockHeight)), false, Color.White);
            }

            // Drawn after the map, so it is layered on top of it across totalScreen.
            spriteBatch.Draw(HUD.HUD_Skin.GameBG, totalScreen, Color.White);

            // The four slot panels are spaced by the rounded 13.889% of the height. At 1280x720
            // the step is 100 pixels from a top of 80, giving rows at 80, 180, 280 and 380 that
            // are 300 by 82 pixels. These match the label positions drawn further down.
            for (int loop = 0; loop < 4; loop++)
            {
                // Empty slots get the plain panel tinted dark grey, and filled slots get the
                // yellow panel.
                if (loadgamelevel[loop] == 999)
                {
                    spriteBatch.Draw(Texture.behind, new Rectangle((int)(gameWidth * 0.28125), 
                                                                    (int)(gameHeight * 0.13889) * (loop) + 
                                                                    (int)(gameHeight * 0.111111), 
                                                                    (int)(gameWidth * 0.234375), 
                                                                    (int)(gameHeight * 0.113889)), Color.DarkGray);
                }
                else
                {
                    spriteBatch.Draw(Texture.behindYellow, new Rectangle((int)(gameWidth * 0.28125), 
                                                                    (int)(gameHeight * 0.13889) * (loop) + 
                                                                    (int)(gameHeight * 0.111111), 
                                                                    (int)(gameWidth * 0.234375), 
                                                                    (int)(gameHeight * 0.113889)), Color.White);
                }
            }

            // Backdrop for the fifth row, the exit button, at 480 pixels on a 720-high screen.
            spriteBatch.Draw(Texture.behind, new Rectangle((int)(gameWidth * 0.28125), (int)(gameHeight * 0.666667), (int)(gameWidth * 0.234375), (int)(gameHeight * 0.113889)), Color.White);

            // The sword cursor is wider and taller than a panel and sits slightly above it. At
            // 1280x720, row 1 puts a 450 by 100 sword at (260, 72), which frames the panel at
            // (360, 80). Other menuLine values draw no cursor.
            switch (menuLine)
            {
                case 1:
                    spriteBatch.Draw(Texture.sword, new Rectangle((int)(gameWidth * 0.203125), 
                                                                  (int)(gameHeight * 0.1), 
                                                                  (int)(gameWidth * 0.3515625), 
                                                                  (int)(gameHeight * 0.13889)), Color.White);
                    break;
                case 2:
                    spriteBatch.Draw(Texture.sword, new Rectangle((int)(gameWidth * 0.203125), 
                                                                  (int)(gameHeight * 0.238889), 
                                                                  (int)(gameWidth * 0.3515625), 
                                                                  (int)(gameHeight * 0.13889)), Color.White);
                    break;
                case 3:
                    spriteBatch.Draw(Texture.sword, new Rectangle((int)(gameWidth * 0.203125), 
                                                                  (int)(gameHeight * 0.377778), 
                                                                  (int)(gameWidth * 0.3515625), 
                                                                  (int)(gameHeight * 0.13889)), Color.White);
                    break;
                case 4:
                    spriteBatch.Draw(Texture.sword, new Rectangle((int)(gameWidth * 0.203125), 
                                                                  (int)(gameHeight * 0.516667), 
                                                                  (int)(gameWidth * 0.3515625), 
                                                                  (int)(gameHeight * 0.13889)), Color.White);
                    break;
                case 5:
                    spriteBatch.Draw(Texture.sword, new Rectangle((int)(gameWidth * 0.203125), 
                                                                  (int)(gameHeight * 0.655556), 
                                                                  (int)(gameWidth * 0.3515625), 
                                                                  (int)(gameHeight * 0.13889)), Color.White);
                    break;
            }

            // Game state 18 shows the Load labels; any other state reaching this method shows the
            // Save labels. Both use the same positions and the same exit and note images.
            if (gameState == 18)
            {
                spriteBatch.Draw(Texture.LoadGame1, new Rectangle((int)(gameWidth * 0.28125), 
                                                                  (int)(gameHeight * 0.111111), 
                                                                  (int)(gameWidth * 0.234375), 
                                                                  (int)(gameHeight * 0.113889)), Color.White);
                spriteBatch.Draw(Texture.LoadGame2, new Rectangle((int)(gameWidth * 0.28125), 
                                                                  (int)(gameHeight * 0.25), 
                                                                  (int)(gameWidth * 0.234375), 
                                                                  (int)(gameHeight * 0.113889)), Color.White);
                spriteBatch.Draw(Texture.LoadGame3, new Rectangle((int)(gameWidth * 0.28125), 
                                                                  (int)(gameHeight * .388889), 
                                                                  (int)(gameWidth * 0.234375), 
                                                                  (int)(gameHeight * 0.113889)), Color.White);
                spriteBatch.Draw(Texture.LoadGame4, new Rectangle((int)(gameWidth * 0.28125), 
                                                                  (int)(gameHeight * .527778), 
                                                                  (int)(gameWidth * 0.234375), 
                                                                  (int)(gameHeight * 0.113889)), Color.White);
                spriteBatch.Draw(Texture.menuExit, new Rectangle((int)(gameWidth * 0.28125), 
                                                                  (int)(gameHeight * .666667), 
                                                                  (int)(gameWidth * 0.234375), 
                                                                  (int)(gameHeight * 0.113889)), Color.White);
                // The note strip sits under the exit row and spans 62.5% of the width.
                spriteBatch.Draw(Texture.SaveNote, new Rectangle((int)(gameWidth * 0.19025), 
                                                                  (int)(gameHeight * .8), 
                                                                  (int)(gameWidth * 0.625), 
                                                                  (int)(gameHeight * 0.083333)), Color.White);
            }
            else
            {
                // These are the same rectangles as the Load labels above, so switching modes only
                // changes which images are drawn.
                spriteBatch.Draw(Texture.SaveGame1, new Rectangle((int)(gameWidth * 0.28125), 
                                                                  (int)(gameHeight * 0.111111), 
                                                                  (int)(gameWidth * 0.234375), 
                                                                  (int)(gameHeight * 0.113889)), Color.White);
                spriteBatch.Draw(Texture.SaveGame2, new Rectangle((int)(gameWidth * 0.28125), 
                                                                  (int)(gameHeight * 0.25), 
                                                                  (int)(gameWidth * 0.234375), 
                                                                  (int)(gameHeight * 0.113889)), Color.White);
                spriteBatch.Draw(Texture.SaveGame3, new Rectangle((int)(gameWidth * 0.28125), 
                                                                  (int)(gameHeight * .388889), 
                                                                  (int)(gameWidth * 0.234375), 
                                                                  (int)(gameHeight * 0.113889)), Color.White);
                spriteBatch.Draw(Texture.SaveGame4, new Rectangle((int)(gameWidth * 0.28125), 
                                                                  (int)(gameHeight * .527778), 
                                                                  (int)(gameWidth * 0.234375), 
                                                                  (int)(gameHeight * 0.113889)), Color.White);
                spriteBatch.Draw(Texture.menuExit, new Rectangle((int)(gameWidth * 0.28125), 
                                                                  (int)(gameHeight * .666667), 
                                                                  (int)(gameWidth * 0.234375), 
                                                                  (int)(gameHeight * 0.113889)), Color.White);
                spriteBatch.Draw(Texture.SaveNote, new Rectangle((int)(gameWidth * 0.19025), 
                                                                  (int)(gameHeight * .8), 
                                                                  (int)(gameWidth * 0.625), 
                                                                  (int)(gameHeight * 0.083333)), Color.White);
            }

            // The details scroll on the right is drawn for slot rows only; the exit row leaves
            // that side blank.
            if (menuLine < 5)
            {
                spriteBatch.Draw(Texture.storyScroll, new Rectangle((int)(gameWidth * 0.6f),
                                                            (int)(gameHeight * 0.12f),
                                                            (int)(gameWidth * 0.25f),
                                                            (int)(gameHeight * 0.65f)), Color.White);


                // A filled slot lists its name, player level, gold, hit points, strength and
                // dungeon level. An empty slot shows only a placeholder.
                if (loadgamelevel[menuLine - 1] < 999)
                {
                    // Each text line is drawn twice: black one pixel down and right, then dark
                    // grey on top, which gives a drop shadow. Scale follows the screen height
                    // relative to 720, so the name is at 0.7 on a 720-high screen and at 1.05 on a
                    // 1080-high screen.
                    spriteBatch.DrawString(smallFont, loadgamename[menuLine - 1], new Vector2((int)(gameWidth * 0.6507813) + 1, (int)(gameHeight * 0.188889) + 1), Color.Black, 0f, new Vector2(0, 0), (float)(gameHeight / 720.0f) * 0.7f, SpriteEffects.None, 0);
                    spriteBatch.DrawString(smallFont, loadgamename[menuLine - 1], new Vector2((int)(gameWidth * 0.6507813), (int)(gameHeight * 0.188889)), Color.DarkGray, 0f, new Vector2(0, 0), (float)(gameHeight / 720.0f) * 0.7f, SpriteEffects.None, 0);

                    spriteBatch.DrawString(smallFont, "Level: " + loadgameplayerlevel[menuLine - 1].ToString(), new Vector2((int)(gameWidth * 0.6507813) + 1, (int)(gameHeight * 0.226667) + 1), Color.Black, 0f, new Vector2(0, 0), (float)(gameHeight / 720.0f) * 0.8f, SpriteEffects.None, 0);
                    spriteBatch.DrawString(smallFont, "Level: " + loadgameplayerlevel[menuLine - 1].ToString(), new Vector2((int)(gameWidth * 0.6507813), (int)(gameHeight * 0.226667)), Color.DarkGray, 0f, new Vector2(0, 0), (float)(gameHeight / 720.0f) * 0.8f, SpriteEffects.None, 0);

                    spriteBatch.DrawString(smallFont, "Gold: " + loadgamegold[menuLine - 1].ToString(), new Vector2((int)(gameWidth * 0.6507813) + 1, (int)(gameHeight * 0.264444) + 1), Color.Black, 0f, new Vector2(0, 0), (float)(gameHeight / 720.0f) * 0.8f, SpriteEffects.None, 0);
                    spriteBatch.DrawString(smallFont, "Gold: " + loadgamegold[menuLine - 1].ToString(), new Vector2((int)(gameWidth * 0.6507813), (int)(gameHeight * 0.264444)), Color.DarkGray, 0f, new Vector2(0, 0), (float)(gameHeight / 720.0f) * 0.8f, SpriteEffects.None, 0);

                    // Shown as current/max, with the same shadow pair and a scale of 0.8 of the
                    // height ratio as the lines around it.
                    spriteBatch.DrawString(smallFont, "Hit Points: " + loadgameHitPts[menuLine - 1].ToString() + "/" + loadgameMaxHP[menuLine - 1].ToString(), new Vector2((int)(gameWidth * 0.6507813) + 1, (int)(gameHeight * 0.302222) + 1), Color.Black, 0f, new Vector2(0, 0), (float)(gameHeight / 720.0f) * 0.8f, SpriteEffects.None, 0);
                    spriteBatch.DrawString(smallFont, "Hit Points: " + loadgameHitPts[menuLine - 1].ToString() + "/" + loadgameMaxHP[menuLine - 1].ToString(), new Vector2((int)(gameWidth * 0.6507813), (int)(gameHeight * 0.302222)), Color.DarkGray, 0f, new Vector2(0, 0), (float)(gameHeight / 720.0f) * 0.8f, SpriteEffects.None, 0);

                    spriteBatch.DrawString(smallFont, "Strength: " + loadgameStrength[menuLine - 1].ToString() + "/" + loadgameMaxStr[menuLine - 1].ToString(), new Vector2((int)(gameWidth * 0.6507813) + 1, (int)(gameHeight * 0.340000) + 1), Color.Black, 0f, new Vector2(0, 0), (float)(gameHeight / 720.0f) * 0.8f, SpriteEffects.None, 0);
                    spriteBatch.DrawString(smallFont, "Strength: " + loadgameStrength[menuLine - 1].ToString() + "/" + loadgameMaxStr[menuLine - 1].ToString(), new Vector2((int)(gameWidth * 0.6507813), (int)(gameHeight * 0.340000)), Color.DarkGray, 0f, new Vector2(0, 0), (float)(gameHeight / 720.0f) * 0.8f, SpriteEffects.None, 0);

                    // This line sits a little to the right of the others and lower down, leaving a
                    // gap under the strength line.
                    spriteBatch.DrawString(smallFont, "Dungeon Level: " + loadgamelevel[menuLine - 1].ToString(), new Vector2((int)(gameWidth * 0.6557813) + 1, (int)(gameHeight * 0.438444) + 1), Color.Black, 0f, new Vector2(0, 0), (float)(gameHeight / 720.0f) * 0.8f, SpriteEffects.None, 0);
                    spriteBatch.DrawString(smallFont, "Dungeon Level: " + loadgamelevel[menuLine - 1].ToString(), new Vector2((int)(gameWidth * 0.6557813), (int)(gameHeight * 0.438444)), Color.DarkGray, 0f, new Vector2(0, 0), (float)(gameHeight / 720.0f) * 0.8f, SpriteEffects.None, 0);
                }
                else
                {
                    // The placeholder uses the full height ratio, so it is larger than the stat
                    // lines.
                    spriteBatch.DrawString(smallFont, "- Open Slot -", new Vector2((int)(gameWidth * 0.6507813) + 1, (int)(gameHeight * 0.188889) + 1), Color.Black, 0f, new Vector2(0, 0), (float)(gameHeight / 720.0f), SpriteEffects.None, 0);
                    spriteBatch.DrawString(smallFont, "- Open Slot -", new Vector2((int)(gameWidth * 0.6507813), (int)(gameHeight * 0.188889)), Color.DarkGray, 0f, new Vector2(0, 0), (float)(gameHeight / 720.0f), SpriteEffects.None, 0);
                }
            }

            if (menuLine <= 4)
            {
                // Inside this branch menuLine - 1 is at most 3, so taking the minimum with 4
                // leaves it unchanged; it is cast back to int for the array index. The preview is
                // skipped for empty slots.
                if (loadgamelevel[(int)MathHelper.Min(4f, menuLine - 1)] != 999)
                {
                    // The shadow and frame behind the preview have fixed pixel sizes, unlike the
                    // rest of the layout. At 1280x720 the 130-pixel frame starts at (877, 362),
                    // giving about a 5-pixel border around the 120-pixel tile grid that starts at
                    // (883, 367).
                    spriteBatch.Draw(Texture.LoadBGShadow, new Rectangle((int)(0.68259376f * gameWidth), (int)(0.496667f * gameHeight), 140, 139), BackgroundBlock, Color.White, 0, new Vector2(0, 0), SpriteEffects.None, 0);
                    spriteBatch.Draw(Texture.LoadBG, new Rectangle((int)(0.68578124f * gameWidth), (int)(0.502778f * gameHeight), 130, 130), BackgroundBlock, Color.White, 0, new Vector2(0, 0), SpriteEffects.None, 0);

                    // Whether water is drawn depends on the shared themeStyle field, not on the
                    // tile set chosen above for the selected slot.
                    if (liquidString == "lava" || themeStyle == "natare" ||
                        themeStyle == "ice")
                    {
                        for (int i = 0; i < 3; i++)
                        {
                            for (int j = 0; j < 3; j++)
                            {
                                // Offsetting the frame by the column index puts neighbouring
                                // columns on different frames. With map_Frame 3 and column i = 2,
                                // (2 + 3) % 4 = 1 picks the second frame, which gives a moving
                                // ripple across the grid.
                                Rectangle BlockToDraw = new Rectangle(((i + map_Frame) % 4) * sourceBlockDimension, 0, sourceBlockDimension, sourceBlockDimension);
                                // The liquid fills all nine cells before any walls are drawn, so
                                // the wall and floor tiles below are layered over it.
                                Rectangle placement = new Rectangle((int)(gameWidth * 0.69f) + 40 * i, (int)(gameHeight * 0.51f) + 40 * j, 40, 40);

                                if (themeStyle == "natare" || themeStyle == "ice")
                                {
                                    spriteBatch.Draw(Texture.GameWater, placement, BlockToDraw, Color.White);
                                }


                                if (liquidString == "lava")
                                {
                                    spriteBatch.Draw(Texture.GameLava, placement, BlockToDraw, Color.White);
                                }

                            }
                        }
                    }

                    // The outer ring of the preview is built from eight wall pieces (four corners
                    // and four sides) in 40-pixel cells, around a single floor cell.
                    spriteBatch.Draw(GameWallCornerTL, new Rectangle((int)(gameWidth * 0.69f), (int)(gameHeight * 0.51f), 40, 40), BackgroundBlock, Color.White, 0, new Vector2(0, 0), SpriteEffects.None, 0);
                    spriteBatch.Draw(GameWallTop, new Rectangle((int)(gameWidth * 0.69f) + 40, (int)(gameHeight * 0.51f), 40, 40), BackgroundBlock, Color.White, 0, new Vector2(0, 0), SpriteEffects.None, 0);
                    spriteBatch.Draw(GameWallCornerTR, new Rectangle((int)(gameWidth * 0.69f) + 80, (int)(gameHeight * 0.51f), 40, 40), BackgroundBlock, Color.White, 0, new Vector2(0, 0), SpriteEffects.None, 0);

                    spriteBatch.Draw(GameWallLeft, new Rectangle((int)(gameWidth * 0.69f), (int)(gameHeight * 0.51f) + 40, 40, 40), BackgroundBlock, Color.White, 0, new Vector2(0, 0), SpriteEffects.None, 0);
                    // The floor fills the centre cell, where the hero is drawn next.
                    spriteBatch.Draw(GameFloorRoom, new Rectangle((int)(gameWidth * 0.69f) + 40, (int)(gameHeight * 0.51f) + 40, 40, 40), BackgroundBlock, Color.White, 0, new Vector2(0, 0), SpriteEffects.None, 0);
                    spriteBatch.Draw(GameWallRight, new Rectangle((int)(gameWidth * 0.69f) + 80, (int)(gameHeight * 0.51f) + 40, 40, 40), BackgroundBlock, Color.White, 0, new Vector2(0, 0), SpriteEffects.None, 0);

                    spriteBatch.Draw(GameWallCornerBL, new Rectangle((int)(gameWidth * 0.69f), (int)(gameHeight * 0.51f) + 80, 40, 40), BackgroundBlock, Color.White, 0, new Vector2(0, 0), SpriteEffects.None, 0);
                    spriteBatch.Draw(GameWallBottom, new Rectangle((int)(gameWidth * 0.69f) + 40, (int)(gameHeight * 0.51f) + 80, 40, 40), BackgroundBlock, Color.White, 0, new Vector2(0, 0), SpriteEffects.None, 0);
                    spriteBatch.Draw(GameWallCornerBR, new Rectangle((int)(gameWidth * 0.69f) + 80, (int)(gameHeight * 0.51f) + 80, 40, 40), BackgroundBlock, Color.White, 0, new Vector2(0, 0), SpriteEffects.None, 0);

                    // The body goes first, then armour, then weapon, so the weapon ends up on top.
                    // All three use the same cell and the same top-left source square.
                    spriteBatch.Draw(Hero, new Rectangle((int)(gameWidth * 0.69f) + 40, (int)(gameHeight * 0.51f) + 40, 40, 40), BackgroundBlock, Color.White, 0, new Vector2(0, 0), SpriteEffects.None, 0);
                    spriteBatch.Draw(currentArmour, new Rectangle((int)(gameWidth * 0.69f) + 40, (int)(gameHeight * 0.51f) + 40, 40, 40), BackgroundBlock, Color.White, 0, new Vector2(0, 0), SpriteEffects.None, 0);
                    spriteBatch.Draw(currentWeapon, new Rectangle((int)(gameWidth * 0.69f) + 40, (int)(gameHeight * 0.51f) + 40, 40, 40), BackgroundBlock, Color.White, 0, new Vector2(0, 0), SpriteEffects.None, 0);

                }
            }
        }
    }
}
