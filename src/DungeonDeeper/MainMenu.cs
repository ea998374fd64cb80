/*
 * Runs the title menu and the award gallery. While either screen is active, a background game
 * keeps running: if buildMap is 0, a new map at a random level is built, and the hero steps by
 * NPCMove whenever heroCurTime passes heroTimer. InputMenu moves a five-entry cursor held in
 * menuLine and turns a confirm press into a new gameState, and DrawMenu draws the panels, cursor
 * and labels from that same menuLine. UpdateAchieve copies the eight opt_achieve flags into
 * gameAwards and ends in state 51. InputAchieve then reuses menuLine (1 to 8) to slide between
 * awards and resets it to 1 on leaving.
 */
#region using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Storage;
#endregion
namespace DungeonDeeper
{
    /// <summary>
    /// This is the main type for your game
    /// </summary>
    public partial class Deeper : Game
    {
        /// <summary>
        /// Handles one update of the title menu: it keeps the background demo going, moves the
        /// cursor with wrap-around, and maps a confirm press on entries 1 to 5 to the next
        /// gameState.
        /// </summary>
        private void InputMenu(GameTime gameTime)
        {
            DungeonDeeper.HUD.OnScreenHelp.Update(gameTime);
            // hsTimer counts seconds and menu input never resets it, so after 120 s in total the
            // state switches to 7 no matter what the player does; setting it back to 0 restarts
            // the count.
            hsTimer += (float)gameTime.ElapsedGameTime.TotalSeconds;
            if (hsTimer >= 120)
            {
                gameState = 7;
                hsTimer = 0;
            }

            // A buildMap of 0 means no background map exists yet. One is built with hero strength
            // 18 at a random level: random.Next(0, 20) returns 0 to 19, and the +1 gives 1 to 20.
            // All sTicker strings are emptied first.
            if (buildMap == 0)
            {
                InitGame(gameTime);
                for (int s = 0; s < sTicker.Length; s++)
                {
                    sTicker[s] = "";
                }
                ourHero.obj_strength = 18;
                level = random.Next(0, 20) + 1;
                gameState = 1;
                InitMap(gameTime);
            }
            // heroCurTime accumulates milliseconds. Once it exceeds heroTimer, the hero takes one
            // NPCMove step, game input and search run, and the counter restarts at 0 with any
            // overshoot dropped, so the demo acts at most once per heroTimer interval.
            heroCurTime += (float)gameTime.ElapsedGameTime.TotalMilliseconds;
            if (heroCurTime > heroTimer)
            {
                ourHero.obj_position = NPCMove(gameTime, ourHero.obj_position);
                heroCurTime = 0;

                InputGame(gameTime);
                InputSearch(gameTime, ourHero.obj_position, false);
            }

            // Each input counts only on the frame its state changes, found by comparing against
            // previousGamePadState and previousKeyboardState, so a held key moves the cursor one
            // step. The stick registers up from 0.05, but down only below -0.5.
            if ((GamePad.GetState(Deeper.controllingPlayer).ThumbSticks.Left.Y >= 0.05 &&
                previousGamePadState.ThumbSticks.Left.Y < 0.05) ||
                (GamePad.GetState(Deeper.controllingPlayer).DPad.Up == ButtonState.Pressed &&
                previousGamePadState.DPad.Up == ButtonState.Released) ||
                (keyboardState.IsKeyDown(Keys.Up) &&
                previousKeyboardState.IsKeyUp(Keys.Up)))
            {
                menuLine--;
                Sound.optionSound2.Play(option.opt_soundVolume, 0, 0);
                // Moving up from entry 1 gives 0, which wraps to 5.
                if (menuLine == 0)
                    menuLine = 5;
            }
            if ((keyboardState.IsKeyDown(Keys.Down) &&
                previousKeyboardState.IsKeyUp(Keys.Down)) ||
                 (GamePad.GetState(Deeper.controllingPlayer).DPad.Down == ButtonState.Pressed &&
                previousGamePadState.DPad.Down == ButtonState.Released) ||
                (GamePad.GetState(Deeper.controllingPlayer).ThumbSticks.Left.Y < -0.5f &&
                previousGamePadState.ThumbSticks.Left.Y >= -0.5f))
            {
                menuLine++;
                Sound.optionSound2.Play(option.opt_soundVolume, 0, 0);
                // Moving down from 5 gives 6, which wraps to 1.
                if (menuLine == 6)
                    menuLine = 1;
            }

            // Purchasing is offered only in trial mode, to a signed-in gamer allowed to buy
            // content; DrawMenu uses the same test to show the purchase image.
            if (Gamer.SignedInGamers[controllingPlayer] != null &&
        Guide.IsTrialMode && Gamer.SignedInGamers[controllingPlayer].Privileges.AllowPurchaseContent)
            {
                // X is read as held rather than as a fresh press, so storageTimer is zeroed on
                // opening and another open must wait until it is above 350 again. Guide.IsVisible
                // stops a reopen while the guide is shown.
                if (GamePad.GetState(Deeper.controllingPlayer).Buttons.X == ButtonState.Pressed &&
                    !Guide.IsVisible && storageTimer > 350)
                {
                    storageTimer = 0;
                    Guide.ShowMarketplace(controllingPlayer);
                }

            }

            // Because && binds tighter than ||, this is three separate fresh-press tests: A, Space
            // or Enter.
            if ((GamePad.GetState(Deeper.controllingPlayer).Buttons.A == ButtonState.Pressed &&
                previousGamePadState.Buttons.A == ButtonState.Released) ||
                keyboardState.IsKeyDown(Keys.Space) && previousKeyboardState.IsKeyUp(Keys.Space) ||
                keyboardState.IsKeyDown(Keys.Enter) && previousKeyboardState.IsKeyUp(Keys.Enter))
            {
                switch (menuLine)
                {
                    // Entry 1 always starts at level 1. opt_playasNatare chooses state 3;
                    // otherwise the tutorial is initialized before state 30.
                    case 1:
                        level = 1;

                        if (option.opt_playasNatare == true)
                        {
                            gameState = 3;
                        }
                        else
                        {
                            InitializeTutorial();
                            gameState = 30;
                        }
                        break;
                    case 2:
                        gameState = 2;
                        menuLine = 2;
                        // The hero name defaults to the gamertag of the gamer signed in as
                        // controllingPlayer, or to "Our Hero" when nobody is signed in or the
                        // gamertag is null.
                        if (Gamer.SignedInGamers[controllingPlayer] != null)
                        {
                            if (Gamer.SignedInGamers[controllingPlayer].Gamertag != null)
                            {
                                option.opt_heroName = Gamer.SignedInGamers[controllingPlayer].Gamertag;
                            }
                            else
                            {
                                option.opt_heroName = "Our Hero";
                            }
                        }
                        else
                        {
                            option.opt_heroName = "Our Hero";
                        }
                        break;
                    // The award screen opens centred on gameAwards[1] with menuLine 1, inside the
                    // 1-to-8 range that InputAchieve browses.
                    case 3:
                        gameState = 50;
                        menuLine = 1;
                        awardCenter = gameAwards[1];
                        awardDirection = "";
                        break;
                    case 4:
                        gameState = 17;
                        menuLine = 1;
                        break;
                    case 5:
                        gameState = 99;
                        break;
                }
            }
        }
        /// <summary>
        /// Draws the title menu from the same menuLine that InputMenu updates. Every rectangle is a
        /// fraction of gameWidth and gameHeight, so the layout scales with the resolution.
        /// </summary>
        private void DrawMenu(GameTime gameTime)
        {
            spriteBatch.Draw(DungeonDeeper.HUD.HUD_Skin.GameBG, totalScreen, Color.White);

            // The background game is drawn only once a map exists, and hero confusion is cleared
            // every frame before DrawGame.
            if (buildMap != 0)
            {
                ourHero.obj_confused = false;
                DrawGame(gameTime);
            }

             // All five panels share x 0.359375 and a size of 0.234375 by 0.113889, and each sits
             // about 0.138889 of the height below the last. At 1280x720 the first is 300 by 82 at
             // (460, 74), because the cast truncates 74.99952 to 74; the second starts at y 174.
             spriteBatch.Draw(Texture.behind, new Rectangle((int)(gameWidth * 0.359375), (int)(gameHeight * 0.104166), (int)(gameWidth * 0.234375), (int)(gameHeight * 0.113889)), Color.White);
             spriteBatch.Draw(Texture.behind, new Rectangle((int)(gameWidth * 0.359375), (int)(gameHeight * 0.243055), (int)(gameWidth * 0.234375), (int)(gameHeight * 0.113889)), Color.White);
             spriteBatch.Draw(Texture.behind, new Rectangle((int)(gameWidth * 0.359375), (int)(gameHeight * 0.381944), (int)(gameWidth * 0.234375), (int)(gameHeight * 0.113889)), Color.White);
             spriteBatch.Draw(Texture.behind, new Rectangle((int)(gameWidth * 0.359375), (int)(gameHeight * 0.520833), (int)(gameWidth * 0.234375), (int)(gameHeight * 0.113889)), Color.White);
             spriteBatch.Draw(Texture.behind, new Rectangle((int)(gameWidth * 0.359375), (int)(gameHeight * 0.659722), (int)(gameWidth * 0.234375), (int)(gameHeight * 0.113889)), Color.White);
             spriteBatch.Draw(Texture.select, new Rectangle((int)(gameWidth * 0.33203125), (int)(gameHeight * 0.784722), (int)(gameWidth * 0.29296875), (int)(gameHeight * 0.104167)), Color.White);

            if (Gamer.SignedInGamers[controllingPlayer] != null &&
        Guide.IsTrialMode && Gamer.SignedInGamers[controllingPlayer].Privileges.AllowPurchaseContent)
            {
                spriteBatch.Draw(Texture.purchase, new Rectangle((int)(gameWidth * 0.60390625), (int)(gameHeight * 0.110278), (int)(gameWidth * 0.29296875), (int)(gameHeight * 0.104167)), Color.White);
            }

            // The sword cursor starts at x 0.28125, a little above its panel and larger than it,
            // and its height equals the panel step. At 1280x720 entry 1 gives (360, 66, 450, 100).
            // A menuLine outside 1 to 5 draws no sword.
            switch (menuLine)
            {
                case 1:
                    spriteBatch.Draw(Texture.sword, new Rectangle((int)(gameWidth * 0.281250), (int)(gameHeight * 0.093055), (int)(gameWidth * 0.3515625), (int)(gameHeight * 0.138889)), Color.White);
                    break;
                case 2:
                    spriteBatch.Draw(Texture.sword, new Rectangle((int)(gameWidth * 0.281250), (int)(gameHeight * 0.231944), (int)(gameWidth * 0.3515625), (int)(gameHeight * 0.138889)), Color.White);
                    break;
                case 3:
                    spriteBatch.Draw(Texture.sword, new Rectangle((int)(gameWidth * 0.281250), (int)(gameHeight * 0.370833), (int)(gameWidth * 0.3515625), (int)(gameHeight * 0.138889)), Color.White);
                    break;
                case 4:
                    spriteBatch.Draw(Texture.sword, new Rectangle((int)(gameWidth * 0.281250), (int)(gameHeight * 0.509722), (int)(gameWidth * 0.3515625), (int)(gameHeight * 0.138889)), Color.White);
                    break;
                case 5:
                    spriteBatch.Draw(Texture.sword, new Rectangle((int)(gameWidth * 0.281250), (int)(gameHeight * 0.648611), (int)(gameWidth * 0.3515625), (int)(gameHeight * 0.138889)), Color.White);
                    break;
            }
                // The labels are drawn after the panels and sword, so with call-order sorting they
                // sit on top. From top to bottom they are new game, options, achievement, load
                // game and exit.
                spriteBatch.Draw(Texture.menuNewgame, new Rectangle((int)(gameWidth * 0.359375), (int)(gameHeight * 0.104166), (int)(gameWidth * 0.234375), (int)(gameHeight * 0.113889)), Color.White);
                spriteBatch.Draw(Texture.menuOptions, new Rectangle((int)(gameWidth * 0.359375), (int)(gameHeight * 0.243055), (int)(gameWidth * 0.234375), (int)(gameHeight * 0.113889)), Color.White);
                spriteBatch.Draw(Texture.menuAchievement, new Rectangle((int)(gameWidth * 0.359375), (int)(gameHeight * 0.381944), (int)(gameWidth * 0.234375), (int)(gameHeight * 0.113889)), Color.White);
                spriteBatch.Draw(Texture.menuLoadGame, new Rectangle((int)(gameWidth * 0.359375), (int)(gameHeight * 0.520833), (int)(gameWidth * 0.234375), (int)(gameHeight * 0.113889)), Color.White);
                spriteBatch.Draw(Texture.menuExit, new Rectangle((int)(gameWidth * 0.359375), (int)(gameHeight * 0.659722), (int)(gameWidth * 0.234375), (int)(gameHeight * 0.113889)), Color.White);
                DungeonDeeper.HUD.OnScreenHelp.Draw();
                // GameBG is drawn a second time, last and over the whole screen, after everything
                // above.
                spriteBatch.Draw(DungeonDeeper.HUD.HUD_Skin.GameBG, totalScreen, Color.White);
        }

