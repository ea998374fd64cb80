/*
 * Runs two end-of-game sequences as small state machines: a victory where the hero is pulled into
 * light and walked home, and an alternate ending where the defeated boss's spirit takes over the
 * hero. Each ending has an Input method that advances winState and a Draw method that renders
 * according to winState, both meant to run each frame. They share winState, genCounter,
 * ourHero.obj_timer, mapProjectile[0] and showStoryString, so the Draw side both reads the Input
 * side's progress and, in the victory, moves the hero that InputWinner waits on. Both endings
 * finish in state 99, which records the run in a ten-entry high score table, saves it through
 * HighScoreSave and switches gameState to 7.
 */
using System;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using Microsoft.Xna.Framework.Storage;
using System.IO;

namespace DungeonDeeper
{
    public partial class Deeper : Microsoft.Xna.Framework.Game
    {
                /// <summary>
                /// Advances the victory sequence one step per call; several states can pass in one
                /// call because each state is tested in turn with plain ifs, not else-ifs. Order of
                /// states: 0 launch light projectile, 1 wait for it to die, 2/3 fade in over about
                /// 75 steps, 4 fade out on a rebuilt map, 5 wait for the walk home, 6 story scroll,
                /// 99 score and exit.
                /// </summary>
                private void InputWinner(GameTime gameTime)
        {


            playerOnFire.Stop();
            // State 0 runs only once per ending because it moves straight to state 1; it reuses
            // projectile slot 0 for the light effect.
            if (winState == 0)
            {
                winState = 1;
                mapProjectile[0].prj_alive = true;
                mapProjectile[0].prj_name = "light";
                // The light starts on the hero's tile, so DrawProjectile shows it where the hero
                // stands.
                mapProjectile[0].prj_position = ourHero.obj_position;
                mapProjectile[0].prj_frameCount = 3;
                mapProjectile[0].prj_interval = 200;


                mapProjectile[0].prj_sprite = Content.Load<Texture2D>(@"projectiles\light");
            }

            // Stays in state 1 until prj_alive turns false; until then InputProjectiles updates
            // the projectile each call.
            if (winState == 1)
            {
                if (mapProjectile[0].prj_alive == false)
                {
                    winState = 2;
                    genCounter = 0;
                    // genCounter and the hero timer are zeroed here because states 3 and 4 use
                    // them as the fade counter and its 100 ms clock.
                    ourHero.obj_timer = 0;
                }
                else
                {
                    InputProjectiles(gameTime, mapProjectile[0]);
                }
            }

            // State 2 always moves on to state 3 in the same call, after at most one counter step.
            if (winState == 2)
            {
                ourHero.obj_timer += (float)gameTime.ElapsedGameTime.TotalMilliseconds;
                if ((genCounter < 75) && (ourHero.obj_timer >= 100f))
                {
                    genCounter++;
                    ourHero.obj_timer = 0;
                }
                winState = 3;
            }
            if (winState == 3)
            {
                ourHero.obj_timer += (float)gameTime.ElapsedGameTime.TotalMilliseconds;
                // Each step needs at least 100 ms of accumulated frame time and the timer restarts
                // at 0, so reaching 75 takes at least 7.5 seconds.
                if ((genCounter < 75) && (ourHero.obj_timer >= 100f))
                {
                    genCounter++;
                    ourHero.obj_timer = 0;
                }
                // InitMap runs while level is 0, so the map it builds is the one for that level
                // value; level is then set to 25, and that 25 is what state 99 records as the
                // score's level.
                if ((genCounter >= 75) && (winState == 3))
                {
                    winState = 4;
                    level = 0;
                    blockHeight = 40;
                    blockWidth = 40;
                    InitMap(gameTime);
                    // (11,4) is the start of the walk that DrawWinner performs in state 5: three
                    // steps down to Y 7, then seven steps left to X 4.
                    ourHero.obj_position = new Vector2(11, 4);
                    level = 25;
                }
            }
            // Counts genCounter back from 75 to 0 at one step per 100 ms, which DrawWinner uses to
            // thin the overlay; DrawWinner also adds to and resets obj_timer in this state, so
            // both methods share this clock.
            if (winState == 4)
            {
                ourHero.obj_timer += (float)gameTime.ElapsedGameTime.TotalMilliseconds;

                if ((genCounter > 0) && (ourHero.obj_timer >= 100f))
                {
                    genCounter--;
                    ourHero.obj_timer = 0;
                }
                if ((genCounter <= 0) && (winState == 4))
                {
                    winState = 5;
                }
            }
            // Only DrawWinner moves the hero in state 5, so this exact position check is what ends
            // the walk.
            if ((winState == 5) && (ourHero.obj_position == new Vector2(4, 7)))
            {
                Sound.doorNoise.Play(option.opt_soundVolume, 0, 0);
                showStoryString = "As you are pulled into the white light, you feel the evil wash away from you like a wave retreating from the shore.  When your eyes finally adjust you are able to see your house down the path.  It is finally over.... It must be time for a nap!";
                winState = 6;

            }

            if (winState == 6)
            {


                // Runs once, since opt_achieve8 is set true inside; it also sets opt_achieve2 and
                // persists both flags through OptionSave.
                if ((option.opt_achieve8 == false) && (option.opt_dificulty == "Hard"))
                {
                    option.opt_achieve8 = true;
                    DungeonDeeper.HUD.OnScreenMessage.StartMessage("Award Unlocked: \"Know thy enemy.\" Play as Natare unlocked", "High");
                    DungeonDeeper.HUD.OnScreenHelp.StartHelpMessage("Know thy", "enemy", '¢', true, true);


                    option.opt_achieve2 = true;
                    OptionSave(gameTime, device);

                }

                // Each button or key counts only on the press edge, pressed now and released in
                // the previous state, so a held button does not skip the scroll. The last clause
                // instead depends on genCounter and deathState.
                if ((((GamePad.GetState(controllingPlayer).Buttons.A == ButtonState.Pressed) && (previousGamePadState.Buttons.A == ButtonState.Released)) ||
                    ((GamePad.GetState(controllingPlayer).Buttons.Start == ButtonState.Pressed) && (previousGamePadState.Buttons.Start == ButtonState.Released)) ||
                    ((keyboardState.IsKeyDown(Keys.Space) == true) && (previousKeyboardState.IsKeyUp(Keys.Space) == true)) || ((genCounter >= 75) && (deathState == 3))))
                {
                    showStoryString = "";
                    winState = 99;

                }
            }
            // Resets the ending state for the next game and switches gameState to 7 before
            // recording the score.
            if (winState == 99)
            {
                buildMap = 0;
                winState = 0;
                genericTimer = 0;
                gameState = 7;
                curMoves = 0;
                moves = 0;

                lastScore.deathNote = ourHero.obj_name + " saved the world with the Sphere of Souls and " + heroGold + " gold.";
                lastScore.deathGold = heroGold;
                lastScore.deathLevel = level;





                // Walks the table from the bottom up; each slot the new score beats is copied down
                // one place and the new score is written into it, so it rises until a slot holds a
                // better score. Example: levels 30, 25, 20 in slots 0 to 2 and a new 22: slot 2
                // beats, 20 moves to slot 3, 22 lands in slot 2; slot 1 (25) does not beat, so 22
                // stays.
                for (int x = 9; x >= 0; x--)
                {
                    // A higher level always wins; equal level needs strictly more gold, so a tie
                    // leaves the older entry above.
                    if (((lastScore.deathLevel == highScore[x].deathLevel) && (lastScore.deathGold > highScore[x].deathGold)) || (lastScore.deathLevel > highScore[x].deathLevel))
                    {
                        // Slot 9 has no slot below it, so its old entry is dropped.
                        if (x != 9)
                        {

                            highScore[x + 1].deathLevel = highScore[x].deathLevel;
                            highScore[x + 1].deathGold = highScore[x].deathGold;
                            highScore[x + 1].deathNote = highScore[x].deathNote;
                        }

                        highScore[x].deathNote = ourHero.obj_name + " saved the world with the Sphere of Souls and " + heroGold + " gold.";


                        highScore[x].deathLevel = lastScore.deathLevel;
                        highScore[x].deathGold = lastScore.deathGold;

                        // Ends as the highest place the new score reached; it is left unchanged if
                        // no slot was beaten.
                        highScoreRank = x;

                    }

                    // Called on every pass of the loop, so the file is rewritten after each slot
                    // is checked.
                    HighScoreSave(gameTime, device);
                }


            }

        }

