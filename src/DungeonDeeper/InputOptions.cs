/*
 * Runs one frame of the options menu. It compares the current and previous keyboard and gamepad
 * states held on the class, moves a row cursor kept in menuLine, and changes the option fields of
 * the highlighted row. Row 1 edits the hero name, and rows 2 to 10 hold training mode, difficulty,
 * sound volume, music volume, the enemy health display, the background skin, expansion, continuous
 * play and playing as natare. Most checks fire only on the first frame a key, button or stick
 * crossing appears, but the two volume rows react on every frame the direction is held. Leaving
 * the menu copies the shown background into the options, saves them and sets gameState to 1.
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

namespace DungeonDeeper
{
    public partial class Deeper : Microsoft.Xna.Framework.Game
    {
        /// <summary>
        /// Expects keyboardState, previousKeyboardState and previousGamePadState to hold this
        /// frame's and last frame's input before it is called. The live pad state is fetched again
        /// with GamePad.GetState(controllingPlayer) inside every check, so each press test compares
        /// that fresh reading against the stored previous one. A press counts only on the frame it
        /// changes from up to down. For the stick, it counts only on the frame the axis first
        /// crosses 0.5 in either direction.
        /// </summary>
        private void InputOptions(GameTime gameTime)
        {
            // Adjust our timer
            menuTimer += (float)gameTime.ElapsedGameTime.TotalMilliseconds;
            
            // Reset our timer
            if (menuTimer >= 2000)
                menuTimer = 0;
            
            // If Escape, Space, B or Back was pressed
             if (((keyboardState.IsKeyDown(Keys.Escape)) 
                   && (previousKeyboardState.IsKeyUp(Keys.Escape)))
                   ||
                  ((((keyboardState.IsKeyDown(Keys.Space)) 
                   && (previousKeyboardState.IsKeyUp(Keys.Space)))) && (menuLine != 1))
                   ||
                     (((GamePad.GetState(controllingPlayer).Buttons.B == ButtonState.Pressed) &&
                       (previousGamePadState.Buttons.B == ButtonState.Released)))
                   ||
                     (((GamePad.GetState(controllingPlayer).Buttons.Back == ButtonState.Pressed) &&
                       (previousGamePadState.Buttons.Back == ButtonState.Released))))
            {
                        // The exit block runs before every other block, so the later blocks in the
                        // same frame already see menuLine 1. The left and right handlers for rows
                        // 2 to 10 therefore match nothing. The name editor is also skipped,
                        // because gameState is now 1. Space only counts as an exit when the cursor
                        // is not on row 1, so a space can still be typed into the name there.
                        menuLine = 1;
                        // menuColumn is reset alongside menuLine so both start from their first
                        // position the next time the menu opens.
                        menuColumn = 1;
                        // opt_skin can point at a background the player has not unlocked, while
                        // currentBG keeps the last unlocked one. Copying currentBG back before
                        // saving means a locked choice is dropped. For example, if "lava" is shown
                        // in opt_skin without opt_achieve2, currentBG may still be "rock", and
                        // "rock" is what gets saved.
                        option.opt_skin = currentBG;
                        // Save the options
                        OptionSave(gameTime, device);
                        // Adjust our gameState
                        gameState = 1;

             }

             // If the Down Arrow was pressed
             if (((keyboardState.IsKeyDown(Keys.Down)) 
                 && (previousKeyboardState.IsKeyUp(Keys.Down)))
                 ||
             ((GamePad.GetState(controllingPlayer).DPad.Down == ButtonState.Pressed) &&
                    (previousGamePadState.DPad.Down == ButtonState.Released))
                    || ((GamePad.GetState(controllingPlayer).ThumbSticks.Left.Y < -0.5f) && (previousGamePadState.ThumbSticks.Left.Y >= -0.5f)))
                    
                {
                    // Down moves one row further down and wraps from 10 to 2, not to 1. Together
                    // with the Up wrap, this means row 1 is reachable only while menuLine still
                    // holds its starting value of 1. Tracing Down from row 10: 10 becomes 11,
                    // which is then set to 2.
                    menuLine += 1;
                    // The move sound plays at the current sound volume, with 0 pitch and 0 pan in
                    // the SoundEffect.Play call.
                    Sound.optionSound.Play(option.opt_soundVolume, 0, 0);
                    // 11 is one past the last row, so it is the wrap point.
                    if (menuLine == 11)
                        menuLine = 2;
                }

            // If the Up Arrow was pressed
            if (((keyboardState.IsKeyDown(Keys.Up)) 
                && (previousKeyboardState.IsKeyUp(Keys.Up)))
                 ||
                   ((GamePad.GetState(controllingPlayer).DPad.Up == ButtonState.Pressed) &&
                       (previousGamePadState.DPad.Up == ButtonState.Released))
                       ||
                   ((GamePad.GetState(controllingPlayer).ThumbSticks.Left.Y > 0.5f) && (previousGamePadState.ThumbSticks.Left.Y <= 0.5f)))
             {
                 // Up moves one row up and wraps to row 10 once it falls to 1 or below. From row
                 // 2, Up gives 1, which becomes 10. From row 1, Up gives 0, which also becomes 10.
                 // Either way the name row is left behind.
                 menuLine -= 1;
                 Sound.optionSound.Play(option.opt_soundVolume, 0, 0);
                 // The test uses <= rather than == so that the 0 reached by pressing Up on row 1
                 // is also caught.
                 if (menuLine <= 1)
                     menuLine = 10;
             }
             
            // Re-Adjust our timer
            this.genericTimer += (float)gameTime.ElapsedGameTime.TotalMilliseconds;
			#region Hero Name
                    // The name editor runs only while the cursor is on row 1, and it reads the raw
                    // keyboard rather than the arrow and button checks above.
                    if (menuLine == 1)
                    {
                        // Only frames where the keyboard state differs from the last frame are
                        // handled, so holding a letter does not repeat it. The gameState test
                        // skips editing on the frame the exit block has just run.
                        if (keyboardState != previousKeyboardState && gameState != 1)
                        {
                             // Shift is worked out once per frame from the full list of keys held
                             // down. It then applies to every letter added in the same frame.
                             bool Shift = false;
                            // A fresh read of the keyboard is taken here, separate from
                            // keyboardState. The pressed-key list used for typing comes from this
                            // read.
                            KeyboardState kbstate = Keyboard.GetState();
                            // GetPressedKeys returns every key down this frame, including ones
                            // already held last frame. The loop below filters those out with
                            // previousKeyboardState.
                            Keys[] PossibleKeys = kbstate.GetPressedKeys();
                            foreach (Keys key in PossibleKeys)
                            {
                                // Either shift key counts the same.
                                if ((key == Keys.LeftShift || key == Keys.RightShift)){ Shift = true;}
                            }
                           
                            // Backspace Backspace Backspace !!!! :D
                            if(keyboardState.IsKeyDown(Keys.Back))
                                if (option.opt_heroName.Length > 0)
                                    option.opt_heroName = option.opt_heroName.Substring(0, option.opt_heroName.Length - 1);

                            // Each key that went down this frame and passes the filter below is
                            // appended in the order GetPressedKeys lists it. Several new keys in
                            // one frame therefore add several characters.
                            foreach (Keys key in PossibleKeys)
                            {
                                // These ranges rely on the Keys enum listing A to Z and D0 to D9
                                // as unbroken runs. Number pad keys and punctuation fall outside
                                // them and are ignored.
                                bool IsKeyorDigit = (key >= Keys.A && key <= Keys.Z) || (key >= Keys.D0 && key <= Keys.D9);
                                bool IsKey = key >= Keys.A && key <= Keys.Z;
                                bool IsDigit = key >= Keys.D0 && key <= Keys.D9;

                                // Keys that were already down last frame are skipped, so each
                                // press adds at most one character.
                                if (previousKeyboardState.IsKeyUp(key))
                                {
                                    // 10 Name Length Limit !!!!!  10 Name Length Limit !!!!! WEH!
                                    // Also is the key valid ?
                                        if ((IsKeyorDigit == true) || (byte)key == (byte)Keys.Space)
                                        {
                                            // Once the name holds 10 characters, further keys are
                                            // dropped until Backspace shortens it. Backspace is
                                            // applied earlier in the same frame, so deleting and
                                            // typing together can still fit.
                                            if (option.opt_heroName.Length < 10)// (The name limit in size)
                                            {
                                                // This default is what Space produces, since neither
                                                // of the branches below matches it.
                                                char newKeyChar = ' ';
                                                // A letter key's enum name is a single uppercase
                                                // letter, so its first character is the letter
                                                // itself. For example, Keys.Q gives 'Q'.
                                                if (IsKey) { newKeyChar = key.ToString()[0]; }
                                                // A digit key's enum name is 'D' followed by the
                                                // digit, so index 1 is the digit. For example,
                                                // Keys.D7 gives "D7" and then '7'. Shift has no
                                                // effect on digits.
                                                if (IsDigit) { newKeyChar = key.ToString()[1]; }

                                                // Capitalise !!:D
                                                if (!Shift && IsKey == true)
                                                    option.opt_heroName = option.opt_heroName + newKeyChar.ToString().ToLower();//add NEW key based on Shift
                                                else
                                                    option.opt_heroName = option.opt_heroName + newKeyChar.ToString();
                                            }
                                        }
                                }
                            }

                            // Update the hero with new name on the fly
                            ourHero.obj_name = option.opt_heroName;
                        }
                    }
																				 
																				 
            #endregion

                 // If the Right Arrow was pressed
                if (((keyboardState.IsKeyDown(Keys.Right)) 
                    && (previousKeyboardState.IsKeyUp(Keys.Right)))
                     ||
                       ((GamePad.GetState(controllingPlayer).DPad.Right == ButtonState.Pressed) &&
                           (previousGamePadState.DPad.Right == ButtonState.Released))
                           ||
                       ((GamePad.GetState(controllingPlayer).ThumbSticks.Left.X > 0.5f) && (previousGamePadState.ThumbSticks.Left.X <= 0.5f)))
                {
                    // On the training row, Right sets training mode off and Left sets it on.
                    if (menuLine == 2)
                    {
                        option.opt_trainingMode = false;
                    }
                    // Right steps the difficulty Easy to Normal to Hard and back to Easy. Each
                    // step also loads that level's hit and strength values: Easy 25 and 15, Normal
                    // 18 and 14, Hard 15 and 12. Any other string matches no case and stays as it
                    // is.
                    if (menuLine == 3)
                    {
                        // The switch compares exact, case-sensitive strings, so the saved
                        // difficulty must use these same spellings to cycle.
                        switch (option.opt_dificulty)
                        {
                            case "Easy":
                                option.opt_dificulty = "Normal";
                                option.opt_Hits = 18;
                                option.opt_Strength = 14;
                                break;
                            case "Normal":
                                option.opt_dificulty = "Hard";
                                option.opt_Hits = 15;
                                option.opt_Strength = 12;
                                break;
                            case "Hard":
                                option.opt_dificulty = "Easy";
                                option.opt_Hits = 25;
                                option.opt_Strength = 15;
                                break;
                        }
                    }

                }
                 // If the Left Arrow was pressed
                if (((keyboardState.IsKeyDown(Keys.Left)) 
                    && (previousKeyboardState.IsKeyUp(Keys.Left)))
                     ||
                       ((GamePad.GetState(controllingPlayer).DPad.Left == ButtonState.Pressed) &&
                           (previousGamePadState.DPad.Left == ButtonState.Released))
                           ||
                       ((GamePad.GetState(controllingPlayer).ThumbSticks.Left.X < -0.5f) && (previousGamePadState.ThumbSticks.Left.X >= -0.5f)))
                    {
                        // Left sets training mode on, the reverse of the Right handler above.
                        if (menuLine == 2)
                        {
                            option.opt_trainingMode = true;
                        }
                        // Left steps the difficulty the other way: Easy to Hard, Hard to Normal,
                        // Normal to Easy. It sets the same hit and strength pairs as the Right
                        // handler, so the two tables must stay matched.
                        if (menuLine == 3)
                        {
                            switch (option.opt_dificulty)
                            {
                                case "Easy":
                                    option.opt_dificulty = "Hard";
                                    option.opt_Hits = 15;
                                    option.opt_Strength = 12;
                                    break;
                                case "Normal":
                                    option.opt_dificulty = "Easy";
                                    option.opt_Hits = 25;
                                    option.opt_Strength = 15;
                                    break;
                                case "Hard":
                                    option.opt_dificulty = "Normal";
                                    option.opt_Hits = 18;
                                    option.opt_Strength = 14;
                                    break;
                            }
                        }

                    }
            #region Sound Volume
              // If Left To level
                if (((keyboardState.IsKeyDown(Keys.Left)))
                          ||
                            ((GamePad.GetState(controllingPlayer).DPad.Left == ButtonState.Pressed))
                            ||
                           ((GamePad.GetState(controllingPlayer).ThumbSticks.Left.X < -0.5f)))
                            {
                                // Unlike the rows above, the volume checks test only whether the
                                // direction is held now. The volume therefore falls by 0.01 on
                                // every frame the direction stays down, going from 1 to 0 in about
                                // 100 frames.
                                if (menuLine == 4)
                                {
                                    // MathHelper.Max clamps the volume at 0, so holding Left past
                                    // silence leaves it at 0.
                                    option.opt_soundVolume = MathHelper.Max(0f, option.opt_soundVolume - 0.01f);
                                    // The sword sound is a level check. It plays only when the
                                    // volume plus 0.05 lands within 0.0005 of a multiple of 0.25.
                                    // For example, a volume of 0.20 gives 0.25 % 0.25 = 0, so it
                                    // plays. Because the volume is a float built from repeated
                                    // 0.01 steps, a given stop such as 0.45 or 0.70 plays only if
                                    // the running value comes close enough.
                                    if (((option.opt_soundVolume + 0.05) % (0.25)) <= 0.0005f) 
                                        Sound.swordSound.Play(option.opt_soundVolume, 0, 0);
                                    
                                    
                                }
                            }

                            // Right raises the sound volume by 0.01 on every frame it is held,
                            // clamped at 1.
                            if (((keyboardState.IsKeyDown(Keys.Right)))
                          ||
                            ((GamePad.GetState(controllingPlayer).DPad.Right == ButtonState.Pressed))
                            ||
                           ((GamePad.GetState(controllingPlayer).ThumbSticks.Left.X > 0.5f)))
                            {
                                // Only row 4 reacts, so holding Right on other rows has no effect
                                // here.
                                if (menuLine == 4)
                                {
                                    option.opt_soundVolume = MathHelper.Min(1f, option.opt_soundVolume + 0.01f);
                                    // Same level check as the Left side, but with an offset of
                                    // 0.05005. For example, a volume of 0.19995 gives 0.25 and
                                    // plays. The small extra offset changes which float values
                                    // fall inside the 0.0005 window.
                                    if (((option.opt_soundVolume + 0.05005) % (0.25)) <= 0.0005f) 
                                        Sound.swordSound.Play(option.opt_soundVolume, 0, 0);
                                }
                            }
            #endregion
            #region Music Volume
                        // Music volume steps by 0.01 on every held frame, the same as sound
                        // volume.
                        if (((keyboardState.IsKeyDown(Keys.Left)))
                          ||
                            ((GamePad.GetState(controllingPlayer).DPad.Left == ButtonState.Pressed))
                            ||
                           ((GamePad.GetState(controllingPlayer).ThumbSticks.Left.X < -0.5f)))
                            {
                                // Only row 5 drives the music volume.
                                if (menuLine == 5)
                                {
                                    // Clamped at 0 so the playback stop below can test for exactly
                                    // zero.
                                    option.opt_musicVolume = MathHelper.Max(0f, option.opt_musicVolume - 0.01f);
                                    // Reaching 0 stops playback entirely instead of playing
                                    // silently. The Right handler relies on this when it restarts
                                    // the music.
                                    if (option.opt_musicVolume == 0f)
                                        MediaPlayer.Stop();

                                    // MediaPlayer gets half of the stored value, so an option of
                                    // 1.0 plays at 0.5 and 0.4 plays at 0.2.
                                    MediaPlayer.Volume = (option.opt_musicVolume) * 0.5f; 
                                }
                            }

                            // Right raises the music volume while held, and restarts playback if
                            // it was at zero.
                            if (((keyboardState.IsKeyDown(Keys.Right)))
                          ||
                            ((GamePad.GetState(controllingPlayer).DPad.Right == ButtonState.Pressed))
                            ||
                           ((GamePad.GetState(controllingPlayer).ThumbSticks.Left.X > 0.5f)))
                            {
                                // Row 5 only, matching the Left handler.
                                if (menuLine == 5)
                                {
                                    // Zero here means playback was stopped by the Left handler, so
                                    // it has to be started again before the volume is raised.
                                    if (option.opt_musicVolume == 0f)
                                    {
                                        // The volume is set above zero before StartTheMusic is
                                        // called.
                                        option.opt_musicVolume = 0.01f;
                                        // Restarts playback after it was stopped at zero.
                                        StartTheMusic(gameTime, 0);
                                    }
                                    // Clamped at 1. Coming up from zero, this makes the first step
                                    // land on 0.02: it is set to 0.01 above, then 0.01 is added
                                    // here.
                                    option.opt_musicVolume = MathHelper.Min(1f, option.opt_musicVolume + 0.01f);
                                    // Halved the same way as on the Left side, so both directions
                                    // give MediaPlayer the same mapping.
                                    MediaPlayer.Volume = (option.opt_musicVolume) * 0.5f; 
                                }
                            }
             #endregion
                         // If the Left-Key was pressed
                        if (((keyboardState.IsKeyDown(Keys.Left)) 
                            && (previousKeyboardState.IsKeyUp(Keys.Left)))
                             ||
                               ((GamePad.GetState(controllingPlayer).DPad.Left == ButtonState.Pressed) &&
                                   (previousGamePadState.DPad.Left == ButtonState.Released))
                                   ||
                               ((GamePad.GetState(controllingPlayer).ThumbSticks.Left.X < -0.5f) && (previousGamePadState.ThumbSticks.Left.X >= -0.5f)))
                        {
                            // Back to edge-triggered checks. On row 6, Left shows enemy health and
                            // Right hides it.
                            if (menuLine == 6)
                            {
                                   // Select On
                                 option.opt_showEnemyHealth = true;
                                 // showEnemyHP mirrors the option so the change takes effect
                                 // immediately as well as being stored.
                                 showEnemyHP = option.opt_showEnemyHealth;
                            }
                        }

                         //  If the Right-Key was pressed
                        if (((keyboardState.IsKeyDown(Keys.Right)) 
                            && (previousKeyboardState.IsKeyUp(Keys.Right)))
                             ||
                               ((GamePad.GetState(controllingPlayer).DPad.Right == ButtonState.Pressed) &&
                                   (previousGamePadState.DPad.Right == ButtonState.Released))
                                   ||
                               ((GamePad.GetState(controllingPlayer).ThumbSticks.Left.X > 0.5f) && (previousGamePadState.ThumbSticks.Left.X <= 0.5f)))
                        {                     
                            // Right turns the enemy health display off.
                            if (menuLine == 6)
                            {
                                 // Select Off
                                 option.opt_showEnemyHealth = false;
                                 // Kept in step with the option, as on the Left side.
                                 showEnemyHP = option.opt_showEnemyHealth;
                            }  
                        }


							 // If the Right Key was pressed
                        if (((keyboardState.IsKeyDown(Keys.Right)) 
                         && (previousKeyboardState.IsKeyUp(Keys.Right)))
                         ||
                           ((GamePad.GetState(controllingPlayer).DPad.Right == ButtonState.Pressed) &&
                               (previousGamePadState.DPad.Right == ButtonState.Released))
                               ||
                           ((GamePad.GetState(controllingPlayer).ThumbSticks.Left.X > 0.5f) && (previousGamePadState.ThumbSticks.Left.X <= 0.5f)))
                        {
                            // Right moves the skin forward through stone, rock, lava, snake, maze,
                            // natare and back to stone. opt_skin always moves, but currentBG
                            // follows it only when that skin's achievement flag, opt_achieve1 to
                            // opt_achieve5, is set. Stone needs no flag.
                            if (menuLine == 7)
                            {
                                 // First Level Backgrounds
                                switch (option.opt_skin)
                                {
                                    // Reaching rock needs opt_achieve1. Otherwise currentBG keeps
                                    // its previous value while opt_skin still advances.
                                    case "stone":
                                        option.opt_skin = "rock";
                                        if (option.opt_achieve1)
                                            currentBG = option.opt_skin;
                                        break;
                                    case "rock":
                                        option.opt_skin = "lava";
                                        if (option.opt_achieve2)
                                            currentBG = option.opt_skin;
                                        break;
                                    case "lava":
                                        option.opt_skin = "snake";
                                            if (option.opt_achieve3)
                                                currentBG = option.opt_skin;
                                        break;
                                    case "snake":
                                        option.opt_skin = "maze";
                                            if (option.opt_achieve4)
                                                currentBG = option.opt_skin;
                                        break;
                                    // Reaching natare needs opt_achieve5.
                                    case "maze":
                                        option.opt_skin = "natare";
                                            if (option.opt_achieve5)
                                                currentBG = option.opt_skin;
                                        break;
                                     // Stone sets currentBG with no flag check, so wrapping round
                                     // always lands on a shown skin.
                                     case "natare":
                                        option.opt_skin = "stone";
                                        currentBG = option.opt_skin;
                                        break;
                                }
                                // The HUD skin is reloaded from "SS_" plus currentBG, for example
                                // "SS_rock". When the chosen skin is locked, this reloads the
                                // background already shown, not the one named in opt_skin.
                                HUD.HUD_Skin.LoadContent("SS_" + currentBG);
                            }

                        }
                         // If the Left Key was pressed
                        if (((keyboardState.IsKeyDown(Keys.Left)) 
                         && (previousKeyboardState.IsKeyUp(Keys.Left)))
                         ||
                           ((GamePad.GetState(controllingPlayer).DPad.Left == ButtonState.Pressed) &&
                               (previousGamePadState.DPad.Left == ButtonState.Released))
                               ||
                           ((GamePad.GetState(controllingPlayer).ThumbSticks.Left.X < -0.5f) && (previousGamePadState.ThumbSticks.Left.X >= -0.5f)))
                        {
                            // Left walks the same six skins in reverse, starting with stone to
                            // natare. The same achievement flags decide whether currentBG follows.
                            if (menuLine == 7)
                            {
                                 // First Level Backgrounds
                                switch (option.opt_skin)
                                {
                                    // Wrapping back from stone to natare needs opt_achieve5.
                                    case "stone":
                                        option.opt_skin = "natare";
                                        if (option.opt_achieve5)
                                            currentBG = option.opt_skin;
                                        break;
                                    // Stepping down to stone sets currentBG with no flag check.
                                    case "rock":
                                        option.opt_skin = "stone";
                                        currentBG = option.opt_skin;
                                        break;
                                    case "lava":
                                        option.opt_skin = "rock";
                                        if (option.opt_achieve1)
                                            currentBG = option.opt_skin;
                                        break;
                                    case "snake":
                                        option.opt_skin = "lava";
                                        if (option.opt_achieve2)
                                            currentBG = option.opt_skin;
                                        break;
                                    // Reaching snake needs opt_achieve3.
                                    case "maze":
                                        option.opt_skin = "snake";
                                        if (option.opt_achieve3)
                                            currentBG = option.opt_skin;
                                        break;
                                    // Reaching maze needs opt_achieve4.
                                    case "natare":
                                        option.opt_skin = "maze";
                                        if (option.opt_achieve4)
                                            currentBG = option.opt_skin;
                                        break;
                                }
                                // Reloads the HUD skin from currentBG, as in the Right handler.
                                HUD.HUD_Skin.LoadContent("SS_" + currentBG);
                            }
                        }
							
                              // If the Right Key was pressed
                        if (((keyboardState.IsKeyDown(Keys.Right)) 
                            && (previousKeyboardState.IsKeyUp(Keys.Right)))
                             ||
                               ((GamePad.GetState(controllingPlayer).DPad.Right == ButtonState.Pressed) &&
                                   (previousGamePadState.DPad.Right == ButtonState.Released))
                                   ||
                               ((GamePad.GetState(controllingPlayer).ThumbSticks.Left.X > 0.5f) && (previousGamePadState.ThumbSticks.Left.X <= 0.5f)))
                        {
                            // On row 8, Right always turns the expansion off. Left turns it on
                            // only when opt_achieve6 is set.
                            if (menuLine == 8)
                            {
                                // Select Off
                                option.opt_expansion = false;
                            }
                        }

                        // If the LEft Key was pressed
                        if (((keyboardState.IsKeyDown(Keys.Left)) 
                         && (previousKeyboardState.IsKeyUp(Keys.Left)))
                         ||
                           ((GamePad.GetState(controllingPlayer).DPad.Left == ButtonState.Pressed) &&
                               (previousGamePadState.DPad.Left == ButtonState.Released))
                               ||
                           ((GamePad.GetState(controllingPlayer).ThumbSticks.Left.X < -0.5f) && (previousGamePadState.ThumbSticks.Left.X >= -0.5f)))
                        {
                            // Without opt_achieve6, Left leaves the expansion setting as it is.
                            if (menuLine == 8)
                            {
                                // The achievement flag is checked only when turning the setting
                                // on, never when turning it off.
                                if (option.opt_achieve6)
                                {
                                    // Select On
                                    option.opt_expansion = true;
                                }
                            }
                        }

                              // If the Right Key was pressed
                        if (((keyboardState.IsKeyDown(Keys.Right)) 
                         && (previousKeyboardState.IsKeyUp(Keys.Right)))
                         ||
                           ((GamePad.GetState(controllingPlayer).DPad.Right == ButtonState.Pressed) &&
                               (previousGamePadState.DPad.Right == ButtonState.Released))
                               ||
                           ((GamePad.GetState(controllingPlayer).ThumbSticks.Left.X > 0.5f) && (previousGamePadState.ThumbSticks.Left.X <= 0.5f)))
                        {
                            // On row 9, Right always turns continuous play off. Left turns it on
                            // only with opt_achieve7.
                            if (menuLine == 9)
                            {
                                // Select Off
                              option.opt_continuousPlay = false;
                            }
                        }

                        // If the LEft Key was pressed
                        if (((keyboardState.IsKeyDown(Keys.Left)) 
                         && (previousKeyboardState.IsKeyUp(Keys.Left)))
                         ||
                           ((GamePad.GetState(controllingPlayer).DPad.Left == ButtonState.Pressed) &&
                               (previousGamePadState.DPad.Left == ButtonState.Released))
                               ||
                           ((GamePad.GetState(controllingPlayer).ThumbSticks.Left.X < -0.5f) && (previousGamePadState.ThumbSticks.Left.X >= -0.5f)))
                        {
                            // Left on row 9 does nothing unless opt_achieve7 is set.
                            if (menuLine == 9)
                            {
                                // The flag guards only the change to on.
                                if (option.opt_achieve7)
                                {
                                     // Select On
                                    option.opt_continuousPlay = true;
                                }
                            }
                        }
                              // If the Right Key was pressed
                        if (((keyboardState.IsKeyDown(Keys.Right)) 
                         && (previousKeyboardState.IsKeyUp(Keys.Right)))
                         ||
                           ((GamePad.GetState(controllingPlayer).DPad.Right == ButtonState.Pressed) &&
                               (previousGamePadState.DPad.Right == ButtonState.Released))
                               ||
                           ((GamePad.GetState(controllingPlayer).ThumbSticks.Left.X > 0.5f) && (previousGamePadState.ThumbSticks.Left.X <= 0.5f)))
                        {
                            // On row 10, Right switches back to the standard hero. The sprite and
                            // armour name are set here directly, as well as the option.
                            if (menuLine == 10)
                            {
                                // Select Off
                                option.opt_playasNatare = false;
                                    // Hard Set
                                ourHero.obj_sprite = Content.Load<Texture2D>("hero\\hero");
                                // The armour name is reset to "none" together with the sprite, so
                                // the two stay matched.
                                ourHero.obj_Armour.arm_name = "none";
                            }
                        }

                        // If the Left Key was pressed
                        if (((keyboardState.IsKeyDown(Keys.Left)) 
                         && (previousKeyboardState.IsKeyUp(Keys.Left)))
                         ||
                           ((GamePad.GetState(controllingPlayer).DPad.Left == ButtonState.Pressed) &&
                               (previousGamePadState.DPad.Left == ButtonState.Released))
                               ||
                           ((GamePad.GetState(controllingPlayer).ThumbSticks.Left.X < -0.5f) && (previousGamePadState.ThumbSticks.Left.X >= -0.5f)))
                        {
                            // Left on row 10 switches to the natare hero, but only when
                            // opt_achieve8 is set.
                            if (menuLine == 10)
                            {
                                // Without the flag, neither the option nor the hero's sprite or
                                // armour changes.
                                if (option.opt_achieve8)
                                {
                                    // Select On
                                    option.opt_playasNatare = true;

                                    // Hard Set
                                    ourHero.obj_sprite = Content.Load<Texture2D>("hero\\natare");
                                    // The armour name is set together with the natare sprite,
                                    // matching the pair the Right handler resets.
                                    ourHero.obj_Armour.arm_name = "Cleric's Robe";
                                }
                            }
                        }
                 
       }                  
    }
}
