/*
 * Draws the awards screen as a row of award cards, with the selected one in the middle, using a
 * menu index that wraps between 1 and 8 and three award fields (awardCenter, awardLeft,
 * awardRight) that supply each card's text and lock state. When awardDirection is empty, only the
 * middle card and two animated arrows are drawn. When it is "Right" or "Left", a second card half
 * a screen width to that side is drawn as well, and every card is offset by the same
 * awardCenter.awardPosition, so changing that value between frames slides them together. All
 * positions and sizes are fractions of gameWidth and gameHeight, so the layout scales with the
 * screen. No Begin or End is called here, so spriteBatch must already be begun by the caller.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using Microsoft.Xna.Framework.Input.Touch;
using DungeonDeeper.HUD;


namespace DungeonDeeper
{
    public partial class Deeper : Microsoft.Xna.Framework.Game
    {
        /// <summary>
        /// Draws the awards page.
        /// </summary>
        /// <param name="gameTime">The game time.</param>
        void DrawAchieve(GameTime gameTime)
        {
            // This runs on every call, but after the first load ContentManager returns its cached
            // font instead of reading the file again each frame.
            SpriteFont font2 = Content.Load<SpriteFont>("font\\scrollFont");
            // pic1 is the picture for the card sliding in on the left, pic2 for the card on the
            // right, and picCenter for the middle card.
            Texture2D pic1;
            Texture2D pic2;
            Texture2D picCenter;

            // Light grey is used only for the description rows; names are white and the status
            // labels use their own colours.
            Color fontColor = new Color(220,220,220, 255);
            // Opaque black is used for the drop shadow, which each string gets by being drawn
            // first one pixel right and one pixel down.
            Color shadowColor = new Color(00,00,00, 255);

            // Award indices run from 1 to 8 and name the AwardImage assets. All three start at 1,
            // so every Content.Load below gets a numbered name even when the current direction
            // leaves a side card undrawn.
            int center = 1;

            int left = 1;

            int right = 1;

            // With no slide running, the middle card is simply the award at menuLine. Any
            // awardDirection other than "", "Right" or "Left" leaves center at 1 and draws neither
            // arrows nor side cards.
            if (awardDirection == "")
            {
                center = menuLine;
            }
            // When sliding right, the left card shows the award at menuLine and the middle card
            // shows the one before it.
            if (awardDirection == "Right")
            {
                // The previous index wraps: menuLine 1 puts award 8 in the middle and award 1 on
                // the left, while menuLine 5 gives left 5 and center 4.
                if (menuLine == 1)
                {
                    center = 8;
                    left = 1;
                }
                else
                {
                    left = menuLine;
                    center = menuLine - 1;
                }
            }

            // Sliding left is the mirror case, with menuLine on the right and the next award in
            // the middle.
            if (awardDirection == "Left")
            {
                // The next index wraps: menuLine 8 gives center 1 and right 8, while menuLine 3
                // gives right 3 and center 4.
                if (menuLine == 8)
                {
                    center = 1;
                    right = 8;
                }
                else
                {
                    right = menuLine;
                    center = menuLine + 1;
                }
            }



            // Asset names are built from the index, so left 5 loads GameContent\\AwardImage5.
            // Pictures come from these indices, but each card's text and lock state come from the
            // award fields, so the two are chosen separately.
            pic1 = Content.Load<Texture2D>("GameContent\\AwardImage" + left);

            // pic2 is drawn only in the "Left" branch, and pic1 only in the "Right" branch.
            pic2 = Content.Load<Texture2D>("GameContent\\AwardImage" + right);

            picCenter = Content.Load<Texture2D>("GameContent\\AwardImage" + center);


            // This picks one 120x120 cell from a horizontal strip of arrow frames, starting at x =
            // 120 * awardFrame.
            Rectangle sourceArea = new Rectangle(120 * awardFrame, 0, 120, 120);
            // The frame index is mirrored for the left arrow. awardFrame 0 takes x 240 here and x
            // 0 for the right arrow, and awardFrame 2 does the reverse, so the two arrows play
            // their frames in opposite order.
            Rectangle sourceArea2 = new Rectangle(120 * (2 - awardFrame), 0, 120, 120);

            // A dark-grey-tinted paper texture fills the whole screen first, and the game
            // background is layered over it.
            spriteBatch.Draw(Texture.pixelPaper, totalScreen, Color.DarkGray);
            // Each card is layered back to front: shadow, picture, lock icon, card background,
            // then text. At 1280x720 with awardPosition 0, the middle shadow lands at (509, 137)
            // and the 300x400 card background at (496, 119), so the shadow shows 13 pixels to the
            // right and 18 below. The arrows, drawn only while no slide is running, are 120x120
            // there, which is one source cell at scale 1.
            spriteBatch.Draw(HUD_Skin.GameBG, totalScreen, Color.White);


            //arrows
            if (awardDirection == "")
            {
                //left arrow
                spriteBatch.Draw(Texture.leftArrows, new Rectangle((int)(gameWidth * .3421875f), (int)(gameHeight * .35f), (int)(gameWidth * .09375f), (int)(gameHeight * .166667f)), sourceArea2, Color.White);

                //right arrow
                spriteBatch.Draw(Texture.rightArrows, new Rectangle((int)(gameWidth * .58818746f), (int)(gameHeight * .35f), (int)(gameWidth * .09375f), (int)(gameHeight * .166667f)), sourceArea, Color.White);
            }

            //selected card shadow
            spriteBatch.Draw(Texture.awardCardShadow, new Rectangle((int)(gameWidth * (.3980005 + awardCenter.awardPosition)), (int)(gameHeight * .19056), (int)(gameWidth * .234375), (int)(gameHeight * .555556)), Color.White);

            //selected card picture
            spriteBatch.Draw(picCenter, new Rectangle((int)(gameWidth * (.4016875 + awardCenter.awardPosition)), (int)(gameHeight * (.19140)), (int)(gameWidth * .06328125), (int)(gameHeight * .112500)), Color.White);

            //if selected card unlocked
            if (awardCenter.awardUnlocked)
            {
                // The lock icon sits in the card's lower right. Like every middle-card element,
                // its x is a base fraction plus awardCenter.awardPosition, so all the parts move
                // as one. At 1280x720 it is 81x81 pixels (1280 * .06328125 and 720 * .1125,
                // truncated by the int cast).
                spriteBatch.Draw(Texture.unlocked, new Rectangle((int)(gameWidth * (.5456875 + awardCenter.awardPosition)), (int)(gameHeight * (.585400)), (int)(gameWidth * .06328125), (int)(gameHeight * .112500)), Color.White);
            }
            else
            {
                // This uses the same rectangle as the unlocked icon; only the texture differs.
                spriteBatch.Draw(Texture.locked, new Rectangle((int)(gameWidth * (.5456875 + awardCenter.awardPosition)), (int)(gameHeight * (.585400)), (int)(gameWidth * .06328125), (int)(gameHeight * .112500)), Color.White);
            }

            //big card
            spriteBatch.Draw(Texture.awardCardBG, new Rectangle((int)(gameWidth * (.3880005 + awardCenter.awardPosition)), (int)(gameHeight * (.16556)), (int)(gameWidth * .234375), (int)(gameHeight * .555556)), Color.White);

            //name line 1
            spriteBatch.DrawString(font2, awardCenter.awardName1, new Vector2(gameWidth * (.4746875f + awardCenter.awardPosition) + (1), gameHeight * .185f + 1), shadowColor, 0f, new Vector2(0, 0), gameWidth/1280f, SpriteEffects.None, 0);
            // Names are scaled by gameWidth / 1280, so the text is drawn at 1:1 on a
            // 1280-pixel-wide screen. The shadow copy above is the same string moved one pixel
            // each way.
            spriteBatch.DrawString(font2, awardCenter.awardName1, new Vector2(gameWidth * (.4746875f + awardCenter.awardPosition), gameHeight * .185f), Color.White, 0f, new Vector2(0, 0), gameWidth/1280f, SpriteEffects.None, 0);
            //name line 2
            spriteBatch.DrawString(font2, awardCenter.awardName2, new Vector2(gameWidth * (.4746875f + awardCenter.awardPosition) + (1), gameHeight * .230f + 1), shadowColor, 0f, new Vector2(0, 0), gameWidth/1280f, SpriteEffects.None, 0);
            // The second name line sits 0.045 of the screen height below the first.
            spriteBatch.DrawString(font2, awardCenter.awardName2, new Vector2(gameWidth * (.4746875f + awardCenter.awardPosition), gameHeight * .230f), Color.White, 0f, new Vector2(0, 0), gameWidth/1280f, SpriteEffects.None, 0);

            
            //desc line 1
            spriteBatch.DrawString(font2, awardCenter.awardLongDesc1, new Vector2(gameWidth * (.4046875f + awardCenter.awardPosition) + (1), gameHeight * .330f + 1), shadowColor, 0f, new Vector2(0, 0), gameWidth/1280f*.7f, SpriteEffects.None, 0);
            // Description rows start further left than the names (.4046875 of the width against
            // .4746875) and are drawn at 0.7 of the name scale.
            spriteBatch.DrawString(font2, awardCenter.awardLongDesc1, new Vector2(gameWidth * (.4046875f + awardCenter.awardPosition), gameHeight * .330f), fontColor, 0f, new Vector2(0, 0), gameWidth/1280f*.7f, SpriteEffects.None, 0);
            //desc line 2
            spriteBatch.DrawString(font2, awardCenter.awardLongDesc2, new Vector2(gameWidth * (.4046875f + awardCenter.awardPosition) + (1), gameHeight * .370f + 1), shadowColor, 0f, new Vector2(0, 0), gameWidth/1280f*.7f, SpriteEffects.None, 0);
            // Each description row sits 0.04 of the height below the previous one, from .33 down
            // to .49.
            spriteBatch.DrawString(font2, awardCenter.awardLongDesc2, new Vector2(gameWidth * (.4046875f + awardCenter.awardPosition), gameHeight * .370f), fontColor, 0f, new Vector2(0, 0), gameWidth/1280f*.7f, SpriteEffects.None, 0);
            //desc line 3
            spriteBatch.DrawString(font2, awardCenter.awardLongDesc3, new Vector2(gameWidth * (.4046875f + awardCenter.awardPosition) + (1), gameHeight * .410f + 1), shadowColor, 0f, new Vector2(0, 0), gameWidth/1280f*.7f, SpriteEffects.None, 0);
            spriteBatch.DrawString(font2, awardCenter.awardLongDesc3, new Vector2(gameWidth * (.4046875f + awardCenter.awardPosition), gameHeight * .410f), fontColor, 0f, new Vector2(0, 0), gameWidth/1280f*.7f, SpriteEffects.None, 0);
            //desc line 4
            spriteBatch.DrawString(font2, awardCenter.awardLongDesc4, new Vector2(gameWidth * (.4046875f + awardCenter.awardPosition) + (1), gameHeight * .450f + 1), shadowColor, 0f, new Vector2(0, 0), gameWidth/1280f*.7f, SpriteEffects.None, 0);
            spriteBatch.DrawString(font2, awardCenter.awardLongDesc4, new Vector2(gameWidth * (.4046875f + awardCenter.awardPosition), gameHeight * .450f), fontColor, 0f, new Vector2(0, 0), gameWidth/1280f*.7f, SpriteEffects.None, 0);
            //desc line 5
            spriteBatch.DrawString(font2, awardCenter.awardLongDesc5, new Vector2(gameWidth * (.4046875f + awardCenter.awardPosition) + (1), gameHeight * .490f + 1), shadowColor, 0f, new Vector2(0, 0), gameWidth/1280f*.7f, SpriteEffects.None, 0);
            // This is the last of five fixed description rows, so a card shows no more text than
            // these five fields hold.
            spriteBatch.DrawString(font2, awardCenter.awardLongDesc5, new Vector2(gameWidth * (.4046875f + awardCenter.awardPosition), gameHeight * .490f), fontColor, 0f, new Vector2(0, 0), gameWidth/1280f*.7f, SpriteEffects.None, 0);

            // The status label is "Locked" in red at 1.75 times gameHeight / 720, or "Unlocked" in
            // green at 1.25 times. Each is drawn over a black copy offset by one pixel, and both
            // use the height scale rather than the width scale used by the names.
            if (!awardCenter.awardUnlocked)
            {
                spriteBatch.DrawString(font2, "Locked", new Vector2((gameWidth * (.40018750f + awardCenter.awardPosition)) + (1), gameHeight * .590f + 1), Color.Black, 0f, new Vector2(0, 0), gameHeight/720f*1.75f, SpriteEffects.None, 0);
                spriteBatch.DrawString(font2, "Locked", new Vector2(gameWidth * (.40018750f + awardCenter.awardPosition), gameHeight * .590f), Color.Red, 0f, new Vector2(0, 0), gameHeight/720f*1.75f, SpriteEffects.None, 0);
            }
            else
            {
                // The smaller "Unlocked" label is moved .007 of the width right and .01 of the
                // height down compared with "Locked".
                spriteBatch.DrawString(font2, "Unlocked", new Vector2((gameWidth * (.40718750f + awardCenter.awardPosition)) + (1), gameHeight * .600f + 1), Color.Black, 0f, new Vector2(0, 0), gameHeight/720f*1.25f, SpriteEffects.None, 0);
                spriteBatch.DrawString(font2, "Unlocked", new Vector2(gameWidth * (.40718750f + awardCenter.awardPosition), gameHeight * .600f), Color.Green, 0f, new Vector2(0, 0), gameHeight/720f*1.25f, SpriteEffects.None, 0);
            }

            // The left card exists only while sliding right. Its x fractions are the middle card's
            // less exactly .5 (for example, shadow -.1019995 against .3980005), so it stays half a
            // screen width to the left as awardPosition moves both. At awardPosition 0 about half
            // of it lies left of the screen, and the int cast truncates negative x toward zero.
            if (awardDirection == "Right")
            {
                //left shadow
                spriteBatch.Draw(Texture.awardCardShadow, new Rectangle((int)(gameWidth * (-.1019995 + awardCenter.awardPosition)), (int)(gameHeight * .19056), (int)(gameWidth * .234375), (int)(gameHeight * .555556)), Color.White);

                //left card - picture
                spriteBatch.Draw(pic1, new Rectangle((int)(gameWidth * (-.0983125 + awardCenter.awardPosition)), (int)(gameHeight * .191400), (int)(gameWidth * .06328125), (int)(gameHeight * .112500)), Color.White);

                // Lock state comes from awardLeft, while the picture comes from the left index
                // computed above.
                if (awardLeft.awardUnlocked)
                {
                    // The icon's x of .0456875 is the middle card's .5456875 less .5.
                    spriteBatch.Draw(Texture.unlocked, new Rectangle((int)(gameWidth * (.0456875 + awardCenter.awardPosition)), (int)(gameHeight * (.5854)), (int)(gameWidth * .06328125), (int)(gameHeight * .112500)), Color.White);
                }
                else
                {
                    spriteBatch.Draw(Texture.locked, new Rectangle((int)(gameWidth * (.0456875 + awardCenter.awardPosition)), (int)(gameHeight * (.5854)), (int)(gameWidth * .06328125), (int)(gameHeight * .112500)), Color.White);
                }

                //left card background (shadows show through)
                spriteBatch.Draw(Texture.awardCardBG, new Rectangle((int)(gameWidth * (-.1119995 + awardCenter.awardPosition)), (int)(gameHeight * .16556), (int)(gameWidth * .234375), (int)(gameHeight * .555556)), Color.White);


                //left desc line 1 - name1
                spriteBatch.DrawString(font2, awardLeft.awardName1, new Vector2(gameWidth * (-.025312513f + awardCenter.awardPosition) + (1), gameHeight * .185f + 1), shadowColor, 0f, new Vector2(0, 0), gameHeight/720f, SpriteEffects.None, 0);
                // Side-card text scales by gameHeight / 720 instead of the middle card's gameWidth
                // / 1280. The two scales agree only on a 16:9 screen such as 1280x720.
                spriteBatch.DrawString(font2, awardLeft.awardName1, new Vector2(gameWidth * (-.025312513f + awardCenter.awardPosition), gameHeight * .185f), Color.White, 0f, new Vector2(0, 0), gameHeight/720f, SpriteEffects.None, 0);
                //left desc line 2 - name2
                spriteBatch.DrawString(font2, awardLeft.awardName2, new Vector2(gameWidth * (-.025312513f + awardCenter.awardPosition) + (1), gameHeight * .230f + 1), shadowColor, 0f, new Vector2(0, 0), gameHeight/720f, SpriteEffects.None, 0);
                spriteBatch.DrawString(font2, awardLeft.awardName2, new Vector2(gameWidth * (-.025312513f + awardCenter.awardPosition), gameHeight * .230f), Color.White, 0f, new Vector2(0, 0), gameHeight/720f, SpriteEffects.None, 0);

                //left desc line 1 - descLine1
                spriteBatch.DrawString(font2, awardLeft.awardLongDesc1, new Vector2(gameWidth * (-.095312506f + awardCenter.awardPosition) + (1), gameHeight * .330f + 1), shadowColor, 0f, new Vector2(0, 0), gameHeight/720f *.7f, SpriteEffects.None, 0);
                // The description rows repeat the middle card's .33 to .49 heights, with x shifted
                // by -.5.
                spriteBatch.DrawString(font2, awardLeft.awardLongDesc1, new Vector2(gameWidth * (-.095312506f + awardCenter.awardPosition), gameHeight * .330f), fontColor, 0f, new Vector2(0, 0), gameHeight/720f*.7f, SpriteEffects.None, 0);
                //left desc line 2 - descLine2
                spriteBatch.DrawString(font2, awardLeft.awardLongDesc2, new Vector2(gameWidth * (-.095312506f + awardCenter.awardPosition) + (1), gameHeight * .370f + 1), shadowColor, 0f, new Vector2(0, 0), gameHeight/720f *.7f, SpriteEffects.None, 0);
                spriteBatch.DrawString(font2, awardLeft.awardLongDesc2, new Vector2(gameWidth * (-.095312506f + awardCenter.awardPosition), gameHeight * .370f), fontColor, 0f, new Vector2(0, 0), gameHeight/720f*.7f, SpriteEffects.None, 0);
                //left desc line 3 - descLine3
                spriteBatch.DrawString(font2, awardLeft.awardLongDesc3, new Vector2(gameWidth * (-.095312506f + awardCenter.awardPosition) + (1), gameHeight * .410f + 1), shadowColor, 0f, new Vector2(0, 0), gameHeight/720f *.7f, SpriteEffects.None, 0);
                spriteBatch.DrawString(font2, awardLeft.awardLongDesc3, new Vector2(gameWidth * (-.095312506f + awardCenter.awardPosition), gameHeight * .410f), fontColor, 0f, new Vector2(0, 0), gameHeight/720f*.7f, SpriteEffects.None, 0);
                //left desc line 4 - descLine4
                spriteBatch.DrawString(font2, awardLeft.awardLongDesc4, new Vector2(gameWidth * (-.095312506f + awardCenter.awardPosition) + (1), gameHeight * .450f + 1), shadowColor, 0f, new Vector2(0, 0), gameHeight/720f *.7f, SpriteEffects.None, 0);
                spriteBatch.DrawString(font2, awardLeft.awardLongDesc4, new Vector2(gameWidth * (-.095312506f + awardCenter.awardPosition), gameHeight * .450f), fontColor, 0f, new Vector2(0, 0), gameHeight/720f*.7f, SpriteEffects.None, 0);
                //left desc line 5 - descLine5
                spriteBatch.DrawString(font2, awardLeft.awardLongDesc5, new Vector2(gameWidth * (-.095312506f + awardCenter.awardPosition) + (1), gameHeight * .490f + 1), shadowColor, 0f, new Vector2(0, 0), gameHeight/720f *.7f, SpriteEffects.None, 0);
                spriteBatch.DrawString(font2, awardLeft.awardLongDesc5, new Vector2(gameWidth * (-.095312506f + awardCenter.awardPosition), gameHeight * .490f), fontColor, 0f, new Vector2(0, 0), gameHeight/720f*.7f, SpriteEffects.None, 0);


                // These are the same status labels as on the middle card, shifted half a screen to
                // the left.
                if (!awardLeft.awardUnlocked)
                {
                    spriteBatch.DrawString(font2, "Locked", new Vector2((gameWidth * (-.099812510f + awardCenter.awardPosition)) + (1), gameHeight * .590f + 1), Color.Black, 0f, new Vector2(0, 0), gameHeight/720f*1.75f, SpriteEffects.None, 0);
                    spriteBatch.DrawString(font2, "Locked", new Vector2(gameWidth * (-.099812510f + awardCenter.awardPosition), gameHeight * .590f), Color.Red, 0f, new Vector2(0, 0), gameHeight/720f*1.75f, SpriteEffects.None, 0);
                }
                else
                {
                    spriteBatch.DrawString(font2, "Unlocked", new Vector2((gameWidth * (-.092812510f + awardCenter.awardPosition)) + (1), gameHeight * .600f + 1), Color.Black, 0f, new Vector2(0, 0), gameHeight/720f*1.25f, SpriteEffects.None, 0);
                    spriteBatch.DrawString(font2, "Unlocked", new Vector2(gameWidth * (-.092812510f + awardCenter.awardPosition), gameHeight * .600f), Color.Green, 0f, new Vector2(0, 0), gameHeight/720f*1.25f, SpriteEffects.None, 0);
                }
            }

            // The right card appears only while sliding left. Every x fraction is the middle
            // card's plus .5, so at awardPosition 0 the card background starts near .888 of the
            // width and partly past the right edge.
            if (awardDirection == "Left")
            {

                //right shadow
                spriteBatch.Draw(Texture.awardCardShadow, new Rectangle((int)(gameWidth * (.8980005 + awardCenter.awardPosition)), (int)(gameHeight * .19056), (int)(gameWidth * .234375), (int)(gameHeight * .555556)), Color.White);
                //right card - picture
                spriteBatch.Draw(pic2, new Rectangle((int)(gameWidth * (.9016875 + awardCenter.awardPosition)), (int)(gameHeight * .191400), (int)(gameWidth * .06328125), (int)(gameHeight * .112500)), Color.White);

                // Lock state comes from awardRight, while the picture comes from the right index.
                if (awardRight.awardUnlocked)
                {
                    // The icon's x starts at 1.0456875 of the width, beyond the screen, and only
                    // comes into view once awardPosition drops below -.0456875.
                    spriteBatch.Draw(Texture.unlocked, new Rectangle((int)(gameWidth * (1.0456875 + awardCenter.awardPosition)), (int)(gameHeight * (.5854)), (int)(gameWidth * .06328125), (int)(gameHeight * .112500)), Color.White);
                }
                else
                {
                    spriteBatch.Draw(Texture.locked, new Rectangle((int)(gameWidth * (1.0456875 + awardCenter.awardPosition)), (int)(gameHeight * (.5854)), (int)(gameWidth * .06328125), (int)(gameHeight * .112500)), Color.White);
                }

                //right card background (shadows show through)
                spriteBatch.Draw(Texture.awardCardBG, new Rectangle((int)(gameWidth * (.8880005 + awardCenter.awardPosition)), (int)(gameHeight * .16556), (int)(gameWidth * .234375), (int)(gameHeight * .555556)), Color.White);


                //right desc line 1 - name1
                spriteBatch.DrawString(font2, awardRight.awardName1, new Vector2(gameWidth * (.97468746f + awardCenter.awardPosition) + (1), gameHeight * .185f + 1), shadowColor, 0f, new Vector2(0, 0), gameHeight/720f, SpriteEffects.None, 0);
                // This uses the same height-based text scale as the left card.
                spriteBatch.DrawString(font2, awardRight.awardName1, new Vector2(gameWidth * (.97468746f + awardCenter.awardPosition), gameHeight * .185f), Color.White, 0f, new Vector2(0, 0), gameHeight/720f, SpriteEffects.None, 0);
                //right desc line 2 - name2
                spriteBatch.DrawString(font2, awardRight.awardName2, new Vector2(gameWidth * (.97468746f + awardCenter.awardPosition) + (1), gameHeight * .230f + 1), shadowColor, 0f, new Vector2(0, 0), gameHeight/720f, SpriteEffects.None, 0);
                spriteBatch.DrawString(font2, awardRight.awardName2, new Vector2(gameWidth * (.97468746f + awardCenter.awardPosition), gameHeight * .230f), Color.White, 0f, new Vector2(0, 0), gameHeight/720f, SpriteEffects.None, 0);

                //right desc line 1 - descLine1
                spriteBatch.DrawString(font2, awardRight.awardLongDesc1, new Vector2(gameWidth * (.904687500f + awardCenter.awardPosition) + (1), gameHeight * .330f + 1), shadowColor, 0f, new Vector2(0, 0), gameHeight/720f *.7f, SpriteEffects.None, 0);
                // The description rows again match the middle card's heights, with x shifted by
                // +.5.
                spriteBatch.DrawString(font2, awardRight.awardLongDesc1, new Vector2(gameWidth * (.904687500f + awardCenter.awardPosition), gameHeight * .330f), fontColor, 0f, new Vector2(0, 0), gameHeight/720f*.7f, SpriteEffects.None, 0);
                //right desc line 2 - descLine2
                spriteBatch.DrawString(font2, awardRight.awardLongDesc2, new Vector2(gameWidth * (.904687500f + awardCenter.awardPosition) + (1), gameHeight * .370f + 1), shadowColor, 0f, new Vector2(0, 0), gameHeight/720f *.7f, SpriteEffects.None, 0);
                spriteBatch.DrawString(font2, awardRight.awardLongDesc2, new Vector2(gameWidth * (.904687500f + awardCenter.awardPosition), gameHeight * .370f), fontColor, 0f, new Vector2(0, 0), gameHeight/720f*.7f, SpriteEffects.None, 0);
                //right desc line 3 - descLine3
                spriteBatch.DrawString(font2, awardRight.awardLongDesc3, new Vector2(gameWidth * (.904687500f + awardCenter.awardPosition) + (1), gameHeight * .410f + 1), shadowColor, 0f, new Vector2(0, 0), gameHeight/720f *.7f, SpriteEffects.None, 0);
                spriteBatch.DrawString(font2, awardRight.awardLongDesc3, new Vector2(gameWidth * (.904687500f + awardCenter.awardPosition), gameHeight * .410f), fontColor, 0f, new Vector2(0, 0), gameHeight/720f*.7f, SpriteEffects.None, 0);
                //right desc line 4 - descLine4
                spriteBatch.DrawString(font2, awardRight.awardLongDesc4, new Vector2(gameWidth * (.904687500f + awardCenter.awardPosition) + (1), gameHeight * .450f + 1), shadowColor, 0f, new Vector2(0, 0), gameHeight/720f *.7f, SpriteEffects.None, 0);
                spriteBatch.DrawString(font2, awardRight.awardLongDesc4, new Vector2(gameWidth * (.904687500f + awardCenter.awardPosition), gameHeight * .450f), fontColor, 0f, new Vector2(0, 0), gameHeight/720f*.7f, SpriteEffects.None, 0);
                //right desc line 5 - descLine5
                spriteBatch.DrawString(font2, awardRight.awardLongDesc5, new Vector2(gameWidth * (.904687500f + awardCenter.awardPosition) + (1), gameHeight * .490f + 1), shadowColor, 0f, new Vector2(0, 0), gameHeight/720f *.7f, SpriteEffects.None, 0);
                spriteBatch.DrawString(font2, awardRight.awardLongDesc5, new Vector2(gameWidth * (.904687500f + awardCenter.awardPosition), gameHeight * .490f), fontColor, 0f, new Vector2(0, 0), gameHeight/720f*.7f, SpriteEffects.None, 0);


                // The status labels use the middle card's x fractions plus .5, with the same
                // colours and scales.
                if (!awardRight.awardUnlocked)
                {
                    spriteBatch.DrawString(font2, "Locked", new Vector2((gameWidth * (.90018750f + awardCenter.awardPosition)) + (1), gameHeight * .590f + 1), Color.Black, 0f, new Vector2(0, 0), gameHeight/720f*1.75f, SpriteEffects.None, 0);
                    spriteBatch.DrawString(font2, "Locked", new Vector2(gameWidth * (.90018750f + awardCenter.awardPosition), gameHeight * .590f), Color.Red, 0f, new Vector2(0, 0), gameHeight/720f*1.75f, SpriteEffects.None, 0);
                }
                else
                {
                    spriteBatch.DrawString(font2, "Unlocked", new Vector2((gameWidth * (.90718746f + awardCenter.awardPosition)) + (1), gameHeight * .600f + 1), Color.Black, 0f, new Vector2(0, 0), gameHeight/720f*1.25f, SpriteEffects.None, 0);
                    spriteBatch.DrawString(font2, "Unlocked", new Vector2(gameWidth * (.90718746f + awardCenter.awardPosition), gameHeight * .600f), Color.Green, 0f, new Vector2(0, 0), gameHeight/720f*1.25f, SpriteEffects.None, 0);
                }

            }
            


            
            // The game background is drawn a second time, after all the cards, so it layers over
            // them. The exit prompt then goes on top of everything.
            spriteBatch.Draw(HUD_Skin.GameBG, totalScreen, Color.White);
            // The exit prompt sits near the bottom centre: at 1280x720 it starts at (468, 567) and
            // is 375x75 pixels.
            spriteBatch.Draw(Texture.toExit, new Rectangle((int)(gameWidth * .366), (int)(gameHeight * .78850), (int)(gameWidth * .292968750), (int)(gameHeight * .1041670)), Color.White);
        }
    }
}