        /// <summary>
        /// Renders the victory sequence according to winState, and in states 4 and above also
        /// advances the hero's walk and animation, which InputWinner relies on in state 5.
        /// </summary>
        private void DrawWinner(GameTime gameTime)
        {
            // Armour and weapon overlay sheets are looked up by the equipped items' names, so
            // every item name needs a matching content asset.
            Texture2D drawArmour = Content.Load<Texture2D>("Hero//Armour//Hero " + ourHero.obj_Armour.arm_name);
            Texture2D drawWeapon = Content.Load<Texture2D>("Hero//Weapon//Hero " + ourHero.obj_Weapon.wpn_name);



            // Offset is the hero position minus (12,7), clamped to 0..27 in X and 0..15 in Y.
            // Example: hero at (11,4) gives -1 and -3, so the offset is (0,0); hero at (40,20)
            // gives (27,13).
            Vector2 drawOffSet = new Vector2(MathHelper.Max(MathHelper.Min((int)ourHero.obj_position.X - 12, 27), 0),
                                                MathHelper.Max(MathHelper.Min((int)ourHero.obj_position.Y - 7, 15), 0));


            Texture2D storyScreen;



            storyScreen = Content.Load<Texture2D>(@"levels//tutorial_post");
            Content.Load<Texture2D>(@"levels//tutorial_over");
            SpriteFont scrollFont = Content.Load<SpriteFont>("Font//scrollFont");

            // After the map rebuild in state 4 the map is drawn from the fixed grid origin; before
            // it, the origin is shifted so the hero stays centred.
            if (winState >= 4)
            {
                DrawtheMap(gameTime, drawOffSet, blockWidth, blockHeight, gridStartWidth, gridStartHeight, false, false);
            }
            else
            {
                // Example: gameWidth 1280, blockWidth 40, hero X 10 gives 480 - 20 - 400 = 60 as
                // the left edge.
                DrawtheMap(gameTime, drawOffSet, blockWidth, blockHeight, (int)((gameWidth * .375) - ((blockWidth * .5)) - (ourHero.obj_position.X * blockWidth)),
                    (int)((gameHeight * .41666666) - ((blockHeight * .5)) - (ourHero.obj_position.Y * blockHeight)), false, false);

            }


            DrawProjectile(gameTime, drawOffSet, mapProjectile[0]);

            // Draws the blender texture once for every two counter steps, rounded up, so
            // genCounter 75 gives 38 stacked draws and the overlay grows as the counter rises.
            if (winState == 3)
            {
                for (int x = 0; x < genCounter; x += 2)
                {
                    spriteBatch.Draw(Texture.blender, new Rectangle(gridStartWidth, gridStartHeight, (int)(gameWidth * 0.9), (int)(gameHeight * 0.9)), Color.White);
                }
            }


            if (winState >= 4)
            {
                spriteBatch.Draw(storyScreen, new Rectangle((int)(.1f * gameWidth), (int)(.1f * gameHeight), (int)(.8f * gameWidth), (int)(.8f * gameHeight)), Color.White);

                // This timer is the same obj_timer that InputWinner advances and resets while
                // winState is 4.
                ourHero.obj_timer += (float)gameTime.ElapsedGameTime.TotalMilliseconds;
                if ((ourHero.obj_timer >= ourHero.obj_interval))
                {
                    // The hero first walks down to row 7, then left to column 4, one tile per
                    // obj_interval, with a move sound on each step.
                    if ((winState == 5) && (ourHero.obj_position.Y < 7))
                    {
                        ourHero.obj_position.Y += 1;
                        ourHero.obj_snd_move.Play(option.opt_soundVolume, 0, 0); 

                    }
                    else if ((winState == 5) && (ourHero.obj_position.X > 4))
                    {
                        // Checked on each left step but unlocked only once and only on Normal or
                        // Hard difficulty; the flag is saved straight away through OptionSave.
                        if (option.opt_achieve5 == false)
                        {
                            if ((option.opt_dificulty == "Normal") || (option.opt_dificulty == "Hard"))
                            {
                                option.opt_achieve5 = true;
                                DungeonDeeper.HUD.OnScreenHelp.StartHelpMessage("Easy is", "for chumps", '¢', true, true);
                                DungeonDeeper.HUD.OnScreenMessage.StartMessage("Award Unlocked: \"Easy is for chumps.\" Water skin unlocked", "High");

                                OptionSave(gameTime, device);
                            }
                        }
                        ourHero.obj_position.X -= 1;
                        ourHero.obj_snd_move.Play(option.opt_soundVolume, 0, 0); 
                    }


                    ourHero.obj_timer = 0;
                    ourHero.obj_currentframe += 1;
                    // The frame wraps to 0 at obj_frameCount and is held at 0 while the hero is
                    // asleep, stoned or frozen.
                    if (ourHero.obj_currentframe == ourHero.obj_frameCount || (ourHero.obj_awake == false) || ourHero.obj_stoned || ourHero.obj_frozen)
                    {
                        ourHero.obj_currentframe = 0;
                    }

                }

                // Screen position is the hero tile minus the view offset, times the scaled tile
                // size, nudged a quarter tile right and up.
                Rectangle drawHeroFrame = new Rectangle((int)(gridStartWidth + (((int)ourHero.obj_position.X - (int)drawOffSet.X) * adjustedWidth) + (adjustedWidth * 0.25)), (gridStartHeight + ((int)ourHero.obj_position.Y - (int)drawOffSet.Y) * adjustedHeight) - ((int)(adjustedHeight * 0.25)), adjustedWidth, adjustedHeight);
                Rectangle drawSourceFrame = new Rectangle(ourHero.obj_currentframe * sourceBlockDimension, 0, sourceBlockDimension, sourceBlockDimension);

                // Armour and weapon sheets are indexed with two frames, so they alternate on the
                // parity of the hero's frame.
                int itemFrame = ourHero.obj_currentframe % 2;

                Rectangle drawHeroItemFrame = new Rectangle((int)(gridStartWidth + (((int)ourHero.obj_position.X - (int)drawOffSet.X) * adjustedWidth) + (adjustedWidth * 0.25)), (gridStartHeight + ((int)ourHero.obj_position.Y - (int)drawOffSet.Y) * adjustedHeight) - ((int)(adjustedHeight * 0.25)), adjustedWidth, adjustedHeight);
                Rectangle drawSourceItemFrame = new Rectangle(itemFrame * sourceBlockDimension, 0, sourceBlockDimension, sourceBlockDimension);

                
                    // The hero is hidden once the story scroll appears in state 6.
                    if (winState < 6)
                    {
                        spriteBatch.Draw(ourHero.obj_sprite, drawHeroFrame, drawSourceFrame, Color.White);
                        spriteBatch.Draw(drawArmour, drawHeroItemFrame, drawSourceItemFrame, Color.White);
                        spriteBatch.Draw(drawWeapon, drawHeroItemFrame, drawSourceItemFrame, Color.White);

                    }
                


            }



            if (winState >= 4)
            {

                genericTimer += (float)gameTime.ElapsedGameTime.TotalMilliseconds;
                // Cycles smokeFrame through 0 to 3, one frame per 300 ms, and loads the matching
                // TutorialAnimated image.
                if (genericTimer >= 300)
                {
                    genericTimer = 0;
                    smokeFrame++;
                    if (smokeFrame == 4)
                    {
                        smokeFrame = 0;
                    }
                }
                Texture2D smokeImage = Content.Load<Texture2D>(@"levels//TutorialAnimated" + smokeFrame);

                spriteBatch.Draw(smokeImage, new Rectangle((int)(.1f * gameWidth), (int)(.1f * gameHeight), (int)(.8f * gameWidth), (int)(.8f * gameHeight)), Color.White);
            }

            DungeonDeeper.InGameBG.Mist.Update(gameTime, 100);
            DungeonDeeper.InGameBG.Mist.Draw(Color.DarkGray, Color.White);



            // Fade-out mirror of state 3: the number of overlay draws drops as InputWinner counts
            // genCounter down.
            if (winState == 4)
            {
                for (int x = genCounter; x > 0; x -= 2)
                {
                    spriteBatch.Draw(Texture.blender, new Rectangle(gridStartWidth, gridStartHeight, (int)(gameWidth * 0.9), (int)(gameHeight * 0.9)), Color.White);
                }
            }


            if (winState == 6)
            {



                spriteBatch.Draw(Texture.storyScroll, new Rectangle((int)(gameWidth * .11734375), (int)(gameHeight * .099444), (int)(gameWidth * 0.71484375), (int)(gameHeight * 0.763889)), Color.White);
                // Text is wrapped by parseText at width 550 and scaled by gameHeight / 720, which
                // is 1 at a 720-pixel-high screen.
                spriteBatch.DrawString(scrollFont, parseText(showStoryString, 550), new Vector2(textBox.X, textBox.Y), Color.Black, 0, new Vector2(0, 0), (float)gameHeight / 720, SpriteEffects.None, 0);
                spriteBatch.Draw(Texture.continuePrompt, new Rectangle((int)(gameWidth * .34390625), (int)(gameHeight * .6897222), (int)(gameWidth * .29296875), (int)(gameHeight * .104166667)), Color.White);



            }

            DungeonDeeper.HUD.OnScreenHelp.Draw();
            DungeonDeeper.HUD.OnScreenMessage.Draw();


            // The HUD background is drawn over the whole screen after the scene, so it sits on
            // top; stats are skipped while gameState is 1.
            spriteBatch.Draw(DungeonDeeper.HUD.HUD_Skin.GameBG, totalScreen, Color.White);
            if (gameState != 1)
            {
                DungeonDeeper.HUD.HUD_Stats.DrawStats(ourHero);
                DungeonDeeper.HUD.HUD_LevelInfo.Draw();
            }



            
        }
        /// <summary>
        /// Advances the alternate ending: a lightning projectile from the boss's position, the boss
        /// monster recreated on the hero, a fade held at full strength, then the story scroll and
        /// the same score recording as the victory, under a different note.
        /// </summary>
        private void InputNatareWinner(GameTime gameTime)
        {


            playerOnFire.Stop();
            if (winState == 0)
            {
                winState = 1;
                mapProjectile[0].prj_alive = true;
                mapProjectile[0].prj_name = "lightning";
                // The lightning starts at monsters[0], the slot DrawNatareWinner later draws as
                // the boss.
                mapProjectile[0].prj_position = monsters[0].obj_position;
                mapProjectile[0].prj_frameCount = 3;
                mapProjectile[0].prj_interval = 200;


                mapProjectile[0].prj_sprite = Content.Load<Texture2D>(@"projectiles\lightning");
            }

            if (winState == 1)
            {
                if (mapProjectile[0].prj_alive == false)
                {
                    winState = 2;
                    genCounter = 0;
                    ourHero.obj_timer = 0;
                    // Rebuilds monsters[0] through CreateMonster, keeps its new position as
                    // obj_start, then puts it on the hero's tile with "Blink" behaviour.
                    CreateMonster(gameTime, monsters[0], 0, 16);
                    monsters[0].obj_start = monsters[0].obj_position;
                    monsters[0].obj_position = ourHero.obj_position;
                    monsters[0].obj_behavior = "Blink";
                }
                else
                {
                    InputProjectiles(gameTime, mapProjectile[0]);
                }
            }

            // State 2 has no work here and passes straight to state 3.
            if (winState == 2)
            {
                winState = 3;
            }
            if (winState == 3)
            {
                ourHero.obj_timer += (float)gameTime.ElapsedGameTime.TotalMilliseconds;
                // Same 100 ms step as in the victory, so reaching 75 takes at least 7.5 seconds.
                if ((genCounter < 75) && (ourHero.obj_timer >= 100f))
                {
                    genCounter++;
                    ourHero.obj_timer = 0;
                }
                if ((genCounter >= 75) && (winState == 3))
                {

                    winState = 4;
                }
            }
            if (winState == 4)
            {
                // Sets the story text once, then moves straight to state 5 where the scroll is
                // drawn.
                showStoryString = "Just as you land the final blow to taldaBex, his dark spirit erupts from his collapsing corpse in a flash of lightning.  Sadly it attaches to the nearest host which is you.  Your spirit already weakened, your strength sapped, you are easily possessed and will now guard the sphere of souls for eternity.";
                winState = 5;
            }
            if ((winState == 5))
            {


                // Same edge-triggered continue check as the victory scroll.
                if ((((GamePad.GetState(controllingPlayer).Buttons.A == ButtonState.Pressed) && (previousGamePadState.Buttons.A == ButtonState.Released)) ||
                    ((GamePad.GetState(controllingPlayer).Buttons.Start == ButtonState.Pressed) && (previousGamePadState.Buttons.Start == ButtonState.Released)) ||
                    ((keyboardState.IsKeyDown(Keys.Space) == true) && (previousKeyboardState.IsKeyUp(Keys.Space) == true)) || ((genCounter >= 75) && (deathState == 3))))
                {
                    showStoryString = "";
                    winState = 99;

                }
            }
            if (winState == 99)
            {
                buildMap = 0;
                winState = 0;
                genericTimer = 0;
                gameState = 7;
                curMoves = 0;
                moves = 0;

                // Unlike the victory, level is not changed in this ending, so the current level is
                // what gets recorded.
                lastScore.deathNote = ourHero.obj_name + " will guard the Sphere of Souls and " + heroGold + " gold forever.";
                lastScore.deathGold = heroGold;
                lastScore.deathLevel = level;





                // Same bottom-up insertion into the ten-slot table as in InputWinner.
                for (int x = 9; x >= 0; x--)
                {
                    if (((lastScore.deathLevel == highScore[x].deathLevel) && (lastScore.deathGold > highScore[x].deathGold)) || (lastScore.deathLevel > highScore[x].deathLevel))
                    {
                        if (x != 9)
                        {

                            highScore[x + 1].deathLevel = highScore[x].deathLevel;
                            highScore[x + 1].deathGold = highScore[x].deathGold;
                            highScore[x + 1].deathNote = highScore[x].deathNote;
                        }

                        highScore[x].deathNote = ourHero.obj_name + " will guard the Sphere of Souls and " + heroGold + " gold forever."; ;

                        highScore[x].deathLevel = lastScore.deathLevel;
                        highScore[x].deathGold = lastScore.deathGold;

                        highScoreRank = x;

                    }

                    HighScoreSave(gameTime, device);
                }


            }

        }

