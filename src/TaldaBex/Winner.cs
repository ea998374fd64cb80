/*
 * Runs and draws the ending that follows the final victory, the high-score table and the in-game
 * pause menu. InputWinner steps a state machine held in winState: it sets up rubble, shakes the
 * screen while spawning more, fades out the ice theme, shows a story scroll, then on a button
 * press ranks and saves the score and moves to gameState 7. DrawWinner reads the same winState,
 * winX, winY and genCounter to draw each stage. The update and draw methods share these fields, so
 * one stage's counters must be reset before the next stage reads them.
 */
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Storage;
using Microsoft.Xna.Framework.Input;
using System.IO.IsolatedStorage;
using TaldaBex.SpecialEffects;

namespace TaldaBex
{
    public partial class Deeper : Microsoft.Xna.Framework.Game
    {
        private void InputWinner(GameTime gameTime)
        {
            // Section [006]
            playerOnFire.Stop();
            // Stage 0 runs once: it clears the shared counters and shake offsets and fills rubble
            // slots 0 to 499 with positions inside the viewport.
            if (winState == 0)
            {
                winState = 1;
                genCounter = 0;
                genericTimer = 0;
                winX = 0;
                winY = 0;
                for (int i = 0; i < 500; i++)
                {
                    Vector2 rubblePosition = new Vector2((float)random.Next(viewportRect.X, (viewportRect.X + viewportRect.Width)), (float)random.Next(viewportRect.Y, (viewportRect.Y + viewportRect.Height)));
                    Rubble[i] = RubbleObject.NewRubbleObject(Texture.SERubble, rubblePosition);
                }
                // SoundEffect.Play takes volume, pitch and pan, so this plays at the option volume
                // with no pitch shift, centred.
                Sound.earthQuake.Play(option.opt_soundVolume, 0, 0); 
            }
            // Stage 1 is the earthquake; live projectiles keep updating while the screen shakes.
            if (winState == 1)
            {
                genericTimer += (float)gameTime.ElapsedGameTime.TotalMilliseconds;
                foreach (Projectile arrow in mapProjectile)
                {
                    if (arrow.prj_alive)
                    {
                        InputProjectiles(gameTime, arrow);
                    }
                }
                // genericTimer is set to zero rather than reduced by 25, so there is at most one
                // tick per frame; at 60 fps (about 16.7 ms a frame) a tick lands every second
                // frame, and the 160 ticks take about 5.3 s.
                if (genericTimer >= 25.0f)
                {
                    for (int i = 0; i < 25; i++)
                    {
                        // These positions use a fixed 1280x720 range, unlike the viewport-based
                        // setup above.
                        Vector2 rubblePosition = new Vector2((float)random.Next(0, 1280), (float)random.Next(0, 720));
                        int raw = RubbleObject.OpenRubbleSlot();
                        Rubble[raw] = RubbleObject.NewRubbleObject(Texture.SERubble, rubblePosition);
                    }
                    genericTimer = 0;
                    genCounter++;
                    // random.Next(0, 51) yields 0 to 50, so each shake offset is between -25 and
                    // 25 pixels.
                    winX = random.Next(0, 51) - 25;
                    winY = random.Next(0, 51) - 25;
                    // Ending the shake resets winX and winY so stages 2 to 4 draw the map
                    // unshifted.
                    if (genCounter >= 160)
                    {
                        winState = 2;
                        genCounter = 0;
                        winX = 0;
                        winY = 0; 
                    }
                }
            }
            // Stage 2 counts genCounter from 0 up to 254 while DrawWinner uses it to fade the ice
            // layer; at 255 it switches the theme for good and moves on.
            if (winState == 2)
            {
                genericTimer += (float)gameTime.ElapsedGameTime.TotalMilliseconds;
                if (genericTimer >= 25.0f)
                {
                    genCounter++;
                    genericTimer = 0;
                    if (genCounter >= 255)
                    {
                        genCounter = 0;
                        currentTheme = natareTheme;
                        winState = 3;
                    }
                }
            }
            // Stage 3 sets the story text for one update, and stage 4 shows it on the scroll.
            if (winState == 3)
            {
                showStoryString = "As you strike the final blow you can feel the Lich's evil drain from this place.  The ice crumbles all around you and you can feel the warm air rushing back in.  It would appear the castle is yours again and your equipment has been returned.  Perhaps you should seal off this place!";
                winState = 4;
            }
            if (winState == 4)
            {
                GamePadState gamePadState = GamePad.GetState(controllingPlayer);
                // A press counts only on the frame it starts (pressed now, released last frame),
                // so a held button does not skip the scroll.
                if ((gamePadState.Buttons.A == ButtonState.Pressed && previousGamePadState.Buttons.A == ButtonState.Released) ||
                    (gamePadState.Buttons.Start == ButtonState.Pressed && previousGamePadState.Buttons.Start == ButtonState.Released) ||
                    (keyboardState.IsKeyDown(Keys.Space) && previousKeyboardState.IsKeyUp(Keys.Space)))
                {
                    showStoryString = "";
                    buildMap = 0;
                    winState = 0;
                    genericTimer = 0;
                    gameState = 7;
                    curMoves = 0;
                    moves = 0;
                    lastScore.deathNote = ourHero.obj_name + " recovered his gear and " + heroGold + " gold.";
                    // Walks from rank 10 upward; at each slot the new score beats, the old entry
                    // moves down one and the new one takes its place, so it rises as far as it
                    // qualifies. A higher level wins outright and equal levels are ranked by gold:
                    // with level 5 and 300 gold against slot entries of level 5 with 200 gold and
                    // level 6, the score passes the first and stops below the second.
                    for (int i = 9; i >= 0; i--)
                    {
                        if (lastScore.deathLevel == highScore[i].deathLevel && lastScore.deathGold > highScore[i].deathGold ||
                            lastScore.deathLevel > highScore[i].deathLevel)
                        {
                            // Slot 9 has no slot below it, so its old entry is dropped.
                            if (i != 9)
                            {
                                highScore[i + 1].deathLevel = highScore[i].deathLevel;
                                highScore[i + 1].deathGold = highScore[i].deathGold;
                                highScore[i + 1].deathNote = highScore[i].deathNote;
                            }
                            highScore[i].deathNote = ourHero.obj_name + " recovered his gear and " + heroGold + " gold.";
                            highScore[i].deathLevel = lastScore.deathLevel;
                            highScore[i].deathGold = lastScore.deathGold;
                            // highScoreRank is written only when the score places; DrawHighScores
                            // treats 999 as not placed.
                            highScoreRank = i;
                        }
                        SaveState.HighScoreSave(gameTime, device);
                    }
                }
            }
            // Runs in every stage and assumes Rubble has at least 5000 slots; each live piece is
            // updated and then passed to KilltheRubble.
            for (int i = 0; i < 5000; i++)
            {
                if (Rubble[i].isAlive)
                {
                    RubbleObject.Update(gameTime, Rubble[i], i);
                    RubbleObject.KilltheRubble(Rubble[i]);
                }
            }
            // End Section [006]
        }

