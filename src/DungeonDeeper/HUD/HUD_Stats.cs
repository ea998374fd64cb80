/*
 * Draws the hero's stat panel near the bottom left of the screen: a window texture, then XP, HP
 * and strength rows with framed fill bars on the left, and level, gold and armour class on the
 * right, plus condition badges. Each position and size is a fraction of Deeper.gameWidth and
 * Deeper.gameHeight, mostly offset from the LeftCornerStats anchor, so the panel scales with the
 * window. Every text item except the badges is drawn twice, a black copy one pixel down and right
 * and then a coloured copy, which gives a drop shadow. DrawStats keeps no state of its own; it
 * reads the Hero argument and Deeper's static fields on each call.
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
    /// <summary>
    /// Has no fields; everything shown comes from the Hero passed to DrawStats and from Deeper's
    /// statics.
    /// </summary>
    class HUD_Stats
    {
        /// <summary>
        /// Empty, as is LoadContent: the panel loads nothing of its own and uses Deeper.font and
        /// the HUD_Skin and Texture fields.
        /// </summary>
        public static void Initialize()
        {
        }
        public static void LoadContent()
        {
        }
        /// <summary>
        /// Draws the whole panel for Hero in one pass. LeftCornerStats sits at 9% across and 79%
        /// down, (115.2, 568.8) at 1280x720. Text positions keep that float X and add whole-pixel
        /// offsets, while bar rectangles truncate it first, so a bar at offset 0.0703125 starts at
        /// 115 + 90 = 205.
        /// </summary>
        public static void DrawStats(GameObjectInit Hero)
        {
            {
                //DRAW STATS
                Vector2 LeftCornerStats = new Vector2(
                    Deeper.gameWidth * 0.09f,
                    Deeper.gameHeight * 0.79f);

                // c colours the labels and c2 most of the values. Health values and the condition
                // badges pick their own colours.
                Color c = Color.CornflowerBlue;
                Color c2 = Color.Lavender;

                

                // The window's destination comes from the screen size, not from LeftCornerStats.
                // At 1280x720 it is (128, 559) with size 306x91, which matches the 306x91 source
                // rectangle exactly, so the skin is drawn unscaled there and stretched at other
                // sizes.
                Deeper.spriteBatch.Draw(
                    HUD_Skin.StatWindow,
                    new Rectangle(
                      (int)(Deeper.gameWidth * 0.1f),

                        (int)(Deeper.gameHeight * 0.7775f),
                        (int)(Deeper.gameWidth * 0.2390625f),
                        (int)(Deeper.gameHeight * 0.126389f)),
                    new Rectangle(0, 0, 306, 91), Color.White, 0f, new Vector2(0, 0), SpriteEffects.None, 0f);

                //Font
                Deeper.spriteBatch.DrawString(
                   Deeper.font,
                    "Level : " + Deeper.heroLevel.ToString(),
                   new Vector2(
                       1 + LeftCornerStats.X + (int)(Deeper.gameWidth * 0.140625),
                       1 + LeftCornerStats.Y),
                            Color.Black, 0, new Vector2(0, 0),
                            (float)Deeper.gameHeight / 720 * 1.25f, SpriteEffects.None, 0);

                // Coloured copy at the unshifted anchor, drawn over the black one just before it.
                // Labels use a scale of gameHeight/720 * 1.25, which is 1.25 at 720 pixels high;
                // most of the numbers beside them use the plain ratio.
                Deeper.spriteBatch.DrawString(
                    Deeper.font,
                    "Level : " + Deeper.heroLevel.ToString(),
                    new Vector2(
                        LeftCornerStats.X + (int)(Deeper.gameWidth * 0.140625),
                       + LeftCornerStats.Y),
                     c, 0, new Vector2(0, 0),
                         (float)Deeper.gameHeight / 720 * 1.25f, SpriteEffects.None, 0);

                // The HP label is in the left column's second row, 0.027 of the width in. The two
                // offsets are truncated separately and then added.
                Deeper.spriteBatch.DrawString(
                    Deeper.font,
                    "HP: ",
                    new Vector2(
                        1 + LeftCornerStats.X + (int)(Deeper.gameWidth * 0.02f) + (int)(Deeper.gameWidth * 0.007f),
                        1 + LeftCornerStats.Y + (int)(Deeper.gameHeight * 0.0357778)),
                            Color.Black, 0, new Vector2(0, 0),
                            (float)Deeper.gameHeight / 720 * 1.25f, SpriteEffects.None, 0);

                Deeper.spriteBatch.DrawString(
                    Deeper.font,
                    "HP: ",
                    new Vector2(
                        LeftCornerStats.X + (int)(Deeper.gameWidth * 0.02f) + (int)(Deeper.gameWidth * 0.007f),
                        LeftCornerStats.Y + (int)(Deeper.gameHeight * 0.0357778)),
                     c, 0, new Vector2(0, 0),
                         (float)Deeper.gameHeight / 720 * 1.25f, SpriteEffects.None, 0);

                // HP bar frame, 0.0625 of the width by 0.03 of the height: 80x21 pixels at (205,
                // 598) on a 1280x720 screen.
                Deeper.spriteBatch.Draw(
                     Texture.HealthBrdr,
                     new Rectangle(
                         (int)LeftCornerStats.X + (int)(Deeper.gameWidth * 0.0703125),
                         (int)LeftCornerStats.Y + (int)(Deeper.gameHeight * 0.042),
                         (int)(Deeper.gameWidth * 0.0625),
                         (int)(Deeper.gameHeight * 0.03)
                         ),
                         Color.White);


                // The fill turns red once health drops to a third of the maximum or below. With a
                // maximum of 60, health 21 is green and 20 is red.
                if ((Hero.obj_health) > (Deeper.maxHitPoints / 3))
                {
                    // The fill starts one pixel inside the frame and spans at most 0.0609375 of
                    // the width, 78 px at 1280 wide, leaving a one-pixel margin inside the 80 px
                    // frame. gameWidth * 0.0609375 is worked out first as a double, so health/max
                    // is not cut to a whole number: health 30 of 60 fills 39 px.
                    Deeper.spriteBatch.Draw(
                        Texture.HealthBar,
                        new Rectangle(
                            (int)LeftCornerStats.X + 1 + (int)(Deeper.gameWidth * 0.0703125),
                            (int)LeftCornerStats.Y + (int)(Deeper.gameHeight * 0.042),
                            (int)(Deeper.gameWidth * 0.0609375 * Hero.obj_health / Deeper.maxHitPoints),
                            (int)(Deeper.gameHeight * 0.03)
                            ),
                            Color.Green
                            );
                }
                else
                {
                    // Same rectangle as the green branch; only the tint differs.
                    Deeper.spriteBatch.Draw(
                        Texture.HealthBar,
                        new Rectangle(
                            (int)LeftCornerStats.X + 1 + (int)(Deeper.gameWidth * 0.0703125),
                            (int)LeftCornerStats.Y + (int)(Deeper.gameHeight * 0.042),
                            (int)(Deeper.gameWidth * 0.0609375 * Hero.obj_health / Deeper.maxHitPoints),
                            (int)(Deeper.gameHeight * 0.03)
                            ),
                            Color.Red
                            );
                }
                // Current health, drawn on top of the bar at about 0.078 of the width, which lies
                // inside the frame's span from 0.0703 to 0.1328.
                Deeper.spriteBatch.DrawString(
                    Deeper.font,
                    (Hero.obj_health).ToString(),
                    new Vector2(
                        1 + LeftCornerStats.X + (int)(Deeper.gameWidth * 0.078125f),
                        1 + LeftCornerStats.Y + (int)(Deeper.gameHeight * 0.0387778)),
                            Color.Black, 0, new Vector2(0, 0),
                            (float)Deeper.gameHeight / 720, SpriteEffects.None, 0);

                // The leading + before LeftCornerStats.Y here and in later calls is a unary plus
                // and leaves the value unchanged.
                Deeper.spriteBatch.DrawString(
                    Deeper.font,
                    (Hero.obj_health).ToString(),
                    new Vector2(
                        LeftCornerStats.X + (int)(Deeper.gameWidth * 0.078125f),
                       + LeftCornerStats.Y + (int)(Deeper.gameHeight * 0.0387778)),
                     Color.LightGreen, 0, new Vector2(0, 0),
                         (float)Deeper.gameHeight / 720, SpriteEffects.None, 0);

                // Maximum HP in parentheses at 0.0977 of the width. This X is fixed and does not
                // move with the length of the current value.
                Deeper.spriteBatch.DrawString(
                    Deeper.font,
                    "(" + Deeper.maxHitPoints.ToString() + ")",
                    new Vector2(
                        1 + LeftCornerStats.X + (int)(Deeper.gameWidth * 0.09765625f),
                        1 + LeftCornerStats.Y + (int)(Deeper.gameHeight * 0.0387778)),
                            Color.Black, 0, new Vector2(0, 0),
                            (float)Deeper.gameHeight / 720, SpriteEffects.None, 0);

                Deeper.spriteBatch.DrawString(
                    Deeper.font,
                    "(" + Deeper.maxHitPoints.ToString() + ")",
                   new Vector2(
                       LeftCornerStats.X + (int)(Deeper.gameWidth * 0.09765625f),
                       + LeftCornerStats.Y + (int)(Deeper.gameHeight * 0.0387778)),
                     c2, 0, new Vector2(0, 0),
                         (float)Deeper.gameHeight / 720, SpriteEffects.None, 0);

                //STRENGTH
                Deeper.spriteBatch.DrawString(
                    Deeper.font,
                    "STR: ",
                    new Vector2(
                        1 + LeftCornerStats.X + (int)(Deeper.gameWidth * 0.02f),
                        1 + LeftCornerStats.Y + (int)(Deeper.gameHeight * 0.0665556)),
                            Color.Black, 0, new Vector2(0, 0),
                            (float)Deeper.gameHeight / 720 * 1.25f, SpriteEffects.None, 0);

                // The STR label is in the left column's third row, 0.02 of the width in, a little
                // left of the HP label's 0.027.
                Deeper.spriteBatch.DrawString(
                    Deeper.font,
                    "STR: ",
                    new Vector2(
                        LeftCornerStats.X + (int)(Deeper.gameWidth * 0.02f),
                       + LeftCornerStats.Y + (int)(Deeper.gameHeight * 0.0665556)),
                     c, 0, new Vector2(0, 0),
                         (float)Deeper.gameHeight / 720 * 1.25f, SpriteEffects.None, 0);

                // The strength frame has the same size as the HP frame, one row lower at 0.0745 of
                // the height, which is 53 px below the anchor at 720 high.
                Deeper.spriteBatch.Draw(
                     Texture.HealthBrdr,
                     new Rectangle(
                         (int)LeftCornerStats.X + (int)(Deeper.gameWidth * 0.0703125),
                       + (int)LeftCornerStats.Y + (int)(Deeper.gameHeight * 0.0745),
                         (int)(Deeper.gameWidth * 0.0625),
                         (int)(Deeper.gameHeight * 0.03)
                         ),
                         Color.White);
                // Strength changes from yellow to orange at a quarter of its maximum, not a third.
                // With maxStrength 20, strength 6 is yellow and 5 is orange.
                if ((Hero.obj_strength) > (Deeper.maxStrength / 4))
                {
                    // The width scales strength against maxStrength the same way HP is scaled, so
                    // strength 10 of 20 fills 39 px at 1280 wide.
                    Deeper.spriteBatch.Draw(
                        Texture.HealthBar,
                        new Rectangle(
                            (int)LeftCornerStats.X + 1 + (int)(Deeper.gameWidth * 0.0703125),
                       + (int)LeftCornerStats.Y + (int)(Deeper.gameHeight * 0.0745),
                            (int)(Deeper.gameWidth * 0.0609375 * Hero.obj_strength / Deeper.maxStrength),
                            (int)(Deeper.gameHeight * 0.03)
                            ),
                            Color.Yellow
                            );
                }
                else
                {
                    Deeper.spriteBatch.Draw(
                        Texture.HealthBar,
                        new Rectangle(
                            (int)LeftCornerStats.X + 1 + (int)(Deeper.gameWidth * 0.0703125),
                       + (int)LeftCornerStats.Y + (int)(Deeper.gameHeight * 0.0745),
                            (int)(Deeper.gameWidth * 0.0609375 * Hero.obj_strength / Deeper.maxStrength),
                            (int)(Deeper.gameHeight * 0.03)
                            ),
                            Color.Orange
                            );
                }
                // Current strength and then maxStrength in parentheses use the same value columns
                // as HP, at 0.078 and 0.0977 of the width.
                Deeper.spriteBatch.DrawString(
                    Deeper.font,
                    (Hero.obj_strength).ToString(),
                    new Vector2(
                        1 + LeftCornerStats.X + (int)(Deeper.gameWidth * 0.078125f),
                        1 + LeftCornerStats.Y + (int)(Deeper.gameHeight * 0.069)),
                            Color.Black, 0, new Vector2(0, 0),
                            (float)Deeper.gameHeight / 720, SpriteEffects.None, 0);

                Deeper.spriteBatch.DrawString(
                    Deeper.font,
                    (Hero.obj_strength).ToString(),
                    new Vector2(
                        LeftCornerStats.X + (int)(Deeper.gameWidth * 0.078125f),
                      + LeftCornerStats.Y + (int)(Deeper.gameHeight * 0.071)),
                     c2, 0, new Vector2(0, 0),
                         (float)Deeper.gameHeight / 720, SpriteEffects.None, 0);

                Deeper.spriteBatch.DrawString(
                    Deeper.font,
                    "(" + Deeper.maxStrength.ToString() + ")",
                    new Vector2(
                        1 + LeftCornerStats.X + (int)(Deeper.gameWidth * 0.09765625f),
                        1 + LeftCornerStats.Y + (int)(Deeper.gameHeight * 0.071)),
                            Color.Black, 0, new Vector2(0, 0),
                            (float)Deeper.gameHeight / 720, SpriteEffects.None, 0);

                Deeper.spriteBatch.DrawString(
                    Deeper.font,
                    "(" + Deeper.maxStrength.ToString() + ")",
                   new Vector2(
                       LeftCornerStats.X + (int)(Deeper.gameWidth * 0.09765625f),
                       + LeftCornerStats.Y + (int)(Deeper.gameHeight * 0.071)),
                     c2, 0, new Vector2(0, 0),
                         (float)Deeper.gameHeight / 720, SpriteEffects.None, 0);

                //EXP
                Deeper.spriteBatch.Draw(
                     Texture.HealthBrdr,
                     new Rectangle(
                         (int)LeftCornerStats.X + (int)(Deeper.gameWidth * 0.0703125),
                     + (int)LeftCornerStats.Y + (int)(Deeper.gameHeight * 0.0095),
                         (int)(Deeper.gameWidth * 0.0625),
                         (int)(Deeper.gameHeight * 0.03)
                         ),
                         Color.White);
                // When the range is valid, the XP bar shows progress within the current level
                // rather than total experience. With lastLevelUp 100, nextLevelUp 250 and
                // experience 175, the fraction is (175-100)/(250-100) = 0.5, or 39 px at 1280
                // wide.
                if (Deeper.nextLevelUp > Deeper.lastLevelUp)
                {
                    // This fill starts at 0.07109375 of the width, 91 px at 1280. That equals the
                    // frame's 90 plus the one-pixel margin that the HP and strength bars add
                    // explicitly.
                    Deeper.spriteBatch.Draw(
                        Texture.HealthBar,
                        new Rectangle(
                            ((int)LeftCornerStats.X + (int)(Deeper.gameWidth * 0.07109375)),
                    + (int)LeftCornerStats.Y + (int)(Deeper.gameHeight * 0.0095),
                            (int)(Deeper.gameWidth * 0.0609375 * (Hero.obj_experience - Deeper.lastLevelUp) / (Deeper.nextLevelUp - Deeper.lastLevelUp)),
                            (int)(Deeper.gameHeight * 0.03)
                            ),
                            Color.Blue
                            );


                }
                else
                {
                    // When nextLevelUp is not above lastLevelUp, the fill uses total experience
                    // over nextLevelUp instead, which also keeps a zero or negative next - last
                    // out of the divisor. Experience 50 of 200 fills a quarter, 19 px at 1280
                    // wide.
                    Deeper.spriteBatch.Draw(
                        Texture.HealthBar,
                        new Rectangle(
                            (int)LeftCornerStats.X + (int)(Deeper.gameWidth * 0.07109375),
                       + (int)LeftCornerStats.Y + (int)(Deeper.gameHeight * 0.0095),
                            (int)(Deeper.gameWidth * 0.0609375 * Hero.obj_experience / Deeper.nextLevelUp),
                            (int)(Deeper.gameHeight * 0.03)
                            ),
                            Color.Blue
                            );
                }
                // The XP label heads the left column on the anchor's own row, 0.03 of the width
                // in.
                Deeper.spriteBatch.DrawString(
                    Deeper.font,
                    "XP: ",
                    new Vector2(
                        1 + LeftCornerStats.X + (int)(Deeper.gameWidth * 0.02f) + (int)(Deeper.gameWidth * 0.01f),
                        1 + LeftCornerStats.Y),
                            Color.Black, 0, new Vector2(0, 0),
                            (float)Deeper.gameHeight / 720 * 1.25f, SpriteEffects.None, 0);

                Deeper.spriteBatch.DrawString(
                    Deeper.font,
                    "XP: ",
                    new Vector2(
                        LeftCornerStats.X + (int)(Deeper.gameWidth * 0.02f) + (int)(Deeper.gameWidth * 0.01f),
                       + LeftCornerStats.Y),
                     c, 0, new Vector2(0, 0),
                         (float)Deeper.gameHeight / 720 * 1.25f, SpriteEffects.None, 0);

                // Values above 9 have two or more digits, so they start 0.008 of the width further
                // left (about 10 px at 1280) than a single digit, and the wider text grows
                // leftward.
                if (Hero.obj_experience > 9)
                {
                    Deeper.spriteBatch.DrawString(
                    Deeper.font,
                    (Hero.obj_experience).ToString(),
                    new Vector2(
                        1 + LeftCornerStats.X + (int)(Deeper.gameWidth * 0.072125),
                        1 + LeftCornerStats.Y + (int)(Deeper.gameHeight * 0.0065)),
                            Color.Black, 0, new Vector2(0, 0),
                            (float)Deeper.gameHeight / 720, SpriteEffects.None, 0);

                    Deeper.spriteBatch.DrawString(
                        Deeper.font,
                        (Hero.obj_experience).ToString(),
                        new Vector2(
                            LeftCornerStats.X + (int)(Deeper.gameWidth * 0.072125),
                            + LeftCornerStats.Y + (int)(Deeper.gameHeight * 0.0065)),
                         c2, 0, new Vector2(0, 0),
                             (float)Deeper.gameHeight / 720, SpriteEffects.None, 0);
                }
                else
                {
                    // A single digit is placed further right, nearer the middle of the bar.
                    Deeper.spriteBatch.DrawString(
                    Deeper.font,
                    (Hero.obj_experience).ToString(),
                    new Vector2(
                        1 + LeftCornerStats.X + (int)(Deeper.gameWidth * 0.080125),
                        1 + LeftCornerStats.Y + (int)(Deeper.gameHeight * 0.0065)),
                            Color.Black, 0, new Vector2(0, 0),
                            (float)Deeper.gameHeight / 720, SpriteEffects.None, 0);

                    Deeper.spriteBatch.DrawString(
                        Deeper.font,
                        (Hero.obj_experience).ToString(),
                        new Vector2(
                            LeftCornerStats.X + (int)(Deeper.gameWidth * 0.080125),
                           + LeftCornerStats.Y + (int)(Deeper.gameHeight * 0.0065)),
                         c2, 0, new Vector2(0, 0),
                             (float)Deeper.gameHeight / 720, SpriteEffects.None, 0);
                }
                // nextLevelUp in parentheses, in the same value column as the HP and strength
                // maxima.
                Deeper.spriteBatch.DrawString(
                    Deeper.font,
                    "(" + Deeper.nextLevelUp.ToString() + ")",
                    new Vector2(
                        1 + LeftCornerStats.X + (int)(Deeper.gameWidth * 0.09765625f),
                        1 + LeftCornerStats.Y + (int)(Deeper.gameHeight * 0.0065)),
                            Color.Black, 0, new Vector2(0, 0),
                            (float)Deeper.gameHeight / 720, SpriteEffects.None, 0);

                Deeper.spriteBatch.DrawString(
                    Deeper.font,
                    "(" + Deeper.nextLevelUp.ToString() + ")",
                    new Vector2(
                    LeftCornerStats.X + (int)(Deeper.gameWidth * 0.09765625f),
                        + LeftCornerStats.Y + (int)(Deeper.gameHeight * 0.0065)),
                     c2, 0, new Vector2(0, 0),
                         (float)Deeper.gameHeight / 720, SpriteEffects.None, 0);

                //ARMOUR CLASS

                Deeper.spriteBatch.DrawString(
                    Deeper.font,
                    "AC: ",
                    new Vector2(
                        1 + LeftCornerStats.X + (int)(Deeper.gameWidth * 0.140625f) ,
                    1 + LeftCornerStats.Y + (int)(Deeper.gameHeight * 0.0645556)),
                            Color.Black, 0, new Vector2(0, 0),
                            (float)Deeper.gameHeight / 720 * 1.25f, SpriteEffects.None, 0);

                // The right column, at 0.1406 of the width, holds level, gold and AC. Their rows
                // sit close to the XP, HP and strength rows.
                Deeper.spriteBatch.DrawString(
                    Deeper.font,
                    "AC: ",
                    new Vector2(
                        LeftCornerStats.X + (int)(Deeper.gameWidth * 0.140625f) ,
                    + LeftCornerStats.Y + (int)(Deeper.gameHeight * 0.0645556)),
                     c, 0, new Vector2(0, 0),
                         (float)Deeper.gameHeight / 720 * 1.25f, SpriteEffects.None, 0);

                // arm_basemod of the hero's armour, drawn at the larger label scale like the other
                // values in the right column.
                Deeper.spriteBatch.DrawString(
                    Deeper.font,
                    Hero.obj_Armour.arm_basemod.ToString(),
                    new Vector2(
                        1 + LeftCornerStats.X + (int)(Deeper.gameWidth * 0.18359375f),
                        1 + LeftCornerStats.Y + (int)(Deeper.gameHeight * 0.0645556)),
                            Color.Black, 0, new Vector2(0, 0),
                            (float)Deeper.gameHeight / 720 * 1.25f, SpriteEffects.None, 0);

                Deeper.spriteBatch.DrawString(
                    Deeper.font,
                    Hero.obj_Armour.arm_basemod.ToString(),
                    new Vector2(
                        LeftCornerStats.X + (int)(Deeper.gameWidth * 0.18359375f),
                      + LeftCornerStats.Y + (int)(Deeper.gameHeight * 0.0645556)),
                     c2, 0, new Vector2(0, 0),
                         (float)Deeper.gameHeight / 720 * 1.25f, SpriteEffects.None, 0);
                // A plus sign is added by hand only for zero and above, because a negative
                // number's ToString already includes its minus: 2 shows as [+2], 0 as [+0] and -1
                // as [-1].
                if (Hero.obj_Armour.arm_modifier >= 0)
                {
                    Deeper.spriteBatch.DrawString(
                    Deeper.font,
                    "[+" + Hero.obj_Armour.arm_modifier.ToString() + "]",
                    new Vector2(
                        1 + LeftCornerStats.X + (int)(Deeper.gameWidth * 0.2),
                        1 + LeftCornerStats.Y + (int)(Deeper.gameHeight * 0.0645556)),
                            Color.Black, 0, new Vector2(0, 0),
                            (float)Deeper.gameHeight / 720 * 1.25f, SpriteEffects.None, 0);
                    Deeper.spriteBatch.DrawString(
                    Deeper.font,
                    "[+" + Hero.obj_Armour.arm_modifier.ToString() + "]",
                    new Vector2(
                        LeftCornerStats.X + (int)(Deeper.gameWidth * 0.2),
                       + LeftCornerStats.Y + (int)(Deeper.gameHeight * 0.0645556)),
                     c2, 0, new Vector2(0, 0),
                         (float)Deeper.gameHeight / 720 * 1.25f, SpriteEffects.None, 0);
                }
                else
                {
                    // Negative modifier: same spot, with no added plus.
                    Deeper.spriteBatch.DrawString(
                    Deeper.font,
                    "[" + Hero.obj_Armour.arm_modifier.ToString() + "]",
                    new Vector2(
                        1 + LeftCornerStats.X + (int)(Deeper.gameWidth * 0.2),
                        1 + LeftCornerStats.Y + (int)(Deeper.gameHeight * 0.0645556)),
                            Color.Black, 0, new Vector2(0, 0),
                            (float)Deeper.gameHeight / 720 * 1.25f, SpriteEffects.None, 0);
                    Deeper.spriteBatch.DrawString(
                    Deeper.font,
                    "[" + Hero.obj_Armour.arm_modifier.ToString() + "]",
                    new Vector2(
                        LeftCornerStats.X + (int)(Deeper.gameWidth * 0.2),
                       + LeftCornerStats.Y + (int)(Deeper.gameHeight * 0.0645556)),
                     c2, 0, new Vector2(0, 0),
                         (float)Deeper.gameHeight / 720 * 1.25f, SpriteEffects.None, 0);
                }

                //Gold
                Deeper.spriteBatch.DrawString(
                    Deeper.font,
                    "Gold: ",
                    new Vector2(
                        1 + LeftCornerStats.X + (int)(Deeper.gameWidth * 0.140625f),
                        1 + LeftCornerStats.Y + (int)(Deeper.gameHeight * 0.0337778)),
                            Color.Black, 0, new Vector2(0, 0),
                            (float)Deeper.gameHeight / 720 * 1.25f, SpriteEffects.None, 0);

                // The gold label is in the right column's middle row, with Deeper.heroGold drawn
                // at 0.1914 of the width.
                Deeper.spriteBatch.DrawString(
                    Deeper.font,
                   "Gold: ",
                   new Vector2(
                       LeftCornerStats.X + (int)(Deeper.gameWidth * 0.140625f),
                       + LeftCornerStats.Y + (int)(Deeper.gameHeight * 0.0337778)),
                     c, 0, new Vector2(0, 0),
                         (float)Deeper.gameHeight / 720 * 1.25f, SpriteEffects.None, 0);

                Deeper.spriteBatch.DrawString(
                    Deeper.font,
                    Deeper.heroGold.ToString(),
                    new Vector2(
                        1 + LeftCornerStats.X + (int)(Deeper.gameWidth * 0.19140625f),
                        1 + LeftCornerStats.Y + (int)(Deeper.gameHeight * 0.0337778)),
                            Color.Black, 0, new Vector2(0, 0),
                            (float)Deeper.gameHeight / 720 * 1.25f, SpriteEffects.None, 0);

                Deeper.spriteBatch.DrawString(
                    Deeper.font,
                   Deeper.heroGold.ToString(),
                   new Vector2(
                       LeftCornerStats.X + (int)(Deeper.gameWidth * 0.19140625f),
                      + LeftCornerStats.Y + (int)(Deeper.gameHeight * 0.0339778)),
                     c2, 0, new Vector2(0, 0),
                         (float)Deeper.gameHeight / 720 * 1.25f, SpriteEffects.None, 0);

                // CONDITIONS --------------------------------
                if (Hero.obj_frozen)
                {
                    // Frozen and poisoned share one if/else-if, so a hero who is both frozen and
                    // poisoned shows only FROZEN. The badge multiplies the anchor instead of
                    // adding offsets: X * 2.55 is 0.2295 of the width and Y * 1.005 is about 0.794
                    // of the height.
                    Deeper.spriteBatch.Draw(Texture.backGround,
                        new Rectangle(
                             (int)(LeftCornerStats.X * 2.55f),
                       + (int)(LeftCornerStats.Y * 1.005f),
                             (int)(Deeper.gameWidth * 0.0935f),
                             (int)(Deeper.gameHeight * 0.0365f)),
                        Color.Blue);
                    // The badge text sits at 0.225 of the width and Y * 0.995, a little left of
                    // and above its backing rectangle, at 1.5 times the height ratio.
                    Deeper.spriteBatch.DrawString(
                     Deeper.font,
                     " FROZEN ",
                     new Vector2(
                         LeftCornerStats.X * 2.5f, 
                         LeftCornerStats.Y * 0.995f),
                             Color.Cyan, 0, new Vector2(0, 0),
                             (float)Deeper.gameHeight / 720 * 1.5f, SpriteEffects.None, 0);
                }
                else if (Hero.obj_poisoned)
                {
                    // The poison badge uses the frozen geometry with a green backing.
                    Deeper.spriteBatch.Draw(Texture.backGround, 
                        new Rectangle(
                              (int)(LeftCornerStats.X * 2.55f),
                       + (int)(LeftCornerStats.Y * 1.005f),
                             (int)(Deeper.gameWidth * 0.0935f),
                             (int)(Deeper.gameHeight * 0.0365f)
                        ), 
                        Color.Green);
                    // Light green text over the green backing, at the same spot and scale as
                    // FROZEN.
                    Deeper.spriteBatch.DrawString(
                     Deeper.font,
                     " POISON ",
                     new Vector2(
                         LeftCornerStats.X * 2.5f,
                       + LeftCornerStats.Y * 0.995f),
                             Color.LightGreen, 0, new Vector2(0, 0),
                             (float)Deeper.gameHeight / 720 * 1.5f, SpriteEffects.None, 0);
                }
                // Stoned is checked separately, so it is drawn in the same place as a frozen or
                // poison badge when both apply, with both rectangles and texts landing on one
                // spot.
                if (Hero.obj_stoned)
                {
                    Deeper.spriteBatch.Draw(Texture.backGround, 
                        new Rectangle(
                             (int)(LeftCornerStats.X * 2.55f),
                       + (int)(LeftCornerStats.Y * 1.005f),
                             (int)(Deeper.gameWidth * 0.0935f),
                             (int)(Deeper.gameHeight * 0.0365f)
                        ), 
                        Color.LightGray);
                    // Black text on the light grey backing, where the other two badges use a
                    // lighter text colour.
                    Deeper.spriteBatch.DrawString(
                     Deeper.font,
                     " STONED ",
                     new Vector2(
                         LeftCornerStats.X * 2.5f,
                       + LeftCornerStats.Y * 0.995f),
                             Color.Black, 0, new Vector2(0, 0),
                             (float)Deeper.gameHeight / 720 * 1.5f, SpriteEffects.None, 0);
                }
            }
        }


        
    }
}