        /// <summary>
        /// Renders the alternate ending; the view stays centred on the hero, and this method also
        /// advances the hero animation clock.
        /// </summary>
        private void DrawNatareWinner(GameTime gameTime)
        {
            Texture2D drawArmour = Content.Load<Texture2D>("Hero//Armour//Hero " + ourHero.obj_Armour.arm_name);
            Texture2D drawWeapon = Content.Load<Texture2D>("Hero//Weapon//Hero " + ourHero.obj_Weapon.wpn_name);



            Vector2 drawOffSet = new Vector2(MathHelper.Max(MathHelper.Min((int)ourHero.obj_position.X - 12, 27), 0),
                                                MathHelper.Max(MathHelper.Min((int)ourHero.obj_position.Y - 7, 15), 0));



            SpriteFont scrollFont = Content.Load<SpriteFont>(@"Font\scrollFont");


            // Unlike the victory, the map is always drawn centred on the hero, since this ending
            // never rebuilds it.
            DrawtheMap(gameTime, drawOffSet, blockWidth, blockHeight, (int)((gameWidth * .375) - ((blockWidth * .5)) - (ourHero.obj_position.X * blockWidth)),
                (int)((gameHeight * .41666666) - ((blockHeight * .5)) - (ourHero.obj_position.Y * blockHeight)), false, false);



            DrawProjectile(gameTime, drawOffSet, mapProjectile[0]);

            // Black-tinted overlay whose draw count follows genCounter; genCounter is not counted
            // back down in this ending, so from state 4 on it stays at 38 draws.
            if (winState >= 3)
            {
                for (int x = 0; x < genCounter; x += 2)
                {
                    spriteBatch.Draw(Texture.blender, new Rectangle(gridStartWidth, gridStartHeight, (int)(gameWidth * 0.9), (int)(gameHeight * 0.9)), Color.Black);
                }
            }


            // InputNatareWinner also adds to and resets this obj_timer in state 3, so both methods
            // share the clock then.
            ourHero.obj_timer += (float)gameTime.ElapsedGameTime.TotalMilliseconds;
            if ((ourHero.obj_timer >= ourHero.obj_interval))
            {
                ourHero.obj_timer = 0;
                ourHero.obj_currentframe += 1;
                if (ourHero.obj_currentframe == ourHero.obj_frameCount || (ourHero.obj_awake == false) || ourHero.obj_stoned || ourHero.obj_frozen)
                {
                    ourHero.obj_currentframe = 0;
                }

            }

            // The hero is drawn at a fixed screen spot, derived from screen size and block size
            // instead of its tile position.
            Rectangle drawHeroFrame = new Rectangle((int)(gridStartWidth + (gameWidth * .34375) - (blockWidth * .5)), (int)(gridStartHeight + (gameHeight * 0.3611111) - (blockHeight * .5) - (blockHeight * .25)), blockWidth, blockHeight);
            Rectangle drawSourceFrame = new Rectangle(ourHero.obj_currentframe * sourceBlockDimension, 0, sourceBlockDimension, sourceBlockDimension);

            int itemFrame = ourHero.obj_currentframe % 2;

            Rectangle drawHeroItemFrame = new Rectangle((int)(gridStartWidth + (gameWidth * .34375) - (blockWidth * .5)), (int)(gridStartHeight + (gameHeight * 0.3611111) - (blockHeight * .5) - (blockHeight * .25)), blockWidth, blockHeight);
            Rectangle drawSourceItemFrame = new Rectangle(itemFrame * sourceBlockDimension, 0, sourceBlockDimension, sourceBlockDimension);

            if (winState < 6)
            {
                // Before the lightning ends the hero is drawn fully equipped.
                if (winState < 2)
                {
                    spriteBatch.Draw(ourHero.obj_sprite, drawHeroFrame, drawSourceFrame, Color.White);
                    spriteBatch.Draw(drawArmour, drawHeroItemFrame, drawSourceItemFrame, Color.White);
                    spriteBatch.Draw(drawWeapon, drawHeroItemFrame, drawSourceItemFrame, Color.White);

                }
                else
                {
                    // From state 2 on the armour layer is left out and monsters[0], now placed on
                    // the hero's tile, is drawn there as well.
                    spriteBatch.Draw(ourHero.obj_sprite, drawHeroFrame, drawSourceFrame, Color.White);
                    spriteBatch.Draw(drawWeapon, drawHeroItemFrame, drawSourceItemFrame, Color.White);
                    DrawMonster(gameTime, drawOffSet, monsters[0]);
                }

            }

            DungeonDeeper.InGameBG.Mist.Update(gameTime, 100);
            DungeonDeeper.InGameBG.Mist.Draw(Color.DarkGray, Color.White);



            // The scroll appears in state 5, where InputNatareWinner waits for the continue press.
            if (winState == 5)
            {



                spriteBatch.Draw(Texture.storyScroll, new Rectangle((int)(gameWidth * .11734375), (int)(gameHeight * .099444), (int)(gameWidth * 0.71484375), (int)(gameHeight * 0.763889)), Color.White);
                spriteBatch.DrawString(scrollFont, parseText(showStoryString, 550), new Vector2(textBox.X, textBox.Y), Color.Black, 0, new Vector2(0, 0), (float)gameHeight / 720, SpriteEffects.None, 0);
                spriteBatch.Draw(Texture.continuePrompt, new Rectangle((int)(gameWidth * .34390625), (int)(gameHeight * .6897222), (int)(gameWidth * .29296875), (int)(gameHeight * .104166667)), Color.White);



            }

            spriteBatch.Draw(DungeonDeeper.HUD.HUD_Skin.GameBG, totalScreen, Color.White);
            if (gameState != 1)
            {
                DungeonDeeper.HUD.HUD_Stats.DrawStats(ourHero);
                DungeonDeeper.HUD.HUD_LevelInfo.Draw();
            }



            // Draws each of the 20 in-game message slots that is marked alive, after the HUD so
            // they sit above it.
            for (int x = 0; x < 20; x++)
            {
                if (gameMessage[x].txt_alive)
                {
                    DrawInGameMessage(gameTime, drawOffSet, gameMessage[x], x);
                }
            }


        }

