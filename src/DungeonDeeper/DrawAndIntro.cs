/*
 * Draws every frame by letterboxing the back buffer to a fixed aspect ratio, recomputing the
 * shared layout fields (cell size, grid origin, text box) from that area, and dispatching on
 * gameState to the screen-specific draw methods. The intro and splash work as input/draw pairs.
 * InputIntro and DrawIntro share screens and genCounter to step through the opening screens and
 * hand over to state 25. InputSplash and DrawSplash then share genericTimer and storageTimer until
 * a player presses a button, signs in and picks a storage device, which moves the game to menu
 * state 1. StartTheMusic starts one of nine numbered tracks with an on-screen credit, and NPCMove
 * walks a position one grid cell per call by following walls, stopping to fight any monster next
 * to the hero.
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
    public partial class Deeper : Game
    {
        /// <summary>
        /// Runs in two passes. The first fills the whole back buffer with the paper texture so
        /// letterbox bars have a surface. The second sets a centred viewport of the target aspect
        /// ratio and draws the current screen into it. The layout fields are recomputed here on
        /// every frame, so anything reading gameWidth, gridStartWidth and the like gets the size
        /// from the most recent Draw.
        /// </summary>
        protected override void Draw(GameTime gameTime)
        {

            // Reset to the full back buffer first, because the letterboxed viewport set at the end
            // of the previous frame is still active and would otherwise confine the paper fill to
            // that smaller area.
            GraphicsDevice.Viewport = new Viewport
            {
                X = 0,
                Y = 0,
                Width = GraphicsDevice.PresentationParameters.BackBufferWidth,
                Height = GraphicsDevice.PresentationParameters.BackBufferHeight,
                MinDepth = 0,
                MaxDepth = 1
            };
            GraphicsDevice.Clear(Color.Black);

            spriteBatch.Begin();
            // Paper covers the entire back buffer; once the second viewport is set and drawn over,
            // only the bars at the edges still show it.
            spriteBatch.Draw(Texture.pixelPaper, new Rectangle(0, 0, GraphicsDevice.Viewport.Width, GraphicsDevice.Viewport.Height), Color.White);
            spriteBatch.End();
            
            // Fit to the width first. The height is the width divided by the aspect ratio, rounded
            // to nearest by adding .5 before truncation. For a 1280x1024 buffer and a 16:9 ratio,
            // 1280 / 1.7778 + .5 truncates to 720, which fits, so the bars go above and below.
            int calcWidth = GraphicsDevice.PresentationParameters.BackBufferWidth;
            int calcHeight = (int)(calcWidth / targetAspectRatio + .5f);

            // The height overflows when the buffer is wider than the target ratio, so fit to the
            // height instead. With 1920x1080 and a 4:3 ratio, the height 1440 is clamped to 1080
            // and the width becomes 1440.
            if (calcHeight > GraphicsDevice.PresentationParameters.BackBufferHeight)
            {
                calcHeight = GraphicsDevice.PresentationParameters.BackBufferHeight;
                calcWidth = (int)(calcHeight * targetAspectRatio + .5f);
            }
            // Centre the letterboxed area. In the 1280x1024 example, Y = 512 - 360 = 152 and X =
            // 0. Every sprite drawn after this point, including totalScreen at 0,0, is placed
            // relative to this viewport.
            GraphicsDevice.Viewport = new Viewport
            {
                X = (GraphicsDevice.PresentationParameters.BackBufferWidth / 2) - (calcWidth / 2),
                Y = (GraphicsDevice.PresentationParameters.BackBufferHeight / 2) - (calcHeight / 2),
                Width = calcWidth,
                Height = calcHeight,
                MinDepth = 0,
                MaxDepth = 1
            };
            

            // These hold the letterboxed size, not the back buffer size; the rectangles below and
            // the slide in DrawIntro scale by them.
            gameHeight = calcHeight;
            gameWidth = calcWidth;

            // One grid cell is 1/32 of the width and 1/18 of the height, so a 1280x720 area gives
            // 40 by 40 pixels. Truncation to int can leave 23 or 14 cells slightly shorter than
            // the band reserved for them below.
            adjustedHeight = (int)(calcHeight * .05555555556);
            adjustedWidth = (int)(calcWidth * .03125);

            // The grid origin is one cell in from the edge, plus half of whatever is left after
            // laying 23 whole cells in a band 23/32 of the width (14 cells in 14/18 of the height
            // for rows). This centres the grid when truncation shortened the cells. At 1280x720:
            // 40 + (920 - 920) / 2 = 40 on both axes.
            gridStartWidth = (int)((calcWidth * .03125) + (calcWidth * .71875 - (23 * adjustedWidth)) / 2);
            gridStartHeight = (int)((calcHeight * .05555555556) + (calcHeight * .777778 - (14 * adjustedHeight)) / 2);

            // The text box is a set of fractions of the letterboxed size, so it scales with it.
            // viewportRect spans exactly 23 by 14 cells from the grid origin, using float versions
            // of the same ratios.
            textBox = new Rectangle((int)(gameWidth * .1915625), (int)(gameHeight * .23833333), (int)(gameWidth * .4296875), (int)(gameHeight * .69444444));
            // Starts at 0,0 because coordinates are now viewport-relative, so this covers the
            // letterboxed area only.
            totalScreen = new Rectangle(0, 0, GraphicsDevice.Viewport.Width, GraphicsDevice.Viewport.Height);
            viewportRect = new Rectangle(gridStartWidth, gridStartHeight, (int)(gameWidth * .03125f * 23), (int)(gameHeight * .05555555556f * 14));
            
            // This batch stays open until the End near the bottom. SpriteBatch throws if Begin is
            // called again before End, so the screen methods called below draw into this open
            // batch.
            spriteBatch.Begin();
            // The fog background is queued first so that whatever the current screen draws lands
            // over it.
            spriteBatch.Draw(Texture.backGroundFOW, totalScreen, Color.White);

            // The normal screen is skipped only while demo mode is on and demoState has reached 2
            // or more. Earlier demo states still show it beneath the demo overlay drawn
            // afterwards.
            if (!demoMode || demoState < 2)
            {
                // gameState selects the screen. Values not listed, such as 6, draw nothing beyond
                // the backgrounds.
                switch (gameState)
                {
                    case 0:
                        DrawIntro(gameTime);
                        break;
                    case 1:
                        // The menu state lays the loading art and the HUD game background under
                        // the menu itself.
                        spriteBatch.Draw(Texture.loading, new Rectangle((int)(.1f * gameWidth), (int)(.1f * gameHeight), (int)(.8f * gameWidth), (int)(.8f * gameHeight)), Color.White);
                        spriteBatch.Draw(HUD.HUD_Skin.GameBG, totalScreen, Color.White);

                        DrawMenu(gameTime);
                        break;
                    case 2:
                        DrawOptions(gameTime);
                        break;
                    case 3:
                        spriteBatch.Draw(Texture.loading, new Rectangle((int)(.1f * gameWidth), (int)(.1f * gameHeight), (int)(.8f * gameWidth), (int)(.8f * gameHeight)), Color.White);
                        spriteBatch.Draw(HUD.HUD_Skin.GameBG, totalScreen, Color.White);
                        // State 3 queues the loading art and then calls InitGame from inside the
                        // draw pass, with the batch still open.
                        InitGame(gameTime);
                        break;
                    case 4:
                        spriteBatch.Draw(Texture.loading, new Rectangle((int)(.1f * gameWidth), (int)(.1f * gameHeight), (int)(.8f * gameWidth), (int)(.8f * gameHeight)), Color.White);
                        spriteBatch.Draw(HUD.HUD_Skin.GameBG, totalScreen, Color.White);
                        // This will keep returning the game grid to the game since we need to build level.
                        if (buildMap == 1 && ourHero.obj_effected != "fell")
                        {
                            // Reached only when buildMap is 1 and the hero's obj_effected is not
                            // "fell". In any other case, the else branch queues the loading art
                            // and background a second time over the first copies.
                            DrawGame(gameTime);
                        }
                        else
                        {
                            spriteBatch.Draw(Texture.loading, new Rectangle((int)(.1f * gameWidth), (int)(.1f * gameHeight), (int)(.8f * gameWidth), (int)(.8f * gameHeight)), Color.White);
                            spriteBatch.Draw(HUD.HUD_Skin.GameBG, totalScreen, Color.White);
                        }
                        break;
                    case 5:
                        DrawDeath(gameTime);
                        break;
                    case 7:
                        DrawHighScores(gameTime);
                        break;
                    // States 10 and 15 share the in-game menu drawing, and 18 and 20 share the
                    // saved-games menu.
                    case 10:
                    case 15:
                        DrawGameMenu(gameTime);
                        break;
                    case 18:
                    case 20:
                        DrawSavedGamesMenu(gameTime);
                        break;
                    case 25:
                        DrawSplash(gameTime);
                        break;
                    case 26:
                        DrawCredits(gameTime);
                        break;
                    case 27:
                        DrawEndlessScores(gameTime);
                        break;
                    case 30:
                        DrawTutorial(gameTime);
                        break;
                    case 51:
                        DrawAchieve(gameTime);
                        break;
                    case 80:
                        DrawWinner(gameTime);
                        break;
                    case 85:
                        DrawNatareWinner(gameTime);
                        break;
                    case 99:
                        DrawExit(gameTime);
                        break;
                }
            }

            

            // Check for demo mode now:
            if (demoMode)
            {
                // Drawn after the screen, so the demo overlay sits on top of it. When demoState is
                // 2 or more, it is the only content besides the background.
                DrawDemoMode(gameTime);
            }

            // Only the controlling player's pad is checked. The warning is suppressed on the intro
            // (0) and splash (25) states; controllingPlayer is assigned in InputSplash when a
            // button is pressed on the splash.
            if (!GamePad.GetState(controllingPlayer).IsConnected && gameState != 0 && gameState != 25)
            {
                // The message fills the middle half of the letterboxed area and is queued last, so
                // it covers everything else.
                spriteBatch.Draw(Texture.controllerMessage, new Rectangle((int)(.25f * gameWidth), (int)(.25f * gameHeight), (int)(.5f * gameWidth), (int)(.5f * gameHeight)), Color.White);
            }


            // Closes the batch opened before the fog background, and all queued sprites are
            // submitted here in the order they were drawn.
            spriteBatch.End();

            base.Draw(gameTime);
        }
        
        /// <summary>
        /// Lets the A button on any of the four pads, or a fresh Space press, skip the current
        /// intro screen. Each skip bumps screens and restarts genCounter at 1 for DrawIntro's
        /// timing. Once screens passes 2, the splash state 25 takes over.
        /// </summary>
        private void InputIntro(GameTime gameTime)
        {
            #region Check peripherals for input.
            if (GamePad.GetState(PlayerIndex.One).Buttons.A == ButtonState.Pressed ||
                    GamePad.GetState(PlayerIndex.Two).Buttons.A == ButtonState.Pressed ||
                    GamePad.GetState(PlayerIndex.Three).Buttons.A == ButtonState.Pressed ||
                    GamePad.GetState(PlayerIndex.Four).Buttons.A == ButtonState.Pressed ||
                    (keyboardState.IsKeyDown(Keys.Space) && previousKeyboardState.IsKeyUp(Keys.Space)))
            {
                // The inner test keeps a held A from skipping a screen on every frame. The pad
                // path needs A to have been released in the stored previous pad state, while the
                // Space path repeats the fresh-press test.
                if (previousGamePadState.Buttons.A == ButtonState.Released ||
                    (keyboardState.IsKeyDown(Keys.Space) && previousKeyboardState.IsKeyUp(Keys.Space)))
                {
                    screens++;
                    genCounter = 1;
                    
                    // With screens at 2, one more press makes it 3 and leaves the intro for the
                    // splash.
                    if (screens > 2)
                    {
                        gameState = 25;
                    }
                }
            }
            #endregion
        }

        /// <summary>
        /// Plays the intro as a frame-counted sequence. genCounter counts draw calls rather than
        /// time, and screens selects what is shown over the game logo. Screens 0 and 1 each last
        /// 500 frames before screens advances and the counter restarts at 0. Screen 2 runs until
        /// 925, when control moves to the splash state 25.
        /// </summary>
        private void DrawIntro(GameTime gameTime)
        {
            // The counter only advances inside this block, so nothing here moves once it reaches
            // 1500.
            if (genCounter < 1500)
            {
                spriteBatch.Draw(Texture.gameLogo, totalScreen, Color.White);
                
                // screens 0 has no case and shows the logo alone; 1 and 2 cover it with
                // full-screen images.
                switch (screens)
                {
                    case 1:
                        spriteBatch.Draw(Texture.ourLogo, totalScreen, Color.White);
                        break;
                    case 2:
                        // On screen 2, after frame 425 the splash slides down. Its top moves by
                        // (genCounter - 425) * 2 thousandths of gameHeight, and its height shrinks
                        // by the same amount. At 675 it is halfway down, and at 925 it is fully
                        // off, which is also when gameState switches to 25.
                        if (genCounter > 425 && screens == 2)
                        {
                            spriteBatch.Draw(Texture.ourSplash, new Rectangle(0, (int)((genCounter - 425) * 2 * (gameHeight / 1000f)), totalScreen.Width, totalScreen.Height - (int)((genCounter - 425) * 2 * (gameHeight / 1000f))), Color.White);
                        }
                        else
                        {
                            spriteBatch.Draw(Texture.ourSplash, totalScreen, Color.White);
                        }
                        break;
                }

                // Fades in over the first 75 frames by stacking black-tinted copies of the blender
                // texture. The loop runs from (75 - genCounter) / 2 down to 2, so frame 0 draws 36
                // layers, frame 71 draws 1 and frame 72 onwards draws none.
                if (genCounter < 75)
                {
                    for (int j = (int)((genCounter - 75) * (-.5)); j > 1; j--)
                    {
                        spriteBatch.Draw(Texture.blender, totalScreen, Color.Black);
                    }
                }

                // Fades out on screen 1 only, adding one black blender layer for every two frames
                // past 425, rounded up. That reaches 37 layers at frame 499, just before the
                // switch at 500.
                if (genCounter > 425 && screens == 1)
                {
                    for (int j = 0; j < (genCounter - 425); j += 2)
                    {
                        spriteBatch.Draw(Texture.blender, totalScreen, Color.Black);
                    }
                }

                genCounter++;
                // Screens 0 and 1 advance after 500 frames, while screen 2 is left to the 925
                // check below. Resetting to 0 restarts the 75-frame fade-in for the next screen.
                if (genCounter >= 500 && screens < 2)
                {
                    screens++;
                    genCounter = 0;
                }
            }
            // At 925 on screen 2, the slide-out has just finished, so the splash takes over from
            // the next frame.
            if (genCounter >= 925 && screens == 2)
            {
                gameState = 25;
            }
        }

        /// <summary>
        /// Waits on the splash for a fresh Start, A or Space press, then signs in a player and asks
        /// for a storage device before moving to the main menu state 1. If the pad has no signed-in
        /// profile, the first press only opens the sign-in guide. The next accepted press either
        /// starts the asynchronous device selection, completed by the GetDevice callback, or warns
        /// that saving is unavailable. In both of those cases gameState becomes 1 and buildMap is
        /// reset to 0.
        /// </summary>
        private void InputSplash(GameTime gameTime)
        {
            // For Every available player, do we have input?
            for (PlayerIndex i = PlayerIndex.One; i <= PlayerIndex.Four; i++)
            {
                #region Check peripherals for input.
                // The Space test does not depend on i and passes on the first pass of the loop. A
                // keyboard press is therefore attributed to PlayerIndex.One whenever the gate
                // below lets it through.
                if ((GamePad.GetState(i).Buttons.Start == ButtonState.Pressed && previousGamePadState.Buttons.Start == ButtonState.Released) ||
                    (GamePad.GetState(i).Buttons.A == ButtonState.Pressed && previousGamePadState.Buttons.A == ButtonState.Released) ||
                        (keyboardState.IsKeyDown(Keys.Space) && previousKeyboardState.IsKeyUp(Keys.Space)))
                {
                    // Start looking for a player, perform no control for this frame.
                    if (!getStorage && !Guide.IsVisible && storageTimer > 250 && storageState == 0)
                    {
                        controllingPlayer = i;
                        // Guide.ShowSignIn(1, false) opens a single-pane sign-in that also accepts
                        // offline profiles. gamerGrabbed keeps it from being opened again on later
                        // presses.
                        if (Gamer.SignedInGamers[controllingPlayer] == null && !gamerGrabbed)
                        {
                            Guide.ShowSignIn(1, false);
                            gamerGrabbed = true;
                        }
                        else
                        {
                            // A profile is signed in on this pad. The flags are set before
                            // BeginShowSelector so that, while the selector is pending, getStorage
                            // and storageState already block the gate above from starting a second
                            // request.
                            if (Gamer.SignedInGamers[controllingPlayer] != null)
                            {
                                gamerGrabbed = true;
                                gamerGone = false;
                                GameSaveRequested = true;
                                storageState = 1;
                                getStorage = true;
                                storageTimer = 0;
                                device = null;
                                stateobj = "GetDevice for Game.";

                                // Returns at once with an IAsyncResult kept in result, and
                                // GetDevice runs when the player chooses a device. device is
                                // nulled just before, so it holds no earlier device while the
                                // selection is pending.
                                result = StorageDevice.BeginShowSelector(
                                    controllingPlayer, new AsyncCallback(GetDevice), stateobj);
                            }
                            else
                            {
                                // Pressing on without a profile still goes to the menu. gamerGone
                                // records that no profile is present, and a red slider message
                                // warns that options and games won't be saved.
                                gamerGone = true;
                                UpdateSliderMessage(gameTime, "You will not", "be able to save", "options or games.", Color.Red, 1, false);
                            }

                            gameState = 1;
                            buildMap = 0;
                        }
                        // Leaves the pad loop once one press has passed the gate, so only the
                        // lowest-index qualifying pad is acted on in a frame.
                        break;
                    }
                    
                }

                

                #endregion
            }

            // Counts elapsed milliseconds and wraps to 0 once past 1200, giving DrawSplash a blink
            // cycle of about 1.2 seconds while the splash waits for input.
            genericTimer += (float)gameTime.ElapsedGameTime.TotalMilliseconds;
            if (genericTimer > 1200)
            {
                genericTimer = 0;
            }
        }

        /// <summary>
        /// Draws the logo and, once storageTimer passes 250, the press-key prompt. The prompt
        /// alternates between two 294x82 frames that sit side by side in the pressKey texture: the
        /// left frame for the first 600 ms of each genericTimer cycle, the right one for the rest.
        /// </summary>
        private void DrawSplash(GameTime gameTime)
        {
            Rectangle texRect;
            if (genericTimer < 600)
            {
                texRect = new Rectangle(0, 0, 294, 82);
            }
            else
            {
                texRect = new Rectangle(294, 0, 294, 82);
            }

            // Placed by fractions of the letterboxed area and centred horizontally, since .385156
            // + .229688 / 2 is about .5.
            Rectangle pressRect = new Rectangle((int)(totalScreen.Width * .385156), (int)(totalScreen.Height * .8), (int)(totalScreen.Width * .229688), (int)(totalScreen.Height * .113889));
            
            spriteBatch.Draw(Texture.gameLogo, totalScreen, Color.White);

            // Need Start Screen.
            if (storageTimer > 250)
            {
                spriteBatch.Draw(Texture.pressKey, pressRect, texRect, Color.White);
            }
        }

        /// <summary>
        /// Starts one of nine numbered tracks and shows its credit through the on-screen help. A
        /// selection of 0 picks at random: Next(0, 9) returns 0 to 8, and adding 1 gives 1 to 9.
        /// Nothing plays, and playingMusic keeps its value, when the music volume option is 0 or
        /// less or the selection is outside 1 to 9.
        /// </summary>
        private void StartTheMusic(GameTime gameTime, int playListSelection)
        {
            // Select the number here of the playlist you want when the game starts.
            if (playListSelection == 0)
            {
                playListSelection = random.Next(0, 9) + 1;
            }


            if (option.opt_musicVolume > 0)
            {
                // Each case passes its track number and the current volume to MusicPlayer, marks
                // music as playing, and queues that track's credit as two text lines for
                // OnScreenHelp.
                switch (playListSelection)
                {
                    case 1:
                        MusicPlayer.StartTheMusic(1, option.opt_musicVolume);
                        playingMusic = true;
                        HUD.OnScreenHelp.StartHelpMessage("rxcii", "125 Stuff", '&', true, true);
                        break;
                    case 2:
                        MusicPlayer.StartTheMusic(2, option.opt_musicVolume);
                        playingMusic = true;
                        HUD.OnScreenHelp.StartHelpMessage("rxcii : Dead-", "moos Bounce", '&', true, true);
                        break;
                    case 3:
                        MusicPlayer.StartTheMusic(3, option.opt_musicVolume);
                        playingMusic = true;
                        HUD.OnScreenHelp.StartHelpMessage("rxcii", "Electro Meek", '&', true, true);
                        break;
                    case 4:
                        MusicPlayer.StartTheMusic(4, option.opt_musicVolume);
                        playingMusic = true;
                        HUD.OnScreenHelp.StartHelpMessage("rxcii", "JAK", '&', true, true);
                        break;
                    case 5:
                        MusicPlayer.StartTheMusic(5, option.opt_musicVolume);
                        playingMusic = true;
                        HUD.OnScreenHelp.StartHelpMessage("rxcii", "Jungle Jim", '&', true, true);
                        break;
                    case 6:
                        MusicPlayer.StartTheMusic(6, option.opt_musicVolume);
                        playingMusic = true;
                        HUD.OnScreenHelp.StartHelpMessage("rxcii : Nation", "Building", '&', true, true);
                        break;
                    case 7:
                        MusicPlayer.StartTheMusic(7, option.opt_musicVolume);
                        playingMusic = true;
                        HUD.OnScreenHelp.StartHelpMessage("rxcii : Out", "of Control", '&', true, true);
                        break;
                    case 8:
                        MusicPlayer.StartTheMusic(8, option.opt_musicVolume);
                        playingMusic = true;
                        HUD.OnScreenHelp.StartHelpMessage("rxcii", "Puka Meek", '&', true, true);
                        break;
                    case 9:
                        MusicPlayer.StartTheMusic(9, option.opt_musicVolume);
                        playingMusic = true;
                        HUD.OnScreenHelp.StartHelpMessage("Melimv Music", "Dungeons", '&', true, true);
                        break;
                }
            }
        }

        /// <summary>
        /// Moves a position one grid cell per call by following walls, and turns the shared
        /// menuDirection field for later calls. If a living monster stands in one of the eight
        /// cells around the hero, the first one found fights through BattleMath and the position is
        /// returned unmoved. Turns are decided from the hero's cell, read through
        /// ourHero.obj_position, while steps use the passed position. Neighbouring cells are
        /// indexed without bounds checks, so the hero's cell must not lie on the outer edge of
        /// gameGrid.
        /// </summary>
        private Vector2 NPCMove(GameTime gameTime, Vector2 position)
        {
            bool foundMonster = false;
            bool directionFound = false;

            // First check to see if there is someone that should be targeted
            // to see if we do not have to change direction.
            for (int i = 0; i < maxItemByType; i++)
            {
                // foundMonster stops later monsters from also fighting in the same call. The loop
                // still runs to maxItemByType but does nothing after the first hit.
                if (!foundMonster)
                {
                    if (monsters[i].obj_alive)
                    {
                        // The eight tests cover every neighbour of the hero, diagonals included,
                        // with the hero position truncated to whole cells; a monster on the hero's
                        // own cell does not count.
                        if ((monsters[i].obj_position == new Vector2((int)(ourHero.obj_position.X + 1), (int)ourHero.obj_position.Y)) ||
                            (monsters[i].obj_position == new Vector2((int)(ourHero.obj_position.X - 1), (int)ourHero.obj_position.Y)) ||
                            (monsters[i].obj_position == new Vector2((int)ourHero.obj_position.X, (int)(ourHero.obj_position.Y + 1))) ||
                            (monsters[i].obj_position == new Vector2((int)(ourHero.obj_position.X + 1), (int)(ourHero.obj_position.Y + 1))) ||
                            (monsters[i].obj_position == new Vector2((int)(ourHero.obj_position.X - 1), (int)(ourHero.obj_position.Y - 1))) ||
                            (monsters[i].obj_position == new Vector2((int)(ourHero.obj_position.X + 1), (int)(ourHero.obj_position.Y - 1))) ||
                            (monsters[i].obj_position == new Vector2((int)(ourHero.obj_position.X - 1), (int)(ourHero.obj_position.Y + 1))) ||
                            (monsters[i].obj_position == new Vector2((int)ourHero.obj_position.X, (int)(ourHero.obj_position.Y - 1))))
                        {
                            foundMonster = true;

                            BattleMath(gameTime, ourHero, monsters[i]);
                        }
                    }
                }
            }

            // Try to hug left wall.
            if (!foundMonster && !directionFound)
            {
                // Each direction block steps one cell if the target cell holds a passable
                // character: F, H, X, G, D, q, either brace, N, n, S, s or a digit '0' to '9'
                // (codes 48 to 57). The blocks are tested in the order Left, Up, Right, Down.
                if (menuDirection == "Left")
                {
                    if (gameGrid[(int)position.X - 1, (int)position.Y] == 'F' ||
                        gameGrid[(int)position.X - 1, (int)position.Y] == 'H' ||
                        gameGrid[(int)position.X - 1, (int)position.Y] == 'X' ||
                        gameGrid[(int)position.X - 1, (int)position.Y] == 'G' ||
                        gameGrid[(int)position.X - 1, (int)position.Y] == 'D' ||
                        gameGrid[(int)position.X - 1, (int)position.Y] == '}' ||
                        gameGrid[(int)position.X - 1, (int)position.Y] == 'q' || 
                        gameGrid[(int)position.X - 1, (int)position.Y] == '{' ||
                        gameGrid[(int)position.X - 1, (int)position.Y] == 'N' ||
                        gameGrid[(int)position.X - 1, (int)position.Y] == 'n' ||
                        gameGrid[(int)position.X - 1, (int)position.Y] == 'S' ||
                        gameGrid[(int)position.X - 1, (int)position.Y] == 's' ||
                        (gameGrid[(int)position.X - 1, (int)position.Y] >= 48 && gameGrid[(int)position.X - 1, (int)position.Y] <= 57))
                    {
                        position.X -= 1;
                        directionFound = true;
                        // After stepping left, standing on '}' with no 'H' to the left turns the
                        // walk downward for later calls. In the same way, Up turns Left on 'D',
                        // Right turns Up on '{', and Down turns Right on 'D'.
                        if (gameGrid[(int)ourHero.obj_position.X, (int)ourHero.obj_position.Y] == '}' && gameGrid[(int)ourHero.obj_position.X - 1, (int)ourHero.obj_position.Y] != 'H')
                        {
                            menuDirection = "Down";
                        }
                    }
                }
                if (menuDirection == "Up")
                {
                    if (gameGrid[(int)position.X, (int)position.Y - 1] == 'F' ||
                        gameGrid[(int)position.X, (int)position.Y - 1] == 'H' ||
                        gameGrid[(int)position.X, (int)position.Y - 1] == 'X' ||
                        gameGrid[(int)position.X, (int)position.Y - 1] == 'G' ||
                        gameGrid[(int)position.X, (int)position.Y - 1] == 'D' ||
                        gameGrid[(int)position.X, (int)position.Y - 1] == 'q' ||
                        gameGrid[(int)position.X, (int)position.Y - 1] == '}' ||
                        gameGrid[(int)position.X, (int)position.Y - 1] == '{' ||
                        gameGrid[(int)position.X, (int)position.Y - 1] == 'N' ||
                        gameGrid[(int)position.X, (int)position.Y - 1] == 'n' ||
                        gameGrid[(int)position.X, (int)position.Y - 1] == 'S' ||
                        gameGrid[(int)position.X, (int)position.Y - 1] == 's' ||
                        (gameGrid[(int)position.X, (int)position.Y - 1] >= 48 && gameGrid[(int)position.X, (int)position.Y - 1] <= 57))
                    {
                        position.Y -= 1;
                        directionFound = true;
                        if (gameGrid[(int)ourHero.obj_position.X, (int)ourHero.obj_position.Y] == 'D' && gameGrid[(int)ourHero.obj_position.X, (int)ourHero.obj_position.Y - 1] != 'H')
                        {
                            menuDirection = "Left";
                        }
                    }
                }
                if (menuDirection == "Right")
                {
                    if (gameGrid[(int)position.X + 1, (int)position.Y] == 'F' ||
                        gameGrid[(int)position.X + 1, (int)position.Y] == 'H' ||
                        gameGrid[(int)position.X + 1, (int)position.Y] == 'X' ||
                        gameGrid[(int)position.X + 1, (int)position.Y] == 'G' ||
                        gameGrid[(int)position.X + 1, (int)position.Y] == 'D' ||
                        gameGrid[(int)position.X + 1, (int)position.Y] == 'q' ||
                        gameGrid[(int)position.X + 1, (int)position.Y] == '}' ||
                        gameGrid[(int)position.X + 1, (int)position.Y] == '{' ||
                        gameGrid[(int)position.X + 1, (int)position.Y] == 'N' ||
                        gameGrid[(int)position.X + 1, (int)position.Y] == 'n' ||
                        gameGrid[(int)position.X + 1, (int)position.Y] == 'S' ||
                        gameGrid[(int)position.X + 1, (int)position.Y] == 's' ||
                        (gameGrid[(int)position.X + 1, (int)position.Y] >= 48 && gameGrid[(int)position.X + 1, (int)position.Y] <= 57))
                    {
                        position.X += 1;
                        directionFound = true;
                        if (gameGrid[(int)ourHero.obj_position.X, (int)ourHero.obj_position.Y] == '{' && gameGrid[(int)ourHero.obj_position.X + 1, (int)ourHero.obj_position.Y] != 'H')
                        {
                            menuDirection = "Up";
                        }
                    }
                }
                if (menuDirection == "Down")
                {
                    if (gameGrid[(int)position.X, (int)position.Y + 1] == 'F' ||
                        gameGrid[(int)position.X, (int)position.Y + 1] == 'H' ||
                        gameGrid[(int)position.X, (int)position.Y + 1] == 'X' ||
                        gameGrid[(int)position.X, (int)position.Y + 1] == 'G' ||
                        gameGrid[(int)position.X, (int)position.Y + 1] == 'D' ||
                        gameGrid[(int)position.X, (int)position.Y + 1] == 'q' ||
                        gameGrid[(int)position.X, (int)position.Y + 1] == '}' ||
                        gameGrid[(int)position.X, (int)position.Y + 1] == '{' ||
                        gameGrid[(int)position.X, (int)position.Y + 1] == 'N' ||
                        gameGrid[(int)position.X, (int)position.Y + 1] == 'n' ||
                        gameGrid[(int)position.X, (int)position.Y + 1] == 'S' ||
                        gameGrid[(int)position.X, (int)position.Y + 1] == 's' ||
                        (gameGrid[(int)position.X, (int)position.Y + 1] >= 48 && gameGrid[(int)position.X, (int)position.Y + 1] <= 57))
                    {
                        position.Y += 1;
                        directionFound = true;
                        if (gameGrid[(int)ourHero.obj_position.X, (int)ourHero.obj_position.Y] == 'D' && gameGrid[(int)ourHero.obj_position.X, (int)ourHero.obj_position.Y + 1] != 'H')
                        {
                            menuDirection = "Right";
                        }
                        
                    }
                }
            }

            // forceInChange marks a turn taken because the way ahead was blocked. It suppresses
            // the horizontal-blocked checks and the corner checks below, so that forced turn
            // stands.
            bool forceInChange = false;

            
            // Could not move anywhere, so move wall.
            if (!foundMonster && !directionFound && gameGrid[(int)ourHero.obj_position.X, (int)ourHero.obj_position.Y] != 'F')
            {
                // Blocked while moving vertically and not standing on 'F': turn toward a side
                // neighbour that is H, N, n, S or s, or the brace facing that side ('}' on the
                // left, '{' on the right). The left test runs first; once it turns Left, the right
                // test no longer matches, since it needs Up or Down.
                if (menuDirection == "Up" || menuDirection == "Down")
                {
                    if (gameGrid[(int)ourHero.obj_position.X - 1, (int)ourHero.obj_position.Y] == 'H' ||
                        gameGrid[(int)ourHero.obj_position.X - 1, (int)ourHero.obj_position.Y] == 'N' ||
                        gameGrid[(int)ourHero.obj_position.X - 1, (int)ourHero.obj_position.Y] == 'n' ||
                        gameGrid[(int)ourHero.obj_position.X - 1, (int)ourHero.obj_position.Y] == 'S' ||
                        gameGrid[(int)ourHero.obj_position.X - 1, (int)ourHero.obj_position.Y] == 's' ||
                        gameGrid[(int)ourHero.obj_position.X - 1, (int)ourHero.obj_position.Y] == '}')
                    {
                        menuDirection = "Left";
                        directionFound = true;
                        forceInChange = true;
                    }
                }

                if (menuDirection == "Up" || menuDirection == "Down")
                {
                    if (gameGrid[(int)ourHero.obj_position.X + 1, (int)ourHero.obj_position.Y] == 'H' ||
                        gameGrid[(int)ourHero.obj_position.X + 1, (int)ourHero.obj_position.Y] == 'N' ||
                        gameGrid[(int)ourHero.obj_position.X + 1, (int)ourHero.obj_position.Y] == 'n' ||
                        gameGrid[(int)ourHero.obj_position.X + 1, (int)ourHero.obj_position.Y] == 'S' ||
                        gameGrid[(int)ourHero.obj_position.X + 1, (int)ourHero.obj_position.Y] == 's' ||
                        gameGrid[(int)ourHero.obj_position.X + 1, (int)ourHero.obj_position.Y] == '{')
                    {
                        menuDirection = "Right";
                        directionFound = true;
                        forceInChange = true;
                    }
                }
            }

            // Same idea when blocked while moving horizontally: turn Up or Down toward an H, N, n,
            // S, s or D neighbour, with Up tested first.
            if (!foundMonster && !directionFound && !forceInChange && gameGrid[(int)ourHero.obj_position.X, (int)ourHero.obj_position.Y] != 'F')
            {
                if (menuDirection == "Left" || menuDirection == "Right")
                {
                    if (gameGrid[(int)ourHero.obj_position.X, (int)ourHero.obj_position.Y - 1] == 'H' ||
                        gameGrid[(int)ourHero.obj_position.X, (int)ourHero.obj_position.Y - 1] == 'N' ||
                        gameGrid[(int)ourHero.obj_position.X, (int)ourHero.obj_position.Y - 1] == 'n' ||
                        gameGrid[(int)ourHero.obj_position.X, (int)ourHero.obj_position.Y - 1] == 'S' ||
                        gameGrid[(int)ourHero.obj_position.X, (int)ourHero.obj_position.Y - 1] == 's' ||
                        gameGrid[(int)ourHero.obj_position.X, (int)ourHero.obj_position.Y - 1] == 'D')
                    {
                        menuDirection = "Up";
                        directionFound = true;
                        forceInChange = true;
                    }
                }

                
                if (menuDirection == "Left" || menuDirection == "Right")
                {
                    if (gameGrid[(int)ourHero.obj_position.X, (int)ourHero.obj_position.Y + 1] == 'H' ||
                        gameGrid[(int)ourHero.obj_position.X, (int)ourHero.obj_position.Y + 1] == 'N' ||
                        gameGrid[(int)ourHero.obj_position.X, (int)ourHero.obj_position.Y + 1] == 'n' ||
                        gameGrid[(int)ourHero.obj_position.X, (int)ourHero.obj_position.Y + 1] == 'S' ||
                        gameGrid[(int)ourHero.obj_position.X, (int)ourHero.obj_position.Y + 1] == 's' ||
                        gameGrid[(int)ourHero.obj_position.X, (int)ourHero.obj_position.Y + 1] == 'D')
                    {
                        menuDirection = "Down";
                        directionFound = true;
                        forceInChange = true;
                    }
                }
            }

            // No clock wise forced start.
            if (!foundMonster && !forceInChange)
            {
                if (menuDirection == "Up")
                {
                    if (gameGrid[(int)ourHero.obj_position.X - 1, (int)ourHero.obj_position.Y - 1] == '{')
                    {
                        menuDirection = "Left";
                        directionFound = true;
                    }
                }
                if (menuDirection == "Right")
                {
                    if (gameGrid[(int)ourHero.obj_position.X + 1, (int)ourHero.obj_position.Y - 1] == 'D')
                    {
                        menuDirection = "Up";
                        directionFound = true;
                    }
                }
                if (menuDirection == "Down")
                {
                    if (gameGrid[(int)ourHero.obj_position.X + 1, (int)ourHero.obj_position.Y + 1] == '}')
                    {
                        menuDirection = "Right";
                        directionFound = true;
                    }
                }
                if (menuDirection == "Left")
                {
                    if (gameGrid[(int)ourHero.obj_position.X - 1, (int)ourHero.obj_position.Y + 1] == 'D')
                    {
                        menuDirection = "Down";
                        directionFound = true;
                    }
                }
            }

            // Last attempt to start.
            if (!directionFound && !foundMonster && gameGrid[(int)ourHero.obj_position.X, (int)ourHero.obj_position.Y] != 'H')
            {
                switch (menuDirection)
                {
                    case "Left":
                        menuDirection = "Up";
                        break;
                    case "Up":
                        menuDirection = "Right";
                        break;
                    case "Right":
                        menuDirection = "Down";
                        break;
                    case "Down":
                        menuDirection = "Left";
                        break;
                }
            }

            // Random override applied after all the rules above: Next(0, 200) + 1 gives 1 to 200,
            // and 1 to 4 each force one direction, so about one call in 50 sets a random
            // direction.
            int randomChange = random.Next(0, 200);
            randomChange += 1;
            
            if (randomChange == 1)
            {
                menuDirection = "Up";
            }
            if (randomChange == 2)
            {
                menuDirection = "Down";
            }
            if (randomChange == 3)
            {
                menuDirection = "Right";
            }
            if (randomChange == 4)
            {
                menuDirection = "Left";
            }
            // Only the direction blocks change position; turns made in this call take effect on
            // the next one.
            return position;
        }
    }
}
