/*
 * Static input handlers, one per game screen (options, main menu, high scores, intro, splash,
 * in-game menu, save/load slots, credits, cheats, inventory buttons and hero movement), read the
 * keyboard and the controlling gamepad and write the results into the shared static fields of
 * Deeper. Most checks find a fresh press by pairing the current state with a previous one: a pad
 * button read now through GamePad.GetState against Deeper.previousGamePadState, or
 * Deeper.keyboardState against Deeper.previousKeyboardState. FullScreen refreshes
 * Deeper.keyboardState and UpdateInput rolls the gamepad snapshot over, so both must bracket the
 * other handlers within a frame for the edge tests to work. Deeper.menuLine is one cursor shared
 * by every menu; each handler wraps it within its own range and resets it when it changes
 * Deeper.gameState.
 */
#region Using Statements
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Media;
using TaldaBex;
using Microsoft.Xna.Framework.Storage;
using System.Xml.Serialization;
using TaldaBex.HUD;
#endregion

namespace TaldaBex
{
    /// <summary>
    /// Holds no instance state; every member is static and works on Deeper's static fields, so
    /// callers use the class name directly.
    /// </summary>
    class Input
    {
        #region Variables

        /// <summary>
        /// Reset to 1 whenever the options screen is left.
        /// </summary>
        public static int menuColumn = 1;
        /// <summary>
        /// Cleared at the start of each MovePlayer call that is allowed to move and set again when
        /// one of its direction branches picks a target tile, so it reports only the current call.
        /// </summary>
        public static bool weBeMovin = false;

        #endregion

