using System.IO;
using System.Xml.Serialization;
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using Microsoft.Xna.Framework.Storage;

namespace DungeonDeeper
{
    /// <summary>
    /// This is the main type for your game
    /// </summary>
    public partial class Deeper : Microsoft.Xna.Framework.Game
    {
        #region Input Functions

        private void InputSavedGamesMenu(Microsoft.Xna.Framework.GameTime gameTime)
        {
            // Fetched through the content manager on every call; it is played whenever the chosen
            // slot cannot be used in the current state.
            SoundEffect badthing = Content.Load<SoundEffect>("Sounds/badthing");

            // Each control acts only on a press edge, where the current state differs from
            // previousGamePadState or previousKeyboardState, so holding a key moves the cursor
            // only once.
            GamePadState gamePadState = GamePad.GetState(controllingPlayer);

            //Up control
            if ((gamePadState.ThumbSticks.Left.Y >= 0.05) && (previousGamePadState.ThumbSticks.Left.Y < 0.05) || ((gamePadState.DPad.Up == ButtonState.Pressed) && (previousGamePadState.DPad.Up == ButtonState.Released))|| (keyboardState.IsKeyDown(Keys.Up) && previousKeyboardState.IsKeyUp(Keys.Up)))
            {
                menuLine -= 1;
                if (menuLine == 0)
                {
                    menuLine = 5;
                }
            }
            //Down Control
            if ((keyboardState.IsKeyDown(Keys.Down) && !previousKeyboardState.IsKeyDown(Keys.Down)) || ((gamePadState.DPad.Down == ButtonState.Pressed) && (previousGamePadState.DPad.Down  == ButtonState.Released)) || ((gamePadState.ThumbSticks.Left.Y < -0.5f) && (previousGamePadState.ThumbSticks.Left.Y >= -0.5f)))
             {
                menuLine += 1;
                if (menuLine == 6)
                {
                    menuLine = 1;
                }
            }

             // Confirm is the A button, Space or Enter, each counted only on the frame it goes
             // down.
             if (((gamePadState.Buttons.A == ButtonState.Pressed) && (previousGamePadState.Buttons.A == ButtonState.Released)) || (keyboardState.IsKeyDown(Keys.Space) && previousKeyboardState.IsKeyUp(Keys.Space)|| (keyboardState.IsKeyDown(Keys.Enter) && previousKeyboardState.IsKeyUp(Keys.Enter))))
             {
                 switch (menuLine)
                 {
                     case 1:

                         // A slot loads only in state 18 and only when its stored level is not
                         // 999.
                         if ((loadgamelevel[0] != 999) && (gameState == 18))
                         {
                             LoadtheGame(gameTime, 1);
                             
                         }
                         else
                         {
                             // In state 20 the slot is saved whatever its stored level is; the
                             // cursor and state are reset to 1 before SavetheGame runs.
                             if (gameState == 20)
                             {
                                 menuLine = 1;
                                 gameState = 1;
                                 SavetheGame(gameTime, 1);
                             }
                             else
                             {
                                 // Reached in state 18 when the level is 999, or in any state
                                 // other than 18 or 20; it plays at the option volume with pitch
                                 // and pan both set to 0.
                                 badthing.Play(option.opt_soundVolume, 0, 0);
                             }
                         }
                         break;
                     
                     case 2:
                         // Same rule as slot 1, using index 1 for slot 2.
                         if ((loadgamelevel[1] != 999) && (gameState == 18))
                         {
                             LoadtheGame(gameTime, 2);
                             
                         }
                         else
                         {
                             if (gameState == 20)
                             {
                                 menuLine = 1;
                                 gameState = 1;
                                 SavetheGame(gameTime, 2);
                             }
                             else
                             {
                                 badthing.Play(option.opt_soundVolume, 0, 0);
                             }
                         }
                         break;
                     
                     case 3:
                         // Same rule, using index 2 for slot 3.
                         if ((loadgamelevel[2] != 999) && (gameState == 18))
                         {
                             LoadtheGame(gameTime, 3);
                             
                         }
                         else
                         {
                             if (gameState == 20)
                             {
                                 menuLine = 1;
                                 gameState = 1;
                                 SavetheGame(gameTime, 3);
                             }
                             else
                             {
                                 badthing.Play(option.opt_soundVolume, 0, 0);
                             }
                         }
                         break;

                     case 4:
                         // Same rule, using index 3 for slot 4.
                         if ((loadgamelevel[3] != 999) && (gameState == 18))
                         {
                             LoadtheGame(gameTime, 4);
                             
                         }
                         else
                         {
                             if (gameState == 20)
                             {
                                 menuLine = 1;
                                 gameState = 1;
                                 SavetheGame(gameTime, 4);
                             }
                             else
                             {
                                 badthing.Play(option.opt_soundVolume, 0, 0);
                             }
                         }
                         break;
                    case 5:
                         // Leaving from state 18 goes to state 1 and sets buildMap to 0; leaving
                         // from any other state goes to state 4.
                         if (gameState == 18)
                         {
                             gameState = 1;
                             menuLine = 1;
                             buildMap = 0;
                         }
                         else
                         {
                             gameState = 4;
                             menuLine = 1;
                         }
                         break;
                 }
             }
            
        }

