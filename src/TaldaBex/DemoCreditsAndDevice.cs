/*
 * Runs the demo countdown and end screens for the game class, and supplies word wrapping and
 * storage-device callbacks. InputDemoMode steps demoState through a small state machine: a
 * countdown during play, a fade to black over the Texture.buyme image, a wait, a crossfade to
 * Texture.visitus, and a final screen where the player can exit or open the marketplace.
 * DrawDemoMode reads the same demoState, genCounter and genericTimer to draw what each step shows.
 * DrawExit saves options before quitting. The static fields hold game-wide settings, timers and
 * previous input states.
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
using Microsoft.Xna.Framework.Storage;
using TaldaBex.HUD;
using System.IO.IsolatedStorage;
namespace TaldaBex
{
    public partial class Deeper : Microsoft.Xna.Framework.Game
    {
        /// <summary>
        /// One shared generator, so every caller draws from a single sequence instead of creating
        /// its own.
        /// </summary>
        public static System.Random random = new Random();
        public static PlayerIndex controllingPlayer = PlayerIndex.One;
        public static bool getStorage = false;
        public static bool gamerGrabbed = false;
        public static bool gamerGone = false;
        /// <summary>
        /// These previous states are compared with current input below, so a key or button counts
        /// only on the update where it changes from up to down. They are first captured when the
        /// type is initialized.
        /// </summary>
        public static GamePadState previousGamePadState = GamePad.GetState(controllingPlayer);
        public static KeyboardState previousKeyboardState = Keyboard.GetState();
        public static bool demoMode = false;
        public static bool autoPlay = false;
        public static bool goingHorizontal = true;
        public static string lastDirection = "Right";
        /// <summary>
        /// Starts far above zero so the countdown branch in InputDemoMode runs and overwrites it on
        /// the first demo update. Once it reaches zero it stays there.
        /// </summary>
        public static float demoTimeRemaining = 999999f;
        public static int demoState = 0;
        public static int demoColor = 0;
        public static int demoColorValue = 0;
        public static int demoStep = 1;
        public static float demoTime = 0f;
        public static int introState = 0;
        public static float introTimer = 0f;
        public static int introStep = 0;
        public static Vector2 introMove = new Vector2(0f, 0f);
        public static bool cheater = false;
        public static bool showStorageMessage = false;
        public static bool showJournal = false;
        public static bool showHelp = false;
        public static int maxItemByType = 15;
        public static int fallFrame = 0;
        public static int smokeFrame = 0;
        public static float directTimer = 0f;
        public static int maxPotionTypesinWorld = 10;
        public static int maxScrollTypesinWorld = 12;
        public static int maxRingTypesinWorld = 8;
        public static int maxWandTypesinWorld = 4;
        public static int maxWeaponsTypesinWorld = 17;
        public static int maxArmourTypesinWorld = 9;
        public static int maxMonsterTypesinWorld = 31;
        public static float heroTimer = 200f;
        public static float heroCurTime = 0f;
        public static float highScoreTimer = 0f;
        public static int highScoreRank = 999;
        public static float genericTimer = 0f;
        public static float hsTimer = 0f;
        public static int sourceBlockDimension = 80;
        public static int blockHeight = 40;
        public static int blockWidth = 40;
        public static int adjustedHeight = 40;
        public static int adjustedWidth = 40;
        public static float menuTimer = 0f;
        public static string[] sTicker = new string[13];
        public static bool playingMusic = false;
        public static bool GameSaveRequested = false;
        public static int storageState = 0;
        public static float storageTimer = 0f;
        public static bool allowMovement = true;
        public static int xPos = 0;
        public static int yPos = 0;
        public static int confusedMove = 0;
        /// <summary>
        /// Each case checks its own exit condition. When that condition is met, the case sets the
        /// next demoState and resets the counters the next step relies on.
        /// </summary>
        private void InputDemoMode(GameTime gameTime)
        {
            switch (demoState)
            {
                //Colors first
                case 0:
                    {
                        // demoColor moves by one every 50 ms of game time and turns around at 300
                        // and -50. One 350-step sweep therefore takes about 17.5 seconds.
                        demoTime += gameTime.ElapsedGameTime.Milliseconds;

                        if (demoTime >= 50f)
                        {
                            demoTime = 0f;
                            demoColor += demoStep;
                            if (demoColor >= 300)
                            {
                                demoStep = -1;
                            }

                            if (demoColor <= -50)
                            {
                                demoStep = 1;
                            }
                        }

                        if (demoTimeRemaining > 0)
                        {
                            // Seconds left of a 420-second allowance, taken from the Minutes and
                            // Seconds parts of total game time. At 2 min 30 s this gives 420 - 120
                            // - 30 = 270.
                            demoTimeRemaining = (420f - (gameTime.TotalGameTime.Minutes * 60f) - gameTime.TotalGameTime.Seconds);
                            if (demoTimeRemaining <= 0f)
                            {
                                demoTimeRemaining = 0f;
                            }
                        }
                        // When time runs out, the fade starts with genCounter cleared, since the
                        // next step counts it up from zero.
                        if (demoTimeRemaining <= 0f)
                        {
                            demoState = 1;
                            genCounter = 0;
                        }
                    }
                    break;
                //the fade in part
                case 1:
                    {
                        // genCounter rises by one each time more than 50 ms has gathered, so
                        // reaching 150 takes at least 7.5 seconds. The equality test holds because
                        // the counter only ever rises by one.
                        genericTimer += (float)gameTime.ElapsedGameTime.TotalMilliseconds;
                        if (genericTimer > 50)
                        {
                            genCounter++;
                            genericTimer = 0f;
                        }

                        if (genCounter == 150)
                        {
                            demoState = 2;
                            genCounter = 0;
                            genericTimer = 0f;
                        }

                    }
                    break;
                //the black part
                case 2:
                    {
                        // genericTimer now counts seconds rather than milliseconds, starting from
                        // the zero the previous step left. This step lasts up to 15 seconds unless
                        // Space, Escape, A or Start is newly pressed.
                        genericTimer += (float)gameTime.ElapsedGameTime.TotalSeconds;
                        if ((genericTimer > 15.0f) || (keyboardState.IsKeyDown(Keys.Space) && previousKeyboardState.IsKeyUp(Keys.Space))
                            || (keyboardState.IsKeyDown(Keys.Escape) && previousKeyboardState.IsKeyUp(Keys.Escape))
                            || ((GamePad.GetState(controllingPlayer).Buttons.A == ButtonState.Pressed && (previousGamePadState.Buttons.A == ButtonState.Released)))
                            || ((GamePad.GetState(controllingPlayer).Buttons.Start == ButtonState.Pressed && (previousGamePadState.Buttons.Start == ButtonState.Released))))
                        {
                            demoState = 3;
                            genericTimer = 0f;
                        }
                    }
                    break;
                //the black fade part
                case 3:
                    {
                        // genCounter was cleared when the fade ended, so here it climbs from 0 to
                        // 255 at one step per 25 ms or more, at least about 6.4 seconds.
                        // DrawDemoMode uses it directly as the crossfade level.
                        genericTimer += (float)gameTime.ElapsedGameTime.TotalMilliseconds;
                        if (genericTimer > 25)
                        {
                            genCounter++;
                            genericTimer = 0f;
                        }

                        if (genCounter == 255)
                        {
                            demoState = 4;
                            genericTimer = 0f;
                        }


                    }
                    break;
                case 4:
                    {
                        // Counts seconds here, so DrawDemoMode can reveal its prompts once 10
                        // seconds have passed on this screen.
                        genericTimer += (float)gameTime.ElapsedGameTime.TotalSeconds;
                        if ((keyboardState.IsKeyDown(Keys.Space) && previousKeyboardState.IsKeyUp(Keys.Space))
                            || ((GamePad.GetState(controllingPlayer).Buttons.B == ButtonState.Pressed && (previousGamePadState.Buttons.B == ButtonState.Released)))
                            || ((GamePad.GetState(controllingPlayer).Buttons.Back == ButtonState.Pressed && (previousGamePadState.Buttons.Back == ButtonState.Released))))
                        {
                           // A new press of Space, B or Back saves options and ends the game
                           // through DrawExit.
                           DrawExit(gameTime);
                        }


                        if (Gamer.SignedInGamers[controllingPlayer] != null)
                        {
                            if (Guide.IsTrialMode && (Gamer.SignedInGamers[controllingPlayer].Privileges.AllowPurchaseContent))
                            {
                                // The marketplace opens only for a signed-in gamer in trial mode
                                // who may buy content. X is checked as held rather than as a new
                                // press, and the Guide must be hidden, the operation in result
                                // finished and storageTimer above 350.
                                if ((GamePad.GetState(controllingPlayer).Buttons.X == ButtonState.Pressed) && !Guide.IsVisible && (result.IsCompleted) && (storageTimer > 350f))
                                {
                                    Guide.ShowMarketplace(controllingPlayer);
                                }
                            }
                        }
                    }
                    break;
            }
        }

        /// <summary>
        /// Draws the view for the current demoState using only spriteBatch calls, so the sprite
        /// batch must already be begun when this runs.
        /// </summary>
        private void DrawDemoMode(GameTime gameTime)
        {
            string timeRemaining = "";
            string secondsRemaining = "";
            base.Content.Load<SpriteFont>("font\\scrollFont");
            if (demoState == 0)
            {
                // Formats the countdown as minutes:seconds. With 270 left, minutes is 4 and "0" +
                // "30" gives "030", which has three characters and is trimmed to "30". With 5
                // seconds left, "05" keeps its leading zero.
                timeRemaining = ((int)(demoTimeRemaining / 60f)).ToString();
                secondsRemaining = "0" + (demoTimeRemaining % 60f).ToString();
                if (secondsRemaining.Length == 3)
                {
                    secondsRemaining = secondsRemaining.Substring(1);
                }
                if ((HUD.HUD_LevelInfo.LvlStatus == "Open") && (gameState == 4))
                {
                    // A black copy one pixel right and down is drawn first as a shadow under the
                    // main text, and both are tinted by demoColor. The x offset is gameWidth/128,
                    // which is 10 pixels at 1280, and the text scales by gameHeight/720.
                    spriteBatch.DrawString(HUD.HUD_LevelInfo.LvlFont, (timeRemaining + ":" + secondsRemaining + " Left"), new Vector2((int)HUD.HUD_LevelInfo.LvlUpperLeft.X - ((Deeper.gameWidth * .0078125f)) + 1, (int)(HUD.HUD_LevelInfo.LvlUpperLeft.Y + 1f)), new Color(0, 0, 0, demoColor), 0f, new Vector2(0f, 0f), (Deeper.gameHeight / 720f), SpriteEffects.None, 0f);
                    spriteBatch.DrawString(HUD.HUD_LevelInfo.LvlFont, (timeRemaining + ":" + secondsRemaining + " Left"), new Vector2((int)HUD.HUD_LevelInfo.LvlUpperLeft.X - ((Deeper.gameWidth * .0078125f)), (int)HUD.HUD_LevelInfo.LvlUpperLeft.Y), new Color(demoColor, demoColor, demoColor, demoColor), 0f, new Vector2(0f, 0f), (Deeper.gameHeight / 720f), SpriteEffects.None, 0f);
                }
            }

            if (demoState == 1)
            {
                // Draws the black blender texture once for every two counts of genCounter,
                // stacking 75 layers over the screen by count 150.
                for (int i = 0; i < genCounter; i += 2)
                {
                    spriteBatch.Draw(Texture.blender, totalScreen, Color.Black);
                }

                if (genCounter > 50)
                {
                    // After count 50, buyme is drawn with a level of (genCounter - 50) * 3, capped
                    // at 255. At 100 that is 150, and by 135 it reaches the cap.
                    int colorAlpha = (genCounter - 50) * 3;
                    spriteBatch.Draw(Texture.buyme, totalScreen, new Color(MathHelper.Min((float)255, (float)colorAlpha), MathHelper.Min((float)255, (float)colorAlpha), MathHelper.Min((float)255, (float)colorAlpha), MathHelper.Min((float)255, (float)colorAlpha)));
                }
            }

            if (demoState == 2)
            {
                spriteBatch.Draw(Texture.buyme, totalScreen, Color.White);
            }

            if (demoState == 3)
            {
                // Crossfade: as genCounter runs from 0 to 255, buyme's color level falls from 255
                // to 0 while visitus rises by the same amount.
                spriteBatch.Draw(Texture.buyme, totalScreen, new Color((255 - genCounter), (255 - genCounter), (255 - genCounter), (255 - genCounter)));
                spriteBatch.Draw(Texture.visitus, totalScreen, new Color(genCounter, genCounter, genCounter, genCounter));
            }

            if (demoState == 4)
            {
                
                spriteBatch.Draw(Texture.visitus, totalScreen, Color.White);

                if (genericTimer > 10f)
                {
                    // Rectangles are fractions of the screen size. At 1280 by 720 the exit prompt
                    // sits at (451, 582) and measures 375 by 75.
                    spriteBatch.Draw(Texture.toExit, new Rectangle((int)(Deeper.gameWidth * .3525), (int)(Deeper.gameHeight * .8085), (int)(Deeper.gameWidth * .29296875), (int)(Deeper.gameHeight * .104167)), Color.White);

                    if (Gamer.SignedInGamers[controllingPlayer] != null)
                    {
                        if (Guide.IsTrialMode && (Gamer.SignedInGamers[controllingPlayer].Privileges.AllowPurchaseContent))
                        {
                            // The purchase prompt uses the same x and width near the top, at y 78
                            // on a 720-high screen. Other signed-in gamers see mem2buy in a box
                            // five times taller, 374 pixels at 720.
                            spriteBatch.Draw(Texture.purchase, new Rectangle((int)(Deeper.gameWidth * .3525), (int)(Deeper.gameHeight * .1085), (int)(Deeper.gameWidth * .29296875), (int)(Deeper.gameHeight * .104167)), Color.White);
                        }
                        else
                        {
                            spriteBatch.Draw(Texture.mem2buy, new Rectangle((int)(Deeper.gameWidth * .3525), (int)(Deeper.gameHeight * .1085), (int)(Deeper.gameWidth * .29296875), (int)(Deeper.gameHeight * .520833)), Color.White);
                        }
                    }
                }
            }
        }

        private void DrawCredits(GameTime gameTime)
        {
            spriteBatch.Draw(Texture.Credits, totalScreen, Color.White);
        }

        private void DrawBuyDD(GameTime gameTime)
        {
            spriteBatch.Draw(Texture.buyme, totalScreen, Color.White);
        }

        private void DrawExit(GameTime gameTime)
        {
            // Options are saved before Exit so they are written while the game is still running.
            SaveState.OptionSave(gameTime, Deeper.device);
            this.Exit();
            
        }

        /// <summary>
        /// Greedy word wrap that splits on single spaces. When adding the next word would make the
        /// measured line exceed maxLength, the current line is closed with a newline. The test uses
        /// the magnitude of MeasureString's width-height vector. Words are never broken, and each
        /// keeps a trailing space, so the result ends with one.
        /// </summary>
        public string parseText(string text, int maxLength)
        {
            string word = string.Empty;
            string parsedText = string.Empty;

            foreach (var str in text.Split(' '))
            {
                if (font.MeasureString(word + str).Length() > maxLength)
                {
                    parsedText += word + '\n';
                    word = string.Empty;
                }

                word += str + ' ';
            }

            return parsedText + word;


        }

        /// <summary>
        /// Callback for an asynchronous StorageDevice.BeginShowSelector. EndShowSelector completes
        /// that call and yields the chosen device, which is null-checked before it is touched.
        /// </summary>
        public void GetDevice(IAsyncResult result)
        {
            device = StorageDevice.EndShowSelector(result);
            if (device != null)
            {
                bool success = device.IsConnected;
            }
        }

        /// <summary>
        /// Works like GetDevice but stores the result in deviceStatic, so a second selector call
        /// fills a separate field.
        /// </summary>
        private void GetStaticDevice(IAsyncResult resultStatic)
        {
            deviceStatic = StorageDevice.EndShowSelector(resultStatic);
            if (deviceStatic != null)
            {
                bool success = deviceStatic.IsConnected;
            }

        }
    }
}