        /// <summary>
        /// input options from both gamepad or keyboard
        /// </summary>
        public static void InputOptions(GameTime gameTime)
        {
            // return to menu
            if ((Deeper.keyboardState.IsKeyDown(Keys.Escape) &&
                Deeper.previousKeyboardState.IsKeyUp(Keys.Escape)) ||
                (Deeper.keyboardState.IsKeyDown(Keys.Space) &&
                Deeper.previousKeyboardState.IsKeyUp(Keys.Space)
                && Deeper.menuLine != 1) ||
                ((GamePad.GetState(Deeper.controllingPlayer).Buttons.B == ButtonState.Pressed &&
                Deeper.previousGamePadState.Buttons.B == ButtonState.Released) ||
                (GamePad.GetState(Deeper.controllingPlayer).Buttons.Back == ButtonState.Pressed &&
                Deeper.previousGamePadState.Buttons.Back == ButtonState.Released)))
            {
                // Escape, B or Back leave the options screen from any menuLine, but Space only
                // leaves it when menuLine is not 1, because on that line Space (Keys.Space is
                // 0x20) is typed into the hero name instead. The cursor goes back to 1 for the
                // main menu.
                Deeper.menuLine = 1;
                menuColumn = 1;

                // Copies the background in use into the options before saving, so the stored
                // options carry the current skin.
                Deeper.option.opt_skin = Deeper.currentBG;

                // Hands the options to SaveState.OptionSave together with Deeper.device, the
                // storage device chosen on the splash screen.
                SaveState.OptionSave(gameTime, Deeper.device);

                // The rest of this method still runs during the same frame; with gameState now
                // menu the name-entry block below is skipped, because it requires gameState to
                // differ from menu.
                Deeper.gameState = (int)GameStates.menu;
            }

            #region Menu Selections

            // go down menu
            if ((Deeper.keyboardState.IsKeyDown(Keys.Down) &&
                 Deeper.previousKeyboardState.IsKeyUp(Keys.Down))
                 || ((GamePad.GetState(Deeper.controllingPlayer).DPad.Down == ButtonState.Pressed &&
                 Deeper.previousGamePadState.DPad.Down == ButtonState.Released) ||
                (GamePad.GetState(Deeper.controllingPlayer).ThumbSticks.Left.Y < -0.5f &&
                Deeper.previousGamePadState.ThumbSticks.Left.Y >= -0.5f)))
            {
                // Down edge from a key, the DPad, or the stick crossing -0.5. The options cursor
                // cycles over values 2 to 6: from 6, adding 1 gives 7, which wraps to 2.
                Deeper.menuLine += 1;

                // Play takes volume, pitch and pan, so the click follows the sound volume the
                // player has set, with no pitch shift and centred.
                Sound.optionSound.Play(Deeper.option.opt_soundVolume, 0.0f, 0.0f);

                // Reaching 7 means the cursor passed the last option; the jump to 2 skips value 1,
                // the name line.
                if (Deeper.menuLine == 7)
                    Deeper.menuLine = 2;
            }

            // go up menu
            if ((Deeper.keyboardState.IsKeyDown(Keys.Up) &&
                 Deeper.previousKeyboardState.IsKeyUp(Keys.Up))
                 || ((GamePad.GetState(Deeper.controllingPlayer).DPad.Up == ButtonState.Pressed &&
                 Deeper.previousGamePadState.DPad.Up == ButtonState.Released) ||
                (GamePad.GetState(Deeper.controllingPlayer).ThumbSticks.Left.Y > 0.5f &&
                Deeper.previousGamePadState.ThumbSticks.Left.Y <= 0.5f)))
            {
                // Up edge: from 2, subtracting 1 gives 1, which the check below turns into 6, so
                // moving up past the top lands on the bottom option.
                Deeper.menuLine -= 1;

                // Same click as moving down, at the player's sound volume.
                Sound.optionSound.Play(Deeper.option.opt_soundVolume, 0.0f, 0.0f);

                // Value 1 is treated as off the top of the list, not as the name line.
                if (Deeper.menuLine == 1)
                    Deeper.menuLine = 6;
            }

            // time between strok
            Deeper.genericTimer += (float)gameTime.ElapsedGameTime.TotalMilliseconds;
            #endregion

            #region USER SELECTION
            // gamertag... stuff
            if ((Deeper.menuLine == 1) && (Deeper.keyboardState != Deeper.previousKeyboardState) && (Deeper.gameState != (int)GameStates.menu))
            {
                // Shift is looked for across all pressed keys before any character is added, so it
                // applies to every letter in the frame whatever order GetPressedKeys returns them
                // in.
                bool isShift = false;

                // The key list comes from a fresh Keyboard.GetState call, while the fresh-press
                // test below still compares against Deeper.previousKeyboardState.
                Keys[] pressedKeys = Keyboard.GetState().GetPressedKeys();

                // Either Shift key turns on upper case for this frame.
                foreach (Keys key in pressedKeys)
                {
                    if (key == Keys.LeftShift || key == Keys.RightShift) isShift = true;
                }

                // This whole block runs only on frames where the keyboard state changed, so a held
                // Backspace removes one character per state change, not one per frame.
                if (Deeper.keyboardState.IsKeyDown(Keys.Back))
                {
                    // Guards Substring on an empty name; with a length of 0 Backspace does
                    // nothing.
                    if (Deeper.option.opt_heroName.Length > 0)
                        Deeper.option.opt_heroName = Deeper.option.opt_heroName.Substring(0, Deeper.option.opt_heroName.Length - 1);
                }

                // Each key newly down this frame can add one character, so several keys pressed
                // together append in the list's order.
                foreach (Keys key in pressedKeys)
                {
                    // The cast works because the Keys values for A to Z equal the ASCII codes 'A'
                    // to 'Z', and D0 to D9 equal '0' to '9'.
                    bool isLetter = Char.IsLetterOrDigit((char)key);
                    bool isAlpha = Char.IsLetter((char)key);
                    bool isNumeric = Char.IsDigit((char)key);

                    // Only keys that were up last frame are typed, so a held letter is added once.
                    if (Deeper.previousKeyboardState.IsKeyUp(key))
                    {
                        // Letters, digits and Space (0x20) are accepted while the name is shorter
                        // than 10 characters; at 10 further keys are ignored.
                        if ((isLetter || (ushort)key == 0x20) &&
                            (Deeper.option.opt_heroName.Length < 10))
                        {
                            // Starts as a space, so the Space key appends ' ' because neither of
                            // the checks below replaces it.
                            char c = '\u0020';
                            // A letter key's enum name is the letter itself, so Keys.Q gives "Q".
                            if (isAlpha)
                                c = (key.ToString())[0];
                            // Digit keys are named D0 to D9, so the second character is taken:
                            // Keys.D7 gives "D7"[1], which is '7'.
                            if (isNumeric)
                                c = (key.ToString())[1];
                            // Without Shift, letters are lowered: Keys.Q gives "q". Digits and
                            // space are appended unchanged either way.
                            if (!isShift && isAlpha == true)
                                Deeper.option.opt_heroName += c.ToString().ToLower();
                            else
                                Deeper.option.opt_heroName += c.ToString();
                        }
                    }
                }

                // put the name in
                Deeper.ourHero.obj_name = Deeper.option.opt_heroName;
            } // end update name


            // Right edge, from a key, the DPad, or the stick crossing 0.5. On menuLine 2 it clears
            // training mode and on menuLine 3 it steps difficulty forward.
            if ((Deeper.keyboardState.IsKeyDown(Keys.Right) &&
                Deeper.previousKeyboardState.IsKeyUp(Keys.Right))
                 || ((GamePad.GetState(Deeper.controllingPlayer).DPad.Right == ButtonState.Pressed &&
                 Deeper.previousGamePadState.DPad.Right == ButtonState.Released) ||
                (GamePad.GetState(Deeper.controllingPlayer).ThumbSticks.Left.X > 0.5f &&
                Deeper.previousGamePadState.ThumbSticks.Left.X <= 0.5f)))
            {
                // Right always sets training mode off; pressing it again leaves it off.
                if (Deeper.menuLine == 2)
                {
                    // Left sets it back on.
                    Deeper.option.opt_trainingMode = false;
                }

                // Forward cycle Easy to Normal to Hard to Easy. Each step also sets hit points and
                // strength, so the three values always change together; a difficulty string
                // matching none of the cases changes nothing.
                if (Deeper.menuLine == 3)
                    switch (Deeper.option.opt_dificulty)
                    {
                        // Easy becomes Normal with 18 hits and 15 strength.
                        case ("Easy"):
                            // The name written here is what the next press matches against.
                            Deeper.option.opt_dificulty = "Normal";
                            Deeper.option.opt_Hits = 18;
                            Deeper.option.opt_Strength = 15;
                            break;
                        // Normal becomes Hard: Hits 15, Strength 12.
                        case ("Normal"):
                            Deeper.option.opt_dificulty = "Hard";
                            Deeper.option.opt_Hits = 15;
                            Deeper.option.opt_Strength = 12;
                            break;
                        // Hard wraps around to Easy with 25 hits.
                        case ("Hard"):
                            Deeper.option.opt_dificulty = "Easy";
                            Deeper.option.opt_Hits = 25;
                            Deeper.option.opt_Strength = 14;

                            break;
                    }

            }

            // Left edge: on menuLine 2 it turns training mode on and on menuLine 3 it steps
            // difficulty backward.
            if ((Deeper.keyboardState.IsKeyDown(Keys.Left) &&
                Deeper.previousKeyboardState.IsKeyUp(Keys.Left))
                 || ((GamePad.GetState(Deeper.controllingPlayer).DPad.Left == ButtonState.Pressed &&
                 Deeper.previousGamePadState.DPad.Left == ButtonState.Released) ||
                (GamePad.GetState(Deeper.controllingPlayer).ThumbSticks.Left.X < -0.5f &&
                Deeper.previousGamePadState.ThumbSticks.Left.X >= -0.5f)))
            {
                // Left always turns training mode on.
                if (Deeper.menuLine == 2)
                {
                    Deeper.option.opt_trainingMode = true;
                }

                // Backward cycle Easy to Hard to Normal to Easy, again setting hits and strength
                // with the name.
                if (Deeper.menuLine == 3)
                    switch (Deeper.option.opt_dificulty)
                    {
                        // Easy steps back to Hard: Hits 15, Strength 12.
                        case ("Easy"):
                            Deeper.option.opt_dificulty = "Hard";
                            Deeper.option.opt_Hits = 15;
                            Deeper.option.opt_Strength = 12;
                            break;
                        // Normal steps back to Easy: Hits 25, Strength 15.
                        case ("Normal"):
                            Deeper.option.opt_dificulty = "Easy";
                            Deeper.option.opt_Hits = 25;
                            Deeper.option.opt_Strength = 15;
                            break;
                        // Hard steps back to Normal: Hits 18, Strength 14.
                        case ("Hard"):
                            Deeper.option.opt_dificulty = "Normal";
                            Deeper.option.opt_Hits = 18;
                            Deeper.option.opt_Strength = 14;
                            break;
                    }

            }

            // volume left
            if (Deeper.keyboardState.IsKeyDown(Keys.Left) ||
                (GamePad.GetState(Deeper.controllingPlayer).DPad.Left == ButtonState.Pressed ||
                GamePad.GetState(Deeper.controllingPlayer).ThumbSticks.Left.X < -0.5f))
            {
                // Unlike the edge checks above, the volume blocks test whether the input is held,
                // so the value moves 0.01 on every frame the input stays down.
                if (Deeper.menuLine == 4)
                {
                    // MathHelper.Max keeps the volume from going below 0: at 0.005, subtracting
                    // 0.01 gives -0.005, which is clamped to 0.
                    Deeper.option.opt_soundVolume = MathHelper.Max(0.0f, Deeper.option.opt_soundVolume - 0.01f);

                    // A sample sound plays only when the volume plus 0.05 lands within 0.0005
                    // above a multiple of 0.25. For example a volume of 0.20 gives 0.25 % 0.25,
                    // which is about 0. Since the volume is built from repeated float steps of
                    // 0.01, rounding decides which steps fall inside that window.
                    if (((Deeper.option.opt_soundVolume + 0.05)% 0.25) <= .0005f)
                    {
                        Sound.swordSound.Play(Deeper.option.opt_soundVolume, 0.0f, 0.0f);
                    }
                }
            }
            // volume right
            if (Deeper.keyboardState.IsKeyDown(Keys.Right) ||
                (GamePad.GetState(Deeper.controllingPlayer).DPad.Right == ButtonState.Pressed ||
                GamePad.GetState(Deeper.controllingPlayer).ThumbSticks.Left.X > 0.5f))
            {
                // Held Right on menuLine 4 raises the sound volume.
                if (Deeper.menuLine == 4)
                {
                    // MathHelper.Min caps the sound volume at 1.0.
                    Deeper.option.opt_soundVolume = MathHelper.Min(1.0f, Deeper.option.opt_soundVolume + 0.01f);

                    // Same audible tick as when lowering, using an offset of 0.05005 instead of
                    // 0.05 before the modulo.
                    if (((Deeper.option.opt_soundVolume + 0.05005) % 0.25) <= 0.0005f)
                    {
                        Sound.swordSound.Play(Deeper.option.opt_soundVolume, 0.0f, 0.0f);
                    }
                }
            }

            // volume left
            if (Deeper.keyboardState.IsKeyDown(Keys.Left) ||
                (GamePad.GetState(Deeper.controllingPlayer).DPad.Left == ButtonState.Pressed ||
                GamePad.GetState(Deeper.controllingPlayer).ThumbSticks.Left.X < -0.5f))
            {
                // Held Left on menuLine 5 lowers the music volume by 0.01 per frame, clamped at 0.
                if (Deeper.menuLine == 5)
                {
                    Deeper.option.opt_musicVolume = MathHelper.Max(0.0f, Deeper.option.opt_musicVolume - 0.01f);

                    // Music is paused rather than left playing at volume zero; the raise branch
                    // below resumes it.
                    if (Deeper.option.opt_musicVolume == 0.0f)
                    {
                        MediaPlayer.Pause();
                    }

                    // The player never hears more than half of MediaPlayer's range: an option
                    // value of 0.8 sets MediaPlayer.Volume to 0.4.
                    MediaPlayer.Volume = (Deeper.option.opt_musicVolume * .5f);
                }
            }
            // volume right
            if (Deeper.keyboardState.IsKeyDown(Keys.Right) ||
                (GamePad.GetState(Deeper.controllingPlayer).DPad.Right == ButtonState.Pressed ||
                GamePad.GetState(Deeper.controllingPlayer).ThumbSticks.Left.X > 0.5f))
            {
                // Held Right on menuLine 5 raises the music volume.
                if (Deeper.menuLine == 5)
                {
                    // Coming back from 0, the value is first set to 0.01 and playback resumed. The
                    // add below then adds another 0.01, so the first step out of silence lands on
                    // 0.02.
                    if (Deeper.option.opt_musicVolume == 0.0f)
                    {
                        Deeper.option.opt_musicVolume = 0.01f;

                        MediaPlayer.Resume();
                    }

                    // Capped at 1.0, which sets MediaPlayer.Volume to 0.5.
                    Deeper.option.opt_musicVolume = MathHelper.Min(1.0f, Deeper.option.opt_musicVolume + 0.01f);

                    MediaPlayer.Volume = (Deeper.option.opt_musicVolume * .5f);
                }
            }

            // enable health bars left
            if ((Deeper.keyboardState.IsKeyDown(Keys.Left) &&
                Deeper.previousKeyboardState.IsKeyUp(Keys.Left))
                 || ((GamePad.GetState(Deeper.controllingPlayer).DPad.Left == ButtonState.Pressed &&
                 Deeper.previousGamePadState.DPad.Left == ButtonState.Released) ||
                (GamePad.GetState(Deeper.controllingPlayer).ThumbSticks.Left.X < -0.5f &&
                Deeper.previousGamePadState.ThumbSticks.Left.X >= -0.5f)))
            {
                // On menuLine 6, a Left edge turns enemy health bars on.
                if (Deeper.menuLine == 6)
                {
                    // set toggle true
                    Deeper.option.opt_showEnemyHealth = true;
                    // Mirrors the option into Deeper.showEnemyHP so the change shows before the
                    // options are saved.
                    Deeper.showEnemyHP = Deeper.option.opt_showEnemyHealth;
                }
            }
            // enable health bars right
            if ((Deeper.keyboardState.IsKeyDown(Keys.Right) &&
                Deeper.previousKeyboardState.IsKeyUp(Keys.Right))
                 || ((GamePad.GetState(Deeper.controllingPlayer).DPad.Right == ButtonState.Pressed &&
                 Deeper.previousGamePadState.DPad.Right == ButtonState.Released) ||
                (GamePad.GetState(Deeper.controllingPlayer).ThumbSticks.Left.X > 0.5f &&
                Deeper.previousGamePadState.ThumbSticks.Left.X <= 0.5f)))
            {
                // On menuLine 6, a Right edge turns enemy health bars off.
                if (Deeper.menuLine == 6)
                {
                    //set toggle false
                    Deeper.option.opt_showEnemyHealth = false;
                    // Mirrors the option into the flag that is checked during play.
                    Deeper.showEnemyHP = Deeper.option.opt_showEnemyHealth;
                }
            }
            #endregion
        }