        /// <summary>
        /// Prepares the award screen: it keeps the background demo running, refreshes the unlock
        /// flags in gameAwards from the saved options, and leaves gameState at 51.
        /// </summary>
        private void UpdateAchieve(GameTime gameTime)
        {
            // genericTimer counts seconds and is reset at 120. The state 7 written here is
            // replaced by the unconditional assignment at the end of the method.
            genericTimer += (float)gameTime.ElapsedGameTime.TotalSeconds;
            if (genericTimer >= 120)
            {
                gameState = 7;
                genericTimer = 0;
            }

            // Builds the background map the same way as InputMenu.
            if (buildMap == 0)
            {
                InitGame(gameTime);
                for (int s = 0; s < sTicker.Length; s++)
                {
                    sTicker[s] = "";
                }
                ourHero.obj_strength = 18;
                level = random.Next(0, 20) + 1;
                gameState = 1;
                InitMap(gameTime);
            }
            heroCurTime += (float)gameTime.ElapsedGameTime.TotalMilliseconds;
            if (heroCurTime > heroTimer)
            {
                ourHero.obj_position = NPCMove(gameTime, ourHero.obj_position);
                heroCurTime = 0;

                InputGame(gameTime);
                InputSearch(gameTime, ourHero.obj_position, false);
            }

            // With cheater set, a fresh B press clears buildMap. The rebuild happens on a later
            // call, because the buildMap check above has already run on this one.
            if (cheater == true)
            {
                if (keyboardState.IsKeyDown(Keys.B) && previousKeyboardState.IsKeyUp(Keys.B))
                {
                    buildMap = 0;
                }
            }

            // The flags map to award slots out of order: opt_achieve1 to 4 go to gameAwards[1] to
            // [4], 5 to [6], 6 to [8], 7 to [5] and 8 to [7]. Each slot is set both ways, so a
            // cleared option locks its award again.
            if (option.opt_achieve1 == true)
            {
                gameAwards[1].awardUnlocked = true;
            }
            else
            {
                gameAwards[1].awardUnlocked = false;
            }

            if (option.opt_achieve2 == true)
            {
                gameAwards[2].awardUnlocked = true;
            }
            else
            {
                gameAwards[2].awardUnlocked = false;
            }

            if (option.opt_achieve3 == true)
            {
                gameAwards[3].awardUnlocked = true;
            }
            else
            {
                gameAwards[3].awardUnlocked = false;
            }

            if (option.opt_achieve4 == true)
            {
                gameAwards[4].awardUnlocked = true;
            }
            else
            {
                gameAwards[4].awardUnlocked = false;
            }

            if (option.opt_achieve5 == true)
            {
                gameAwards[6].awardUnlocked = true;
            }
            else
            {
                gameAwards[6].awardUnlocked = false;
            }


            if (option.opt_achieve6 == true)
            {
                 gameAwards[8].awardUnlocked = true;
            }
            else
            {
                 gameAwards[8].awardUnlocked = false;
            }

            if (option.opt_achieve7 == true)
            {
                gameAwards[5].awardUnlocked = true;
            }
            else
            {
                gameAwards[5].awardUnlocked = false;
            }

            if (option.opt_achieve8 == true)
            {
                gameAwards[7].awardUnlocked = true;
            }
            else
            {
                gameAwards[7].awardUnlocked = false;
            }

            // This is set unconditionally, so the method ends in state 51 whichever branches above
            // assigned gameState.
            gameState = 51;
        }
        /// <summary>
        /// Browses the eight awards as a carousel, using menuLine as the index into gameAwards.
        /// </summary>
        private void InputAchieve(GameTime gameTime)
        {
            // awardFrame cycles 0, 1, 2 and advances each time awardTimer passes 500 ms.
            awardTimer += (float)gameTime.ElapsedGameTime.TotalMilliseconds;
            if (awardTimer > 500)
            {
                awardTimer = 0;
                awardFrame++;
                if (awardFrame == 3)
                    awardFrame = 0;

            }

            // Left and right are read as held, not as fresh presses. awardMoving lets a held
            // direction start a new slide only after the current one ends. Left wraps from 1 to 8
            // and stores the new award in awardRight.
            if ((GamePad.GetState(Deeper.controllingPlayer).DPad.Left == ButtonState.Pressed ||
                     GamePad.GetState(Deeper.controllingPlayer).ThumbSticks.Left.X < -0.5f || keyboardState.IsKeyDown(Keys.Left)))
            {

                if (awardMoving == false)
                {
                    menuLine--;
                    if (menuLine == 0)
                        menuLine = 8;

                    awardMoving = true;
                    awardDirection = "Left";
                    awardCurrent = 0;
                    awardRight = gameAwards[menuLine];
                }
            }

            if ((GamePad.GetState(Deeper.controllingPlayer).DPad.Right == ButtonState.Pressed ||
                     GamePad.GetState(Deeper.controllingPlayer).ThumbSticks.Left.X > 0.5f || keyboardState.IsKeyDown(Keys.Right)))
            {

                // Right wraps from 8 to 1 and stores the new award in awardLeft.
                if (awardMoving == false)
                {
                    menuLine++;
                    if (menuLine == 9)
                        menuLine = 1;

                    awardMoving = true;
                    awardDirection = "Right";
                    awardCurrent = 0;
                    awardLeft = gameAwards[menuLine];
                }
            }
            // A fresh B, Escape, Space or Enter press returns to state 1 with menuLine 1 and
            // cancels any slide. It is checked before the slide step, so a slide in progress never
            // completes.
            if (GamePad.GetState(Deeper.controllingPlayer).Buttons.B == ButtonState.Pressed && previousGamePadState.Buttons.B == ButtonState.Released ||
                keyboardState.IsKeyDown(Keys.Escape) && previousKeyboardState.IsKeyUp(Keys.Escape) ||
                keyboardState.IsKeyDown(Keys.Space) && previousKeyboardState.IsKeyUp(Keys.Space) ||
                keyboardState.IsKeyDown(Keys.Enter) && previousKeyboardState.IsKeyUp(Keys.Enter))
            {
                gameState = 1;
                menuLine = 1;
                awardCenter.awardPosition = 0;
                awardMoving = false;
                awardDirection = "";

                awardCenter = gameAwards[0];
            }

            // Each step moves awardCenter.awardPosition by 0.004 and needs more than 10 ms
            // accumulated, so it runs about once per frame at 60 fps. Passing ±0.5 takes about 126
            // steps, roughly 2 s. The position is then reset and awardCenter becomes
            // gameAwards[menuLine].
            if (awardMoving == true)
            {
                awardCurrent += (float)gameTime.ElapsedGameTime.TotalMilliseconds;
                if (awardCurrent > 10 && awardDirection == "Left")
                {
                    awardCurrent = 0;
                    awardCenter.awardPosition = awardCenter.awardPosition - 0.004f;
                    if (awardCenter.awardPosition < -0.5f)
                    {
                        awardCenter.awardPosition = 0;
                        awardMoving = false;
                        awardDirection = "";
                        awardCenter = gameAwards[menuLine];
                    }
                }
                if (awardCurrent > 10 && awardDirection == "Right")
                {
                    awardCurrent = 0;
                    awardCenter.awardPosition = awardCenter.awardPosition + 0.004f;
                    if (awardCenter.awardPosition > 0.5f)
                    {
                        awardCenter.awardPosition = 0;
                        awardMoving = false;
                        awardDirection = "";
                        awardCenter = gameAwards[menuLine];
                    }
                }
            }
        }
    }
}
