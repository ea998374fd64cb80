/*
 * Shows a two-line help message in a box that slides in from the left edge, with an optional icon
 * picked by a character code. StartHelpMessage stores the text and starts the "Right" slide.
 * Update steps the box in until it is "Open" and holds it until it times out or its line is no
 * longer alive, then slides it "Left" to "Closed". All state is static and shared, and
 * onHelpInformed lets only one message through until it is cleared. LoadContent must run before
 * Draw so the font and icons exist.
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

namespace DungeonDeeper.HUD
{
    class OnScreenHelp
    {
        // Specific Variables
        static float onHelpTimer;
        /// <summary>
        /// Set by the first accepted message; in this class only Initialize clears it, and while it
        /// is true StartHelpMessage ignores every call.
        /// </summary>
        public static bool onHelpInformed;
        /// <summary>
        /// Public so other code can end the message early: in Open, false here starts the slide out
        /// at once unless stay-on-when-moving is set; Closed also resets it.
        /// </summary>
        public static bool onHelpLineAlive;
        public static string onHelpTextLine1;
        public static string onHelpTextLine2;
        /// <summary>
        /// Icon code: '1', '!', '¢' and '&amp;' each select an icon in Draw, and any other
        /// character draws the box and text only.
        /// </summary>
        static char onHelpImageType;
        static float onHelpPosition;

        static Vector2 onHelpUpperLeft;
        static SpriteFont onHelpFont;
        static Texture2D onHelpActionButton;
        static Texture2D onHelpActionKey;
        static Texture2D onHelpActionNote;
        static Texture2D onHelpActionMusic;
        static Texture2D onHelpActionUnlock;

        public static string onHelpStatus;

        /// <summary>
        /// When true, the box stays open after onHelpLineAlive turns false, and only the 5000 ms
        /// limit closes it.
        /// </summary>
        static bool onHelpStayonwhenmoving;

        public static void Initialize()
        {
            onHelpTimer = 0;
            onHelpInformed = false;
            onHelpLineAlive = false;
            onHelpTextLine1 = "";
            onHelpTextLine2 = "";
            // Starts off-screen to the left: at 1280 wide X is -172, while the box itself is 300
            // pixels wide.
            onHelpUpperLeft = new Vector2((int)(Deeper.gameWidth * -(0.135f)), (int)(Deeper.gameHeight * (0.651389f)));
            onHelpPosition = -0.14f;
            onHelpStatus = "Closed";
        }

        public static void LoadContent()
        {
            onHelpFont = Deeper.content.Load<SpriteFont>(@"Font\InventoryFont");
            onHelpActionButton = Deeper.content.Load<Texture2D>(@"gameobjects\Help\Action Button");
            onHelpActionKey = Deeper.content.Load<Texture2D>(@"gameobjects\Help\Action Key");
            onHelpActionMusic = Deeper.content.Load<Texture2D>(@"gameobjects\Help\Action Music");
            onHelpActionNote = Deeper.content.Load<Texture2D>(@"gameobjects\Help\exclamation");
            onHelpActionUnlock = Deeper.content.Load<Texture2D>(@"gameobjects\Help\Unlock");
        }

        public static void Update(GameTime gameTime)
        {
            switch (onHelpStatus)
            {
                case ("Open"):
                    {
                        // Held at 10% of the width (128 at 1280) and about 65% down the screen
                        // (469 at 720).
                        onHelpUpperLeft = new Vector2((int)(Deeper.gameWidth * (0.1f)), (int)(Deeper.gameHeight * (0.651389f)));
                        onHelpPosition = 0.1f;

                        // StartHelpMessage reset the timer and it kept running through the slide
                        // in, so the 5000 ms count from when the message was started.
                        onHelpTimer += (float)gameTime.ElapsedGameTime.TotalMilliseconds;
                        if (onHelpTimer >= 5000 || (onHelpLineAlive == false && onHelpStayonwhenmoving == false))
                        {
                            onHelpStatus = "Left";
                        }
                        break;
                    }
                case ("Closed"):
                    {
                        onHelpUpperLeft = new Vector2((int)(Deeper.gameWidth * -(0.135f)), (int)(Deeper.gameHeight * (0.651389f)));
                        onHelpPosition = -0.14f;
                        onHelpLineAlive = false;
                        break;
                    }
                case ("Left"):
                    {
                        onHelpTimer += (float)gameTime.ElapsedGameTime.TotalMilliseconds;
                        // Coming from Open the timer is already at least 50 ms, so the box moves
                        // 0.01 of the width every frame; from 0.1 it takes 24 steps to pass
                        // -0.135, ending at -0.14.
                        if (onHelpTimer >= 50)
                        {
                            onHelpPosition -= 0.01f;
                            onHelpUpperLeft = new Vector2((int)(Deeper.gameWidth * onHelpPosition), onHelpUpperLeft.Y);
                            if (onHelpUpperLeft.X <= (int)(Deeper.gameWidth * -(0.135f)))
                            {
                                onHelpStatus = "Closed";
                                break;
                            }
                        }
                        break;
                    }
                case ("Right"):
                    {
                        onHelpTimer += (float)gameTime.ElapsedGameTime.TotalMilliseconds;
                        if (onHelpTimer >= 50)
                        {
                            // From -0.14 it takes about 24 steps of 0.01 to reach 0.1 and switch
                            // to Open.
                            onHelpPosition += 0.01f;
                            onHelpUpperLeft = new Vector2((int)(Deeper.gameWidth * onHelpPosition), onHelpUpperLeft.Y);
                            if (onHelpUpperLeft.X >= (int)(Deeper.gameWidth * (0.1f)))
                            {
                                onHelpStatus = "Open";
                            }
                        }
                        break;
                    }
                default:
                    break;
            }
        }
        
        public static void Draw()
        {

            // Each icon is drawn over the full message box rectangle, so icon textures share the
            // box's size and layout.
            Deeper.spriteBatch.Draw(HUD_Skin.MessageBox, new Rectangle((int)onHelpUpperLeft.X, (int)onHelpUpperLeft.Y,
                (int)(Deeper.gameWidth * 0.234375f), (int)(Deeper.gameHeight * 0.125f)), Color.White);

            switch (onHelpImageType)
            {
                case ('1'):
                    {
                        Deeper.spriteBatch.Draw(onHelpActionButton, new Rectangle((int)onHelpUpperLeft.X, (int)onHelpUpperLeft.Y,
                (int)(Deeper.gameWidth * 0.234375f), (int)(Deeper.gameHeight * 0.125f)), Color.White);
                        break;
                    }
                case ('!'):
                    {
                        Deeper.spriteBatch.Draw(onHelpActionNote, new Rectangle((int)onHelpUpperLeft.X, (int)onHelpUpperLeft.Y,
                (int)(Deeper.gameWidth * 0.234375f), (int)(Deeper.gameHeight * 0.125f)), Color.White);
                        break;
                    }
                case ('¢'):
                    {
                        Deeper.spriteBatch.Draw(onHelpActionUnlock, new Rectangle((int)onHelpUpperLeft.X, (int)onHelpUpperLeft.Y,
                (int)(Deeper.gameWidth * 0.234375f), (int)(Deeper.gameHeight * 0.125f)), Color.White);
                        break;
                    }
                
                case ('&'):
                    {
                        Deeper.spriteBatch.Draw(onHelpActionMusic, new Rectangle((int)onHelpUpperLeft.X, (int)onHelpUpperLeft.Y,
                (int)(Deeper.gameWidth * 0.234375f), (int)(Deeper.gameHeight * 0.125f)), Color.White);
                        break;
                    }
                default:
                    break;
            }

            Deeper.spriteBatch.DrawString(
                onHelpFont,
                onHelpTextLine1,
                new Vector2(onHelpUpperLeft.X + (int)(Deeper.gameWidth * 0.0859375f) + 1, onHelpUpperLeft.Y + (int)(Deeper.gameHeight * 0.005556) + 1),
                Color.Black,
                0,
                new Vector2(0, 0),
                Deeper.gameHeight / 720,
                SpriteEffects.None,
                0);

            Deeper.spriteBatch.DrawString(
                onHelpFont,
                onHelpTextLine1,
                new Vector2(onHelpUpperLeft.X + (int)(Deeper.gameWidth * 0.0859375f), onHelpUpperLeft.Y + (int)(Deeper.gameHeight * 0.005556)),
                Color.White,
                0,
                new Vector2(0, 0),
                Deeper.gameHeight / 720,
                SpriteEffects.None,
                0);

            Deeper.spriteBatch.DrawString(
                onHelpFont,
                onHelpTextLine2,
                new Vector2(onHelpUpperLeft.X + (int)(Deeper.gameWidth * 0.0859375f) + 1, onHelpUpperLeft.Y + (int)(Deeper.gameHeight * 0.0611116) + 1),
                Color.Black,
                0,
                new Vector2(0, 0),
                Deeper.gameHeight / 720,
                SpriteEffects.None,
                0);

            Deeper.spriteBatch.DrawString(
                onHelpFont,
                onHelpTextLine2,
                new Vector2(onHelpUpperLeft.X + (int)(Deeper.gameWidth * 0.0859375f), onHelpUpperLeft.Y + (int)(Deeper.gameHeight * 0.0611116)),
                Color.White,
                0,
                new Vector2(0, 0),
                Deeper.gameHeight / 720,
                SpriteEffects.None,
                0);
        }

        /// <summary>
        /// Does nothing unless no message has been accepted yet and rWeHelping is true. An already
        /// open box stays open with new text and a restarted 5000 ms timer; from any other state it
        /// starts sliding in, even from partway through sliding out.
        /// </summary>
        public static void StartHelpMessage(string message1, string message2, char imageType, bool rWeHelping, bool stayOnWhenMoving)
        {
            if (onHelpInformed == false)
            {
                if (rWeHelping == true)
                {
                    if (onHelpStatus != "Open")
                    {
                        onHelpStatus = "Right";
                    }
                    onHelpTimer = 0;
                    onHelpTextLine1 = message1;
                    onHelpTextLine2 = message2;
                    onHelpInformed = true;
                    onHelpLineAlive = true;
                    onHelpImageType = imageType;
                    onHelpStayonwhenmoving = stayOnWhenMoving;
                }
            }
        }
    }
}