        /// <summary>
        /// input for menu
        /// </summary>
        public static void InputMenu(GameTime gameTime)
        {
            // Advances the on-screen help every frame the menu is shown.
            TaldaBex.HUD.OnScreenHelp.Update(gameTime);

            // Counts idle seconds on the menu; either cursor move sets it back to zero.
            Deeper.hsTimer += (float) gameTime.ElapsedGameTime.TotalSeconds;
            // After 20 idle seconds the menu switches to the high-score screen and the counter is
            // cleared for the next visit.
            if (Deeper.hsTimer >= 20.0f)
            {
                Deeper.gameState = (int)GameStates.highscores;
                Deeper.hsTimer = 0.0f;
            }

            // Loop index for clearing the ticker below.
            int i;

            // initialize the stuff
            if (Deeper.buildMap == 0)
            {
                // The block runs whenever buildMap is 0. Several handlers here set buildMap to 0
                // before returning to the menu or demo, which brings the game through this setup
                // again.
                Deeper.InitGame(gameTime);

                // Empties every ticker line so no text is left over from an earlier game.
                for (i = 0; i < Deeper.sTicker.Length; i++)
                {
                    Deeper.sTicker[i] = "";
                }

                // The hero strength is set after InitGame, so this value replaces whatever
                // InitGame left.
                Deeper.ourHero.obj_strength = 18;

                // Random.Next(0, 19) returns 0 to 18, so the level shown behind the menu is 1 to
                // 19.
                Deeper.level = Deeper.random.Next(0, 19) + 1;
                // Set after InitGame, so the state is menu even if InitGame changed it.
                Deeper.gameState = (int)GameStates.menu;
                // Builds the map for the randomly chosen level shown behind the menu.
                Deeper.InitMap(gameTime);
            }

            // Accumulates milliseconds until the hero's next step in the background play.
            Deeper.heroCurTime += (float)gameTime.ElapsedGameTime.TotalMilliseconds;

            // When more than heroTimer milliseconds have passed, the hero takes one step chosen by
            // NPCMove and the counter restarts from zero.
            if (Deeper.heroCurTime > Deeper.heroTimer)
            {
                // The hero is moved by NPCMove, the same call used for non-player movement, so it
                // walks the map without player input.
                Deeper.ourHero.obj_position = Deeper.NPCMove(gameTime, Deeper.ourHero.obj_position);
                Deeper.heroCurTime = 0.0f;

                // Runs the game update and a search around the hero's new position once per step,
                // not once per frame.
                Deeper.InputGame(gameTime);

                Deeper.InputSearch(gameTime, Deeper.ourHero.obj_position, false);
            }

            #region MENU CHECK
            //go up menu
            if ((GamePad.GetState(Deeper.controllingPlayer).ThumbSticks.Left.Y >= 0.05 &&
                Deeper.previousGamePadState.ThumbSticks.Left.Y < 0.05)
                 || (GamePad.GetState(Deeper.controllingPlayer).DPad.Up == ButtonState.Pressed &&
                 Deeper.previousGamePadState.DPad.Up == ButtonState.Released) ||
                (Deeper.keyboardState.IsKeyDown(Keys.Up) &&
                Deeper.previousKeyboardState.IsKeyUp(Keys.Up)))
            {
                // The stick counts as Up once it crosses 0.05, while Down needs the stick past
                // -0.5. Any move resets the idle timer.
                Deeper.menuLine -= 1;
                Deeper.hsTimer = 0.0f;

                // Plays the main-menu click at the player's sound volume.
                Sound.optionSound2.Play(Deeper.option.opt_soundVolume, 0.0f, 0.0f);

                // The main menu has four entries; moving up from 1 gives 0, which wraps to 4, the
                // quit entry.
                if (Deeper.menuLine == 0)
                {
                    //jump to exit
                    Deeper.menuLine = 4;
                }
            }
            //go down menu
            if ((Deeper.keyboardState.IsKeyDown(Keys.Down) &&
                Deeper.previousKeyboardState.IsKeyUp(Keys.Down))
                 || ((GamePad.GetState(Deeper.controllingPlayer).DPad.Down == ButtonState.Pressed &&
                 Deeper.previousGamePadState.DPad.Down == ButtonState.Released) ||
                (GamePad.GetState(Deeper.controllingPlayer).ThumbSticks.Left.Y < -0.5f &&
                Deeper.previousGamePadState.ThumbSticks.Left.Y >= -0.5f)))
            {
                // Down edge moves the cursor and also resets the idle timer.
                Deeper.menuLine += 1;
                Deeper.hsTimer = 0.0f;

                // Same click as moving up.
                Sound.optionSound2.Play(Deeper.option.opt_soundVolume, 0.0f, 0.0f);

                // Moving past 4 gives 5, which wraps back to 1.
                if (Deeper.menuLine == 5)
                {
                    Deeper.menuLine = 1;
                }
            }
            // Buying is only offered when a gamer is signed in on the controlling pad.
            if (Gamer.SignedInGamers[Deeper.controllingPlayer] != null)
            {
                // The marketplace is offered only in trial mode and only when the profile may
                // purchase content.
                if (Guide.IsTrialMode && Gamer.SignedInGamers[Deeper.controllingPlayer].Privileges.AllowPurchaseContent)
                {
                    // X is tested as held, not as a fresh press; the guide check and storageTimer
                    // below keep it from opening the marketplace again on every frame.
                    if (GamePad.GetState(Deeper.controllingPlayer).Buttons.X == ButtonState.Pressed)
                    {
                        // Waits until storageTimer is past 350 and no guide is on screen.
                        if (Guide.IsVisible == false && Deeper.storageTimer > 350.0)
                        {
                            // Resetting storageTimer to zero means another X press has to wait
                            // until it climbs past 350 again.
                            Deeper.storageTimer = 0.0f;

                            Guide.ShowMarketplace(Deeper.controllingPlayer);
                        }
                    }
                }

            }
            #endregion

            #region MENU SELECTIONS
            // A, Space or Enter pressed fresh picks the entry under the cursor.
            if ((GamePad.GetState(Deeper.controllingPlayer).Buttons.A == ButtonState.Pressed &&
                Deeper.previousGamePadState.Buttons.A == ButtonState.Released)
                || (Deeper.keyboardState.IsKeyDown(Keys.Space) &&
                Deeper.previousKeyboardState.IsKeyUp(Keys.Space))
                || (Deeper.keyboardState.IsKeyDown(Keys.Enter) &&
                Deeper.previousKeyboardState.IsKeyUp(Keys.Enter)))
            {
                // Entries: 1 start, 2 options, 3 high scores, 4 quit; any other value does
                // nothing.
                switch (Deeper.menuLine)
                {
                    // Starting a game always begins at level 1, whatever level the menu was
                    // showing.
                    case 1:
                        // game start 
                        Deeper.level = 1;
                        Deeper.gameState =(int) GameStates.init;
                        break;

                    // The options cursor starts at 2, the first option after the name line.
                    case 2:
                        Deeper.gameState = (int)GameStates.options;
                        Deeper.menuLine = 2;
                        // The hero name is taken from the gamertag of the signed-in gamer on the
                        // controlling pad; with no signed-in gamer, or no gamertag, it falls back
                        // to "B.Knight".
                        if (((Gamer.SignedInGamers[Deeper.controllingPlayer]) != null))
                            if ((Gamer.SignedInGamers[Deeper.controllingPlayer]).Gamertag != null)
                                Deeper.option.opt_heroName = (Gamer.SignedInGamers[Deeper.controllingPlayer]).Gamertag;
                            else
                                Deeper.option.opt_heroName = "B.Knight";
                        else
                            Deeper.option.opt_heroName = "B.Knight";
                        break;

                    // Enters GameStates.HighScores with the cursor at 1.
                    case 3:
                        Deeper.gameState = (int)GameStates.HighScores;
                        Deeper.menuLine = 1;
                        break;

                    // Only sets the quit state; acting on it is up to whatever reads gameState.
                    case 4:
                        Deeper.gameState = (int)GameStates.quit;
                        break;
                }
            }
            #endregion
        }

