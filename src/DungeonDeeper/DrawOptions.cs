/*
 * Renders the options screen inside the partial Deeper class: two backgrounds, a highlight bar on
 * the selected row, labels for ten settings, and an icon, button pair or bar showing each
 * setting's current value. It only reads menuLine, menuTimer, adjustedHeight and the fields of
 * option, so any change to a setting must come from other code and shows up here on the next draw.
 * Every position and size is a fraction of gameWidth and gameHeight, and text is scaled by
 * gameHeight / 720, so the layout stretches with the window. All drawing goes through spriteBatch,
 * so the method must run between that batch's Begin and End.
 */
#region Using Statements
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Graphics;
using DungeonDeeper.HUD;
#endregion

namespace DungeonDeeper
{
    public partial class Deeper : Game
    {
        #region Character Upgrade Page
        /// <summary>
        /// Draws the options screen
        /// </summary>
        /// <param name="gameTime"></param>
        private void DrawOptions(GameTime gameTime)
        {
            // The font is requested on every call. XNA's ContentManager keeps assets it has loaded
            // and returns the same SpriteFont after the first load, so the file is not reread each
            // frame. All labels and the hero name use this font.
            SpriteFont Thaleah = content.Load<SpriteFont>("Font\\scrollFont");

            // Both backgrounds are stretched over totalScreen. The castle picture is submitted
            // first, so HUD_Skin.GameBG is drawn over it, and everything after this is drawn over
            // both.
            spriteBatch.Draw(Texture.CastleBG, totalScreen, Color.White);
            spriteBatch.Draw(HUD_Skin.GameBG, totalScreen, Color.White);
            // menuLine picks which of the ten rows gets the highlight bar. Each case moves the
            // same box down by 0.065 of the height, from 0.1 for row 1 to 0.685 for row 10. That
            // puts it just above the label at the matching height below: Name at 0.11, Show Hints
            // at 0.175 and so on to Play as Natare at 0.695. Any value outside 1 to 10 draws no
            // highlight. At 1024 x 720 the box is 160 x 51 pixels, with its left edge at 106.
            switch (menuLine)
            {
                case 1:
                    spriteBatch.Draw(Texture.highLight, new Rectangle((int)(gameWidth * 0.105f) - 1, (int)(gameHeight * 0.1f), (int)(gameWidth * 0.15625f), (int)(gameHeight * 0.072222f)), Color.White);
                    break;
                case 2:
                    spriteBatch.Draw(Texture.highLight, new Rectangle((int)(gameWidth * 0.105f) - 1, (int)(gameHeight * 0.165f), (int)(gameWidth * 0.15625f), (int)(gameHeight * 0.072222f)), Color.White);
                    break;
                case 3:
                    spriteBatch.Draw(Texture.highLight, new Rectangle((int)(gameWidth * 0.105f) - 1, (int)(gameHeight * 0.23f), (int)(gameWidth * 0.15625f), (int)(gameHeight * 0.072222f)), Color.White);
                    break;
                case 4:
                    spriteBatch.Draw(Texture.highLight, new Rectangle((int)(gameWidth * 0.105f) - 1, (int)(gameHeight * 0.295f), (int)(gameWidth * 0.15625f), (int)(gameHeight * 0.072222f)), Color.White);
                    break;
                case 5:
                    spriteBatch.Draw(Texture.highLight, new Rectangle((int)(gameWidth * 0.105f) - 1, (int)(gameHeight * 0.36f), (int)(gameWidth * 0.15625f), (int)(gameHeight * 0.072222f)), Color.White);
                    break;
                case 6:
                    spriteBatch.Draw(Texture.highLight, new Rectangle((int)(gameWidth * 0.105f) - 1, (int)(gameHeight * 0.425f), (int)(gameWidth * 0.15625f), (int)(gameHeight * 0.072222f)), Color.White);
                    break;
                case 7:
                    spriteBatch.Draw(Texture.highLight, new Rectangle((int)(gameWidth * 0.105f) - 1, (int)(gameHeight * 0.49f), (int)(gameWidth * 0.15625f), (int)(gameHeight * 0.072222f)), Color.White);
                    break;
                case 8:
                    spriteBatch.Draw(Texture.highLight, new Rectangle((int)(gameWidth * 0.105f) - 1, (int)(gameHeight * 0.555f), (int)(gameWidth * 0.15625f), (int)(gameHeight * 0.072222f)), Color.White);
                    break;
                case 9:
                    spriteBatch.Draw(Texture.highLight, new Rectangle((int)(gameWidth * 0.105f) - 1, (int)(gameHeight * 0.62f), (int)(gameWidth * 0.15625f), (int)(gameHeight * 0.072222f)), Color.White);
                    break;
                case 10:
                    spriteBatch.Draw(Texture.highLight, new Rectangle((int)(gameWidth * 0.105f) - 1, (int)(gameHeight * 0.685f), (int)(gameWidth * 0.15625f), (int)(gameHeight * 0.072222f)), Color.White);
                    break;
            }

            // Every label is drawn twice. A LightGray copy goes one pixel left and one pixel down,
            // then the black copy is drawn at the real spot, so the gray shows as a shadow edge.
            // The scale gameHeight / 720 is 1 on a 720-pixel-tall window and grows with taller
            // ones, for example 1.5 at 1080.
            spriteBatch.DrawString(Thaleah, "Name", new Vector2(gameWidth * 0.11f - 1, gameHeight * 0.11f + 1), Color.LightGray, 0, new Vector2(0, 0), (float)gameHeight / 720, SpriteEffects.None, 0);
            spriteBatch.DrawString(Thaleah, "Name", new Vector2(gameWidth * 0.11f, gameHeight * 0.11f), Color.Black, 0, new Vector2(0, 0), (float)gameHeight / 720, SpriteEffects.None, 0);

            // The Game Skin label is placed here out of row order. Its height of 0.5 makes it row
            // 7, between Show Enemy Health at 0.44 and Use Expansion Pack at 0.57.
            spriteBatch.DrawString(Thaleah, "Game Skin", new Vector2(gameWidth * 0.11f - 1, gameHeight * 0.5f + 1), Color.LightGray, 0, new Vector2(0, 0), (float)gameHeight / 720, SpriteEffects.None, 0);
            spriteBatch.DrawString(Thaleah, "Game Skin", new Vector2(gameWidth * 0.11f, gameHeight * 0.5f), Color.Black, 0, new Vector2(0, 0), (float)gameHeight / 720, SpriteEffects.None, 0);

            // Row 1 is the name row. While it is selected, the hero name gets a trailing character
            // that changes with menuTimer, which looks like a turning bar. On any other row the
            // else branch draws the plain name. The name uses 0.8 of the label scale and starts at
            // 0.35 of the width, the same column as the value buttons.
            if (menuLine == 1)
            {
                // menuTimer picks the cursor character in 500-unit steps. At most 500 gives '/',
                // above 500 up to 1000 gives '-', above 1000 up to 1500 gives a backslash, and
                // above 1500 gives '|'. Exactly 1500 falls in the backslash branch because that
                // branch is tested first. For example, menuTimer 750 shows the name followed by
                // '-'.
                if (menuTimer <= 500)
                {
                    spriteBatch.DrawString(Thaleah, option.opt_heroName + '/', new Vector2(gameWidth * 0.35f - 1, gameHeight * 0.11f + 1), Color.LightGray, 0, new Vector2(0, 0), 0.8f * (float)gameHeight / 720, SpriteEffects.None, 0);
                }
                else if (menuTimer <= 1000 && menuTimer > 500)
                {
                    spriteBatch.DrawString(Thaleah, option.opt_heroName + '-', new Vector2(gameWidth * 0.35f - 1, gameHeight * 0.11f + 1), Color.LightGray, 0, new Vector2(0, 0), 0.8f * (float)gameHeight / 720, SpriteEffects.None, 0);
                }
                else if (menuTimer <= 1500 && menuTimer > 1000)
                {
                    spriteBatch.DrawString(Thaleah, option.opt_heroName + '\\', new Vector2(gameWidth * 0.35f - 1, gameHeight * 0.11f + 1), Color.LightGray, 0, new Vector2(0, 0), 0.8f * (float)gameHeight / 720, SpriteEffects.None, 0);
                }
                else if (menuTimer >= 1500)
                {
                    spriteBatch.DrawString(Thaleah, option.opt_heroName + '|', new Vector2(gameWidth * 0.35f - 1, gameHeight * 0.11f + 1), Color.LightGray, 0, new Vector2(0, 0), 0.8f * (float)gameHeight / 720, SpriteEffects.None, 0);
                }
                // The same character choice is made again, now for the red copy at the true
                // position. The gray pass above uses the same thresholds, so shadow and text
                // always carry the same character.
                if (menuTimer <= 500)
                {
                    spriteBatch.DrawString(Thaleah, option.opt_heroName + '/', new Vector2(gameWidth * 0.35f, gameHeight * 0.11f), Color.Red, 0, new Vector2(0, 0), 0.8f * (float)gameHeight / 720, SpriteEffects.None, 0);
                }
                else if (menuTimer <= 1000 && menuTimer > 500)
                {
                    spriteBatch.DrawString(Thaleah, option.opt_heroName + '-', new Vector2(gameWidth * 0.35f, gameHeight * 0.11f), Color.Red, 0, new Vector2(0, 0), 0.8f * (float)gameHeight / 720, SpriteEffects.None, 0);
                }
                else if (menuTimer <= 1500 && menuTimer > 1000)
                {
                    spriteBatch.DrawString(Thaleah, option.opt_heroName + '\\', new Vector2(gameWidth * 0.35f, gameHeight * 0.11f), Color.Red, 0, new Vector2(0, 0), 0.8f * (float)gameHeight / 720, SpriteEffects.None, 0);
                }
                else if (menuTimer >= 1500)
                {
                    spriteBatch.DrawString(Thaleah, option.opt_heroName + '|', new Vector2(gameWidth * 0.35f, gameHeight * 0.11f), Color.Red, 0, new Vector2(0, 0), 0.8f * (float)gameHeight / 720, SpriteEffects.None, 0);
                }
            }
            else
            {
                // On every row but row 1, the name is shown without a cursor. The gray shadow is
                // drawn first and the red text over it, at the same place and scale as the cursor
                // version.
                spriteBatch.DrawString(Thaleah, option.opt_heroName, new Vector2(gameWidth * 0.35f - 1, gameHeight * 0.11f + 1), Color.LightGray, 0, new Vector2(0, 0), 0.8f * (float)gameHeight / 720, SpriteEffects.None, 0);
                spriteBatch.DrawString(Thaleah, option.opt_heroName, new Vector2(gameWidth * 0.35f, gameHeight * 0.11f), Color.Red, 0, new Vector2(0, 0), 0.8f * (float)gameHeight / 720, SpriteEffects.None, 0);
            }


            //Training Mode Option
            spriteBatch.DrawString(Thaleah, "Show Hints", new Vector2(gameWidth * 0.11f - 1, gameHeight * 0.175f + 1), Color.LightGray, 0, new Vector2(0, 0), (float)gameHeight / 720, SpriteEffects.None, 0);
            spriteBatch.DrawString(Thaleah, "Show Hints", new Vector2(gameWidth * 0.11f, gameHeight * 0.175f), Color.Black, 0, new Vector2(0, 0), (float)gameHeight / 720, SpriteEffects.None, 0);

            //Expansion Pack Option
            spriteBatch.DrawString(Thaleah, "Use Expansion Pack", new Vector2(gameWidth * 0.11f - 1, gameHeight * 0.57f + 1), Color.LightGray, 0, new Vector2(0, 0), (float)gameHeight / 720 * 0.7f, SpriteEffects.None, 0);
            // Use Expansion Pack, and Show Enemy Health further down, are drawn at 0.7 of the
            // normal text scale. At 1080 high they scale by 1.05, while the other labels scale by
            // 1.5.
            spriteBatch.DrawString(Thaleah, "Use Expansion Pack", new Vector2(gameWidth * 0.11f, gameHeight * 0.57f), Color.Black, 0, new Vector2(0, 0), (float)gameHeight / 720 * 0.7f, SpriteEffects.None, 0);

            // The Show Hints row shows opt_trainingMode. Every yes/no pair works the same way: the
            // yes button at 0.35 of the width and the no button at 0.41 each pick their HL texture
            // from the flag, so exactly one of the two is highlighted. At 1024 x 720 each button
            // is 56 x 40 pixels.
            if (option.opt_trainingMode)
            {
                spriteBatch.Draw(Texture.yesHL, new Rectangle((int)(gameWidth * 0.35f), (int)(gameHeight * 0.175f), (int)(gameWidth * 0.0546875f), (int)(gameHeight * 0.055556f)), Color.White);
            }
            else
            {
                spriteBatch.Draw(Texture.yes, new Rectangle((int)(gameWidth * 0.35f), (int)(gameHeight * 0.175f), (int)(gameWidth * 0.0546875f), (int)(gameHeight * 0.055556f)), Color.White);
            }
            if (!option.opt_trainingMode)
            {
                spriteBatch.Draw(Texture.noHL, new Rectangle((int)(gameWidth * 0.41f), (int)(gameHeight * 0.175f), (int)(gameWidth * 0.0546875f), (int)(gameHeight * 0.055556f)), Color.White);
            }
            else
            {
                spriteBatch.Draw(Texture.no, new Rectangle((int)(gameWidth * 0.41f), (int)(gameHeight * 0.175f), (int)(gameWidth * 0.0546875f), (int)(gameHeight * 0.055556f)), Color.White);
            }
            // The expansion yes button also depends on opt_achieve6. When it is set, opt_expansion
            // decides between highlighted and plain yes. When it is not set, the Locked icon takes
            // the yes slot whatever opt_expansion holds. The three branches cover every
            // combination, so the slot always gets one texture.
            if (option.opt_expansion && option.opt_achieve6)
            {
                spriteBatch.Draw(Texture.yesHL, new Rectangle((int)(gameWidth * 0.35f), (int)(gameHeight * 0.565f), (int)(gameWidth * 0.0546875f), (int)(gameHeight * 0.055556f)), Color.White);
            }
            else if (!option.opt_expansion && option.opt_achieve6)
            {
                spriteBatch.Draw(Texture.yes, new Rectangle((int)(gameWidth * 0.35f), (int)(gameHeight * 0.565f), (int)(gameWidth * 0.0546875f), (int)(gameHeight * 0.055556f)), Color.White);
            }
            else if (!option.opt_achieve6)
            {
                spriteBatch.Draw(Texture.Locked, new Rectangle((int)(gameWidth * 0.35f), (int)(gameHeight * 0.565f), (int)(gameWidth * 0.0546875f), (int)(gameHeight * 0.055556f)), Color.White);
            }
            // The no button ignores opt_achieve6. It follows opt_expansion alone and is
            // highlighted whenever the expansion is off.
            if (!option.opt_expansion)
            {
                spriteBatch.Draw(Texture.noHL, new Rectangle((int)(gameWidth * 0.41f), (int)(gameHeight * 0.565f), (int)(gameWidth * 0.0546875f), (int)(gameHeight * 0.055556f)), Color.White);
            }
            else
            {
                spriteBatch.Draw(Texture.no, new Rectangle((int)(gameWidth * 0.41f), (int)(gameHeight * 0.565f), (int)(gameWidth * 0.0546875f), (int)(gameHeight * 0.055556f)), Color.White);
            }

            //Difficulty 
            spriteBatch.DrawString(Thaleah, "Difficulty", new Vector2(gameWidth * 0.11f - 1, gameHeight * 0.24f + 1), Color.LightGray, 0, new Vector2(0, 0), (float)gameHeight / 720, SpriteEffects.None, 0);
            spriteBatch.DrawString(Thaleah, "Difficulty", new Vector2(gameWidth * 0.11f, gameHeight * 0.24f), Color.Black, 0, new Vector2(0, 0), (float)gameHeight / 720, SpriteEffects.None, 0);
            // Difficulty is a string compared exactly, and case-sensitively, against Easy, Normal
            // and Hard, whose buttons sit at 0.35, 0.41 and 0.47 of the width. Only the matching
            // button uses its HL texture. A value that matches none of the three leaves all three
            // plain.
            if (option.opt_dificulty == "Easy")
            {
                spriteBatch.Draw(Texture.easyHL, new Rectangle((int)(gameWidth * 0.35f), (int)(gameHeight * 0.24f), (int)(gameWidth * 0.0546875f), (int)(gameHeight * 0.055556f)), Color.White);
            }
            else
            {
                spriteBatch.Draw(Texture.easy, new Rectangle((int)(gameWidth * 0.35f), (int)(gameHeight * 0.24f), (int)(gameWidth * 0.0546875f), (int)(gameHeight * 0.055556f)), Color.White);
            }
            if (option.opt_dificulty == "Normal")
            {
                spriteBatch.Draw(Texture.normalHL, new Rectangle((int)(gameWidth * 0.41f), (int)(gameHeight * 0.24f), (int)(gameWidth * 0.0546875f), (int)(gameHeight * 0.055556f)), Color.White);
            }
            else
            {
                spriteBatch.Draw(Texture.normal, new Rectangle((int)(gameWidth * 0.41f), (int)(gameHeight * 0.24f), (int)(gameWidth * 0.0546875f), (int)(gameHeight * 0.055556f)), Color.White);
            }
            if (option.opt_dificulty == "Hard")
            {
                spriteBatch.Draw(Texture.hardHL, new Rectangle((int)(gameWidth * 0.47f), (int)(gameHeight * 0.24f), (int)(gameWidth * 0.0546875f), (int)(gameHeight * 0.055556f)), Color.White);
            }
            else
            {
                spriteBatch.Draw(Texture.hard, new Rectangle((int)(gameWidth * 0.47f), (int)(gameHeight * 0.24f), (int)(gameWidth * 0.0546875f), (int)(gameHeight * 0.055556f)), Color.White);
            }

            //Sound Volume option
            spriteBatch.DrawString(Thaleah, "Sound Volume", new Vector2(gameWidth * 0.11f - 1, gameHeight * 0.305f + 1), Color.LightGray, 0, new Vector2(0, 0), (float)gameHeight / 720, SpriteEffects.None, 0);
            spriteBatch.DrawString(Thaleah, "Sound Volume", new Vector2(gameWidth * 0.11f, gameHeight * 0.305f), Color.Black, 0, new Vector2(0, 0), (float)gameHeight / 720, SpriteEffects.None, 0);
            // Each volume row stacks three rectangles at the same height. First comes the
            // volumeBox frame, slightly wider than the track and starting a little further left.
            // Then a full-length LightGray track, then a Yellow fill whose width is the track
            // width times the volume. adjustedHeight sets the height of all three.
            spriteBatch.Draw(Texture.volumeBox, new Rectangle((int)(gameWidth * 0.3482f), (int)(gameHeight * 0.305f), (int)(gameWidth * 0.1984375f), adjustedHeight), Color.White);
            spriteBatch.Draw(Texture.volumeBar, new Rectangle((int)(gameWidth * 0.35f), (int)(gameHeight * 0.305f), (int)(gameWidth * 0.1953125f), adjustedHeight), Color.LightGray);
            // The fill width is gameWidth * 0.1953125 * opt_soundVolume, truncated once at the
            // end. At 1024 wide the track is 200 pixels, so a volume of 0.4 fills 80 pixels and a
            // volume of 1 fills the whole track.
            spriteBatch.Draw(Texture.volumeBar, new Rectangle((int)(gameWidth * 0.35f), (int)(gameHeight * 0.305f), (int)(gameWidth * 0.1953125f * option.opt_soundVolume), adjustedHeight), Color.Yellow);

            //Music volume option
            spriteBatch.DrawString(Thaleah, "Music Volume", new Vector2(gameWidth * 0.11f - 1, gameHeight * 0.37f + 1), Color.LightGray, 0, new Vector2(0, 0), (float)gameHeight / 720, SpriteEffects.None, 0);
            spriteBatch.DrawString(Thaleah, "Music Volume", new Vector2(gameWidth * 0.11f, gameHeight * 0.37f), Color.Black, 0, new Vector2(0, 0), (float)gameHeight / 720, SpriteEffects.None, 0);
            spriteBatch.Draw(Texture.volumeBox, new Rectangle((int)(gameWidth * 0.3482f), (int)(gameHeight * 0.37f), (int)(gameWidth * 0.1984375f), adjustedHeight), Color.White);
            spriteBatch.Draw(Texture.volumeBar, new Rectangle((int)(gameWidth * 0.35f), (int)(gameHeight * 0.37f), (int)(gameWidth * 0.1953125f), adjustedHeight), Color.LightGray);
            // Here the track width is truncated to an int before it is multiplied by
            // opt_musicVolume, and the product is truncated again. At 1000 wide the track is 195
            // pixels, so a volume of 0.5 fills 97.
            spriteBatch.Draw(Texture.volumeBar, new Rectangle((int)(gameWidth * 0.35f), (int)(gameHeight * 0.37f), (int)((int)(gameWidth * 0.1953125f) * option.opt_musicVolume), adjustedHeight), Color.Yellow);

            //Show Enemy Health Option
            spriteBatch.DrawString(Thaleah, "Show Enemy Health", new Vector2(gameWidth * 0.11f - 1, gameHeight * 0.44f + 1), Color.LightGray, 0, new Vector2(0, 0), (float)gameHeight / 720 * 0.7f, SpriteEffects.None, 0);
            spriteBatch.DrawString(Thaleah, "Show Enemy Health", new Vector2(gameWidth * 0.11f, gameHeight * 0.44f), Color.Black, 0, new Vector2(0, 0), (float)gameHeight / 720 * 0.7f, SpriteEffects.None, 0);
            // Show Enemy Health uses the same yes/no pair as Show Hints, driven by
            // opt_showEnemyHealth, with its buttons at 0.435 of the height.
            if (option.opt_showEnemyHealth)
            {
                spriteBatch.Draw(Texture.yesHL, new Rectangle((int)(gameWidth * 0.35f), (int)(gameHeight * 0.435f), (int)(gameWidth * 0.0546875f), (int)(gameHeight * 0.055556f)), Color.White);
            }
            else
            {
                spriteBatch.Draw(Texture.yes, new Rectangle((int)(gameWidth * 0.35f), (int)(gameHeight * 0.435f), (int)(gameWidth * 0.0546875f), (int)(gameHeight * 0.055556f)), Color.White);
            }
            if (!option.opt_showEnemyHealth)
            {
                spriteBatch.Draw(Texture.noHL, new Rectangle((int)(gameWidth * 0.41f), (int)(gameHeight * 0.435f), (int)(gameWidth * 0.0546875f), (int)(gameHeight * 0.055556f)), Color.White);
            }
            else
            {
                spriteBatch.Draw(Texture.no, new Rectangle((int)(gameWidth * 0.41f), (int)(gameHeight * 0.435f), (int)(gameWidth * 0.0546875f), (int)(gameHeight * 0.055556f)), Color.White);
            }

            //Game Skin Option
            if (option.opt_skin == "stone")
            {
                // Six skin buttons sit in one row at 0.5 of the height, spaced 0.06 of the width
                // apart from 0.35 to 0.65. stone needs no unlock and only switches between
                // highlighted and plain.
                spriteBatch.Draw(Texture.StoneHL, new Rectangle((int)(gameWidth * 0.35f), (int)(gameHeight * 0.5f), (int)(gameWidth * 0.0546875f), (int)(gameHeight * 0.055556f)), Color.White);
            }
            else
            {
                spriteBatch.Draw(Texture.Stone, new Rectangle((int)(gameWidth * 0.35f), (int)(gameHeight * 0.5f), (int)(gameWidth * 0.0546875f), (int)(gameHeight * 0.055556f)), Color.White);
            }
            // Each other skin is tied to one opt_achieve flag: rock to 1, lava to 2, snake to 3,
            // maze to 4 and natare to 5. maze shows the Marble textures and natare the Water ones.
            // The first if/else-if draws the skin's own art when it is unlocked, and the second
            // draws Locked or LockedHL when it is not. Each pair tests the achievement flag both
            // ways, so each slot gets exactly one texture.
            if (option.opt_skin == "rock" && option.opt_achieve1)
            {
                spriteBatch.Draw(Texture.RockHL, new Rectangle((int)(gameWidth * 0.41f), (int)(gameHeight * 0.5f), (int)(gameWidth * 0.0546875f), (int)(gameHeight * 0.055556f)), Color.White);
            }
            else if (option.opt_skin != "rock" && option.opt_achieve1)
            {
                spriteBatch.Draw(Texture.Rock, new Rectangle((int)(gameWidth * 0.41f), (int)(gameHeight * 0.5f), (int)(gameWidth * 0.0546875f), (int)(gameHeight * 0.055556f)), Color.White);
            }
            // A skin that is selected but still locked shows LockedHL, so the highlight still
            // marks opt_skin even while the art is hidden. For example, opt_skin "rock" with
            // opt_achieve1 false draws LockedHL at 0.41 of the width.
            if (option.opt_skin == "rock" && !option.opt_achieve1)
            {
                spriteBatch.Draw(Texture.LockedHL, new Rectangle((int)(gameWidth * 0.41f), (int)(gameHeight * 0.5f), (int)(gameWidth * 0.0546875f), (int)(gameHeight * 0.055556f)), Color.White);
            }
            else if (option.opt_skin != "rock" && !option.opt_achieve1)
            {
                spriteBatch.Draw(Texture.Locked, new Rectangle((int)(gameWidth * 0.41f), (int)(gameHeight * 0.5f), (int)(gameWidth * 0.0546875f), (int)(gameHeight * 0.055556f)), Color.White);
            }
            if (option.opt_skin == "lava" && option.opt_achieve2)
            {
                spriteBatch.Draw(Texture.LavaHL, new Rectangle((int)(gameWidth * 0.47f), (int)(gameHeight * 0.5f), (int)(gameWidth * 0.0546875f), (int)(gameHeight * 0.055556f)), Color.White);
            }
            else if (option.opt_skin != "lava" && option.opt_achieve2)
            {
                spriteBatch.Draw(Texture.Lava, new Rectangle((int)(gameWidth * 0.47f), (int)(gameHeight * 0.5f), (int)(gameWidth * 0.0546875f), (int)(gameHeight * 0.055556f)), Color.White);
            }
            if (option.opt_skin == "lava" && !option.opt_achieve2)
            {
                spriteBatch.Draw(Texture.LockedHL, new Rectangle((int)(gameWidth * 0.47f), (int)(gameHeight * 0.5f), (int)(gameWidth * 0.0546875f), (int)(gameHeight * 0.055556f)), Color.White);
            }
            else if (option.opt_skin != "lava" && !option.opt_achieve2)
            {
                spriteBatch.Draw(Texture.Locked, new Rectangle((int)(gameWidth * 0.47f), (int)(gameHeight * 0.5f), (int)(gameWidth * 0.0546875f), (int)(gameHeight * 0.055556f)), Color.White);
            }
            if (option.opt_skin == "snake" && option.opt_achieve3)
            {
                spriteBatch.Draw(Texture.SnakeHL, new Rectangle((int)(gameWidth * 0.53f), (int)(gameHeight * 0.5f), (int)(gameWidth * 0.0546875f), (int)(gameHeight * 0.055556f)), Color.White);
            }
            else if (option.opt_skin != "snake" && option.opt_achieve3)
            {
                spriteBatch.Draw(Texture.Snake, new Rectangle((int)(gameWidth * 0.53f), (int)(gameHeight * 0.5f), (int)(gameWidth * 0.0546875f), (int)(gameHeight * 0.055556f)), Color.White);
            }
            if (option.opt_skin == "snake" && !option.opt_achieve3)
            {
                spriteBatch.Draw(Texture.LockedHL, new Rectangle((int)(gameWidth * 0.53f), (int)(gameHeight * 0.5f), (int)(gameWidth * 0.0546875f), (int)(gameHeight * 0.055556f)), Color.White);
            }
            else if (option.opt_skin != "snake" && !option.opt_achieve3)
            {
                spriteBatch.Draw(Texture.Locked, new Rectangle((int)(gameWidth * 0.53f), (int)(gameHeight * 0.5f), (int)(gameWidth * 0.0546875f), (int)(gameHeight * 0.055556f)), Color.White);
            }
            // maze is checked against opt_achieve4 and drawn with the Marble or Locked textures at
            // 0.59 of the width.
            if (option.opt_skin == "maze" && option.opt_achieve4)
            {
                spriteBatch.Draw(Texture.MarbleHL, new Rectangle((int)(gameWidth * 0.59f), (int)(gameHeight * 0.5f), (int)(gameWidth * 0.0546875f), (int)(gameHeight * 0.055556f)), Color.White);
            }
            else if (option.opt_skin != "maze" && option.opt_achieve4)
            {
                spriteBatch.Draw(Texture.Marble, new Rectangle((int)(gameWidth * 0.59f), (int)(gameHeight * 0.5f), (int)(gameWidth * 0.0546875f), (int)(gameHeight * 0.055556f)), Color.White);
            }
            if (option.opt_skin == "maze" && !option.opt_achieve4)
            {
                spriteBatch.Draw(Texture.LockedHL, new Rectangle((int)(gameWidth * 0.59f), (int)(gameHeight * 0.5f), (int)(gameWidth * 0.0546875f), (int)(gameHeight * 0.055556f)), Color.White);
            }
            else if (option.opt_skin != "maze" && !option.opt_achieve4)
            {
                spriteBatch.Draw(Texture.Locked, new Rectangle((int)(gameWidth * 0.59f), (int)(gameHeight * 0.5f), (int)(gameWidth * 0.0546875f), (int)(gameHeight * 0.055556f)), Color.White);
            }
            // natare is checked against opt_achieve5 and takes the last slot, at 0.65 of the
            // width.
            if (option.opt_skin == "natare" && option.opt_achieve5)
            {
                spriteBatch.Draw(Texture.WaterHL, new Rectangle((int)(gameWidth * 0.65f), (int)(gameHeight * 0.5f), (int)(gameWidth * 0.0546875f), (int)(gameHeight * 0.055556f)), Color.White);
            }
            else if (option.opt_skin != "natare" && option.opt_achieve5)
            {
                spriteBatch.Draw(Texture.Water, new Rectangle((int)(gameWidth * 0.65f), (int)(gameHeight * 0.5f), (int)(gameWidth * 0.0546875f), (int)(gameHeight * 0.055556f)), Color.White);
            }
            if (option.opt_skin == "natare" && !option.opt_achieve5)
            {
                spriteBatch.Draw(Texture.LockedHL, new Rectangle((int)(gameWidth * 0.65f), (int)(gameHeight * 0.5f), (int)(gameWidth * 0.0546875f), (int)(gameHeight * 0.055556f)), Color.White);
            }
            else if (option.opt_skin != "natare" && !option.opt_achieve5)
            {
                spriteBatch.Draw(Texture.Locked, new Rectangle((int)(gameWidth * 0.65f), (int)(gameHeight * 0.5f), (int)(gameWidth * 0.0546875f), (int)(gameHeight * 0.055556f)), Color.White);
            }

            //Continuous Play mode
            spriteBatch.DrawString(Thaleah, "Endless Play", new Vector2(gameWidth * 0.11f - 1, gameHeight * 0.63f + 1), Color.LightGray, 0, new Vector2(0, 0), (float)gameHeight / 720, SpriteEffects.None, 0);
            spriteBatch.DrawString(Thaleah, "Endless Play", new Vector2(gameWidth * 0.11f, gameHeight * 0.63f), Color.Black, 0, new Vector2(0, 0), (float)gameHeight / 720, SpriteEffects.None, 0);
            // Endless Play follows the expansion row's pattern. opt_achieve7 decides whether the
            // yes slot shows Locked, and opt_continuousPlay picks which button is highlighted.
            // These buttons use 0.056556 of the height, which at 720 high truncates to the same 40
            // pixels as the other buttons.
            if (option.opt_continuousPlay && option.opt_achieve7)
            {
                spriteBatch.Draw(Texture.yesHL, new Rectangle((int)(gameWidth * 0.35f), (int)(gameHeight * 0.63f), (int)(gameWidth * 0.0546875f), (int)(gameHeight * 0.056556f)), Color.White);
            }
            else if (!option.opt_continuousPlay && option.opt_achieve7)
            {
                spriteBatch.Draw(Texture.yes, new Rectangle((int)(gameWidth * 0.35f), (int)(gameHeight * 0.63f), (int)(gameWidth * 0.0546875f), (int)(gameHeight * 0.056556f)), Color.White);
            }
            else if (!option.opt_achieve7)
            {
                spriteBatch.Draw(Texture.Locked, new Rectangle((int)(gameWidth * 0.35f), (int)(gameHeight * 0.63f), (int)(gameWidth * 0.0546875f), (int)(gameHeight * 0.056556f)), Color.White);
            }
            // The no button follows opt_continuousPlay alone and is highlighted whenever it is
            // false, whether or not the mode is unlocked.
            if (!option.opt_continuousPlay)
            {
                spriteBatch.Draw(Texture.noHL, new Rectangle((int)(gameWidth * 0.41f), (int)(gameHeight * 0.63f), (int)(gameWidth * 0.0546875f), (int)(gameHeight * 0.056556f)), Color.White);
            }
            else
            {
                spriteBatch.Draw(Texture.no, new Rectangle((int)(gameWidth * 0.41f), (int)(gameHeight * 0.63f), (int)(gameWidth * 0.0546875f), (int)(gameHeight * 0.056556f)), Color.White);
            }

            //Play as Natare
            spriteBatch.DrawString(Thaleah, "Play as Natare", new Vector2(gameWidth * 0.11f - 1, gameHeight * 0.695f + 1), Color.LightGray, 0, new Vector2(0, 0), (float)gameHeight / 720, SpriteEffects.None, 0);
            spriteBatch.DrawString(Thaleah, "Play as Natare", new Vector2(gameWidth * 0.11f, gameHeight * 0.695f), Color.Black, 0, new Vector2(0, 0), (float)gameHeight / 720, SpriteEffects.None, 0);
            // Play as Natare repeats the pattern: opt_achieve8 decides whether the yes slot shows
            // Locked, and opt_playasNatare chooses the highlighted button.
            if (option.opt_playasNatare && option.opt_achieve8)
            {
                spriteBatch.Draw(Texture.yesHL, new Rectangle((int)(gameWidth * 0.35f), (int)(gameHeight * 0.695f), (int)(gameWidth * 0.0546875f), (int)(gameHeight * 0.055556f)), Color.White);
            }
            else if (!option.opt_playasNatare && option.opt_achieve8)
            {
                spriteBatch.Draw(Texture.yes, new Rectangle((int)(gameWidth * 0.35f), (int)(gameHeight * 0.695f), (int)(gameWidth * 0.0546875f), (int)(gameHeight * 0.055556f)), Color.White);
            }
            else if (!option.opt_achieve8)
            {
                spriteBatch.Draw(Texture.Locked, new Rectangle((int)(gameWidth * 0.35f), (int)(gameHeight * 0.695f), (int)(gameWidth * 0.0546875f), (int)(gameHeight * 0.055556f)), Color.White);
            }
            if (!option.opt_playasNatare)
            {
                spriteBatch.Draw(Texture.noHL, new Rectangle((int)(gameWidth * 0.41f), (int)(gameHeight * 0.695f), (int)(gameWidth * 0.0546875f), (int)(gameHeight * 0.055556f)), Color.White);
            }
            else
            {
                spriteBatch.Draw(Texture.no, new Rectangle((int)(gameWidth * 0.41f), (int)(gameHeight * 0.695f), (int)(gameWidth * 0.0546875f), (int)(gameHeight * 0.055556f)), Color.White);
            }
            // The exit prompt is drawn last, below the ten rows. It starts at 0.355 of the width
            // and 0.7985 of the height, and its width is 300/1024 of the screen width. That makes
            // it exactly 300 pixels wide at 1024, and 75 pixels tall at 720 high.
            spriteBatch.Draw(Texture.toExit, new Rectangle((int)(gameWidth * 0.355), (int)(gameHeight * 0.7985), (int)(gameWidth * (300.0 / 1024)), (int)(gameHeight * 0.104167)), Color.White);
        }
        #endregion
    }
}
