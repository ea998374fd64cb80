/*
 * Drives the ready-item panel, a HUD frame that slides down from above the screen to show the
 * readied item, its quantity and an activate or cancel button. All state lives in static fields,
 * and readyStatus runs a cycle: "Closed" goes to "Down" when ReadyItem is called or the inventory
 * is closed with items readied. Update slides the panel down to "Open". An open inventory or
 * UnReadyItem sends it "Up" and back to "Closed". LoadContent must run before Draw, and Draw only
 * reads the position that Update computes.
 */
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
    class HUD_ReadyItem
    {
        // Specific Variables
        static float readyTimer;
        /// <summary>
        /// Vertical position as a fraction of gameHeight, stepped by 0.01 while sliding between
        /// -0.2 (hidden) and 0.02 (shown).
        /// </summary>
        static float readyPosition;
        static Vector2 readyUpperLeft;
        /// <summary>
        /// Takes "Open", "Closed", "Up" or "Down"; any other value falls to the default case and
        /// the panel stops where it is.
        /// </summary>
        public static string readyStatus;
        public static int readySlot;
        public static int readyPage;
        public static Texture2D readyImage;
        public static Texture2D defaultImage;
        public static int readyQuantity;
        public static bool readyPendingProjectile;
        static Texture2D readyCancelImage;
        static Texture2D readyCancelImagePC;
        static Texture2D readyActivateImage;
        static Texture2D readyActivateImagePC;

        public static void Initialize()
        {
            readyTimer = 0;
            readyQuantity = 0;
            readyPosition = 0;
            readyUpperLeft = new Vector2(0, 0);
            readySlot = 0;
            readyPage = 0;
            readyPendingProjectile = false;
            // Starts hidden; readyUpperLeft stays at (0,0) until Update's Closed case places it
            // above the screen.
            readyStatus = "Closed";
        }

        public static void LoadContent()
        {
            defaultImage = Deeper.content.Load<Texture2D>(@"items\magic");
            // Until ReadyItem supplies a texture, the panel shows the magic item image.
            readyImage = defaultImage;

            readyActivateImage = Deeper.content.Load<Texture2D>(@"gameobjects\Activate");
            readyActivateImagePC = Deeper.content.Load<Texture2D>(@"gameobjects\ActivatePC");

            readyCancelImage = Deeper.content.Load<Texture2D>(@"gameobjects\Cancel");
            readyCancelImagePC = Deeper.content.Load<Texture2D>(@"gameobjects\CancelPC");
        }

        public static void Update(GameTime gameTime)
        {
            switch (readyStatus)
            {
                case ("Open"):
                    {
                        // Recomputed every frame from gameWidth and gameHeight so the resting spot
                        // follows the screen size; at 1280 by 720 it is (819, 14).
                        readyUpperLeft = new Vector2((int)(Deeper.gameWidth * (0.640000f)), (int)(Deeper.gameHeight * (0.02f)));
                        readyPosition = 0.02f;

                        // While the inventory is "Open" or "Up", the panel waits 1500 ms and then
                        // slides up out of the way.
                        if (HUD_Inventory.InvStatus == "Open" || HUD_Inventory.InvStatus == "Up")
                        {
                            readyTimer += (float)gameTime.ElapsedGameTime.TotalMilliseconds;
                            if (readyTimer >= 1500)
                            {
                                readyStatus = "Up";
                                readyTimer = 0;
                            }
                        }

                        break;
                    }
                case ("Closed"):
                    {
                        readyUpperLeft = new Vector2((int)(Deeper.gameWidth * (0.640000f)), (int)(Deeper.gameHeight * (-0.2f)));
                        readyPosition = -0.2f;

                        // Comes back down by itself once the inventory is closed and a quantity is
                        // still readied.
                        if (HUD_Inventory.InvStatus == "Closed" && readyQuantity > 0)
                        {
                            readyStatus = "Down";
                        }

                        break;
                    }
                case ("Up"):
                    {
                        readyTimer += (float)gameTime.ElapsedGameTime.TotalMilliseconds;
                        // The timer is not cleared when a step is taken, so after the first 50 ms
                        // in this state the panel moves 0.01 of the height on every frame.
                        if (readyTimer >= 50)
                        {
                            readyPosition -= 0.01f;
                            readyUpperLeft = new Vector2(readyUpperLeft.X, (int)(Deeper.gameHeight * readyPosition));
                            // At 720 pixels high the stop point is -144; starting from 0.02, that
                            // takes 22 steps of 0.01.
                            if (readyUpperLeft.Y <= (int)(Deeper.gameHeight * -(0.2f)))
                            {
                                readyStatus = "Closed";
                                break;
                            }
                        }
                        break;
                    }
                case ("Down"):
                    {
                        readyTimer += (float)gameTime.ElapsedGameTime.TotalMilliseconds;
                        if (readyTimer >= 50)
                        {
                            // Mirrors Up: from -0.2 it takes about 22 steps to reach 0.02 and
                            // switch to Open, and the timer carries its value into Open, where it
                            // counts toward the 1500 ms wait.
                            readyPosition += 0.01f;
                            readyUpperLeft = new Vector2(readyUpperLeft.X, (int)(Deeper.gameHeight * readyPosition));
                            if (readyUpperLeft.Y >= (int)(Deeper.gameHeight * (0.02f)))
                            {
                                readyStatus = "Open";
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

            // The frame starts 5% of the height above readyUpperLeft and spans 0.258 of the width
            // and 0.25 of the height.
            Deeper.spriteBatch.Draw(HUD_Skin.InvReadyFrame, new Rectangle((int)readyUpperLeft.X, (int)(readyUpperLeft.Y - Deeper.gameHeight * 0.05f),
                (int)(Deeper.gameWidth * 0.2578125f), (int)(Deeper.gameHeight * 0.25f)), Color.White);

            // A pending projectile swaps the activate button for the cancel button in the same
            // rectangle.
            if (readyPendingProjectile == true)
            {
                Deeper.spriteBatch.Draw(readyCancelImage, new Rectangle((int)(Deeper.gameWidth * 0.01f + readyUpperLeft.X), (int)(Deeper.gameHeight * 0.08189f + readyUpperLeft.Y),
                (int)(Deeper.gameWidth * 0.1875f), (int)(Deeper.gameHeight * 0.1111f)), Color.White);
            }
            else
            {
                Deeper.spriteBatch.Draw(readyActivateImage, new Rectangle((int)(Deeper.gameWidth * 0.01f + readyUpperLeft.X), (int)(Deeper.gameHeight * 0.08189f + readyUpperLeft.Y),
                (int)(Deeper.gameWidth * 0.1875f), (int)(Deeper.gameHeight * 0.1111f)), Color.White);
            }

            Deeper.spriteBatch.Draw(HUD_Skin.InvImageBG, new Rectangle((int)(Deeper.gameWidth * 0.19f + readyUpperLeft.X), (int)(Deeper.gameHeight * 0.08189f + readyUpperLeft.Y),
                (int)(Deeper.gameWidth * 0.0625f), (int)(Deeper.gameHeight * 0.1111f)), Color.White);

            // Only the top-left 80 by 80 pixels of the item texture are drawn, scaled into the
            // slot over the image background.
            Deeper.spriteBatch.Draw(readyImage, new Rectangle((int)(Deeper.gameWidth * 0.19f + readyUpperLeft.X), (int)(Deeper.gameHeight * 0.08189f + readyUpperLeft.Y),
                (int)(Deeper.gameWidth * 0.0625f), (int)(Deeper.gameHeight * 0.1111f)), new Rectangle(0, 0, 80, 80), Color.White);

            // The number badge appears only for stacks above one; a single item shows no count.
            if (readyQuantity > 1)
            {
                 Deeper.spriteBatch.Draw(HUD_Skin.InvNumberFrame, new Rectangle((int)(Deeper.gameWidth * 0.22125f + readyUpperLeft.X), (int)(Deeper.gameHeight * 0.136061f + readyUpperLeft.Y),
                (int)(Deeper.gameWidth * 0.03125f), (int)(Deeper.gameHeight * 0.055556f)), Color.White);
            }

            // Each count is drawn twice, first in black one pixel down and right as a shadow, then
            // in white on top; the scale gameHeight/720 gives a text scale of 1 on a 720-high
            // screen.
            if (readyQuantity > 1 && readyQuantity < 10)
            {
                Deeper.spriteBatch.DrawString(
                        HUD_Inventory.InvFont,
                        readyQuantity.ToString(),
                        new Vector2(readyUpperLeft.X + (Deeper.gameWidth * 0.2290625f) + 1, readyUpperLeft.Y + (float)(Deeper.gameHeight * 0.13745f) + 1),
                        Color.Black,
                        0,
                        new Vector2(0, 0),
                        (float)Deeper.gameHeight / 720,
                        SpriteEffects.None,
                        0);

                Deeper.spriteBatch.DrawString(
                    HUD_Inventory.InvFont,
                    readyQuantity.ToString(),
                    new Vector2(readyUpperLeft.X + (Deeper.gameWidth * 0.2290625f), readyUpperLeft.Y + (float)(Deeper.gameHeight * 0.13745f)),
                    Color.White,
                    0,
                    new Vector2(0, 0),
                    (float)Deeper.gameHeight / 720,
                    SpriteEffects.None,
                    0);
            }

            // Counts of 10 and more start further left (0.2252 rather than 0.2291 of the width) so
            // the wider number fits the badge.
            if (readyQuantity >= 10)
            {
                Deeper.spriteBatch.DrawString(
                        HUD_Inventory.InvFont,
                        readyQuantity.ToString(),
                        new Vector2(readyUpperLeft.X + (Deeper.gameWidth * 0.22515625f) + 1, readyUpperLeft.Y + (float)(Deeper.gameHeight * 0.13745f) + 1),
                        Color.Black,
                        0,
                        new Vector2(0, 0),
                        (float)Deeper.gameHeight / 720,
                        SpriteEffects.None,
                        0);

                Deeper.spriteBatch.DrawString(
                    HUD_Inventory.InvFont,
                    readyQuantity.ToString(),
                    new Vector2(readyUpperLeft.X + (Deeper.gameWidth * 0.22515625f), readyUpperLeft.Y + (float)(Deeper.gameHeight * 0.13745f)),
                    Color.White,
                    0,
                    new Vector2(0, 0),
                    (float)Deeper.gameHeight / 720,
                    SpriteEffects.None,
                    0);
            }
        }

        /// <summary>
        /// Replaces whatever was readied and always starts the slide down, even if the panel is
        /// already open; readyPendingProjectile is left as it was.
        /// </summary>
        public static void ReadyItem(int newSlot, int newPage, Texture2D newTexture, int quantity)
        {
            readySlot = newSlot;
            readyPage = newPage;
            readyQuantity = quantity;
            readyImage = newTexture;
            readyStatus = "Down";
        }

        /// <summary>
        /// Clears slot, page, quantity and the pending flag but keeps readyImage. The panel slides
        /// up unless already closed, and with quantity 0 the Closed case does not bring it back
        /// down.
        /// </summary>
        public static void UnReadyItem()
        {
            readySlot = 0;
            readyPage = 0;
            readyQuantity = 0;
            readyPendingProjectile = false;
            if (readyStatus != "Closed")
            {
                readyStatus = "Up";
            }
        }
    }
}