        /// <summary>
        /// Leaves the high-score screen on a fresh Space or A, or on its own after 30 seconds.
        /// </summary>
        public static void InputHighScores(GameTime gameTime)
        {
            // Seconds spent on this screen; cleared when it is left.
            Deeper.highScoreTimer += (float)gameTime.ElapsedGameTime.TotalSeconds;

            // The 30-second timeout lets the screen move on with no input.
            if ((Deeper.keyboardState.IsKeyDown(Keys.Space) &&
                Deeper.previousKeyboardState.IsKeyUp(Keys.Space))
                || (GamePad.GetState(Deeper.controllingPlayer).Buttons.A == ButtonState.Pressed &&
                Deeper.previousGamePadState.Buttons.A == ButtonState.Released) ||
                (Deeper.highScoreTimer >= 30.0f))
            {
                // A buildMap of 0 makes the next map setup start fresh before demo mode runs.
                Deeper.buildMap = 0;
                Deeper.gameState = (int)GameStates.DemoMode; // go to demo mode
                Deeper.highScoreTimer = 0.0f;
            }
        }

        /// <summary>
        /// Moves through the intro screens.
        /// </summary>
        public static void InputIntro(GameTime gameTime)
        {
            // Because && binds tighter than ||, this is true for A pressed on any of the four pads
            // while the previous pad snapshot had A released, or for a fresh Space press. All four
            // pads are compared against the same previous snapshot.
            if (((GamePad.GetState(PlayerIndex.One).Buttons.A == ButtonState.Pressed) ||
                (GamePad.GetState(PlayerIndex.Two).Buttons.A == ButtonState.Pressed) ||
                (GamePad.GetState(PlayerIndex.Three).Buttons.A == ButtonState.Pressed) ||
                (GamePad.GetState(PlayerIndex.Four).Buttons.A == ButtonState.Pressed)) &&
                (Deeper.previousGamePadState.Buttons.A == ButtonState.Released) ||
                (Deeper.keyboardState.IsKeyDown(Keys.Space)) &&
                Deeper.previousKeyboardState.IsKeyUp(Keys.Space))
            {
                // Each press moves to the next intro screen and sets genCounter back to 1.
                Deeper.screens += 1;
                Deeper.genCounter = 1;

                // Once the count passes 3, the intro hands over to the splash screen.
                if (Deeper.screens > 3)
                {
                    Deeper.gameState = (int)GameStates.splash; // go to splash state
                }
            }
        }

        /// <summary>
        /// Chooses the controlling pad and storage on the splash screen. The loop ties the game to
        /// whichever pad pressed Start or A first.
        /// </summary>
        public static void InputSplash(GameTime gameTime, Deeper thisGame)
        {
            // Loop variable over the four pad indexes.
            PlayerIndex i;

            // Pads are tried from One to Four. A fresh Space press is true on every pass, so from
            // the keyboard PlayerIndex.One is chosen.
            for (i = PlayerIndex.One; i <= PlayerIndex.Four; i++)
            {
                // Each pad's Start or A state is compared with the one shared previous snapshot,
                // not with that pad's own previous state.
                if (GamePad.GetState(i).Buttons.Start == ButtonState.Pressed && Deeper.previousGamePadState.Buttons.Start == ButtonState.Released ||
                    GamePad.GetState(i).Buttons.A == ButtonState.Pressed && Deeper.previousGamePadState.Buttons.A == ButtonState.Released ||
                    (Deeper.keyboardState.IsKeyDown(Keys.Space) && Deeper.previousKeyboardState.IsKeyUp(Keys.Space)))
                {
                    // Skips while a storage request is in progress, while a guide is on screen,
                    // until storageTimer is past 250, or when storageState is not 0.
                    if (Deeper.getStorage == false && Guide.IsVisible == false)
                        if (Deeper.storageTimer > 250.0 && Deeper.storageState == 0)
                        {
                            // The pad that pressed becomes the controlling player that every later
                            // handler reads.
                            Deeper.controllingPlayer = i;
                            // Goes on to the menu either with a signed-in gamer or, if no one
                            // signed in, after sign-in has already been offered once
                            // (gamerGrabbed).
                            if (Gamer.SignedInGamers[Deeper.controllingPlayer] != null || Deeper.gamerGrabbed == true)
                            {
                                // With a signed-in gamer, storage is requested.
                                if (Gamer.SignedInGamers[Deeper.controllingPlayer] != null)
                                {
                                    // Marks the gamer as taken and present.
                                    Deeper.gamerGrabbed = true;
                                    Deeper.gamerGone = false;
                                    Deeper.GameSaveRequested = true;

                                    // State 1 = start save, state 2= check for data (save if none)
                                    Deeper.storageState = 1;

                                    // getStorage blocks this branch from running again until the
                                    // request is handled, and the timer restarts the guard delay.
                                    Deeper.getStorage = true;
                                    Deeper.storageTimer = 0.0f;
                                    // Clears any earlier device so nothing uses it before the
                                    // selector callback supplies a new one.
                                    Deeper.device = null;

                                    // The string is passed as the async state object and the
                                    // IAsyncResult is kept in Deeper.result.
                                    Deeper.stateobj = "GetDevice for Game.";
                                    // The device selector runs asynchronously and completes
                                    // through thisGame.GetDevice, so Deeper.device stays null
                                    // until that callback runs.
                                    Deeper.result = StorageDevice.BeginShowSelector(Deeper.controllingPlayer, new AsyncCallback(thisGame.GetDevice), Deeper.stateobj);

                                }
                                else
                                {
                                    // a missing gamer denotes ok bypassed - method is opaque to null values
                                    Deeper.gamerGone = true;

                                    // Reached on a press after the sign-in guide was offered and
                                    // still no gamer is signed in; play goes on, with this warning
                                    // shown as a message and in the slider.
                                    OnScreenMessage.StartMessage("You will not be able to save options or games.", "High");
                                    Deeper.UpdateSliderMessage(gameTime, "You will not", "be able to save", "options or games.", Color.Red, 1.0f, false);
                                }

                                // Both outcomes go to the menu with buildMap at 0, so InputMenu
                                // sets up a fresh game and background map.
                                Deeper.gameState = (int)GameStates.menu;
                                Deeper.buildMap = 0;
                            }

                            // First press with no signed-in gamer: the sign-in guide is shown for
                            // one pane with online-only off, and gamerGrabbed is set so the next
                            // press takes the no-save path above.
                            if (Gamer.SignedInGamers[Deeper.controllingPlayer] == null && Deeper.gamerGrabbed == false)
                            {
                                Guide.ShowSignIn(1, false);
                                Deeper.gamerGrabbed = true;
                            }

                            // bail
                            break;
                        }
                }
            }

            // genericTimer counts milliseconds and wraps to 0 once it passes 1200, so it repeats
            // over a cycle of about 1.2 seconds.
            Deeper.genericTimer += (float)gameTime.ElapsedGameTime.TotalMilliseconds;
            if (Deeper.genericTimer > 1200.0f)
                Deeper.genericTimer = 0.0f;
        }


        /// <summary>
        /// Toggles full screen on F8.
        /// </summary>
        public static void FullScreen()
        {
            // Refreshes Deeper.keyboardState, the current state that every other keyboard check
            // here compares with previousKeyboardState.
            Deeper.keyboardState = Keyboard.GetState();

            // Toggles on a fresh F8 press only, so holding the key does not flip the mode every
            // frame.
            if (Deeper.keyboardState.IsKeyDown(Keys.F8) &&
                Deeper.previousKeyboardState.IsKeyUp(Keys.F8))
            {
                // false for windowd
                if (Deeper.graphics.IsFullScreen == true)
                {
                    // ApplyChanges is needed for a change to IsFullScreen on the graphics device
                    // manager to take effect.
                    Deeper.graphics.IsFullScreen = false;
                    Deeper.graphics.ApplyChanges();
                }
                else
                {
                    // Same apply step when switching from windowed to full screen.
                    Deeper.graphics.IsFullScreen = true;
                    Deeper.graphics.ApplyChanges();
                }
            }
        }

