using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace DungeonDeeper.InGameBG
{
    /// <summary>
    /// The drifting mist behind the screens: two layers of one texture sliding across the screen
    /// </summary>
    class Mist
    {
        static Texture2D MistTexture;
        static float MistTimer;
        static float MistOffset;

        public static void Initialize()
        {
            MistTimer = 0f;
            MistOffset = 0f;
        }

        public static void LoadContent()
        {
            MistTexture = Deeper.content.Load<Texture2D>("gameobjects//Mist");
        }

        /// <summary>
        /// Moves the mist one pixel every interval milliseconds
        /// </summary>
        public static void Update(GameTime gameTime, float interval)
        {
            MistTimer += (float)gameTime.ElapsedGameTime.TotalMilliseconds;
            while (MistTimer >= interval)
            {
                MistTimer -= interval;
                MistOffset = (MistOffset + 1) % Deeper.gameWidth;
            }
        }

        /// <summary>
        /// Draws the back layer drifting left at half speed, the front layer drifting right
        /// </summary>
        public static void Draw(Color backColor, Color frontColor)
        {
            DrawLayer((int)(-MistOffset / 2), backColor * 0.5f);
            DrawLayer((int)MistOffset, frontColor * 0.25f);
        }

        static void DrawLayer(int offset, Color color)
        {
            int x = offset % Deeper.gameWidth;
            if (x > 0)
                x -= Deeper.gameWidth;
            Deeper.spriteBatch.Draw(MistTexture, new Rectangle(x, 0, Deeper.gameWidth, Deeper.gameHeight), color);
            Deeper.spriteBatch.Draw(MistTexture, new Rectangle(x + Deeper.gameWidth, 0, Deeper.gameWidth, Deeper.gameHeight), color);
        }
    }
}