        /// <summary>
        /// Writes the whole ten-entry high score table to storage, replacing any earlier file; any
        /// failure is reported through UpdateSliderMessage and the method returns normally.
        /// </summary>
        private void HighScoreSave(GameTime gameTime, StorageDevice deviceStatic)
        {
            try
            {


                // Open a storage container.
                if (deviceStatic != null && deviceStatic.IsConnected)
                {
                    // Opening the container is asynchronous, but the call blocks on the wait
                    // handle until it completes, so the save finishes within this call.
                    IAsyncResult result = deviceStatic.BeginOpenContainer(@"Denizen Generic", null, null);

                    // Wait for the WaitHandle to become signaled.
                    result.AsyncWaitHandle.WaitOne();

                    StorageContainer container = deviceStatic.EndOpenContainer(result);

                    // Close the wait handle.
                    result.AsyncWaitHandle.Close();

                    // Check to see whether the save exists.
                    string filename = string.Format(@"..//HighScores.DAT");
                    // An existing file is deleted first so the new one holds only the current
                    // table.
                    if (container.FileExists(filename))
                        // Delete it so that we can create one fresh.
                        container.DeleteFile(filename);

                    // Create the file.
                    Stream stream = container.CreateFile(filename);

                    // Write the scores to the stream as lines of text.
                    using (StreamWriter writer = new StreamWriter(stream))
                    {
                        try
                        {

                            // Each entry is three lines in this order: note, level, gold, giving
                            // 30 lines for the table; anything that reads the file back has to use
                            // the same order.
                            for (int x = 0; x < 10; x++)
                            {
                                writer.WriteLine(highScore[x].deathNote);
                                writer.WriteLine(highScore[x].deathLevel);
                                writer.WriteLine(highScore[x].deathGold);

                            }
                        }
                        catch
                        {
                            // An exception while writing is caught here, so the container is still
                            // disposed afterwards.
                            UpdateSliderMessage(gameTime, "Error Loading File", "Storage or File not", "ready.", Color.Red, 1, false);

                        }
                        finally
                        {
                            // Closing the writer flushes the lines to the stream before the
                            // container is disposed.
                            if (writer != null)
                                writer.Close();
                        }

                        // Dispose the container, to commit changes.
                        container.Dispose();

                    }
                }
                else
                {
                    // A null or disconnected device skips the save and only shows the message.
                    UpdateSliderMessage(gameTime, "Save Failed!", "Storage Device", "not ready.", Color.Red, 1, false);
                }

            }
            catch
            {
                // Catches failures outside the write loop, such as opening the container or
                // creating the file, and shows the same message.
                UpdateSliderMessage(gameTime, "Save Failed!", "Storage Device", "not ready.", Color.Red, 1, false);
            }
        }


    }
}