        #region GAME MENU INPUT
        /// <summary>
        /// Handles the menu opened during play.
        /// </summary>
        public static void InputGameMenu(GameTime gameTime)
        {
            // return to game
            if ((GamePad.GetState(Deeper.controllingPlayer).Buttons.B == ButtonState.Pressed &&
                Deeper.previousGamePadState.Buttons.B == ButtonState.Released) ||
                (GamePad.GetState(Deeper.controllingPlayer).Buttons.Back == ButtonState.Pressed &&
                Deeper.previousGamePadState.Buttons.Back == ButtonState.Released) ||
                (Deeper.keyboardState.IsKeyDown(Keys.Escape) &&
                Deeper.previousKeyboardState.IsKeyUp(Keys.Escape)))
            {
                // B, Back or Escape pressed fresh return to play without changing menuLine.
                Deeper.gameState = (int)GameStates.playLevel;
            }

            #region MENU SELECTIONS
            // A, Space or Enter pressed fresh act on the entry under the cursor.
            if ((Deeper.keyboardState.IsKeyDown(Keys.Space) &&
                Deeper.previousKeyboardState.IsKeyUp(Keys.Space)) ||
                (Deeper.keyboardState.IsKeyDown(Keys.Enter) &&
                Deeper.previousKeyboardState.IsKeyUp(Keys.Enter)) ||
                (GamePad.GetState(Deeper.controllingPlayer).Buttons.A == ButtonState.Pressed &&
                Deeper.previousGamePadState.Buttons.A == ButtonState.Released))
            {
                // Entries: 1 resume, 2 quit to main menu, 3 help, 4 load; 4 can only be reached
                // under the conditions checked by the cursor code below.
                switch (Deeper.menuLine)
                {
                    // Resumes play.
                    case 1:
                        // return to game
                        Deeper.gameState = (int)GameStates.playLevel;
                        break;

                    // Quitting to the main menu sets buildMap to 0, so InputMenu sets up a fresh
                    // game, and stops the music.
                    case 2:
                        Deeper.gameState = (int)GameStates.menu;
                        Deeper.buildMap = 0;
                        Deeper.menuLine = 1;

                        MediaPlayer.Stop();
                        break;

                    // Returns to play with the help overlay switched on.
                    case 3:
                        Deeper.gameState = (int)GameStates.playLevel;
                        Deeper.showHelp = true;
                        break;

                    // Puts the cursor back on 1 and reads the saved-game headers through
                    // LoadState.
                    case 4:
                        Deeper.menuLine = 1;
                        LoadState.LoadTheHeaders(gameTime);
                        break;
                }
            }
            #endregion

            #region MENU CHECK
            if ((GamePad.GetState(Deeper.controllingPlayer).ThumbSticks.Left.Y >= 0.05 &&
                  Deeper.previousGamePadState.ThumbSticks.Left.Y < 0.05) ||
                 (GamePad.GetState(Deeper.controllingPlayer).DPad.Up == ButtonState.Pressed &&
                 Deeper.previousGamePadState.DPad.Up == ButtonState.Released) ||
                  (Deeper.keyboardState.IsKeyDown(Keys.Up) &&
                 Deeper.previousKeyboardState.IsKeyUp(Keys.Up)))
            {
                // Up edge; the stick counts once it crosses 0.05.
                Deeper.menuLine -= 1;
                Sound.optionSound2.Play(Deeper.option.opt_soundVolume, 0.0f, 0.0f);
                // Wrapping past the top goes to 4 only when the load entry is available (not in
                // demo mode, level above 0, and a storage device chosen); otherwise it goes to 3.
                if (Deeper.menuLine <= 0)
                {
                    //go to quit
                    if (Deeper.demoMode != true && Deeper.level > 0 && Deeper.device != null)
                        Deeper.menuLine = 4;
                    else
                        Deeper.menuLine = 3;
                }
            }

            if ((GamePad.GetState(Deeper.controllingPlayer).DPad.Down == ButtonState.Pressed &&
                 Deeper.previousGamePadState.DPad.Down == ButtonState.Released) ||
                 (GamePad.GetState(Deeper.controllingPlayer).ThumbSticks.Left.Y < -0.5f &&
                 Deeper.previousGamePadState.ThumbSticks.Left.Y >= -0.5f) ||
                 (Deeper.keyboardState.IsKeyDown(Keys.Down) &&
                 Deeper.previousKeyboardState.IsKeyUp(Keys.Down)))
            {
                // Down edge; the cursor can reach 4 or 5 and is clamped below.
                Deeper.menuLine += 1;
                Sound.optionSound2.Play(Deeper.option.opt_soundVolume, 0.0f, 0.0f);
                // With the load entry available the list has four entries, so 5 wraps to 1.
                if ((Deeper.menuLine >= 5) && (Deeper.demoMode != true) && (Deeper.device != null))
                {
                    Deeper.menuLine = 1;
                }
                // Without the load entry, reaching 4 wraps to 1. For example in demo mode, 3 plus
                // 1 gives 4, which becomes 1; with a device but level 0, 4 also becomes 1.
                if (Deeper.menuLine >= 4)
                {
                    if ((Deeper.demoMode == true) || (Deeper.level == 0) || (Deeper.device == null))
                    {
                        Deeper.menuLine = 1;
                    }
                }
            }
            #endregion

        }
        #endregion

        /// <summary>
        /// Closes the help and journal overlays.
        /// </summary>
        public static void PopupMenus()
        {
            // A fresh Back press during play hides the help overlay.
            if ((GamePad.GetState(Deeper.controllingPlayer).Buttons.Back == ButtonState.Pressed &&
                Deeper.previousGamePadState.Buttons.Back == ButtonState.Released)
                && Deeper.gameState == (int)GameStates.playLevel)
            {
                Deeper.showHelp = false;
            }

            // The journal closes on a fresh A press while it is open, and also whenever it is open
            // outside play, so it never stays up on another screen.
            if ((GamePad.GetState(Deeper.controllingPlayer).Buttons.A == ButtonState.Pressed &&
                Deeper.previousGamePadState.Buttons.A == ButtonState.Released
                && Deeper.showJournal == true) ||
                (Deeper.showJournal == true && Deeper.gameState != (int)GameStates.playLevel))
                Deeper.showJournal = false;
        }

        /// <summary>
        /// Leaves the endless score screen on a fresh Space or A, or after 30 seconds.
        /// </summary>
        public static void InputEndlessScores(GameTime gameTime)
        {
            // Seconds on this screen; cleared when it is left.
            Deeper.highScoreTimer += (float)gameTime.ElapsedGameTime.TotalSeconds;

            if ((Deeper.keyboardState.IsKeyDown(Keys.Space) &&
                Deeper.previousKeyboardState.IsKeyUp(Keys.Space))
                || (GamePad.GetState(Deeper.controllingPlayer).Buttons.A == ButtonState.Pressed &&
                Deeper.previousGamePadState.Buttons.A == ButtonState.Released) ||
                (Deeper.highScoreTimer >= 30.0f))
            {
                // Requests a fresh map and moves on to the demo high-score state.
                Deeper.buildMap = 0;
                Deeper.gameState = (int)GameStates.demoHighScores; // go to demo mode
                Deeper.highScoreTimer = 0.0f;
            }
        }

