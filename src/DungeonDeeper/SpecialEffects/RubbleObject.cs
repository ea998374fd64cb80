/*
 * Simulates a falling rubble piece that splits twice as it drops. All pieces live in the shared
 * Deeper.Rubble pool, and a dead entry counts as a free slot. NewRubbleObject starts a 20 by 20
 * piece at lifeState 1. Each Update call moves it down. After it has fallen more than 10 pixels, a
 * piece below lifeState 3 is replaced by two half-size children drifting left and right. Pieces at
 * lifeState 3 are simply removed. Draw renders the piece rotated by its height.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace DungeonDeeper.SpecialEffects
{
    public class RubbleObject
    {
        public bool isAlive;
        public float timer;
        public float interval;
        public int sizeX;
        public int sizeY;
        public int direction;
        public float positionX;
        public float positionY;
        public float lifeState;
        public float startY;
        public Texture2D image;

        
        /// <summary>
        /// A constructed piece starts dead, so it can sit in the pool as a free slot until it is
        /// claimed.
        /// </summary>
        public RubbleObject(Texture2D loadedTexture)
        {
            isAlive         = false;
            timer           = 0;
            interval        = 50;
            sizeX           = 20;
            sizeY           = 20;
            direction       = 0;
            positionX       = 0;
            positionY       = 0;
            lifeState       = 0;
            startY          = 0;
            image           = loadedTexture;
        }

        /// <summary>
        /// Makes a live 20 by 20 generation-1 piece with no sideways drift. It records startY so
        /// Update can measure the fall from this point.
        /// </summary>
        public static RubbleObject NewRubbleObject(Texture2D newRubbleImage, Vector2 position)
        {
            RubbleObject newRubble = new RubbleObject(newRubbleImage);
            newRubble.isAlive = true;
            newRubble.timer = 0;
            newRubble.interval = 50;
            newRubble.sizeX = 20;
            newRubble.sizeY = 20;
            newRubble.direction = 0;
            newRubble.positionX = position.X;
            newRubble.positionY = position.Y;
            newRubble.lifeState = 1;
            newRubble.startY = position.Y;
            newRubble.image = newRubbleImage;
            return newRubble;
        }

        public static void LoadContent(GameTime gameTime)
        {
             
        }
        /// <summary>
        /// Returns the first index from 0 to 4999 whose entry is dead. If none are dead it returns
        /// 0, so the caller then reuses slot 0. The pool must hold a non-null entry at every index
        /// the scan reaches.
        /// </summary>
        public static int OpenRubbleSlot()
        {
            bool stillSearching = true;
            int foundSlot = 0;
            for (int x = 0; x < 5000; x++)
            {
                if (Deeper.Rubble[x].isAlive == false)
                {
                    if (stillSearching == true)
                    {
                        foundSlot = x;
                        stillSearching = false;
                        break;
                    }
                }
                if (x >= 4999)
                {
                    stillSearching = false;
                }
            }
            return foundSlot;
        }

        /// <summary>
        /// Copies the parent's position, image and generation plus one into both children. One
        /// child drifts left and the other right. Both fall twice as fast (interval 25) and are
        /// half the parent's size by integer division, so 20 becomes 10, then 5. Their startY is
        /// the parent's current height, so each child falls its own 10 pixels before it splits or
        /// dies.
        /// </summary>
        public static void CreateRubbleChildren(RubbleObject motherRubble, RubbleObject child1, RubbleObject child2)
        {
            child1.isAlive = true;
            child2.isAlive = true;

            child1.direction = -1;
            child2.direction = 1;

            child1.interval = 25;
            child2.interval = 25;

            child1.lifeState = motherRubble.lifeState + 1;
            child2.lifeState = motherRubble.lifeState + 1;

            child1.positionX = motherRubble.positionX;
            child1.positionY = motherRubble.positionY;
            child2.positionX = motherRubble.positionX;
            child2.positionY = motherRubble.positionY;

            child1.startY = motherRubble.positionY;
            child2.startY = motherRubble.positionY;

            child1.sizeX = motherRubble.sizeX / 2;
            child1.sizeY = motherRubble.sizeY / 2;
            child2.sizeX = motherRubble.sizeX / 2;
            child2.sizeY = motherRubble.sizeY / 2;

            child1.timer = 0;
            child2.timer = 0;

            child1.image = motherRubble.image;
            child2.image = motherRubble.image;

            motherRubble = new RubbleObject(motherRubble.image);
            motherRubble.isAlive = false;

        }

        /// <summary>
        /// Reports true only for a piece of generation 3 or higher that has fallen more than 10
        /// pixels from its startY.
        /// </summary>
        public static bool KilltheRubble(RubbleObject dyingRubble)
        {
            bool killTheRubble = false;
            if (dyingRubble.positionY - dyingRubble.startY > 10 && dyingRubble.lifeState >= 3)
            {
                killTheRubble = true;
            }
            return killTheRubble;
        }

        public static void Update(GameTime gameTime, RubbleObject rubble, int rubbleNumber)
        {
            // Elapsed milliseconds build up until they reach the piece's interval, which is 50 for
            // a new piece and 25 for a child.
            rubble.timer += (float)gameTime.ElapsedGameTime.TotalMilliseconds;
            if (rubble.timer >= rubble.interval)
            {
                rubble.positionY += 1;
                // Sideways drift applies only while positionY is under sizeY + 5. A size 10 piece
                // at Y 14 still drifts, but at Y 15 it only falls.
                if (rubble.positionY - rubble.sizeY < 5)
                {

                    rubble.positionX = rubble.positionX + rubble.direction;
                }
                // Generation 1 splits into two generation-2 pieces, and each of those splits into
                // two generation-3 pieces. Generation 3 just dies, so one drop ends as four 5 by 5
                // pieces.
                if (rubble.positionY - rubble.startY > 10)
                {
                    if (rubble.lifeState < 3)
                    {
                        int child1 = OpenRubbleSlot();
                        // The first slot is marked alive before the second search, so the two
                        // children get different slots.
                        Deeper.Rubble[child1].isAlive = true;
                        int child2 = OpenRubbleSlot();
                        Deeper.Rubble[child2].isAlive = true;
                        CreateRubbleChildren(rubble, Deeper.Rubble[child1], Deeper.Rubble[child2]);
                        rubble.isAlive = false;
                    }
                    else
                    {
                        rubble.isAlive = false;
                    }
                }
            }
        }

        public static void Draw(RubbleObject drawRubble)
        {
            // The whole 20 by 20 texture region is scaled into the piece's current size at its
            // position.
            Rectangle sourceRectangle = new Rectangle(0, 0, 20, 20);
            Rectangle destinationRectangle = new Rectangle(((int)(drawRubble.positionX)), ((int)(drawRubble.positionY)), drawRubble.sizeX, drawRubble.sizeY);
            // Rotation in radians grows with height. The origin is (0,0), so the piece turns about
            // its top-left corner. For a left-drifting child the direction of -1 makes it spin the
            // other way.
            if (drawRubble.direction == 0)
            {
                Deeper.spriteBatch.Draw(drawRubble.image, destinationRectangle, sourceRectangle, Color.White, drawRubble.positionY / 2, new Vector2(0,0), SpriteEffects.None, 0);
            }
            else
            {
                Deeper.spriteBatch.Draw(drawRubble.image, destinationRectangle, sourceRectangle, Color.White, drawRubble.positionY * drawRubble.direction / 2, new Vector2(0,0), SpriteEffects.None, 0);
            }
        }
    }
}
