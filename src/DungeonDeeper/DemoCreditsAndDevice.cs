/*
 * Runs the timed demo sequence, the credits screen, the exit path, pixel-width text wrapping and
 * the storage-device selector callbacks for the partial Deeper game class. Demo mode is a
 * five-state machine held in demoState: InputDemoMode advances timers and states on each update,
 * and DrawDemoMode renders whatever the current state shows, so both must agree on what each state
 * number means. State 0 counts down seven minutes of game time while pulsing a countdown label,
 * states 1 to 3 fade in and cross-fade full-screen images, and state 4 waits for exit or
 * marketplace input. The shared genericTimer and genCounter are reset at state changes, and
 * genericTimer counts milliseconds in some states and seconds in others.
 */
#region Using Statements
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Storage;
#endregion

namespace DungeonDeeper
{
    /// <summary>
    /// This is the main game class for the application.
    /// </summary>
    public partial class Deeper : Game
    {
        /// <summary>
        /// Gamepad whose buttons drive demo and credits input, and whose slot is used to look up
        /// the signed-in gamer for trial and purchase checks.
        /// </summary>
        public static PlayerIndex controllingPlayer = PlayerIndex.One;
        public static bool getStorage = false;
        /// <summary>
        /// Brightness and alpha of the countdown label, swept between about -50 and 300 by
        /// InputDemoMode.
        /// </summary>
        public static int demoColor = 0;
        public static Random random = new Random();
        public static bool gamerGrabbed = false;
        public static bool gamerGone = false;
        public static int blockHeight = 40;
        public static int blockWidth = 40;
        public static int adjustedHeight = 40;
        public static int adjustedWidth = 40;