        #endregion
        #region File Functions
        /// <summary>
        /// Fills the per-slot header arrays at indexes 0 to 3 and then picks the menu state that
        /// InputSavedGamesMenu acts on.
        /// </summary>
        private void LoadTheHeaders(Microsoft.Xna.Framework.GameTime gameTime)
        {

            // When there is no device or it is disconnected, the arrays keep their earlier values
            // and a message is shown, but the state change at the end still happens.
            if (device != null && device.IsConnected)
            {
                
                string fileName;
                for (int i = 0; i < 4; i++)
                {
                    // A fresh container is opened for each slot, and the code waits on the handle,
                    // so the call blocks until the container is ready.
                    IAsyncResult result = device.BeginOpenContainer("Denizen Player", null, null);

                    result.AsyncWaitHandle.WaitOne();

                    StorageContainer container = device.EndOpenContainer(result);

                    result.AsyncWaitHandle.Close();

                    // The file name is built by concatenation; for example, i = 0 gives
                    // "..//Save1.DAT".
                    fileName = string.Format("..//Save"+ (i+1) + ".DAT");


                    if (container.FileExists(fileName))
                    {
                        // Eleven lines are read in a fixed order: name, gold, level, player level,
                        // the natare flag, weapon, armour, strength, max strength, hit points and
                        // max HP.
                        Stream stream = container.OpenFile(fileName, FileMode.Open);
                        using (StreamReader streamRead = new StreamReader(stream))
                        {
                            try
                            {
                                loadgamename[i] = streamRead.ReadLine();
                                loadgamegold[i] = int.Parse(streamRead.ReadLine());
                                loadgamelevel[i] = int.Parse(streamRead.ReadLine());
                                loadgameplayerlevel[i] = int.Parse(streamRead.ReadLine());
                                loadgamenatare[i] = bool.Parse(streamRead.ReadLine());
                                loadgameWeapon[i] = streamRead.ReadLine();
                                loadgameArmour[i] = streamRead.ReadLine();
                                loadgameStrength[i] = int.Parse(streamRead.ReadLine());
                                loadgameMaxStr[i] = int.Parse(streamRead.ReadLine());
                                loadgameHitPts[i] = int.Parse(streamRead.ReadLine());
                                loadgameMaxHP[i] = int.Parse(streamRead.ReadLine());
                            }
                            catch
                            {
                                // A parse failure stops reading this slot; fields already assigned
                                // keep their new values, while the later ones keep their old
                                // values.
                                UpdateSliderMessage(gameTime, "Error Loading File", "Storage or File not", "ready.", Color.Red, 1, false);
                            }
                        }
                        // Disposed after the file is read, because the next slot opens its own
                        // container.
                        container.Dispose();
                    }
                    else
                    {
                        container.Dispose();
                        // When the container has no file, the slot is read from the content folder
                        // instead; for example, i = 1 gives "Content/GameContent/Save2.DAT".
                        fileName = string.Format("Content/GameContent/Save" + (i+1) + ".DAT");

                        using (StreamReader readFile = new StreamReader(fileName))
                        {
                            try
                            {
                                // Only the first seven fields are read here, so the strength and
                                // hit-point arrays for this slot are left unchanged.
                                loadgamename[i] = readFile.ReadLine();
                                loadgamegold[i] = int.Parse(readFile.ReadLine());
                                loadgamelevel[i] = int.Parse(readFile.ReadLine());
                                loadgameplayerlevel[i] = int.Parse(readFile.ReadLine());
                                loadgamenatare[i] = bool.Parse(readFile.ReadLine());
                                loadgameWeapon[i] = readFile.ReadLine();
                                loadgameArmour[i] = readFile.ReadLine();
                            }
                            catch
                            {
                                UpdateSliderMessage(gameTime, "Error Loading File", "Storage or File not", "ready.", Color.Red, 1, false);
                            }
                        }
                    }
                }
            }
            else
            {
                UpdateSliderMessage(gameTime, "Load Failed!", "Storage Device", "not ready.", Color.Red, 1, false);
            }
            // The choice depends only on the incoming state and not on whether any read succeeded:
            // 17 becomes 18, and every other value becomes 20.
            if (gameState == 17)
            {
                gameState = 18;
            }
            else {
                gameState = 20;
            }


        }
        #endregion
    }
}