        private void DrawWinner(GameTime gameTime)
        {
            // Section [059]
            Texture2D heroArmour = Content.Load<Texture2D>("Hero//Armour//Hero " + ourHero.obj_Armour.arm_name);
            Texture2D heroWeapon = Content.Load<Texture2D>("Hero//Weapon//Hero " + ourHero.obj_Weapon.wpn_name);
            SpriteFont scrollFont;
            // Picks the map's top-left tile as the hero's position minus (12, 7), clamped to 0..27
            // on X and 0..15 on Y; a hero at X = 5 gives -7, clamped to 0, and one at X = 45 gives
            // 33, clamped to 27.
            Vector2 mapPosition = new Vector2((int)MathHelper.Max(MathHelper.Min((ourHero.obj_position.X - 12), 27), 0), (int)MathHelper.Max(MathHelper.Min((ourHero.obj_position.Y - 7), 15), 0));
            scrollFont = Content.Load<SpriteFont>("Font//scrollFont");
            
                if (winState <= 1 || winState >= 3)
                {
                    // The offsets place the hero's tile at 37.5% of the width and about 41.7% of
                    // the height, and add the shake offsets.
                    DrawtheMap(gameTime, mapPosition, blockWidth, blockHeight, (int)(Deeper.gameWidth * 0.375f - blockWidth * 0.5f - ourHero.obj_position.X * blockWidth) + winX, (int)(Deeper.gameHeight * 0.41666666f - blockHeight * 0.5f - ourHero.obj_position.Y * blockHeight + winY), false, Color.White);
                }
                // Draws the natare map, then the ice map over it tinted with 255 - genCounter in
                // every channel, so the ice layer darkens and turns transparent as stage 2 counts
                // up. currentTheme is left as the ice theme until InputWinner switches it at the
                // end of the stage.
                if (winState == 2)
                {
                    currentTheme = natareTheme;
                    DrawtheMap(gameTime, mapPosition, blockWidth, blockHeight, (int)(Deeper.gameWidth * 0.375f - blockWidth * 0.5f - ourHero.obj_position.X * blockWidth) + winX, (int)(Deeper.gameHeight * 0.41666666f - blockHeight * 0.5f - ourHero.obj_position.Y * blockHeight + winY), false, Color.White);
                    currentTheme = iceTheme;
                    DrawtheMap(gameTime, mapPosition, blockWidth, blockHeight, (int)(Deeper.gameWidth * 0.375f - blockWidth * 0.5f - ourHero.obj_position.X * blockWidth) + winX, (int)(Deeper.gameHeight * 0.41666666f - blockHeight * 0.5f - ourHero.obj_position.Y * blockHeight + winY), false, new Color(255 - genCounter, 255 - genCounter, 255 - genCounter,255 - genCounter));
                }
                // Only the first entry of mapProjectile is drawn here.
                DrawProjectile(gameTime, mapPosition, mapProjectile[0]);
                
                if (winState >= 1)
                {
                    // Each fallFrame step insets the sprite by blockWidth/20 on every side, in
                    // integer math; with blockWidth 64 that is 3 pixels a step, so fallFrame 2
                    // gives a 52-pixel-wide sprite.
                    Rectangle heroPosition = new Rectangle((int)(gameWidth * 0.375 - blockWidth*.5 + blockWidth/20 * fallFrame), (int)(gameHeight*0.41666666f - blockHeight*.5 - blockHeight*.25 + blockHeight/20 * fallFrame), blockWidth - blockWidth/20 * fallFrame * 2, blockHeight - blockHeight/20 * fallFrame * 2);
                    Rectangle itemPosition = new Rectangle((int)(gameWidth * 0.375 - blockWidth*.5 + blockWidth/20 * fallFrame), (int)(gameHeight*0.41666666f - blockHeight*.5 - blockHeight*.25 + blockHeight/20 * fallFrame), blockWidth - blockWidth/20 * fallFrame * 2, blockHeight - blockHeight/20 * fallFrame * 2);
                    Rectangle smallHero = new Rectangle(ourHero.obj_currentframe * sourceBlockDimension, 0, sourceBlockDimension, sourceBlockDimension);
                    // The gear sheets are read with only two frames, taking the hero's frame
                    // modulo 2, while the hero sheet uses the full frame index.
                    int raw = (ourHero.obj_currentframe % 2);
                    Rectangle smallItem = new Rectangle(raw * sourceBlockDimension, 0, sourceBlockDimension, sourceBlockDimension);
                    spriteBatch.Draw(ourHero.obj_sprite, heroPosition, smallHero, Color.White);
                    spriteBatch.Draw(heroArmour, itemPosition, smallItem, Color.White);
                    spriteBatch.Draw(heroWeapon, itemPosition, smallItem, Color.White);
                    // Each live inventory armour is loaded by name and drawn in the same rectangle
                    // as the worn gear.
                    foreach (ArmourInit iArmour in invArmour)
                    {
                        if (iArmour.arm_alive)
                        {
                            Texture2D invArmour = Content.Load<Texture2D>("Hero//Armour//Hero " + iArmour.arm_name);
                            spriteBatch.Draw(invArmour, itemPosition, smallItem, Color.White);
                        }
                    }
                }
                for (int i = 0; i < 5000; i++)
                {
                    if (Rubble[i].isAlive)
                    {
                        RubbleObject.Draw(Rubble[i]);
                    }
                }
                //But wait there is more!!!
                InGameBG.Mist.Update(gameTime, 100);
                InGameBG.Mist.Draw(Color.DarkGray, Color.White);
                //NOW GET SCROLLING!!!
                if (winState == 4)
                {
                    // The scroll, its text and the continue prompt appear only once the story text
                    // is set. The text is scaled by gameHeight / 720, so its layout is sized for a
                    // 720-pixel-high screen.
                    spriteBatch.Draw(Texture.storyScroll, new Rectangle((int)(Deeper.gameWidth*0.11734375), (int)(Deeper.gameHeight*0.099444), (int)(Deeper.gameWidth*0.71484375), (int)(Deeper.gameHeight*0.763889)), Color.White);
                    spriteBatch.DrawString(scrollFont, parseText(showStoryString, 550), new Vector2(textBox.X, textBox.Y), Color.Black, 0.00f, new Vector2(0, 0), (float)Deeper.gameHeight / 720, SpriteEffects.None, 0);
                    spriteBatch.Draw(Texture.continuePrompt, new Rectangle((int)(Deeper.gameWidth*0.34390625), (int)(Deeper.gameHeight*.6897222), (int)(Deeper.gameWidth*0.29296875), (int)(Deeper.gameHeight*0.104166667)), Color.White);
                }
                HUD.OnScreenHelp.Draw();
                HUD.OnScreenMessage.Draw();
                // The HUD skin covers the whole screen and is drawn after the world, so it frames
                // everything drawn before it.
                spriteBatch.Draw(HUD.HUD_Skin.GameBG, totalScreen, Color.White);
                // Stats and level info are left out while gameState is 1.
                if (gameState != 1)
                {
                    HUD.HUD_Stats.DrawStats(ourHero);
                    HUD.HUD_LevelInfo.Draw();
                }
            // End Section [059]
        }