        /// <summary>
        /// Advances the demo state machine by one frame, using the same timers and counters that
        /// DrawDemoMode reads.
        /// </summary>
        private void InputDemoMode(GameTime gameTime) //input for demo mode
        {
            switch (demoState)
            {
                case 0:
                    demoTime += gameTime.ElapsedGameTime.Milliseconds;

                    // Moves demoColor one step every 50 ms and reverses direction at each end, so
                    // a full sweep from -50 up to 300 takes about 350 steps, or 17.5 seconds.
                    if (demoTime >= 50)
                    {
                        demoTime = 0;
                        demoColor += demoStep;
                        if (demoColor >= 300)
                            demoStep = -1;
                        if (demoColor <= -50)
                            demoStep = 1;
                    }
                    if (demoTimeRemaining > 0)
                    {
                        // Counts down from 420 seconds of total game time, so at 2 minutes 15
                        // seconds it gives 420 - 120 - 15 = 285, shown as 4:45.
                        demoTimeRemaining = 7 * 60 - gameTime.TotalGameTime.Minutes * 60 - gameTime.TotalGameTime.Seconds;
                        if (demoTimeRemaining <= 0)
                        {
                            demoTimeRemaining = 0;
                        }
                    }
                    // Once the countdown reaches zero the demo leaves state 0, and genCounter is
                    // zeroed for the fade that follows.
                    if (demoTimeRemaining <= 0)
                    {
                        demoState = 1;
                        genCounter = 0;
                    }
                    break;

                case 1:
                    // Here genericTimer is in milliseconds, so genCounter rises about once every
                    // 50 ms.
                    genericTimer += (float)gameTime.ElapsedGameTime.TotalMilliseconds;
                    if (genericTimer > 50)
                    {
                        genCounter += 1;
                        genericTimer = 0;
                    }
                    // After 150 counts, roughly 7.5 seconds, the purchase image is fully shown and
                    // the state changes; genCounter is zeroed again, which is the value state 3
                    // starts its cross-fade from.
                    if (genCounter == 150)
                    {
                        demoState = 2;
                        genCounter = 0;
                        genericTimer = 0;
                    }
                    break;

                case 2:
                    // In this state genericTimer counts seconds, starting from the zero set at the
                    // transition.
                    genericTimer += (float)gameTime.ElapsedGameTime.TotalSeconds;
                    if (genericTimer <= 15)
                    {
                        // Each test pairs the current state with the previous frame's state, so
                        // only a fresh press counts and a held button does not skip straight
                        // through.
                        if ((keyboardState.IsKeyDown(Keys.Space) && previousKeyboardState.IsKeyUp(Keys.Space)) ||
                        (keyboardState.IsKeyDown(Keys.Escape) && previousKeyboardState.IsKeyUp(Keys.Escape)) ||
                              (GamePad.GetState(controllingPlayer).Buttons.A == ButtonState.Pressed && previousGamePadState.Buttons.A == ButtonState.Released) ||
                              (GamePad.GetState(controllingPlayer).Buttons.Start == ButtonState.Pressed && previousGamePadState.Buttons.Start == ButtonState.Released))
                        {
                            demoState = 3;
                            genericTimer = 0;
                        }
                    }
                    else
                    {
                        // With no press, the image still moves on after 15 seconds.
                        demoState = 3;
                        genericTimer = 0;
                    }
                    break;

                case 3:
                    genericTimer += (float)gameTime.ElapsedGameTime.TotalMilliseconds;
                    if (genericTimer > 25)
                    {
                        genCounter += 1;
                        genericTimer = 0;
                    }
                    // At 255 counts the cross-fade is complete, because DrawDemoMode uses
                    // genCounter directly as a colour component.
                    if (genCounter == 255)
                    {
                        demoState = 4;
                        genericTimer = 0;
                    }
                    break;

                case 4:
                    // Seconds spent in the final state; DrawDemoMode waits until this passes 10
                    // before it shows the exit and purchase prompts.
                    genericTimer += (float)gameTime.ElapsedGameTime.TotalSeconds;
                        // The exit press is checked from the first frame of this state, before the
                        // exit prompt is drawn.
                        if ((keyboardState.IsKeyDown(Keys.Space) && previousKeyboardState.IsKeyUp(Keys.Space)) ||
                              (GamePad.GetState(controllingPlayer).Buttons.B == ButtonState.Pressed && previousGamePadState.Buttons.B == ButtonState.Released) ||
                              (GamePad.GetState(controllingPlayer).Buttons.Back == ButtonState.Pressed && previousGamePadState.Buttons.Back == ButtonState.Released))
                        {
                            DrawExit(gameTime);
                        }
                        if (Gamer.SignedInGamers[controllingPlayer] != null)
                        {
                            if (Guide.IsTrialMode && Gamer.SignedInGamers[controllingPlayer].Privileges.AllowPurchaseContent)
                            {
                                // X is tested while held rather than as a fresh press; the
                                // Guide.IsVisible check keeps the marketplace from being requested
                                // again while it is already open.
                                if (GamePad.GetState(controllingPlayer).Buttons.X == ButtonState.Pressed && !Guide.IsVisible && result.IsCompleted && storageTimer>350)
                                {
                                    Guide.ShowMarketplace(controllingPlayer);
                                }
                            }
                        }
                    break;
            }
        }
        /// <summary>
        /// Draws the visuals for the current demoState from the values that InputDemoMode keeps up
        /// to date.
        /// </summary>
        private void DrawDemoMode(GameTime gameTime) //draw all elements for the demo mode
        {
            string timeLeft = "";
            string timeLeftSec = "";
            // ContentManager caches loaded assets, so calling Load on every draw hands back the
            // font that is already loaded.
            SpriteFont demoFont = Content.Load<SpriteFont>("font\\scrollFont");

            if (demoState == 0)
            {
                timeLeft = ((int)(demoTimeRemaining / 60)).ToString();
                // Pads the seconds to two digits: 5 becomes "05", while 45 becomes "045" and the
                // check below trims it to "45".
                timeLeftSec =  "0" + (demoTimeRemaining % 60).ToString();

                if (timeLeftSec.Length == 3)
                {
                    timeLeftSec = timeLeftSec.Substring(1);
                }

                if (HUD.HUD_LevelInfo.LvlStatus == "Open" && gameState == 4)
                {
                    // Draws a black copy one pixel down and to the right first as a drop shadow,
                    // then the grey text over it; the x shift of gameWidth/128 is 10 px at a width
                    // of 1280, and the scale is 1.0 at a height of 720.
                    spriteBatch.DrawString(HUD.HUD_LevelInfo.LvlFont, (timeLeft + ":" + timeLeftSec).ToString() + " Left",
                                    new Vector2((int)HUD.HUD_LevelInfo.LvlUpperLeft.X - (gameWidth * .0078125f) + 1, (int)(HUD.HUD_LevelInfo.LvlUpperLeft.Y + 1)),
                                    new Color(0, 0, 0, demoColor), 0, new Vector2(0, 0),
                                    (gameHeight / 720f), SpriteEffects.None, 0);

                    spriteBatch.DrawString(HUD.HUD_LevelInfo.LvlFont, (timeLeft + ":" + timeLeftSec).ToString() + " Left",
                                    new Vector2((int)HUD.HUD_LevelInfo.LvlUpperLeft.X - (gameWidth * .0078125f), (int)(HUD.HUD_LevelInfo.LvlUpperLeft.Y)),
                                    new Color(demoColor, demoColor, demoColor, demoColor), 0, new Vector2(0, 0),
                                    (gameHeight / 720f), SpriteEffects.None, 0);
                }

            }

            if (demoState == 1)
            {
                // Draws one more black layer for every two counts, so the screen darkens as
                // genCounter rises.
                for (int i = 0; i < genCounter; i += 2)
                    spriteBatch.Draw(Texture.blender, totalScreen, Color.Black);

                if (genCounter > 50)
                {
                    // Fades the purchase image in once genCounter passes 50; at 100 the value is
                    // 150, and from 135 on it is capped at 255.
                    int colorMod = (genCounter - 50) * 3;
                    spriteBatch.Draw(Texture.buyme, totalScreen,
                        new Color(MathHelper.Min(255, colorMod), MathHelper.Min(255, colorMod), MathHelper.Min(255, colorMod), MathHelper.Min(255, colorMod)));
                }
            }

            if (demoState == 2)
                spriteBatch.Draw(Texture.buyme, totalScreen, Color.White);

            if (demoState == 3)
            {
                // Cross-fades the two images, so at genCounter 100 the purchase image uses 155 and
                // the visit image 100.
                spriteBatch.Draw(Texture.buyme, totalScreen, new Color(255 - genCounter, 255 - genCounter, 255 - genCounter, 255 - genCounter));
                spriteBatch.Draw(Texture.visitus, totalScreen, new Color(genCounter, genCounter, genCounter, genCounter));
            }
            if (demoState == 4)
            {
                spriteBatch.Draw(Texture.visitus, totalScreen, Color.White);

                if (genericTimer > 10)
                {
                    // Placed in proportion to the screen size: at 1280x720 this rectangle is x
                    // 451, y 582, 375 wide and 75 high.
                    spriteBatch.Draw(Texture.toExit, new Rectangle((int)(gameWidth * .3525), (int)(gameHeight * .8085), (int)(gameWidth * .29296875), (int)(gameHeight * .104167)), Color.White);

                    if (Gamer.SignedInGamers[controllingPlayer] != null)
                    {
                        if (Guide.IsTrialMode && Gamer.SignedInGamers[controllingPlayer].Privileges.AllowPurchaseContent)
                            spriteBatch.Draw(Texture.purchase, new Rectangle((int)(gameWidth * .3525), (int)(gameHeight * .1085), (int)(gameWidth * .29296875), (int)(gameHeight * .104167)), Color.White);
                        else
                            spriteBatch.Draw(Texture.mem2buy, new Rectangle((int)(gameWidth * .3525), (int)(gameHeight * .1085), (int)(gameWidth * .29296875), (int)(gameHeight * .520833)), Color.White);
                    }
                }
            }

        }
        /// <summary>
        /// Leaves the credits screen on a fresh Space or A press, or after 30 seconds, setting
        /// buildMap to 0 and gameState to 1.
        /// </summary>
        private void InputCredits(GameTime gameTime)
        {
            highScoreTimer += (float)gameTime.ElapsedGameTime.TotalSeconds;

            if ((keyboardState.IsKeyDown(Keys.Space) && previousKeyboardState.IsKeyUp(Keys.Space)) ||
                          (GamePad.GetState(controllingPlayer).Buttons.A == ButtonState.Pressed && previousGamePadState.Buttons.A == ButtonState.Released) ||
                          (highScoreTimer >= 30))
            {
                buildMap = 0;
                gameState = 1;
                highScoreTimer = 0;
            }
        }