        #region IN-GAME MENU (Save/Load/etc)
        /// <summary>
        /// Handles the save/load slot list: entries 1 to 4 are slots and 5 exits. The same menu
        /// serves both uses, depending on whether gameState is loadgame or savegame.
        /// </summary>
        public static void InputSavedGamesMenu(GameTime gameTime)
        {
            // Loaded on every call; the content manager returns its cached asset for a name it has
            // already loaded.
            SoundEffect thud = Deeper.content.Load<SoundEffect>("Sounds/badthing");
            #region MENU CHECK
            if ((GamePad.GetState(Deeper.controllingPlayer).ThumbSticks.Left.Y >= 0.05 &&
                 Deeper.previousGamePadState.ThumbSticks.Left.Y < 0.05) ||
                 (GamePad.GetState(Deeper.controllingPlayer).DPad.Up == ButtonState.Pressed &&
                 Deeper.previousGamePadState.DPad.Up == ButtonState.Released) ||
                 (Deeper.keyboardState.IsKeyDown(Keys.Up) &&
                 Deeper.previousKeyboardState.IsKeyUp(Keys.Up)))
            {
                // Up edge plays the click first; moving up from 1 gives 0, which wraps to 5, the
                // exit entry.
                Sound.optionSound2.Play(Deeper.option.opt_soundVolume, 0.0f, 0.0f);
                Deeper.menuLine -= 1;
                if (Deeper.menuLine == 0)
                {
                    Deeper.menuLine = 5;
                }
            }

            if ((GamePad.GetState(Deeper.controllingPlayer).DPad.Down == ButtonState.Pressed &&
                 Deeper.previousGamePadState.DPad.Down == ButtonState.Released) ||
                 (GamePad.GetState(Deeper.controllingPlayer).ThumbSticks.Left.Y < -0.5f &&
                Deeper.previousGamePadState.ThumbSticks.Left.Y >= -0.5f) ||
                (Deeper.keyboardState.IsKeyDown(Keys.Down) &&
                Deeper.previousKeyboardState.IsKeyUp(Keys.Down)))
            {
                Sound.optionSound2.Play(Deeper.option.opt_soundVolume, 0.0f, 0.0f);
                // Moving down past 5 gives 6, which wraps to 1.
                Deeper.menuLine += 1;
                if (Deeper.menuLine == 6)
                {
                    Deeper.menuLine = 1;
                }
            }
            #endregion

            #region MENU SELECTIONS
            if ((GamePad.GetState(Deeper.controllingPlayer).Buttons.A == ButtonState.Pressed &&
                Deeper.previousGamePadState.Buttons.A == ButtonState.Released) ||
                (Deeper.keyboardState.IsKeyDown(Keys.Space) &&
                Deeper.previousKeyboardState.IsKeyUp(Keys.Space)) ||
                (Deeper.keyboardState.IsKeyDown(Keys.Enter) &&
                Deeper.previousKeyboardState.IsKeyUp(Keys.Enter)))
            {
                // Each slot entry passes its own 1-based number to LoadState or SaveState, while
                // loadgamelevel is read with the 0-based index one lower.
                switch (Deeper.menuLine)
                {
                    // In load mode slot 1 loads when loadgamelevel[0] is any value but 999;
                    // otherwise, unless in save mode, the thud sound plays.
                    case 1:
                        // The 999 test only applies in load mode; in save mode the slot is written
                        // whatever loadgamelevel holds.
                        if (Deeper.loadgamelevel[0] != 999 && Deeper.gameState == (int)GameStates.loadgame)
                        {
                            LoadState.LoadtheGame(gameTime, 1);
                        }
                        else
                        {
                            // Before saving, the cursor and gameState are set to the main menu, so
                            // SavetheGame runs with the menu state already in place.
                            if (Deeper.gameState == (int)GameStates.savegame)
                            {
                                Deeper.menuLine = 1;
                                Deeper.gameState = (int)GameStates.menu;
                                SaveState.SavetheGame(gameTime, 1);
                            }
                            else
                            {
                                // The thud marks a slot that cannot be loaded in the current
                                // state.
                                thud.Play(Deeper.option.opt_soundVolume, 0.0f, 0.0f);
                            }
                        }
                        break;
                    // Slot 2, using loadgamelevel[1] and slot number 2.
                    case 2:
                        // Same load test as slot 1, on the second array element.
                        if (Deeper.loadgamelevel[1] != 999 && Deeper.gameState == (int)GameStates.loadgame)
                        {
                            LoadState.LoadtheGame(gameTime, 2);
                        }
                        else
                        {
                            if (Deeper.gameState == (int)GameStates.savegame)
                            {
                                // Same order as slot 1: menu state first, then the save of slot 2.
                                Deeper.menuLine = 1;
                                Deeper.gameState = (int)GameStates.menu;
                                SaveState.SavetheGame(gameTime, 2);
                            }
                            else
                            {
                                // Same thud as slot 1 when slot 2 cannot be loaded.
                                thud.Play(Deeper.option.opt_soundVolume, 0.0f, 0.0f);
                            }
                        }
                        break;
                    // Slot 3, using loadgamelevel[2] and slot number 3.
                    case 3:
                        // Same load test, on the third array element.
                        if (Deeper.loadgamelevel[2] != 999 && Deeper.gameState == (int)GameStates.loadgame)
                        {
                            LoadState.LoadtheGame(gameTime, 3);
                        }
                        else
                        {
                            if (Deeper.gameState == (int)GameStates.savegame)
                            {
                                // Same order: menu state first, then the save of slot 3.
                                Deeper.menuLine = 1;
                                Deeper.gameState = (int)GameStates.menu;
                                SaveState.SavetheGame(gameTime, 3);
                            }
                            else
                            {
                                // Same thud as slot 1 when slot 3 cannot be loaded.
                                thud.Play(Deeper.option.opt_soundVolume, 0.0f, 0.0f);
                            }
                        }
                        break;
                    // Slot 4, using loadgamelevel[3] and slot number 4.
                    case 4:
                        // Same load test, on the fourth array element.
                        if (Deeper.loadgamelevel[3] != 999 && Deeper.gameState == (int)GameStates.loadgame)
                        {
                            LoadState.LoadtheGame(gameTime, 4);
                        }
                        else
                        {
                            if (Deeper.gameState == (int)GameStates.savegame)
                            {
                                // Same order: menu state first, then the save of slot 4.
                                Deeper.menuLine = 1;
                                Deeper.gameState = (int)GameStates.menu;
                                SaveState.SavetheGame(gameTime, 4);
                            }
                            else
                            {
                                // Same thud as slot 1 when slot 4 cannot be loaded.
                                thud.Play(Deeper.option.opt_soundVolume, 0.0f, 0.0f);
                            }
                        }
                        break;

                    // Exit leads to a different place depending on the mode.
                    case 5:
                        // exit
                        if (Deeper.gameState == (int)GameStates.loadgame)
                        {
                            // Leaving the load list goes to the main menu with buildMap at 0, so a
                            // fresh game is set up.
                            Deeper.gameState = (int)GameStates.menu;
                            Deeper.menuLine = 1;
                            Deeper.buildMap = 0;
                        }
                        else
                        {
                            // Leaving from any other state (the save list) goes back to play with
                            // the cursor on 1.
                            Deeper.gameState = (int)GameStates.playLevel;
                            Deeper.menuLine = 1;
                        }
                        break;
                }
            }
            #endregion
        }
        #endregion

        /// <summary>
        /// Leaves the credits on a fresh Space or A, or after 30 seconds.
        /// </summary>
        public static void InputCredits(GameTime gameTime)
        {
            // Shares highScoreTimer with the score screens; it is cleared when the screen is left.
            Deeper.highScoreTimer += (float)gameTime.ElapsedGameTime.TotalSeconds;

            if ((Deeper.keyboardState.IsKeyDown(Keys.Space) &&
                Deeper.previousKeyboardState.IsKeyUp(Keys.Space))
                || (GamePad.GetState(Deeper.controllingPlayer).Buttons.A == ButtonState.Pressed &&
                Deeper.previousGamePadState.Buttons.A == ButtonState.Released) ||
                (Deeper.highScoreTimer >= 30.0f))
            {
                // Goes back to the main menu with buildMap at 0.
                Deeper.buildMap = 0;
                Deeper.gameState = (int)GameStates.menu; // go to menu
                Deeper.highScoreTimer = 0.0f;
            }
        }

        /// <summary>
        /// Leaves this screen on a fresh Space or A, or after 30 seconds.
        /// </summary>
        public static void InputBuyDD(GameTime gameTime)
        {
            // Same shared timer as the score and credit screens.
            Deeper.highScoreTimer += (float)gameTime.ElapsedGameTime.TotalSeconds;

            if ((Deeper.keyboardState.IsKeyDown(Keys.Space) &&
                Deeper.previousKeyboardState.IsKeyUp(Keys.Space))
                || (GamePad.GetState(Deeper.controllingPlayer).Buttons.A == ButtonState.Pressed &&
                Deeper.previousGamePadState.Buttons.A == ButtonState.Released) ||
                (Deeper.highScoreTimer >= 30.0f))
            {
                // Goes on to the demo high-score state with a fresh map requested.
                Deeper.buildMap = 0;
                Deeper.gameState = (int)GameStates.demoHighScores; // go to demo mode
                Deeper.highScoreTimer = 0.0f;
            }
        }

        #region Cheats
        /// <summary>
        /// A fresh B press sets buildMap back to 0, the same request for a new map that the menu
        /// handlers make.
        /// </summary>
        public static void MapCheat()
        {
            if (Deeper.keyboardState.IsKeyDown(Keys.B) &&
                Deeper.previousKeyboardState.IsKeyUp(Keys.B))
            {
                Deeper.buildMap = 0;
            }
        }

        /// <summary>
        /// switches to menu when ESC is pressed
        /// </summary>
        public static void TestSwitchtoMenu()
        {
            // A fresh Escape press during play opens the in-game menu with the cursor on 1.
            if (Deeper.keyboardState.IsKeyDown(Keys.Escape) &&
                Deeper.previousKeyboardState.IsKeyUp(Keys.Escape) && Deeper.gameState == (int)GameStates.playLevel)
            {
                Deeper.gameState = (int)GameStates.gameAreaMenu;
                Deeper.menuLine = 1;
            }
        }

        /// <summary>
        /// turns auto play off  should SToP IMMEDIATELY
        /// </summary>
        public static void TestSwitchoffAutoplay()
        {
            // F9 turns autoplay off during play for anyone.
            if (Deeper.keyboardState.IsKeyDown(Keys.F9) &&
                Deeper.previousKeyboardState.IsKeyUp(Keys.F9) && Deeper.gameState == (int)GameStates.playLevel)
            {
                Deeper.autoPlay = false;
            }
        }