        /// <summary>
        /// In demo mode only the visit-us screen is drawn; otherwise the ten ranked entries and,
        /// when it did not place, the last run's result are listed.
        /// </summary>
        private void DrawHighScores(GameTime gameTime)
        {
            // Section [060] - High Score and VisitUs DrawPhase
            if (!demoMode)
            {
                spriteBatch.Draw(Texture.HiScoreBG, totalScreen, Color.White);
                spriteBatch.Draw(HUD.HUD_Skin.GameBG, totalScreen, Color.White);
                for (int i = 0; i < 10; i++)
                {
                    // Ranks 1 to 9 share one x position. Each label is drawn twice: in grey one
                    // pixel down and right as a shadow, then in yellow for the entry just placed
                    // or white for the rest.
                    if (i < 9)
                    {
                        spriteBatch.DrawString(font, (i + 1).ToString() + ")", new Vector2(((int)(Deeper.gameWidth * 0.1515625) + 1), (int)((int)(Deeper.gameHeight * .3047222) + 1 + (i * adjustedHeight))), Color.Gray, 0f, new Vector2(0, 0), (float)Deeper.gameHeight / 720, SpriteEffects.None, 0);
                        if (i == highScoreRank)
                        {
                            spriteBatch.DrawString(font, (i + 1).ToString() + ")", new Vector2((int)(Deeper.gameWidth * 0.1515625), ((int)(Deeper.gameHeight * .3047222) + (i * adjustedHeight))), Color.Yellow, 0f, new Vector2(0, 0), (float)Deeper.gameHeight / 720, SpriteEffects.None, 0);
                        }
                        else
                        {
                            spriteBatch.DrawString(font, (i + 1).ToString() + ")", new Vector2((int)(Deeper.gameWidth * 0.1515625), ((int)(Deeper.gameHeight * .3047222) + (i * adjustedHeight))), Color.White, 0f, new Vector2(0, 0), (float)Deeper.gameHeight / 720, SpriteEffects.None, 0);
                        }
                    }
                    else
                    {
                        // The wider "10)" label starts further left (0.14375 of the width, 184
                        // pixels at 1280) than the other ranks (about 194 pixels).
                        spriteBatch.DrawString(font, 10 + ")", new Vector2(((int)(Deeper.gameWidth * 0.14375) + 1), (int)((int)(Deeper.gameHeight * .3047222) + 1 + (i * adjustedHeight))), Color.Gray, 0f, new Vector2(0, 0), (float)Deeper.gameHeight / 720, SpriteEffects.None, 0);
                        spriteBatch.DrawString(font, 10 + ")", new Vector2((int)(Deeper.gameWidth * 0.14375), ((int)(Deeper.gameHeight * .3047222) + (i * adjustedHeight))), Color.White, 0f, new Vector2(0, 0), (float)Deeper.gameHeight / 720, SpriteEffects.None, 0);
                    }
                    // Rows are spaced by adjustedHeight from 30.47% of the screen height, with the
                    // same grey shadow and yellow highlight as the rank labels.
                    spriteBatch.DrawString(font, highScore[i].deathNote, new Vector2((int)((int)(Deeper.gameWidth * 0.17890625)+1), ((int)(Deeper.gameHeight * .3047222) +1 + (i * adjustedHeight))), Color.Gray, 0f, new Vector2(0, 0), (float)Deeper.gameHeight / 720, SpriteEffects.None, 0);
                    if (i == highScoreRank)
                    {
                        spriteBatch.DrawString(font, highScore[i].deathNote, new Vector2((int)(Deeper.gameWidth * 0.17890625), ((int)(Deeper.gameHeight * .3047222) + (i * adjustedHeight))), Color.Yellow, 0f, new Vector2(0, 0), (float)Deeper.gameHeight / 720, SpriteEffects.None, 0);
                    }
                    else
                    {
                        spriteBatch.DrawString(font, highScore[i].deathNote, new Vector2((int)(Deeper.gameWidth * 0.17890625), ((int)(Deeper.gameHeight * .3047222) + (i * adjustedHeight))), Color.White, 0f, new Vector2(0, 0), (float)Deeper.gameHeight / 720, SpriteEffects.None, 0);
                    }
                }
                // The extra line near the bottom appears only for a score that did not place and
                // whose note differs from this exact string.
                if (highScoreRank == 999 && lastScore.deathNote != "The hero died on level 1 with 0 gold")
                {
                    spriteBatch.DrawString(font, " ---", new Vector2((int)((int)(Deeper.gameWidth * 0.14375) + 1), (int)((int)((int)(Deeper.gameHeight * .86027778) + 1))), Color.Gray, 0f, new Vector2(0, 0), (float)Deeper.gameHeight / 720, SpriteEffects.None, 0);
                    spriteBatch.DrawString(font, " ---", new Vector2((int)(Deeper.gameWidth * 0.14375), (int)((int)(Deeper.gameHeight * .86027778))), Color.Yellow, 0f, new Vector2(0, 0), (float)Deeper.gameHeight / 720, SpriteEffects.None, 0);
                    spriteBatch.DrawString(font, lastScore.deathNote, new Vector2((int)((int)(Deeper.gameWidth * 0.17890625)+1), (int)((int)(Deeper.gameHeight * .86027778) + 1)), Color.Gray, 0f, new Vector2(0, 0), (float)Deeper.gameHeight / 720, SpriteEffects.None, 0);
                    spriteBatch.DrawString(font, lastScore.deathNote, new Vector2((int)(Deeper.gameWidth * 0.17890625), (int)(Deeper.gameHeight * .86027778)), Color.Yellow, 0f, new Vector2(0, 0), (float)Deeper.gameHeight / 720, SpriteEffects.None, 0);
                }
            }
            else
            {
                spriteBatch.Draw(Texture.visitus, totalScreen, Color.White);
            }
            // End Section [060]
        }

