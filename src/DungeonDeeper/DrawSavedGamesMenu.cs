/*
 * Renders the save and load slot screen each frame: an optional map backdrop, a full-screen
 * background, four slot panels and a back panel, a sword cursor by the highlighted row, and, for
 * the four slot rows, a scroll of stored stats with a small 3x3 room preview of the saved hero.
 * The highlighted row comes from menuLine, and menuLine minus one indexes the parallel per-slot
 * arrays such as loadgamelevel, loadgamename and loadgameWeapon. A dungeon level of 999 in
 * loadgamelevel marks an empty slot. The method also advances the shared map_Timer and map_Frame
 * fields, which animate the water or lava tiles in the preview. Positions are fractions of
 * gameWidth and gameHeight, except the preview cells, which are fixed 40-pixel squares.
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


namespace DungeonDeeper
{
    public partial class Deeper : Game
    {
        /// <summary>
        /// Called once per frame with that frame's GameTime, whose elapsed time drives the preview
        /// animation. It expects menuLine to be at least 1, because menuLine - 1 indexes the slot
        /// arrays whenever menuLine is 4 or less, and a value of 0 would index -1 and throw.
        /// </summary>
        private void DrawSavedGamesMenu(GameTime gameTime)
        {
            // The defaults are the natare theme with no liquid. They stay in force when menuLine
            // is above 4, or when a slot level gives a negative remainder, because C# % keeps the
            // sign of the dividend and then no range below matches.
            Texture2D floor = natareTheme.GameFloorRoom, wall = natareTheme.GameWallRight;
            Texture2D wallLeft = natareTheme.GameWallLeft, wallTop = natareTheme.GameWallTop, wallBottom = natareTheme.GameWallBottom;
            Texture2D wallCornerTL = natareTheme.GameWallCornerTL, wallCornerTR = natareTheme.GameWallCornerTR;
            Texture2D wallCornerBL = natareTheme.GameWallCornerBL, wallCornerBR = natareTheme.GameWallCornerBR;
            Texture2D heroPic, weaponPic, armourPic;
            // An empty string means no liquid. Only the water and lava theme branches change it,
            // and the preview checks it before drawing animated tiles.
            String liquidString = "";
            // ContentManager caches each asset by name, so calling Load every frame returns the
            // already loaded font rather than reading it again.
            SpriteFont scrollFont = Content.Load<SpriteFont>("font\\scrollFont");

            // Start with the plain hero, fist and no-armour sprites. The slot block below replaces
            // them when menuLine is 4 or less.
            heroPic = Content.Load<Texture2D>("hero\\hero");
            weaponPic = Content.Load<Texture2D>("hero\\weapon\\hero fist");
            armourPic = Content.Load<Texture2D>("hero\\armour\\hero none");

            // Adds the frame's milliseconds and steps map_Frame through 0 to 3 every 250 ms, so a
            // four-frame liquid cycle takes one second. The timer resets to 0 instead of
            // subtracting 250, so any overshoot past 250 in a frame is dropped.
            map_Timer += (float)gameTime.ElapsedGameTime.TotalMilliseconds;
            if (map_Timer >= 250)
            {
                map_Timer = 0;
                map_Frame++;
                if (map_Frame >= 4)
                    map_Frame = 0;
            }

            // Slot-specific sprites and theme apply only to the four save rows. The back row keeps
            // the defaults set above.
            if (menuLine <= 4)
            {
                // Asset names are built from the slot's stored strings; a weapon string "x" loads
                // "hero\weapon\hero x". A string with no matching asset makes Content.Load throw.
                weaponPic = Content.Load<Texture2D>("hero\\weapon\\hero " + loadgameWeapon[menuLine - 1]);
                armourPic = Content.Load<Texture2D>("hero\\armour\\hero " + loadgameArmour[menuLine - 1]);
                // A true flag for the slot swaps the base body sprite to the natare one.
                if (loadgamenatare[menuLine - 1])
                    heroPic = Content.Load<Texture2D>("hero\\natare");
                else
                    heroPic = Content.Load<Texture2D>("hero\\hero");

                // The theme repeats every 25 dungeon levels: remainder 0 is natare with water, 1
                // to 5 stone, 6 to 10 rock, 11 to 15 lava with lava liquid, 16 to 20 snake, and 21
                // to 24 maze. For example, level 37 gives 37 % 25 = 12, so lava, and level 50
                // gives 0, so natare and water. The ranges don't overlap, so at most one branch
                // runs.
                if (loadgamelevel[menuLine - 1] % 25 == 0)
                {
                    floor = natareTheme.GameFloorRoom;
                    wall = natareTheme.GameWallRight;
                    wallLeft = natareTheme.GameWallLeft;
                    wallTop = natareTheme.GameWallTop;
                    wallBottom = natareTheme.GameWallBottom;
                    wallCornerTL = natareTheme.GameWallCornerTL;
                    wallCornerTR = natareTheme.GameWallCornerTR;
                    wallCornerBL = natareTheme.GameWallCornerBL;
                    wallCornerBR = natareTheme.GameWallCornerBR;
                    // This branch and the lava branch are the only places that set liquidString.
                    liquidString = "water";
                }
                if (loadgamelevel[menuLine - 1] % 25 >= 1 && loadgamelevel[menuLine - 1] % 25 <= 5)
                {
                    floor = stoneTheme.GameFloorRoom;
                    wall = stoneTheme.GameWallRight;
                    wallLeft = stoneTheme.GameWallLeft;
                    wallTop = stoneTheme.GameWallTop;
                    wallBottom = stoneTheme.GameWallBottom;
                    wallCornerTL = stoneTheme.GameWallCornerTL;
                    wallCornerTR = stoneTheme.GameWallCornerTR;
                    wallCornerBL = stoneTheme.GameWallCornerBL;
                    wallCornerBR = stoneTheme.GameWallCornerBR;
                }
                if (loadgamelevel[menuLine - 1] % 25 >= 6 && loadgamelevel[menuLine - 1] % 25 <= 10)
                {
                    floor = rockTheme.GameFloorRoom;
                    wall = rockTheme.GameWallRight;
                    wallLeft = rockTheme.GameWallLeft;
                    wallTop = rockTheme.GameWallTop;
                    wallBottom = rockTheme.GameWallBottom;
                    wallCornerTL = rockTheme.GameWallCornerTL;
                    wallCornerTR = rockTheme.GameWallCornerTR;
                    wallCornerBL = rockTheme.GameWallCornerBL;
                    wallCornerBR = rockTheme.GameWallCornerBR;

                }
                // Besides the natare branch, this is the only range that also sets a liquid.
                if (loadgamelevel[menuLine - 1] % 25 >= 11 && loadgamelevel[menuLine - 1] % 25 <= 15)
                {
                    floor = lavaTheme.GameFloorRoom;
                    wall = lavaTheme.GameWallRight;
                    wallLeft = lavaTheme.GameWallLeft;
                    wallTop = lavaTheme.GameWallTop;
                    wallBottom = lavaTheme.GameWallBottom;
                    wallCornerTL = lavaTheme.GameWallCornerTL;
                    wallCornerTR = lavaTheme.GameWallCornerTR;
                    wallCornerBL = lavaTheme.GameWallCornerBL;
                    wallCornerBR = lavaTheme.GameWallCornerBR;
                    liquidString = "lava";
                }
                if (loadgamelevel[menuLine - 1] % 25 >= 16 && loadgamelevel[menuLine - 1] % 25 <= 20)
                {
                    floor = snakeTheme.GameFloorRoom;
                    wall = snakeTheme.GameWallRight;
                    wallLeft = snakeTheme.GameWallLeft;
                    wallTop = snakeTheme.GameWallTop;
                    wallBottom = snakeTheme.GameWallBottom;
                    wallCornerTL = snakeTheme.GameWallCornerTL;
                    wallCornerTR = snakeTheme.GameWallCornerTR;
                    wallCornerBL = snakeTheme.GameWallCornerBL;
                    wallCornerBR = snakeTheme.GameWallCornerBR;
                }
                // The range stops at 24 because a level of 25 wraps to remainder 0, which the
                // natare branch handles.
                if (loadgamelevel[menuLine - 1] % 25 >= 21 && loadgamelevel[menuLine - 1] % 25 <= 24)
                {
                    floor = mazeTheme.GameFloorRoom;
                    wall = mazeTheme.GameWallRight;
                    wallLeft = mazeTheme.GameWallLeft;
                    wallTop = mazeTheme.GameWallTop;
                    wallBottom = mazeTheme.GameWallBottom;
                    wallCornerTL = mazeTheme.GameWallCornerTL;
                    wallCornerTR = mazeTheme.GameWallCornerTR;
                    wallCornerBL = mazeTheme.GameWallCornerBL;
                    wallCornerBR = mazeTheme.GameWallCornerBR;
                }
            }

            // Every preview draw crops to this top-left sourceBlockDimension square of its
            // texture, so a texture larger than one block shows only its first cell.
            Rectangle sourceRectangularSection = new Rectangle(0, 0, sourceBlockDimension, sourceBlockDimension);
            // The grid origin is handed to DrawtheMap as the drawing location.
            Vector2 drawingLocation = new Vector2(gridStartWidth, gridStartHeight);

            // The map backdrop is drawn only in the SavedGamesMenu state. Each offset is the
            // screen size times a fraction, minus half a block, minus the hero's grid position
            // times the block size. For example, with gameWidth 1280, blockWidth 40 and a hero X
            // of 10, the X offset is 480 - 20 - 400 = 60.
            if (gameState == (int)GameState.SavedGamesMenu)
                DrawtheMap(gameTime, drawingLocation, blockWidth, blockHeight, (int)(gameWidth * 0.375f - blockWidth * 0.5f - ourHero.obj_position.X * blockWidth), (int)(gameHeight * (50.0f / 120.0f) - blockHeight * 0.5f - ourHero.obj_position.Y * blockHeight), false, false);

            // The full-screen background over totalScreen is issued after the map call and before
            // every panel, cursor and label.
            spriteBatch.Draw(HUD.HUD_Skin.GameBG, totalScreen, Color.White);

            //Behinds for savedgames menu
            for (int i = 0; i < 4; i++)
            {
                //If you don't have a save game
                if (loadgamelevel[i] == 999)
                    spriteBatch.Draw(Texture.behind, new Rectangle((int)(gameWidth * 0.28125f), (int)(gameHeight * 0.13889) * i + (int)(gameHeight * 0.111111), (int)(gameWidth * 0.234375), (int)(gameHeight * 0.113889)), Color.DarkGray);
                else
                    spriteBatch.Draw(Texture.behindYellow, new Rectangle((int)(gameWidth * 0.28125f), (int)(gameHeight * 0.13889) * i + (int)(gameHeight * 0.111111), (int)(gameWidth * 0.234375), (int)(gameHeight * 0.113889)), Color.White);
            }
            //BACK Button Behind
            spriteBatch.Draw(Texture.behind, new Rectangle((int)(gameWidth * 0.28125f), (int)(gameHeight * 0.666667), (int)(gameWidth * 0.234375), (int)(gameHeight * 0.113889)), Color.White);

            // The sword cursor is placed by comparing menuLine with MainMenuButtons values. Each
            // case sits about 0.1389 of the height below the previous one (0.1, 0.2389, 0.3778,
            // 0.5167, 0.6556) and is wider and taller than the panel it marks. A menuLine that
            // matches none of the five cases draws no cursor.
            switch (menuLine)
            {
                case (int)(MainMenuButtons.Start):
                    spriteBatch.Draw(Texture.sword, new Rectangle((int)(gameWidth * 0.203125), (int)(gameHeight * 0.1), (int)(gameWidth * 0.3515625), (int)(gameHeight * 0.13889)), Color.White);
                    break;
                case (int)(MainMenuButtons.LoadGame):
                    spriteBatch.Draw(Texture.sword, new Rectangle((int)(gameWidth * 0.203125), (int)(gameHeight * 0.238889), (int)(gameWidth * 0.3515625), (int)(gameHeight * 0.13889)), Color.White);
                    break;
                case (int)(MainMenuButtons.HowToPlay):
                    spriteBatch.Draw(Texture.sword, new Rectangle((int)(gameWidth * 0.203125), (int)(gameHeight * 0.377778), (int)(gameWidth * 0.3515625), (int)(gameHeight * 0.13889)), Color.White);
                    break;
                case (int)(MainMenuButtons.Credits):
                    spriteBatch.Draw(Texture.sword, new Rectangle((int)(gameWidth * 0.203125), (int)(gameHeight * 0.516667), (int)(gameWidth * 0.3515625), (int)(gameHeight * 0.13889)), Color.White);
                    break;
                case (int)(MainMenuButtons.Exit):
                    spriteBatch.Draw(Texture.sword, new Rectangle((int)(gameWidth * 0.203125), (int)(gameHeight * 0.655556), (int)(gameWidth * 0.3515625), (int)(gameHeight * 0.13889)), Color.White);
                    break;
                default:
                    break;
            }
            //If you're loading a game
            if (gameState == (int)GameState.LoadGame)
            {
                // The load labels are drawn only in the LoadGame state. At 1280 wide, each label
                // starts at x 360 and is 300 wide, the same column as the slot panels, and at 720
                // high each is 82 pixels tall.
                spriteBatch.Draw(Texture.LoadGame1, new Rectangle((int)(gameWidth * 0.28125f), (int)(gameHeight * 0.111111), (int)(gameWidth * 0.234375), (int)(gameHeight * 0.113889)), Color.White);
                spriteBatch.Draw(Texture.LoadGame2, new Rectangle((int)(gameWidth * 0.28125f), (int)(gameHeight * (2.0f / 8.0f)), (int)(gameWidth * 0.234375), (int)(gameHeight * 0.113889)), Color.White);
                spriteBatch.Draw(Texture.LoadGame3, new Rectangle((int)(gameWidth * 0.28125f), (int)(gameHeight * 0.388889), (int)(gameWidth * 0.234375), (int)(gameHeight * 0.113889)), Color.White);
                spriteBatch.Draw(Texture.LoadGame4, new Rectangle((int)(gameWidth * 0.28125f), (int)(gameHeight * 0.527778), (int)(gameWidth * 0.234375), (int)(gameHeight * 0.113889)), Color.White);
                spriteBatch.Draw(Texture.menuExit, new Rectangle((int)(gameWidth * 0.28125f), (int)(gameHeight * 0.666667), (int)(gameWidth * 0.234375), (int)(gameHeight * 0.113889)), Color.White);
            }
            //Otherwise, you're saving a game
            else
            {
                // The save labels cover every state other than LoadGame, including SavedGamesMenu,
                // and use the same five rectangles as the load labels.
                spriteBatch.Draw(Texture.SaveGame1, new Rectangle((int)(gameWidth * 0.28125f), (int)(gameHeight * 0.111111), (int)(gameWidth * 0.234375), (int)(gameHeight * 0.113889)), Color.White);
                spriteBatch.Draw(Texture.SaveGame2, new Rectangle((int)(gameWidth * 0.28125f), (int)(gameHeight * (2.0f / 8.0f)), (int)(gameWidth * 0.234375), (int)(gameHeight * 0.113889)), Color.White);
                spriteBatch.Draw(Texture.SaveGame3, new Rectangle((int)(gameWidth * 0.28125f), (int)(gameHeight * 0.388889), (int)(gameWidth * 0.234375), (int)(gameHeight * 0.113889)), Color.White);
                spriteBatch.Draw(Texture.SaveGame4, new Rectangle((int)(gameWidth * 0.28125f), (int)(gameHeight * 0.527778), (int)(gameWidth * 0.234375), (int)(gameHeight * 0.113889)), Color.White);
                spriteBatch.Draw(Texture.menuExit, new Rectangle((int)(gameWidth * 0.28125f), (int)(gameHeight * 0.666667), (int)(gameWidth * 0.234375), (int)(gameHeight * 0.113889)), Color.White);
            }

            //Draw Scroll Bars
            if (menuLine < 5)
            {
                // The scroll appears while menuLine is below 5, so the back row shows none. At
                // 1280 by 720 it spans x 768 to 1088.
                spriteBatch.Draw(Texture.storyScroll, new Rectangle((int)(gameWidth * (0.6f)), (int)(gameHeight * 0.12f), (int)(gameWidth * 0.25f), (int)(gameHeight * 0.65f)), Color.White);
                // Any level below 999 counts as a filled slot. A level of 999 or more shows the
                // open-slot text instead.
                if (loadgamelevel[menuLine - 1] < 999)
                {
                    // Each string is drawn twice: first in black one pixel right and down, then in
                    // dark gray at the true spot, which gives a drop shadow. The name's scale is
                    // gameHeight / 720 times 0.7, so it is 0.7 at 720 high and 1.05 at 1080 high.
                    spriteBatch.DrawString(scrollFont, loadgamename[menuLine - 1], new Vector2((int)(gameWidth * 0.6507813) + 1, (int)(gameHeight * 0.188889) + 1), Color.Black, 0, new Vector2(0, 0), ((float)gameHeight / 720.0f) * 0.7f, SpriteEffects.None, 0);
                    spriteBatch.DrawString(scrollFont, loadgamename[menuLine - 1], new Vector2((int)(gameWidth * 0.6507813), (int)(gameHeight * 0.188889)), Color.DarkGray, 0, new Vector2(0, 0), ((float)gameHeight / 720.0f) * 0.7f, SpriteEffects.None, 0);
                    // The stat lines use 0.8 of the height-based scale. Their tops step down about
                    // 0.0378 of the height each: 0.2267, 0.2644, 0.3022 and 0.34.
                    spriteBatch.DrawString(scrollFont, "Level: " + loadgameplayerlevel[menuLine - 1].ToString(), new Vector2((int)(gameWidth * 0.6507813) + 1, (int)(gameHeight * 0.226667) + 1), Color.Black, 0, new Vector2(0, 0), ((float)gameHeight / 720.0f) * 0.8f, SpriteEffects.None, 0);
                    spriteBatch.DrawString(scrollFont, "Level: " + loadgameplayerlevel[menuLine - 1].ToString(), new Vector2((int)(gameWidth * 0.6507813), (int)(gameHeight * 0.226667)), Color.DarkGray, 0, new Vector2(0, 0), ((float)gameHeight / 720.0f) * 0.8f, SpriteEffects.None, 0);
                    spriteBatch.DrawString(scrollFont, "Gold: " + loadgamegold[menuLine - 1].ToString(), new Vector2((int)(gameWidth * 0.6507813) + 1, (int)(gameHeight * 0.264444) + 1), Color.Black, 0, new Vector2(0, 0), ((float)gameHeight / 720.0f) * 0.8f, SpriteEffects.None, 0);
                    spriteBatch.DrawString(scrollFont, "Gold: " + loadgamegold[menuLine - 1].ToString(), new Vector2((int)(gameWidth * 0.6507813), (int)(gameHeight * 0.264444)), Color.DarkGray, 0, new Vector2(0, 0), ((float)gameHeight / 720.0f) * 0.8f, SpriteEffects.None, 0);
                    spriteBatch.DrawString(scrollFont, "Hit Points: " + loadgameHitPts[menuLine - 1].ToString() + "/" + loadgameMaxHP[menuLine - 1].ToString(), new Vector2((int)(gameWidth * 0.6507813) + 1, (int)(gameHeight * 0.302222) + 1), Color.Black, 0, new Vector2(0, 0), ((float)gameHeight / 720.0f) * 0.8f, SpriteEffects.None, 0);
                    spriteBatch.DrawString(scrollFont, "Hit Points: " + loadgameHitPts[menuLine - 1].ToString() + "/" + loadgameMaxHP[menuLine - 1].ToString(), new Vector2((int)(gameWidth * 0.6507813), (int)(gameHeight * 0.302222)), Color.DarkGray, 0, new Vector2(0, 0), ((float)gameHeight / 720.0f) * 0.8f, SpriteEffects.None, 0);
                    spriteBatch.DrawString(scrollFont, "Strength: " + loadgameStrength[menuLine - 1].ToString() + "/" + loadgameMaxStr[menuLine - 1].ToString(), new Vector2((int)(gameWidth * 0.6507813) + 1, (int)(gameHeight * 0.34) + 1), Color.Black, 0, new Vector2(0, 0), ((float)gameHeight / 720.0f) * 0.8f, SpriteEffects.None, 0);
                    spriteBatch.DrawString(scrollFont, "Strength: " + loadgameStrength[menuLine - 1].ToString() + "/" + loadgameMaxStr[menuLine - 1].ToString(), new Vector2((int)(gameWidth * 0.6507813), (int)(gameHeight * 0.34)), Color.DarkGray, 0, new Vector2(0, 0), ((float)gameHeight / 720.0f) * 0.8f, SpriteEffects.None, 0);
                    // The dungeon level sits lower, at 0.4384 of the height, and 0.005 of the
                    // width further right than the other stat lines.
                    spriteBatch.DrawString(scrollFont, "Dungeon Level: " + loadgamelevel[menuLine - 1].ToString(), new Vector2((int)(gameWidth * 0.6557813) + 1, (int)(gameHeight * 0.438444) + 1), Color.Black, 0, new Vector2(0, 0), ((float)gameHeight / 720.0f) * 0.8f, SpriteEffects.None, 0);
                    spriteBatch.DrawString(scrollFont, "Dungeon Level: " + loadgamelevel[menuLine - 1].ToString(), new Vector2((int)(gameWidth * 0.6557813), (int)(gameHeight * 0.438444)), Color.DarkGray, 0, new Vector2(0, 0), ((float)gameHeight / 720.0f) * 0.8f, SpriteEffects.None, 0);

                }
                else
                {
                    // The open-slot text uses the unreduced height scale, which is 1.0 at 720
                    // high.
                    spriteBatch.DrawString(scrollFont, "- Open Slot -", new Vector2((int)(gameWidth * 0.6507813) + 1, (int)(gameHeight * 0.188889) + 1), Color.Black, 0, new Vector2(0, 0), ((float)gameHeight / 720.0f), SpriteEffects.None, 0);
                    spriteBatch.DrawString(scrollFont, "- Open Slot -", new Vector2((int)(gameWidth * 0.6507813), (int)(gameHeight * 0.188889)), Color.DarkGray, 0, new Vector2(0, 0), ((float)gameHeight / 720.0f), SpriteEffects.None, 0);
                }


            }

            //Where the Hero is within the Dungeon
            if (menuLine <= 4)
            {
                //Box Behind the Hero
                if (loadgamelevel[(int)MathHelper.Min(4, menuLine - 1)] != 999)
                {
                    //Behind all Textures
                    spriteBatch.Draw(Texture.LoadBGShadow, new Rectangle((int)(0.68259376f * gameWidth), (int)(0.496667f * gameHeight), 140, 139), sourceRectangularSection, Color.White, 0, new Vector2(0, 0), SpriteEffects.None, 0);
                    // This part is reached only when the slot's level is not 999. The shadow and
                    // background use fixed pixel sizes (140x139 and 130x130) that don't scale with
                    // the screen. The background is inset from the shadow by about 0.0032 of the
                    // width and 0.0061 of the height.
                    spriteBatch.Draw(Texture.LoadBG, new Rectangle((int)(0.68578124f * gameWidth), (int)(0.502778f * gameHeight), 130, 130), sourceRectangularSection, Color.White, 0, new Vector2(0, 0), SpriteEffects.None, 0);

                    //Lava or Water
                    if (liquidString == "lava" || liquidString == "water")
                    {
                        // The liquid is a 3x3 grid of 40-pixel tiles laid down before the walls
                        // and floor, which are drawn afterwards into the same cells. Its left edge
                        // at 276/400 of the width equals 0.69, the wall grid's edge.
                        for (int x = 0; x < 3; x++)
                        {
                            for (int y = 0; y < 3; y++)
                            {
                                // Reads from a strip four source cells wide, taking column (x +
                                // map_Frame) % 4. Neighbouring columns are therefore one frame
                                // apart, and the whole pattern shifts on each 250 ms step. For
                                // example, map_Frame 3 and x 2 give column 1, so the source x is
                                // sourceBlockDimension. Because y isn't used, the three rows of a
                                // column always match.
                                Rectangle watersource = new Rectangle(((x + map_Frame) % 4) * sourceBlockDimension, 0, sourceBlockDimension, sourceBlockDimension);
                                Rectangle waterdestination = new Rectangle((int)(276.0f / 400.0f * gameWidth) + 40 * x, (int)(0.51f * gameHeight) + 40 * y, 40, 40);
                                // The outer check leaves liquidString as either "water" or "lava",
                                // so exactly one of these two draws runs per tile.
                                if (liquidString == "water")
                                    spriteBatch.Draw(Texture.GameWater, waterdestination, watersource, Color.White);
                                if (liquidString == "lava")
                                    spriteBatch.Draw(Texture.GameLava, waterdestination, watersource, Color.White);
                            }
                        }
                    }

                    //Wall Corners
                    spriteBatch.Draw(wallCornerTL, new Rectangle((int)(0.69f * gameWidth), (int)(0.51f * gameHeight), 40, 40), sourceRectangularSection, Color.White, 0, new Vector2(0, 0), SpriteEffects.None, 0);
                    // The walls form a 3x3 ring of 40-pixel cells from (0.69 width, 0.51 height).
                    // Corners sit at offsets 0 and 80 and edges lie between them. The middle-right
                    // cell takes the wall texture, which holds the theme's right wall.
                    spriteBatch.Draw(wallTop, new Rectangle((int)(0.69f * gameWidth) + 40, (int)(0.51f * gameHeight), 40, 40), sourceRectangularSection, Color.White, 0, new Vector2(0, 0), SpriteEffects.None, 0);
                    spriteBatch.Draw(wallCornerTR, new Rectangle((int)(0.69f * gameWidth) + 80, (int)(0.51f * gameHeight), 40, 40), sourceRectangularSection, Color.White, 0, new Vector2(0, 0), SpriteEffects.None, 0);
                    spriteBatch.Draw(wallLeft, new Rectangle((int)(0.69f * gameWidth), (int)(0.51f * gameHeight) + 40, 40, 40), sourceRectangularSection, Color.White, 0, new Vector2(0, 0), SpriteEffects.None, 0);
                    // The centre cell is the only floor, and it is where the hero layers land
                    // below.
                    spriteBatch.Draw(floor, new Rectangle((int)(0.69f * gameWidth) + 40, (int)(0.51f * gameHeight) + 40, 40, 40), sourceRectangularSection, Color.White, 0, new Vector2(0, 0), SpriteEffects.None, 0);
                    spriteBatch.Draw(wall, new Rectangle((int)(0.69f * gameWidth) + 80, (int)(0.51f * gameHeight) + 40, 40, 40), sourceRectangularSection, Color.White, 0, new Vector2(0, 0), SpriteEffects.None, 0);
                    spriteBatch.Draw(wallCornerBL, new Rectangle((int)(0.69f * gameWidth), (int)(0.51f * gameHeight) + 80, 40, 40), sourceRectangularSection, Color.White, 0, new Vector2(0, 0), SpriteEffects.None, 0);
                    spriteBatch.Draw(wallBottom, new Rectangle((int)(0.69f * gameWidth) + 40, (int)(0.51f * gameHeight) + 80, 40, 40), sourceRectangularSection, Color.White, 0, new Vector2(0, 0), SpriteEffects.None, 0);
                    spriteBatch.Draw(wallCornerBR, new Rectangle((int)(0.69f * gameWidth) + 80, (int)(0.51f * gameHeight) + 80, 40, 40), sourceRectangularSection, Color.White, 0, new Vector2(0, 0), SpriteEffects.None, 0);

                    //Player Sprite

                    spriteBatch.Draw(heroPic, new Rectangle((int)(0.69f * gameWidth) + 40, (int)(0.51f * gameHeight) + 40, 40, 40), sourceRectangularSection, Color.White, 0, new Vector2(0, 0), SpriteEffects.None, 0);
                    // Armour and then weapon go over the hero body in the same centre cell, so the
                    // weapon sprite ends up topmost.
                    spriteBatch.Draw(armourPic, new Rectangle((int)(0.69f * gameWidth) + 40, (int)(0.51f * gameHeight) + 40, 40, 40), sourceRectangularSection, Color.White, 0, new Vector2(0, 0), SpriteEffects.None, 0);
                    spriteBatch.Draw(weaponPic, new Rectangle((int)(0.69f * gameWidth) + 40, (int)(0.51f * gameHeight) + 40, 40, 40), sourceRectangularSection, Color.White, 0, new Vector2(0, 0), SpriteEffects.None, 0);
                }
            }
        }
    }
}
