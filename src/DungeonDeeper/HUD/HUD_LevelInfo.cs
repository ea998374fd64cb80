/*
 * Slides a level caption box between a hidden spot above the screen and a resting spot near the
 * top, and draws it. Update reads the string state LvlStatus: "Open" and "Closed" pin the box at
 * 10% and -10% of gameHeight, while "Up" and "Down" step LvlPosition by 0.01 per Update, once
 * LvlTimer reaches 50 ms, until the matching edge flips the state to "Closed" or "Open". Draw
 * paints the box at LvlUpperLeft and, when Deeper.level is above zero, a shadowed caption.
 * LoadContent must run before Draw, which passes LvlFont to DrawString.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;


namespace DungeonDeeper.HUD
{
    class HUD_LevelInfo
    {
        /// <summary>
        /// Milliseconds summed while in "Up" or "Down". Only Initialize resets it, so once 50 ms
        /// have passed, every later sliding Update moves the box.
        /// </summary>
        static float LvlTimer;
        /// <summary>
        /// Top edge of the box as a fraction of gameHeight; 0.1 at 720 pixels high gives Y = 72.
        /// </summary>
        public static float LvlPosition;
        public static SpriteFont LvlFont;
        public static Vector2 LvlUpperLeft;
        public static string LvlStatus;
        /// <summary>
        /// LvlPosition 0.9 and the (0,0) corner are replaced on the first Update, because the
        /// "Closed" case resets both.
        /// </summary>
        public static void Initialize()
        {
            LvlTimer = 0f;
            LvlStatus = "Closed";
            LvlPosition = 0.9f;
            LvlUpperLeft = new Vector2(0, 0);
        }
        public static void LoadContent()
        {
            LvlFont = Deeper.content.Load<SpriteFont>("font//scrollFont");
        }
        public static void Update(GameTime gameTime)
        {
            switch (LvlStatus)
            {
                case "Open":
                    // At 1280 wide, 0.45171875 puts the caption at X = 578; Draw starts the box
                    // 0.018 of the width further left.
                    LvlUpperLeft = new Vector2((int)(Deeper.gameWidth * 0.45171875f), (int)(Deeper.gameHeight * 0.1f));
                    LvlPosition = 0.1f;
                    break;
                case "Closed":
                    LvlUpperLeft = new Vector2((int)(Deeper.gameWidth * 0.45171875f), (int)(Deeper.gameHeight * -0.1f));
                    LvlPosition = -0.1f;
                    break;
                case "Up":
                    LvlTimer += (float)gameTime.ElapsedGameTime.TotalMilliseconds;
                    if (LvlTimer >= 50)
                    {
                        LvlPosition -= 0.01f;
                        LvlUpperLeft = new Vector2(LvlUpperLeft.X, (int)(Deeper.gameHeight * LvlPosition));

                        // The test is made in whole pixels because LvlPosition gathers float error
                        // from repeated 0.01 steps and may never equal -0.1 exactly.
                        if (LvlUpperLeft.Y <= (int)(Deeper.gameHeight * -0.1f))
                        {
                            LvlStatus = "Closed";
                        }

                    }
                    break;
                case "Down":
                    LvlTimer += (float)gameTime.ElapsedGameTime.TotalMilliseconds;
                    if (LvlTimer >= 50)
                    {
                        LvlPosition += 0.01f;
                        LvlUpperLeft = new Vector2(LvlUpperLeft.X, (int)(Deeper.gameHeight * LvlPosition));

                        if (LvlUpperLeft.Y >= (int)(Deeper.gameHeight * 0.1f))
                        {
                            LvlStatus = "Open";
                        }

                    }
                    break;
            }
        }
        public static void Draw()
        {
             Deeper.spriteBatch.Draw(
                    HUD_Skin.LevelBox,
                    new Rectangle(
                        (int)(LvlUpperLeft.X - Deeper.gameWidth * 0.018f),
                        (int)LvlUpperLeft.Y,
                        (int)(Deeper.gameWidth * 0.125f),
                        (int)(Deeper.gameHeight * 0.075f)),
                    Color.White);

             // A black copy drawn one pixel down and right acts as a shadow for the caption. Both
             // fade as demoColor rises, and gameHeight/720 gives a scale of 1 at 720 pixels high.
             if (Deeper.level > 0)
             {
                 Deeper.spriteBatch.DrawString(
                     LvlFont,
                     "Level: " + Deeper.level.ToString(),
                     new Vector2(
                         (int)LvlUpperLeft.X + 1,
                         (int)(LvlUpperLeft.Y + 1)),
                     new Color(0, 0, 0, 255 - Deeper.demoColor), 0, new Vector2(0, 0),
                         (float)Deeper.gameHeight / 720, SpriteEffects.None, 0);

                 Deeper.spriteBatch.DrawString(
                   LvlFont,
                   "Level: " + Deeper.level.ToString(),
                   new Vector2(
                       (int)LvlUpperLeft.X,
                       (int)LvlUpperLeft.Y),
                   new Color(255 - Deeper.demoColor, 255 - Deeper.demoColor, 255 - Deeper.demoColor, 255 - Deeper.demoColor), 0, new Vector2(0, 0),
                       (float)Deeper.gameHeight / 720, SpriteEffects.None, 0);
             }
                    
        }
    }
}
