/*
 * Shows up to 20 stacked text messages that drift up the screen and fade out. StartMessage puts a
 * message in a free slot and sets its start height. Update moves every live line up one step on a
 * timer. Draw renders each slot with a one-pixel dark shadow. Initialize must run before the other
 * methods, because it creates the arrays and loads the font they use.
 */
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace DungeonDeeper.HUD
{
    class OnScreenMessage
    {
        /// <summary>
        /// Fixed slot count; StartMessage reuses slot 0 when no slot is free.
        /// </summary>
        const int onScreenMaxLines = 20;
        static float onScreenTimer;
        /// <summary>
        /// Tracks the lowest y value a new message may take, so new messages stack below older
        /// ones; it drops by 1 per step and resets to 0 when nothing is alive.
        /// </summary>
        static int onScreenLowestMessage;
        public static bool onScreenActive;

        public static bool[] onScreenLineAlive;

        public static string[] onScreenText;
        /// <summary>
        /// One value per slot, used as both the y position and the brightness/alpha (capped at
        /// 255), so a line dims as it rises and dies at 0.
        /// </summary>
        static int[] onScreenColor;

        static SpriteFont onScreenFont;

        public static void Initialize()
        {
            onScreenText = new string[onScreenMaxLines];
            onScreenColor = new int[onScreenMaxLines];
            onScreenLineAlive = new bool[onScreenMaxLines];

            onScreenLowestMessage = 0;

            for (int i = 0; i < onScreenMaxLines; i++)
            {
                onScreenText[i] = "";
                onScreenLineAlive[i] = false;
                onScreenColor[i] = 0;
            }

            onScreenFont = Deeper.content.Load<SpriteFont>("Font\\onScreenfont");
        }

        public static void LoadContent()
        {
            onScreenTimer = 0;
            onScreenActive = false;
        }

        public static void Update(GameTime gameTime)
        {
            onScreenTimer += (float)gameTime.ElapsedGameTime.TotalMilliseconds;

            // Step interval is min(50, gameHeight / lowest * 25) / 1.75 ms: with nothing stacked
            // it is about 28.6 ms, and with lowest equal to gameHeight it is 25/1.75, or about
            // 14.3 ms. Crowded stacks therefore scroll faster.
            if (onScreenTimer * 1.75 >= MathHelper.Min(50, Deeper.gameHeight / (MathHelper.Max(0.01f, onScreenLowestMessage)) * 25))
            {
                onScreenTimer = 0;
                onScreenActive = false;

                for (int i = 0; i < onScreenMaxLines; i++)
                {
                    if (onScreenLineAlive[i])
                    {
                        // Each step moves an alive line up one pixel and dims it by one level.
                        onScreenColor[i]--;

                        if (onScreenColor[i] <= 0)
                        {
                            onScreenColor[i] = 0;
                            onScreenLineAlive[i] = false;
                        }
                    }

                    if (onScreenLineAlive[i])
                        onScreenActive = true;
                }

                // Keeps the stacking baseline moving up in step with the lines.
                onScreenLowestMessage -= 1;

                if (!onScreenActive)
                    onScreenLowestMessage = 0;
            }
        }

        public static void Draw()
        {
            for (int i = 0; i < onScreenMaxLines; i++)
            {
                int incomingColor = (int)MathHelper.Min(255, onScreenColor[i]);

                // The shadow is drawn first at +1,+1 so the white text draws over it; dead slots
                // are drawn too, at y 0 with alpha 0.
                Deeper.spriteBatch.DrawString(onScreenFont, onScreenText[i], new Vector2((int)(Deeper.gameWidth * 0.11719) + 1, onScreenColor[i] + 1), new Color(0, 0, 0, incomingColor), 0f, new Vector2(0, 0), Deeper.gameHeight / 720, SpriteEffects.None, 0);
                Deeper.spriteBatch.DrawString(onScreenFont, onScreenText[i], new Vector2((int)(Deeper.gameWidth * 0.11719), onScreenColor[i]), new Color(incomingColor, incomingColor, incomingColor, incomingColor), 0f, new Vector2(0, 0), Deeper.gameHeight / 720, SpriteEffects.None, 0);
            }
        }

        public static void StartMessage(string incoming, string startPosition)
        {
            int lineNumber = 0;
            bool numberAcquired = false;
            // Takes the first slot that is not alive; if every slot is alive, lineNumber stays 0.
            for (int i = 0; i < onScreenMaxLines; i++)
            {
                if (!onScreenLineAlive[i] && !numberAcquired)
                {
                    lineNumber = i;
                    numberAcquired = true;
                }
            }

            bool isDifferentMessage = true;

            // Skips the message if it matches the slot just before this one, wrapping from slot 0
            // to the last slot. A dead slot keeps its text, so old text still counts.
            if (lineNumber > 0)
            {
                if (incoming == onScreenText[lineNumber - 1])
                    isDifferentMessage = false;
            }
            else if(incoming == onScreenText[onScreenMaxLines - 1])
                isDifferentMessage = false;

            if (isDifferentMessage)
            {
                // The base is about 0.2397 * gameHeight, which gives 172 at a height of 720.
                // Otherwise each new message pushes the baseline down by 0.06 * gameHeight, which
                // is 43 at 720.
                if (onScreenLowestMessage < 25)
                    onScreenLowestMessage = (int)(Deeper.gameHeight * 0.184167 + 0.055556 * Deeper.gameHeight);
                else
                    onScreenLowestMessage += (int)((2) * (0.03 * Deeper.gameHeight));

                // After all lines have died, the timer and baseline restart so the first message
                // begins at the base height.
                if (!onScreenActive)
                {
                    onScreenTimer = 0;
                    onScreenActive = true;
                    onScreenLowestMessage = (int)(Deeper.gameHeight * 0.184167 + 0.055556 * Deeper.gameHeight);
                }

                onScreenText[lineNumber] = incoming;
                onScreenLineAlive[lineNumber] = true;

                // Any startPosition other than "High" or "Low" leaves the slot's previous value in
                // place.
                if (startPosition == "High")
                    onScreenColor[lineNumber] = (onScreenLowestMessage);

                if(startPosition == "Low")
                {
                    // At a height of 720 the line starts 122 below the baseline, and the baseline
                    // moves down by the same amount.
                    onScreenColor[lineNumber] = (int)(Deeper.gameHeight * 0.17 + onScreenLowestMessage);
                    onScreenLowestMessage += (int)(Deeper.gameHeight * 0.17);
                }
            }
        }
    }
}
