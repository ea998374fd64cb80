/*
 * Saves and restores the player's options and two ten-entry score tables in XNA storage
 * containers, and handles drawing and input for the two score screens. Options live in a
 * per-player container with one value per line in a fixed order. OptionSave writes that order and
 * LoadOptions reads it back by line position, so the two must change together. High scores and
 * endless scores share a second container, each stored as ten triples of note, level and gold
 * lines, and a bundled content file is read when no saved copy exists. Every storage method opens
 * its container synchronously and reports failures through UpdateSliderMessage instead of
 * throwing, while the input and draw methods share highScoreTimer, highScoreRank and lastScore.
 */
using System;
using System.IO;
using System.Globalization;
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
    public partial class Deeper : Microsoft.Xna.Framework.Game
    {
        #region Storage Device Loaders
        /// <summary>
        /// Load the user options
        /// </summary>
        private void LoadOptions(StorageDevice device)
        {
            // Anything thrown past the inner catch, while opening the container or applying the
            // loaded settings, lands in the outer catch and shows the same not-present message as
            // a missing device.
            try
            {
                // Loading needs a connected device and a signed-in gamer at controllingPlayer;
                // otherwise nothing is read, the difficulty, skin and hero settings below are not
                // applied, and option keeps its current values.
                if (device != null && device.IsConnected && (Gamer.SignedInGamers[controllingPlayer] != null))
                {
                    // Begins opening the per-player container, then blocks on its wait handle, so
                    // the call acts synchronously and the calling thread waits until the container
                    // is ready.
                    IAsyncResult result = device.BeginOpenContainer("Denizen Player", null, null);
                    result.AsyncWaitHandle.WaitOne();
                    StorageContainer container = device.EndOpenContainer(result);
                    result.AsyncWaitHandle.Close();

                    // string.Format with no arguments returns the literal unchanged; OptionSave
                    // uses the same name, so the two must stay in step.
                    string filename = string.Format("..//Options.DAT");

                    // When no saved file exists, the container is closed and the option values
                    // already in memory are applied below unchanged.
                    if (container.FileExists(filename))
                    {
                        // count is the 1-based line number, and the switch maps each line position
                        // to one option field.
                        int count = 0;

                        using (Stream stream = container.OpenFile(filename, FileMode.Open))
                        {
                            using (StreamReader reader = new StreamReader(stream))
                            {
                                try
                                {
                                    bool isEOF = false;
                                    // Lines past the eighteenth match no case and are skipped,
                                    // including the two extra lines OptionSave writes, and the
                                    // loop ends after the pass that reads null.
                                    while (!isEOF)
                                    {
                                        string readThis = reader.ReadLine();
                                        // At end of file readThis is null, but this pass still
                                        // runs. If the file ended early, that null goes to the
                                        // next field: it is stored as a null string, or a parse
                                        // call throws it into the catch below.
                                        if (readThis == null)
                                            isEOF = true;

                                        count++;
                                        switch (count)
                                        {
                                            case 1:
                                                option.opt_dificulty = readThis;
                                                break;
                                            case 2:
                                                option.opt_heroName = readThis;
                                                break;
                                            case 3:
                                                // bool.Parse accepts "True" and "False" without
                                                // regard to case, which matches the text WriteLine
                                                // produces for a bool in OptionSave.
                                                option.opt_showEnemyHealth = bool.Parse(readThis);
                                                break;
                                            case 4:
                                                option.opt_expansion = bool.Parse(readThis);
                                                break;
                                            case 5:
                                                option.opt_skin = readThis;
                                                break;
                                            case 6:
                                                option.opt_achieve1 = bool.Parse(readThis);
                                                break;
                                            case 7:
                                                option.opt_achieve2 = bool.Parse(readThis);
                                                break;
                                            case 8:
                                                option.opt_achieve3 = bool.Parse(readThis);
                                                break;
                                            case 9:
                                                option.opt_achieve4 = bool.Parse(readThis);
                                                break;
                                            case 10:
                                                option.opt_achieve5 = bool.Parse(readThis);
                                                break; 
                                           case 11:
                                                option.opt_achieve6 = bool.Parse(readThis);
                                                break;
                                           case 12:
                                                option.opt_achieve7 = bool.Parse(readThis);
                                                break;
                                           case 13:
                                                option.opt_achieve8 = bool.Parse(readThis);
                                                break;
                                            case 14:
                                                // Volumes are parsed with the invariant culture,
                                                // matching how OptionSave formats them, so the
                                                // decimal point reads back the same on any system
                                                // locale.
                                                option.opt_soundVolume = float.Parse(readThis, System.Globalization.CultureInfo.InvariantCulture);
                                                break;
                                            case 15:
                                                option.opt_musicVolume = float.Parse(readThis, System.Globalization.CultureInfo.InvariantCulture);
                                                break;
                                            case 16:
                                                option.opt_trainingMode = bool.Parse(readThis);
                                                break;
                                            case 17:
                                                option.opt_continuousPlay = bool.Parse(readThis);
                                                break;
                                            case 18:
                                                option.opt_playasNatare = bool.Parse(readThis);
                                                break;
                                        }
                                    }
                                }
                                catch
                                {
                                    // A read or parse failure stops the loop early: fields from
                                    // earlier lines keep their new values and later fields keep
                                    // their previous ones.
                                    UpdateSliderMessage(gameTime, "Error Loading File", "Storage or File not", "ready.",
                                        Color.Red, 1.0f, false);
                                }
                            }
                            container.Dispose();
                        }
                    }
                    else
                    {
                        container.Dispose();
                    }
                        // Runs whether or not the file existed and sets hit points and strength
                        // from the difficulty text. For example, "Normal" gives 18 hits and 14
                        // strength, and any other text leaves both as they were.
                        switch (option.opt_dificulty)
                        {
                            case "Easy":
                                option.opt_Hits = 25;
                                option.opt_Strength = 15;
                                break;
                            case "Normal":
                                option.opt_Hits = 18;
                                option.opt_Strength = 14;
                                break;
                            case "Hard":
                                option.opt_Hits = 15;
                                option.opt_Strength = 12;
                                break;
                        }
                        // The skin name picks the HUD skin asset by prefix; a skin named "Blue"
                        // would load "SS_Blue".
                        currentBG = option.opt_skin;
                        HUD.HUD_Skin.LoadContent("SS_" + currentBG);
                        // Music plays at half the stored level, so a saved music volume of 0.8
                        // sets the player volume to 0.4.
                        MediaPlayer.Volume = option.opt_musicVolume * 0.5f;
                        showEnemyHP = option.opt_showEnemyHealth;

                        // The hero texture is picked from this flag, loading either the alternate
                        // sprite or the default one from content.
                        if (option.opt_playasNatare == true)
                        {
                            ourHero.obj_sprite = this.Content.Load<Texture2D>("hero\\natare");
                        }
                        else
                        {
                            ourHero.obj_sprite = this.Content.Load<Texture2D>("hero\\hero");
                        }
                }
                else
                {
                    // Reached when the device is missing or disconnected, or when no gamer is
                    // signed in at controllingPlayer.
                    UpdateSliderMessage(gameTime, "Load Failed!", "Storage Device", "not present.",
                                Color.Red, 1.0f, false);
                }
            }
            catch
            {
                UpdateSliderMessage(gameTime, "Load Failed!", "Storage Device", "not present.",
                                Color.Red, 1.0f, false);
            }
        }

        /// <summary>
        /// Save the user Options
        /// </summary>
        private void OptionSave(GameTime gameTime, StorageDevice device)
        {
            try
            {
                // Same preconditions as LoadOptions; without them nothing is written and a
                // save-failed message is shown instead.
                if (device != null && device.IsConnected && (Gamer.SignedInGamers[controllingPlayer] != null))
                {
                    // Opens the same per-player container as LoadOptions and blocks until it is
                    // ready.
                    IAsyncResult result = device.BeginOpenContainer("Denizen Player", null, null);
                    result.AsyncWaitHandle.WaitOne();
                    StorageContainer container = device.EndOpenContainer(result);
                    result.AsyncWaitHandle.Close();

                    string filename = string.Format("..//Options.DAT");

                    // The old file is deleted and a new one is created, so writing starts from an
                    // empty file rather than overwriting the front of a longer one.
                    if (container.FileExists(filename))
                        container.DeleteFile(filename);

                    // This stream is closed in the finally block even if writing throws; disposing
                    // the writer at the end of its using block also closes it.
                    Stream stream = container.CreateFile(filename);

                    try
                    {
                        using (StreamWriter writer = new StreamWriter(stream))
                        {
                            writer.WriteLine(option.opt_dificulty);
                            writer.WriteLine(option.opt_heroName);
                            writer.WriteLine(option.opt_showEnemyHealth);
                            writer.WriteLine(option.opt_expansion);
                            writer.WriteLine(option.opt_skin);
                            writer.WriteLine(option.opt_achieve1);
                            writer.WriteLine(option.opt_achieve2);
                            writer.WriteLine(option.opt_achieve3);
                            writer.WriteLine(option.opt_achieve4);
                            writer.WriteLine(option.opt_achieve5);
                            writer.WriteLine(option.opt_achieve6);
                            writer.WriteLine(option.opt_achieve7);
                            writer.WriteLine(option.opt_achieve8);
                            // Volumes are written with the invariant culture so that float.Parse
                            // with the invariant culture in LoadOptions reads them back.
                            writer.WriteLine(option.opt_soundVolume.ToString(CultureInfo.InvariantCulture));
                            writer.WriteLine(option.opt_musicVolume.ToString(CultureInfo.InvariantCulture));
                            writer.WriteLine(option.opt_trainingMode);
                            writer.WriteLine(option.opt_continuousPlay);
                            writer.WriteLine(option.opt_playasNatare);
                            writer.WriteLine(option.opt_demo_outoftime);
                            // Adds this session's game time in seconds, taken from the minutes and
                            // seconds parts of TotalGameTime, to the stored total. A stored 300
                            // after 2 minutes 15 seconds of play writes 435.
                            writer.WriteLine(((float)option.opt_demo_totaltime
                                + ((float)gameTime.TotalGameTime.Minutes * 60) + (float)gameTime.TotalGameTime.Seconds).ToString(CultureInfo.InvariantCulture));
                        }
                    }
                    catch
                    {
                        // A write failure shows this message, and because the old file was already
                        // deleted, whatever part was written stays as the new file.
                        UpdateSliderMessage(gameTime, "Error Loading File", "Storage or File not", "ready.",
                            Color.Red, 1.0f, false);
                    }
                    finally
                    {
                        stream.Close();
                    }
                    container.Dispose();
                }
                else
                {
                    UpdateSliderMessage(gameTime, "Save Failed!", "Storage Device", "not ready.",
                                Color.Red, 1.0f, false);
                }
            }
            catch
            {
                UpdateSliderMessage(gameTime, "Save Failed!", "Storage Device", "not ready.",
                                Color.Red, 1.0f, false);
            }
        }


        /// <summary>
        /// Load the High Scores
        /// </summary>
        private void LoadHighScores(StorageDevice deviceStatic)
        {
            try
            {
                // Same checks as the options loader, but the scores live in a separate container
                // that the endless-score methods share.
                if (deviceStatic != null && deviceStatic.IsConnected && (Gamer.SignedInGamers[controllingPlayer] != null))
                {
                    // Opens the shared container and blocks on the wait handle until it is ready.
                    IAsyncResult result = deviceStatic.BeginOpenContainer("Denizen Generic", null, null);
                    result.AsyncWaitHandle.WaitOne();
                    StorageContainer container = deviceStatic.EndOpenContainer(result);
                    result.AsyncWaitHandle.Close();

                    // LoadHighScores reads this file by this name.
                    string filename = string.Format("..//HighScores.DAT");

                    if (container.FileExists(filename))
                    {
                        using (Stream stream = container.OpenFile(filename, FileMode.Open))
                        {
                            using (StreamReader reader = new StreamReader(stream))
                            {
                                try
                                {
                                    // The file holds ten entries of three lines each (note, level,
                                    // gold), 30 lines in all. Index 0 is drawn as rank 1 on
                                    // screen.
                                    for (int i = 0; i < 10; i++)
                                    {
                                        string isread = reader.ReadLine();
                                        highScore[i].deathNote = isread;
                                        isread = reader.ReadLine();
                                        // A missing line gives null and int.Parse throws, as it
                                        // does for non-numeric text. The entries from the failing
                                        // one onward keep their earlier values, though that
                                        // entry's note may already be replaced.
                                        highScore[i].deathLevel = int.Parse(isread);
                                        isread = reader.ReadLine();
                                        highScore[i].deathGold = int.Parse(isread);
                                    }
                                }
                                catch
                                {
                                    // Only the message is shown; highScore is not reset, so a
                                    // partly read table is displayed as it stands.
                                    UpdateSliderMessage(gameTime, "Error Loading File", "Storage or File not", "ready.",
                                        Color.Red, 1.0f, false);
                                }
                            }
                            container.Dispose();
                        }
                    }
                    else
                    {
                        // With no saved file, the container is closed and the table is seeded from
                        // the default file bundled in the game's content folder.
                        container.Dispose();

                        // This relative path is read with StreamReader straight from disk, not
                        // through the storage container; if it is missing or malformed, the outer
                        // catch reports a load failure.
                        string filestatic = string.Format("Content/Options/HighScores.DAT");
                        using (StreamReader reader = new StreamReader(filestatic))
                        {
                            // Same three-line layout as the saved file but with no inner catch, so
                            // a parse error here goes straight to the outer catch.
                            for (int i = 0; i < 10; i++)
                            {
                                string isread = reader.ReadLine();
                                highScore[i].deathNote = isread;
                                isread = reader.ReadLine();
                                highScore[i].deathLevel = int.Parse(isread);
                                isread = reader.ReadLine();
                                highScore[i].deathGold = int.Parse(isread);
                            }
                        }
                    }
                }
                else
                {
                    UpdateSliderMessage(gameTime, "Load Failed!", "Storage Device", "not ready.",
                                Color.Red, 1.0f, false);
                }
            }
            catch
            {
                UpdateSliderMessage(gameTime, "Load Failed!", "Storage Device", "not ready.",
                                Color.Red, 1.0f, false);
            }
        }

        /// <summary>
        /// Leave the High Score screen on input or timeout
        /// </summary>
        private void InputHighScores(GameTime gameTime)
        {
            // The timer adds the elapsed seconds of each update while this screen runs and is
            // reset to zero whenever the screen is left.
            highScoreTimer += (float)gameTime.ElapsedGameTime.TotalSeconds;

            // && binds tighter than ||, so the screen exits on a fresh Space press, a fresh A
            // press on the controlling pad, or after 30 seconds. Comparing with the previous
            // states keeps a held key or button from firing again.
            if (keyboardState.IsKeyDown(Keys.Space) && previousKeyboardState.IsKeyUp(Keys.Space) ||
                (GamePad.GetState(controllingPlayer).Buttons.A == ButtonState.Pressed && 
                previousGamePadState.Buttons.A == ButtonState.Released) || highScoreTimer >= 30.0f)
            {
                // With this achievement flag set, the game moves to state 27, resets the rank to
                // 999 (a value no row index matches) and replaces lastScore with a new HighScore.
                if (option.opt_achieve7 == true)
                {
                    highScoreTimer = 0;
                    gameState = 27;
                    highScoreRank = 999;
                    lastScore = new HighScore();
                }

                else
                {
                    // Otherwise the game goes to state 26 with buildMap reset to 0, and
                    // highScoreRank and lastScore keep their values.
                    buildMap = 0;
                    gameState = 26;
                    highScoreTimer = 0;
                }
            }
        }
        /// <summary>
        /// Draws the ten-row high-score table with the row at highScoreRank in yellow, then the
        /// last score on its own line when no row is highlighted; it reads highScore,
        /// highScoreRank, lastScore and adjustedHeight.
        /// </summary>
        private void DrawHighScores(GameTime gameTime)
        {
            // In demo mode the table and last-score line are not drawn; a single full-screen image
            // takes their place.
            if (!demoMode)
            {
                // The score background is drawn first and the skin's game background over it,
                // since later sprite draws land on top.
                spriteBatch.Draw(Texture.HiScoreBG, totalScreen, Color.White);
                spriteBatch.Draw(DungeonDeeper.HUD.HUD_Skin.GameBG, totalScreen, Color.White);


                // Each string is drawn twice: a gray copy one pixel right and down as a shadow,
                // then the coloured text over it. Positions scale with gameWidth and gameHeight,
                // and text scale is gameHeight/720, so at 720 pixels high text is drawn at natural
                // size.
                for (int c = 0; c < 10; c++)
                {
                    // Ranks 1 to 9 use a label column at 0.1515625 of the width, while "10)"
                    // starts further left at 0.14375 for its extra digit; at 1280 wide those are x
                    // 194 and x 184.
                    if (c < 9)
                    {
                        // Row y is 0.3047222 of the height plus c times adjustedHeight, so at 720
                        // high row 0 sits at y 219.
                        spriteBatch.DrawString(font, (c + 1) + ")",
                        new Vector2((int)((gameWidth * .1515625) + 1),
                        (int)((gameHeight * .3047222) + (c * adjustedHeight) + 1)),
                        Color.Gray, 0, new Vector2(0, 0), (gameHeight / 720.0f), SpriteEffects.None, 0);

                        // The label of the row matching highScoreRank is yellow; with the rank at
                        // 999, every label is white.
                        if (c == highScoreRank)
                        {
                            spriteBatch.DrawString(font, (c + 1) + ")",
                            new Vector2((int)(gameWidth * .1515625),
                            (int)((gameHeight * .3047222) + (c * adjustedHeight))),
                            Color.Yellow, 0, new Vector2(0, 0), (gameHeight / 720.0f), SpriteEffects.None, 0);
                        }

                        else
                        {
                            spriteBatch.DrawString(font, (c + 1) + ")",
                            new Vector2((int)(gameWidth * .1515625),
                            (int)((gameHeight * .3047222) + (c * adjustedHeight))),
                            Color.White, 0, new Vector2(0, 0), (gameHeight / 720.0f), SpriteEffects.None, 0);
                        }
                    }
                    else
                    {
                        // The tenth label is always white, even when highScoreRank is 9; only its
                        // note is highlighted below.
                        spriteBatch.DrawString(font, (c + 1) + ")",
                            new Vector2((int)((gameWidth * .14375) + 1),
                            (int)((gameHeight * .3047222) + (c * adjustedHeight) + 1)),
                            Color.Gray, 0, new Vector2(0, 0), (gameHeight / 720.0f), SpriteEffects.None, 0);
                        spriteBatch.DrawString(font, (c + 1) + ")",
                            new Vector2((int)(gameWidth * .14375),
                            (int)((gameHeight * .3047222) + (c * adjustedHeight))),
                            Color.White, 0, new Vector2(0, 0), (gameHeight / 720.0f), SpriteEffects.None, 0);
                    }

                    // Notes start at 0.17890625 of the width, x 229 at 1280 wide, with the same
                    // shadow-then-text pair as the labels.
                    spriteBatch.DrawString(font, highScore[c].deathNote,
                    new Vector2((int)((gameWidth * .17890625) + 1),
                    (int)((gameHeight * .3047222) + (c * adjustedHeight) + 1)),
                    Color.Gray, 0, new Vector2(0, 0), (gameHeight / 720.0f), SpriteEffects.None, 0);

                    // The note gets the same yellow highlight test as the label above, so the
                    // matching row is yellow across both columns.
                    if (c == highScoreRank)
                    {
                        spriteBatch.DrawString(font, highScore[c].deathNote,
                        new Vector2((int)(gameWidth * .17890625),
                        (int)((gameHeight * .3047222) + (c * adjustedHeight))),
                        Color.Yellow, 0, new Vector2(0, 0), (gameHeight / 720.0f), SpriteEffects.None, 0);
                    }

                    else
                    {
                        spriteBatch.DrawString(font, highScore[c].deathNote,
                        new Vector2((int)(gameWidth * .17890625),
                        (int)((gameHeight * .3047222) + (c * adjustedHeight))),
                        Color.White, 0, new Vector2(0, 0), (gameHeight / 720.0f), SpriteEffects.None, 0);
                    }
                }

                // When no row is highlighted, lastScore is drawn on a separate line at 0.86027778
                // of the height (y 619 at 720 high). This line is skipped when its note is exactly
                // the level 1, zero gold text.
                if (highScoreRank == 999 && lastScore.deathNote != "The hero died on level 1 with 0 gold")
                {
                    // " ---" sits in the rank column in place of a number, because this entry has
                    // no place in the table.
                    spriteBatch.DrawString(font, " ---",
                        new Vector2((int)((gameWidth * .14375) + 1),
                        (int)((gameHeight * .86027778) + 1)),
                        Color.Gray, 0, new Vector2(0, 0), (gameHeight / 720.0f), SpriteEffects.None, 0);

                    spriteBatch.DrawString(font, " ---",
                        new Vector2((int)(gameWidth * .14375),
                        (int)(gameHeight * .86027778)),
                        Color.Yellow, 0, new Vector2(0, 0), (gameHeight / 720.0f), SpriteEffects.None, 0);


                    // The note goes in the same column as the table notes, with a shadow, and is
                    // always yellow.
                    spriteBatch.DrawString(font, lastScore.deathNote,
                        new Vector2((int)((gameWidth * .17890625) + 1),
                        (int)((gameHeight * .86027778) + 1)),
                        Color.Gray, 0, new Vector2(0, 0), (gameHeight / 720.0f), SpriteEffects.None, 0);

                    spriteBatch.DrawString(font, lastScore.deathNote,
                        new Vector2((int)(gameWidth * .17890625),
                        (int)(gameHeight * .86027778)),
                        Color.Yellow, 0, new Vector2(0, 0), (gameHeight / 720.0f), SpriteEffects.None, 0);
                }
            }
            else
            {
                spriteBatch.Draw(Texture.visitus, totalScreen, Color.White);
            }
        }

        /// <summary>
        /// Save the Endless High Scores
        /// </summary>
        private void HighEndlessSave(GameTime gameTime, StorageDevice deviceStatic)
        {
            try
            {
                // Unlike the other storage methods, this one checks only the device and does not
                // require a signed-in gamer.
                if (deviceStatic != null && deviceStatic.IsConnected)
                {
                    // Opens the shared score container and blocks until it is ready.
                    IAsyncResult result = deviceStatic.BeginOpenContainer("Denizen Generic", null, null);
                    result.AsyncWaitHandle.WaitOne();
                    StorageContainer container = deviceStatic.EndOpenContainer(result);
                    result.AsyncWaitHandle.Close();

                    // This is the file LoadEndlessScores reads back from the same container.
                    string filename = string.Format("..//EndScores.DAT");

                    // Deleting first makes the recreated file start empty instead of keeping the
                    // tail of a longer earlier file.
                    if (container.FileExists(filename))
                        container.DeleteFile(filename);

                    Stream stream = container.CreateFile(filename);

                    // Disposing the writer at the end of this block flushes the text and closes
                    // the stream.
                    using (StreamWriter writer = new StreamWriter(stream))
                    {
                        try
                        {
                            // Writes ten entries as note, level and gold lines, the 30-line layout
                            // LoadEndlessScores parses in the same order.
                            for (int i = 0; i < 10; i++)
                            {
                                writer.WriteLine(endlessScore[i].deathNote);
                                writer.WriteLine(endlessScore[i].deathLevel);
                                writer.WriteLine(endlessScore[i].deathGold);
                            }
                        }
                        catch
                        {
                            // A write failure is reported, but the writer and container are still
                            // disposed, so a partly written file can remain in place of the
                            // deleted one.
                            UpdateSliderMessage(gameTime, "Error Loading File", "Storage or File not", "ready.",
                                Color.Red, 1.0f, false);
                        }
                    }
                    container.Dispose();
                }
                else
                {
                    UpdateSliderMessage(gameTime, "Save Failed!", "Storage Device", "not ready.",
                                Color.Red, 1.0f, false);
                }
            }
            catch
            {
                UpdateSliderMessage(gameTime, "Save Failed!", "Storage Device", "not ready.",
                                Color.Red, 1.0f, false);
            }
        }

        /// <summary>
        /// Load the Endless Scores
        /// </summary>
        private void LoadEndlessScores(StorageDevice deviceStatic)
        {
            try
            {
                // Same checks and container as LoadHighScores, filling endlessScore from the
                // endless file instead.
                if (deviceStatic != null && deviceStatic.IsConnected && (Gamer.SignedInGamers[controllingPlayer] != null))
                {
                    // Blocks on the wait handle so the container is open before any file check.
                    IAsyncResult result = deviceStatic.BeginOpenContainer("Denizen Generic", null, null);
                    result.AsyncWaitHandle.WaitOne();
                    StorageContainer container = deviceStatic.EndOpenContainer(result);
                    result.AsyncWaitHandle.Close();

                    string filename = string.Format("..//EndScores.DAT");

                    if (container.FileExists(filename))
                    {
                        using (Stream stream = container.OpenFile(filename, FileMode.Open))
                        {
                            using (StreamReader reader = new StreamReader(stream))
                            {
                                try
                                {
                                    // Same ten three-line layout; a missing or non-numeric line
                                    // throws into the catch and leaves the remaining entries
                                    // unchanged.
                                    for (int i = 0; i < 10; i++)
                                    {
                                        string isread = reader.ReadLine();
                                        endlessScore[i].deathNote = isread;
                                        isread = reader.ReadLine();
                                        endlessScore[i].deathLevel = int.Parse(isread);
                                        isread = reader.ReadLine();
                                        endlessScore[i].deathGold = int.Parse(isread);
                                    }
                                }
                                catch
                                {
                                    // endlessScore is not reset after this message, so a partly
                                    // read table is what the endless screen shows.
                                    UpdateSliderMessage(gameTime, "Error Loading File", "Storage or File not", "ready.",
                                        Color.Red, 1.0f, false);
                                }
                            }
                            container.Dispose();
                        }
                    }
                    else
                    {
                        // With no saved endless file, the table is seeded from the bundled default
                        // in the content folder; errors there reach the outer catch.
                        container.Dispose();

                        string filestatic = string.Format("Content/Options/EndScores.DAT");
                        using (StreamReader reader = new StreamReader(filestatic))
                        {
                            // Reads the bundled file with the same layout and no inner catch, so
                            // the first bad line ends the load.
                            for (int i = 0; i < 10; i++)
                            {
                                string isread = reader.ReadLine();
                                endlessScore[i].deathNote = isread;
                                isread = reader.ReadLine();
                                endlessScore[i].deathLevel = int.Parse(isread);
                                isread = reader.ReadLine();
                                endlessScore[i].deathGold = int.Parse(isread);
                            }
                        }
                    }
                }
                else
                {
                    UpdateSliderMessage(gameTime, "Load Failed!", "Storage Device", "not ready.",
                                Color.Red, 1.0f, false);
                }
            }
            catch
            {
                UpdateSliderMessage(gameTime, "Load Failed!", "Storage Device", "not ready.",
                                Color.Red, 1.0f, false);
            }
        }

        /// <summary>
        /// Leave the Endless Score screen on input or timeout
        /// </summary>
        private void InputEndlessScores(GameTime gameTime)
        {
            // Shares highScoreTimer with the high-score screen and resets it on exit, so the next
            // screen's timeout starts from zero.
            highScoreTimer += (float)gameTime.ElapsedGameTime.TotalSeconds;

            // Same exit rule as InputHighScores: a fresh Space or A press, or 30 seconds on the
            // screen.
            if (keyboardState.IsKeyDown(Keys.Space) && previousKeyboardState.IsKeyUp(Keys.Space) ||
                (GamePad.GetState(controllingPlayer).Buttons.A == ButtonState.Pressed &&
                previousGamePadState.Buttons.A == ButtonState.Released) || highScoreTimer >= 30.0f)
            {
                // Always goes to state 26 with buildMap reset; unlike InputHighScores, there is no
                // achievement branch, and highScoreRank and lastScore are left unchanged.
                buildMap = 0;
                gameState = 26;
                highScoreTimer = 0;
            }
        }
        /// <summary>
        /// Same layout and shadow drawing as DrawHighScores but for endlessScore with its own
        /// background, and with no demo-mode branch.
        /// </summary>
        private void DrawEndlessScores(GameTime gameTime)
        {
            spriteBatch.Draw(Texture.HiScoreEndBG, totalScreen, Color.White);
            spriteBatch.Draw(DungeonDeeper.HUD.HUD_Skin.GameBG, totalScreen, Color.White);


            for (int c = 0; c < 10; c++)
            {
                if (c < 9)
                {
                    spriteBatch.DrawString(font, (c + 1) + ")",
                        new Vector2((int)((gameWidth * .1515625) + 1),
                        (int)((gameHeight * .3047222) + (c * adjustedHeight) + 1)),
                        Color.Gray, 0, new Vector2(0, 0), (gameHeight / 720.0f), SpriteEffects.None, 0);

                    // highScoreRank is shared with the high-score screen, so whatever rank it
                    // holds highlights that row here too.
                    if (c == highScoreRank)
                    {
                        spriteBatch.DrawString(font, (c + 1) + ")",
                            new Vector2((int)(gameWidth * .1515625),
                            (int)((gameHeight * .3047222) + (c * adjustedHeight))),
                            Color.Yellow, 0, new Vector2(0, 0), (gameHeight / 720.0f), SpriteEffects.None, 0);
                    }

                    else
                    {
                        spriteBatch.DrawString(font, (c + 1) + ")",
                            new Vector2((int)(gameWidth * .1515625),
                            (int)((gameHeight * .3047222) + (c * adjustedHeight))),
                            Color.White, 0, new Vector2(0, 0), (gameHeight / 720.0f), SpriteEffects.None, 0);
                    }
                }
                else
                {
                    // As on the high-score screen, "10)" is shifted left and is always white,
                    // whatever highScoreRank holds.
                    spriteBatch.DrawString(font, (c + 1) + ")",
                        new Vector2((int)((gameWidth * .14375) + 1),
                        (int)((gameHeight * .3047222) + (c * adjustedHeight) + 1)),
                        Color.Gray, 0, new Vector2(0, 0), (gameHeight / 720.0f), SpriteEffects.None, 0);
                    spriteBatch.DrawString(font, (c + 1) + ")",
                        new Vector2((int)(gameWidth * .14375),
                        (int)((gameHeight * .3047222) + (c * adjustedHeight))),
                        Color.White, 0, new Vector2(0, 0), (gameHeight / 720.0f), SpriteEffects.None, 0);
                }

                spriteBatch.DrawString(font, endlessScore[c].deathNote,
                    new Vector2((int)((gameWidth * .17890625) + 1),
                    (int)((gameHeight * .3047222) + (c * adjustedHeight) + 1)),
                    Color.Gray, 0, new Vector2(0, 0), (gameHeight / 720.0f), SpriteEffects.None, 0);

                // The note of the row at highScoreRank is yellow; the rest are white.
                if (c == highScoreRank)
                {
                    spriteBatch.DrawString(font, endlessScore[c].deathNote,
                        new Vector2((int)(gameWidth * .17890625),
                        (int)((gameHeight * .3047222) + (c * adjustedHeight))),
                        Color.Yellow, 0, new Vector2(0, 0), (gameHeight / 720.0f), SpriteEffects.None, 0);
                }

                else
                {
                    spriteBatch.DrawString(font, endlessScore[c].deathNote,
                        new Vector2((int)(gameWidth * .17890625),
                        (int)((gameHeight * .3047222) + (c * adjustedHeight))),
                        Color.White, 0, new Vector2(0, 0), (gameHeight / 720.0f), SpriteEffects.None, 0);
                }
            }

            // Same last-score line as the high-score screen, shown when the rank is 999 unless the
            // note is exactly the level 1, zero gold text.
            if (highScoreRank == 999 && lastScore.deathNote != "The hero died on level 1 with 0 gold")
            {
                spriteBatch.DrawString(font, " ---",
                    new Vector2((int)((gameWidth * .14375) + 1),
                    (int)((gameHeight * .86027778) + 1)),
                    Color.Gray, 0, new Vector2(0, 0), (gameHeight / 720.0f), SpriteEffects.None, 0);

                spriteBatch.DrawString(font, " ---",
                    new Vector2((int)(gameWidth * .14375),
                    (int)(gameHeight * .86027778)),
                    Color.Yellow, 0, new Vector2(0, 0), (gameHeight / 720.0f), SpriteEffects.None, 0);


                spriteBatch.DrawString(font, lastScore.deathNote,
                    new Vector2((int)((gameWidth * .17890625) + 1),
                    (int)((gameHeight * .86027778) + 1)),
                    Color.Gray, 0, new Vector2(0, 0), (gameHeight / 720.0f), SpriteEffects.None, 0);

                spriteBatch.DrawString(font, lastScore.deathNote,
                    new Vector2((int)(gameWidth * .17890625),
                    (int)(gameHeight * .86027778)),
                    Color.Yellow, 0, new Vector2(0, 0), (gameHeight / 720.0f), SpriteEffects.None, 0);
            }
        }

        #endregion
    }
}