        /// <summary>
        /// test autoplay
        /// </summary>
        public static void TestSwitchonAutoplay()
        {
            // cheat code
            if (Deeper.cheater &&
                Deeper.keyboardState.IsKeyDown(Keys.F9) &&
                Deeper.previousKeyboardState.IsKeyUp(Keys.F9) && Deeper.gameState == (int)GameStates.playLevel)
            {
                // F9 turns autoplay on only when the cheater flag is set. If both F9 handlers run
                // in one frame, the one that runs last decides the result.
                Deeper.autoPlay = true;
            }
        }
        #endregion

        #region Movement EH?
        /// <summary>
        /// inventory X
        /// </summary>
        public static bool InventorySelectionsX()
        {
            // Fresh X, Space or 1 press, allowed only while the hero is awake, not confused and
            // not stoned. Unlike the A and B checks, it does not look at the inventory state. The
            // current keys come from a new Keyboard.GetState call.
            if (((GamePad.GetState(Deeper.controllingPlayer).Buttons.X == ButtonState.Pressed &&
                Deeper.previousGamePadState.Buttons.X == ButtonState.Released) ||
                (Keyboard.GetState().IsKeyDown(Keys.Space) &&
                Deeper.previousKeyboardState.IsKeyUp(Keys.Space)) ||
                (Keyboard.GetState().IsKeyDown(Keys.D1) &&
                Deeper.previousKeyboardState.IsKeyUp(Keys.D1))) &&
                (Deeper.ourHero.obj_confused == false) &&
                (Deeper.ourHero.obj_awake == true) &&
                (Deeper.ourHero.obj_stoned == false))
            {
                // True means an allowed fresh press this frame.
                return true;
            }

            return false;
        }