        private void DrawCredits(GameTime gameTime)
        {
            spriteBatch.Draw(Texture.Credits, totalScreen, Color.White);
        }

        /// <summary>
        /// Saves the options through the selected storage device before the game exits; it is
        /// called from demo input, not from drawing.
        /// </summary>
        private void DrawExit(GameTime gameTime)
        {
            OptionSave(gameTime, device);
            this.Exit();
        }

        /// <summary>
        /// quick and dirty function placed here for parsing text for text wrapping
        /// </summary>
        /// <param name="text">string that needs to be parsed</param>
        /// <param name="maxLength">number of char to max out on</param>
        /// <returns>new formatted string that will not go past max size horizontally</returns>
        public string parseText(string text, int maxLength)
        {
            // Splits on single spaces, so two spaces in a row produce an empty word that adds an
            // extra space.
            string[] words = text.Split(' ');
            string line = string.Empty, returnString = string.Empty;

            foreach (string str2 in words)
            {
                // Measures the pending line plus the next word in pixels with font and compares
                // that width to maxLength; if a word fits on no line even alone, it stays on a
                // line by itself, and when it is the first word the result begins with a newline.
                if (font.MeasureString(line + str2).Length() > maxLength)
                {
                    returnString = returnString + line + '\n';
                    line = string.Empty;
                }
                line = line + str2 + ' ';
            }

            // Every word is followed by a space, so the returned text ends with a trailing space.
            return returnString + line;
        }

        /// <summary>
        /// call back from asynch operation to setup storage device
        /// </summary>
        /// <param name="result"></param>
        private void GetDevice(IAsyncResult result)
        {
            // Completes the device selector started elsewhere and stores the chosen device in the
            // static field that DrawExit passes to OptionSave.
            Deeper.device = StorageDevice.EndShowSelector(result);

            if (Deeper.device != null)
            {
                bool isReady = Deeper.device.IsConnected;
            }
        }

        private void GetStaticDevice(IAsyncResult resultStatic)
        {
            // Same as GetDevice but fills deviceStatic, so two selector results can be kept apart.
            Deeper.deviceStatic = StorageDevice.EndShowSelector(resultStatic);

            if (Deeper.deviceStatic != null)
            {
                bool isReady = Deeper.deviceStatic.IsConnected;
            }
        }
    }
}