        private void DrawGameMenu(GameTime gameTime)
        {
            // Section [061] - Game Menu
            SpriteFont scrollFont = Content.Load<SpriteFont>("Font\\scrollFont");
            // The running game is drawn first so the menu appears over it.
            DrawGame(gameTime);
            spriteBatch.Draw(Texture.menuBG, new Rectangle((int)(Deeper.gameWidth * .214844), (int)(Deeper.gameHeight * .156944), (int)(Deeper.gameWidth * .273438), (int)(Deeper.gameHeight * .298612)), Color.Gray);
            // The highlight bar's top is 0.138889 of the height plus one 40/720 row per menuLine;
            // at 720 pixels that is 100 + 40 × menuLine, and the four labels sit at 140, 180, 220
            // and 260.
            spriteBatch.Draw(Texture.scrollBar, new Rectangle((int)(Deeper.gameWidth * 0.234375), (int)((Deeper.gameHeight * 0.138889) + (int)(Deeper.gameHeight * (40 / 720f)) * menuLine), (int)(Deeper.gameWidth * .234375), (int)(Deeper.gameHeight * (40 / 720f))), Color.Gray);
            spriteBatch.DrawString(scrollFont, "Return to Game", new Vector2((int)(Deeper.gameWidth * (310 / 1280f)), (int)(Deeper.gameHeight * (140 / 720f))), Color.White, 0f, new Vector2(0, 0), gameHeight / 720f, SpriteEffects.None, 0);
            // 0.25 of the height is 180 pixels at 720, the same row spacing as the other labels.
            spriteBatch.DrawString(scrollFont, "Exit to Main Menu", new Vector2((int)(Deeper.gameWidth * (310 / 1280f)), (int)(Deeper.gameHeight * 0.25f)), Color.White, 0f, new Vector2(0, 0), gameHeight / 720f, SpriteEffects.None, 0);
            spriteBatch.DrawString(scrollFont, "Help Screen", new Vector2((int)(Deeper.gameWidth * (310 / 1280f)), (int)(Deeper.gameHeight * (220/720f))), Color.White, 0f, new Vector2(0, 0), gameHeight / 720f, SpriteEffects.None, 0);
            // Save and Quit is drawn in white only outside demo mode, past level 0 and with a
            // storage device set; otherwise it is drawn in dark grey.
            if (!demoMode && (level > 0) && device != null)
            {
                spriteBatch.DrawString(scrollFont, "Save and Quit", new Vector2((int)(Deeper.gameWidth * (310 / 1280f)), (int)(Deeper.gameHeight * (260 / 720f))), Color.White, 0f, new Vector2(0, 0), gameHeight / 720f, SpriteEffects.None, 0);
            }
            else
            {
                spriteBatch.DrawString(scrollFont, "Save and Quit", new Vector2((int)(Deeper.gameWidth * (310 / 1280f)), (int)(Deeper.gameHeight * (260 / 720f))), new Color(60, 60, 60), 0f, new Vector2(0, 0), gameHeight / 720f, SpriteEffects.None, 0);
            }
            // End Section [061]
        }
    }
}