        /// <summary>
        /// inventory B
        /// </summary>
        public static bool InventorySelectionsB()
        {
            // Fresh B or 2 press, under the same hero conditions, and only while
            // HUD_Inventory.InvStatus is exactly "Open".
            if (((GamePad.GetState(Deeper.controllingPlayer).Buttons.B == ButtonState.Pressed &&
                Deeper.previousGamePadState.Buttons.B == ButtonState.Released) ||
                (Keyboard.GetState().IsKeyDown(Keys.D2) &&
                Deeper.previousKeyboardState.IsKeyUp(Keys.D2))) &&
                (Deeper.ourHero.obj_confused == false) &&
                (Deeper.ourHero.obj_awake == true) &&
                (Deeper.ourHero.obj_stoned == false) && TaldaBex.HUD.HUD_Inventory.InvStatus == "Open")
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// inventory A
        /// </summary>
        public static bool InventorySelectionsA()
        {
            // Fresh A or 3 press, with the same hero and open-inventory conditions as the B check.
            if (((GamePad.GetState(Deeper.controllingPlayer).Buttons.A == ButtonState.Pressed &&
                Deeper.previousGamePadState.Buttons.A == ButtonState.Released) ||
                (Keyboard.GetState().IsKeyDown(Keys.D3) &&
                Deeper.previousKeyboardState.IsKeyUp(Keys.D3))) &&
                (Deeper.ourHero.obj_confused == false) &&
                (Deeper.ourHero.obj_awake == true) &&
                (Deeper.ourHero.obj_stoned == false) && TaldaBex.HUD.HUD_Inventory.InvStatus == "Open")
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// inventory X
        /// </summary>
        public static bool ReadyX()
        {
            // Fresh X or Left Control press, under the same hero conditions, but only while the
            // inventory is "Closed". This splits the X button from the inventory's A and B checks.
            if (((GamePad.GetState(Deeper.controllingPlayer).Buttons.X == ButtonState.Pressed &&
                Deeper.previousGamePadState.Buttons.X == ButtonState.Released) ||
                (Keyboard.GetState().IsKeyDown(Keys.LeftControl) &&
                Deeper.previousKeyboardState.IsKeyUp(Keys.LeftControl))) &&
                (Deeper.ourHero.obj_confused == false) &&
                (Deeper.ourHero.obj_awake == true) &&
                (Deeper.ourHero.obj_stoned == false) && TaldaBex.HUD.HUD_Inventory.InvStatus == "Closed")
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Reports a fresh press of either a pad button or a key. The caller passes the button's
        /// current and previous states, for example ButtonTest(Keys.Enter, pad.Buttons.Start,
        /// previous.Buttons.Start), while the key is checked against Deeper's two keyboard
        /// snapshots.
        /// </summary>
        public static bool ButtonTest(Keys selectedKey, ButtonState buttonState, ButtonState prevButtonState)
        {
            if ((buttonState == ButtonState.Pressed &&
                  prevButtonState == ButtonState.Released) ||
                  (Deeper.keyboardState.IsKeyDown(selectedKey) &&
                  Deeper.previousKeyboardState.IsKeyUp(selectedKey)))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// get direction - DPad
        /// </summary>
        public static string DPadDirection()
        {
            // An empty string means no new direction this frame.
            string temp = "";

            #region MENU CHECK
            // The stick counts here once it crosses 0.25, a lower threshold than the 0.5 used by
            // the menus.
            if ((GamePad.GetState(Deeper.controllingPlayer).DPad.Down == ButtonState.Pressed &&
                 Deeper.previousGamePadState.DPad.Down == ButtonState.Released) ||
                 (GamePad.GetState(Deeper.controllingPlayer).ThumbSticks.Left.Y < -0.25 &&
                 Deeper.previousGamePadState.ThumbSticks.Left.Y >= -0.25) ||
                 (Deeper.keyboardState.IsKeyDown(Keys.Down) &&
                 Deeper.previousKeyboardState.IsKeyUp(Keys.Down)))
            {
                temp = "Down";
            }

            // Checks run Down, Up, Left, Right and each overwrites temp, so when several edges
            // arrive in one frame the last wins. For example, new Up and Left together return
            // "Left".
            if ((GamePad.GetState(Deeper.controllingPlayer).DPad.Up == ButtonState.Pressed &&
                 Deeper.previousGamePadState.DPad.Up == ButtonState.Released) ||
                 (GamePad.GetState(Deeper.controllingPlayer).ThumbSticks.Left.Y > 0.25 &&
                 Deeper.previousGamePadState.ThumbSticks.Left.Y <= 0.25) ||
                 (Deeper.keyboardState.IsKeyDown(Keys.Up) &&
                 Deeper.previousKeyboardState.IsKeyUp(Keys.Up)))
            {
                temp = "Up";
            }


            // A new Left overrides Down or Up found above.
            if ((GamePad.GetState(Deeper.controllingPlayer).DPad.Left == ButtonState.Pressed &&
                 Deeper.previousGamePadState.DPad.Left == ButtonState.Released) ||
                 (GamePad.GetState(Deeper.controllingPlayer).ThumbSticks.Left.X < -0.25 &&
                 Deeper.previousGamePadState.ThumbSticks.Left.X >= -0.25) ||
                 (Deeper.keyboardState.IsKeyDown(Keys.Left) &&
                 Deeper.previousKeyboardState.IsKeyUp(Keys.Left)))
            {
                temp = "Left";
            }

            // Checked last, so a new Right beats every other direction.
            if ((GamePad.GetState(Deeper.controllingPlayer).DPad.Right == ButtonState.Pressed &&
                 Deeper.previousGamePadState.DPad.Right == ButtonState.Released) ||
                (GamePad.GetState(Deeper.controllingPlayer).ThumbSticks.Left.X > 0.25 &&
                 Deeper.previousGamePadState.ThumbSticks.Left.X <= 0.25) ||
                 (Deeper.keyboardState.IsKeyDown(Keys.Right) &&
                 Deeper.previousKeyboardState.IsKeyUp(Keys.Right)))
            {
                temp = "Right";
            }
            #endregion

            // Returns the single winning direction name, or the empty string if there was none.
            return temp;
        }

        /// <summary>
        /// move
        /// </summary>
        public static void MovePlayer()
        {
            // Nothing is chosen, and weBeMovin keeps its old value, while movement is not allowed.
            if (Deeper.allowMovement == true)
            {
                // The inner test is "no direction held", so its negation fires when the hero is
                // confused and any direction is held on the pad, stick or keys. A random direction
                // from 1 to 8 then replaces the input (Next(0, 8) gives 0 to 7, plus 1).
                if (Deeper.ourHero.obj_confused == true &&
                    !(GamePad.GetState(Deeper.controllingPlayer).DPad.Right != ButtonState.Pressed &&
                    GamePad.GetState(Deeper.controllingPlayer).DPad.Left != ButtonState.Pressed &&
                    GamePad.GetState(Deeper.controllingPlayer).DPad.Up != ButtonState.Pressed &&
                    GamePad.GetState(Deeper.controllingPlayer).DPad.Down != ButtonState.Pressed &&
                    !(GamePad.GetState(Deeper.controllingPlayer).ThumbSticks.Left.X > 0.5) &&
                    !(GamePad.GetState(Deeper.controllingPlayer).ThumbSticks.Left.X < -0.5) &&
                    !(GamePad.GetState(Deeper.controllingPlayer).ThumbSticks.Left.Y > 0.5) &&
                    !(GamePad.GetState(Deeper.controllingPlayer).ThumbSticks.Left.Y < -0.5) &&
                    !Deeper.keyboardState.IsKeyDown(Keys.Right) &&
                    !Deeper.keyboardState.IsKeyDown(Keys.Left) &&
                    !Deeper.keyboardState.IsKeyDown(Keys.Up) &&
                    !Deeper.keyboardState.IsKeyDown(Keys.Down)))
                {
                    Deeper.confusedMove = Deeper.random.Next(0, 8) + 1;
                }

                // Cleared before the branches, so it reports only whether this call chose a
                // target.
                weBeMovin = false;

                // Because && binds tighter than ||, each branch fires when its input is held and
                // xPos and yPos are both 0 with the hero not confused, or whenever confusedMove
                // equals its number, whatever the input. This method never resets confusedMove.
                if (((GamePad.GetState(Deeper.controllingPlayer).DPad.Right == ButtonState.Pressed &&
                     GamePad.GetState(Deeper.controllingPlayer).DPad.Down == ButtonState.Pressed) ||
                     (GamePad.GetState(Deeper.controllingPlayer).ThumbSticks.Left.X > 0.5 &&
                     GamePad.GetState(Deeper.controllingPlayer).ThumbSticks.Left.Y < -0.5) ||
                     (Deeper.keyboardState.IsKeyDown(Keys.Right) && Deeper.keyboardState.IsKeyDown(Keys.Down))) &&
                     (Deeper.xPos == 0 && Deeper.yPos == 0 && Deeper.ourHero.obj_confused == false) ||
                     Deeper.confusedMove == 1)
                {
                    // Down-right target, one tile from the hero position with the float
                    // coordinates truncated. For example a hero at (5, 3) gives target (6, 4).
                    // Once xPos is non-zero, every later branch that depends on input is skipped.
                    Deeper.xPos = (int)Deeper.ourHero.obj_position.X + 1;
                    Deeper.yPos = (int)Deeper.ourHero.obj_position.Y + 1;
                    weBeMovin = true;
                }
                //--------------------------------------------

                if (((GamePad.GetState(Deeper.controllingPlayer).DPad.Left == ButtonState.Pressed &&
                     GamePad.GetState(Deeper.controllingPlayer).DPad.Down == ButtonState.Pressed) ||
                     (GamePad.GetState(Deeper.controllingPlayer).ThumbSticks.Left.X < -0.5 &&
                     GamePad.GetState(Deeper.controllingPlayer).ThumbSticks.Left.Y < -0.5) ||
                     (Deeper.keyboardState.IsKeyDown(Keys.Left) && Deeper.keyboardState.IsKeyDown(Keys.Down))) &&
                     (Deeper.xPos == 0 && Deeper.yPos == 0 && Deeper.ourHero.obj_confused == false) ||
                     Deeper.confusedMove == 2)
                {
                    // Down-left: checked after down-right, so it only wins when down-right did not
                    // set a target.
                    Deeper.xPos = (int)Deeper.ourHero.obj_position.X - 1;
                    Deeper.yPos = (int)Deeper.ourHero.obj_position.Y + 1;
                    weBeMovin = true;
                }
                //--------------------------------------------

                if (((GamePad.GetState(Deeper.controllingPlayer).DPad.Right == ButtonState.Pressed &&
                        GamePad.GetState(Deeper.controllingPlayer).DPad.Up == ButtonState.Pressed) ||
                        (GamePad.GetState(Deeper.controllingPlayer).ThumbSticks.Left.X > 0.5 &&
                        GamePad.GetState(Deeper.controllingPlayer).ThumbSticks.Left.Y > 0.5) ||
                        (Deeper.keyboardState.IsKeyDown(Keys.Right) && Deeper.keyboardState.IsKeyDown(Keys.Up))) &&
                        (Deeper.xPos == 0 && Deeper.yPos == 0 && Deeper.ourHero.obj_confused == false) ||
                        Deeper.confusedMove == 3)
                {
                    // Up-right needs both stick axes past 0.5, as every diagonal does.
                    Deeper.xPos = (int)Deeper.ourHero.obj_position.X + 1;
                    Deeper.yPos = (int)Deeper.ourHero.obj_position.Y - 1;
                    weBeMovin = true;
                }
                //--------------------------------------------

                if (((GamePad.GetState(Deeper.controllingPlayer).DPad.Left == ButtonState.Pressed &&
                        GamePad.GetState(Deeper.controllingPlayer).DPad.Up == ButtonState.Pressed) ||
                        (GamePad.GetState(Deeper.controllingPlayer).ThumbSticks.Left.X < -0.5 &&
                        GamePad.GetState(Deeper.controllingPlayer).ThumbSticks.Left.Y > 0.5) ||
                        (Deeper.keyboardState.IsKeyDown(Keys.Left) && Deeper.keyboardState.IsKeyDown(Keys.Up))) &&
                        (Deeper.xPos == 0 && Deeper.yPos == 0 && Deeper.ourHero.obj_confused == false) ||
                        Deeper.confusedMove == 4)
                {
                    // Up-left, the last diagonal; all diagonals come before the single directions,
                    // so holding Right and Down picks down-right and the Right branch then finds
                    // xPos already set.
                    Deeper.xPos = (int)Deeper.ourHero.obj_position.X - 1;
                    Deeper.yPos = (int)Deeper.ourHero.obj_position.Y - 1;
                    weBeMovin = true;
                }
                //--------------------------------------------

                if ((GamePad.GetState(Deeper.controllingPlayer).DPad.Left == ButtonState.Pressed ||
                     GamePad.GetState(Deeper.controllingPlayer).ThumbSticks.Left.X < -0.9f ||
                     Deeper.keyboardState.IsKeyDown(Keys.Left)) &&
                     (Deeper.xPos == 0 && Deeper.yPos == 0 && Deeper.ourHero.obj_confused == false) ||
                     Deeper.confusedMove == 5)
                {
                    // A single direction on the stick needs more than 0.9, so a stick at (0.95,
                    // 0.1) moves right while (0.7, -0.7) moves down-right.
                    Deeper.xPos = (int)Deeper.ourHero.obj_position.X - 1;
                    Deeper.yPos = (int)Deeper.ourHero.obj_position.Y;
                    weBeMovin = true;
                }
                //--------------------------------------------

                if ((GamePad.GetState(Deeper.controllingPlayer).DPad.Right == ButtonState.Pressed ||
                     GamePad.GetState(Deeper.controllingPlayer).ThumbSticks.Left.X > 0.9f ||
                     Deeper.keyboardState.IsKeyDown(Keys.Right)) &&
                     (Deeper.xPos == 0 && Deeper.yPos == 0 && Deeper.ourHero.obj_confused == false) ||
                     Deeper.confusedMove == 6)
                {
                    // Right target: x plus 1, same row.
                    Deeper.xPos = (int)Deeper.ourHero.obj_position.X + 1;
                    Deeper.yPos = (int)Deeper.ourHero.obj_position.Y;
                    weBeMovin = true;
                }
                //--------------------------------------------

                if ((GamePad.GetState(Deeper.controllingPlayer).DPad.Up == ButtonState.Pressed ||
                     GamePad.GetState(Deeper.controllingPlayer).ThumbSticks.Left.Y > 0.9f ||
                     Deeper.keyboardState.IsKeyDown(Keys.Up)) &&
                     (Deeper.xPos == 0 && Deeper.yPos == 0 && Deeper.ourHero.obj_confused == false) ||
                     Deeper.confusedMove == 7)
                {
                    // Up target: y minus 1, same column.
                    Deeper.xPos = (int)Deeper.ourHero.obj_position.X;
                    Deeper.yPos = (int)Deeper.ourHero.obj_position.Y - 1;
                    weBeMovin = true;
                }
                //--------------------------------------------

                if ((GamePad.GetState(Deeper.controllingPlayer).DPad.Down == ButtonState.Pressed ||
                     GamePad.GetState(Deeper.controllingPlayer).ThumbSticks.Left.Y < -0.9f ||
                     Deeper.keyboardState.IsKeyDown(Keys.Down)) &&
                     (Deeper.xPos == 0 && Deeper.yPos == 0 && Deeper.ourHero.obj_confused == false) ||
                     Deeper.confusedMove == 8)
                {
                    // Down target: y plus 1, same column.
                    Deeper.xPos = (int)Deeper.ourHero.obj_position.X;
                    Deeper.yPos = (int)Deeper.ourHero.obj_position.Y + 1;
                    weBeMovin = true;
                }
            }
        }
        #endregion

        /// <summary>
        /// Must run after every gamepad edge check of the frame; run earlier, a press would already
        /// look held and no fresh press would be seen. Only the gamepad snapshot is rolled over
        /// here; previousKeyboardState is not touched.
        /// </summary>
        public static void UpdateInput()
        {
            Deeper.previousGamePadState = Deeper.gamePadState;
        }

    }//____________________end class

}//____________________end.namespace
