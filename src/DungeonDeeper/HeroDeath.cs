/*
 * Runs the hero's death once per frame and draws the death screen. HeroDeath stops the fire sound
 * and clears projectiles, then steps deathState from start, to Died (gear is dropped on nearby
 * tiles), to Dying (fall animation, then a skeleton spawns), to Blended (a fade counter fills
 * until input or timeout sets fullyDead). The next call after fullyDead inserts lastScore into the
 * endless or normal ten-slot table, saves it and switches gameState. DrawDeath reads the same
 * deathState, genCounter and ourHero animation frame and timer fields to draw the map, the dying
 * sprite, darkness, mist, the fade, the HUD and messages.
 */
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
    public partial class Deeper : Microsoft.Xna.Framework.Game
    {

        /***********************
        /* START HERO DEATH    *
        /***********************/

        private void HeroDeath(GameTime gameTime)
        {
            // Stopped on every call so the burning sound cannot keep looping over the death
            // screen.
            playerOnFire.Stop();

            // Every projectile is killed on each call, so nothing in flight can hit or move while
            // the hero is dying.
            foreach (Projectile p in mapProjectile)
            {
                p.prj_alive = false;
            }

            if (gameState == (int)State.InGame_DeathReport)
            {
                // The death-report state skips the whole death sequence and the score tables; it
                // only resets these counters, and gear, animation and fullyDead are left as they
                // are.
                buildMap = 0;                   // Clear Map -- last map generated is what we'll use
                curMoves = 0;                   // Clear Moves
                moves = 0;                      // Clear Moves

            }
            else if(fullyDead == false)
            {

                // i and j keep the last probed tile after each search loop, and that tile becomes
                // the drop position of the weapon or armour.
                int i = 0;
                int j = 0;
                int count = 0;

                // A deathState of 0 means the sequence has not started. This block plays the death
                // noise once and zeroes the animation so the later stages start from frame 0.
                if (deathState == 0)
                {
                    deathState = (int)Death.Died;
                    ourHero.obj_currentframe = 0;
                    ourHero.obj_timer = 0;

                    Sound.deathNoise.Play(option.opt_soundVolume, 0f, 0f);

                }

                // These stage checks are separate ifs, not else-ifs, so a single call can go from
                // the start through Died into Dying. The gear drop therefore happens in the same
                // frame the hero dies.
                if (deathState == (int)Death.Died)
                {
                    // Drop weapons and armour where they were killed.
                    if (ourHero.obj_Weapon.wpn_type > (int)WeaponType.NoWeapon)
                    {
                        Boolean empty = false;

                        // Each pass picks a random tile in the 3x3 block around the hero, because
                        // random.Next(0, 3) - 1 gives -1, 0 or 1 on each axis. Only the listed
                        // tile codes are tried, the hero's own tile is skipped, and
                        // IsThisSpotEmpty's result decides whether the search stops.
                        while (!empty)
                        {
                            count++;

                            i = (int)ourHero.obj_position.X + random.Next(0, 3) - 1;
                            j = (int)ourHero.obj_position.Y + random.Next(0, 3) - 1;

                            if (this.gameGrid[i, j] == 'F' || this.gameGrid[i, j] == 'H' || this.gameGrid[i, j] == 'X' || this.gameGrid[i, j] >= '0' && this.gameGrid[i, j] <= '8')
                            {
                                if (i != ourHero.obj_position.X || j != ourHero.obj_position.Y)
                                {
                                    // The result of IsThisSpotEmpty replaces empty, so a tile that
                                    // is judged free ends the loop with i and j pointing at it.
                                    empty = IsThisSpotEmpty(gameTime, new Vector2(i, j), empty, false);
                                }
                            }

                            // This caps the search at 50 tries. Without it the loop would never
                            // end when no neighbouring tile qualifies, for example when the hero
                            // is boxed in by walls.
                            if (count >= 50 && empty == false)
                            {
                                empty = true;
                            }

                        }

                        // The weapon is dropped only when count is below 50. If the cap forced the
                        // loop to end, the hero keeps the weapon.
                        if(count < 50) {

                            // The dropped weapon always goes into mapWeapon slot 14, overwriting
                            // whatever that slot held, and is copied field by field from the
                            // hero's weapon.
                            ourHero.obj_Weapon.wpn_alive = false;

                            mapWeapon[14].wpn_type = ourHero.obj_Weapon.wpn_type;           // Which Weapon Type
                            mapWeapon[14].wpn_name = ourHero.obj_Weapon.wpn_name;           // Weapon Name
                            mapWeapon[14].wpn_damageDie = ourHero.obj_Weapon.wpn_damageDie;     // Damage Die
                            mapWeapon[14].wpn_numberDie = ourHero.obj_Weapon.wpn_numberDie;     // How many to throw

                            mapWeapon[14].wpn_hitModifier = ourHero.obj_Weapon.wpn_hitModifier;     // Bonus for holding weapon
                            mapWeapon[14].wpn_damModifier = ourHero.obj_Weapon.wpn_damModifier;     // Bonus for the damage roll

                            mapWeapon[14].wpn_ammo = ourHero.obj_Weapon.wpn_ammo;                   // Ammo Capacity
                            mapWeapon[14].wpn_ammoName = ourHero.obj_Weapon.wpn_ammoName;              // Ammo Name

                            mapWeapon[14].wpn_range = ourHero.obj_Weapon.wpn_range;                  // Range
                            mapWeapon[14].wpn_alive = true;     // Weapon lies on the floor
                            mapWeapon[14].wpn_sprite = ourHero.obj_Weapon.wpn_sprite;               // Set Weapon Sprite

                            mapWeapon[14].wpn_snd_hit = ourHero.obj_Weapon.wpn_snd_hit;

                            mapWeapon[14].wpn_position = new Vector2(i, j);

                            // After the copy, the hero's weapon is reset to the unarmed "fist"
                            // state with no range or ammo.
                            ourHero.obj_Weapon.wpn_type = (int)WeaponType.NoWeapon;                      // Clear Weapons from Hero
                            ourHero.obj_Weapon.wpn_range = 0;
                            ourHero.obj_Weapon.wpn_ammo = 0;
                            ourHero.obj_Weapon.wpn_ammoName = "";
                            ourHero.obj_Weapon.wpn_known = true;
                            ourHero.obj_Weapon.wpn_name = "fist";
                            ourHero.obj_Weapon.wpn_type = (int)WeaponType.NoWeapon;
                        }

                    }
                    // The armour drop repeats the weapon search. count is reset so the tries spent
                    // placing the weapon do not use up the armour's 50.
                    if (ourHero.obj_Armour.arm_name != "None")
                    {
                        Boolean empty = false;
                        count = 0;

                        while (!empty)
                        {
                            count++;

                            i = (int)ourHero.obj_position.X + random.Next(0, 3) - 1;
                            j = (int)ourHero.obj_position.Y + random.Next(0, 3) - 1;

                            if (this.gameGrid[i, j] == 'F' || this.gameGrid[i, j] == 'H' || this.gameGrid[i, j] == 'X' || this.gameGrid[i, j] >= '0' && this.gameGrid[i, j] <= '8') // H = Here, F = Floor, X = Exit, 0-8 is a Room number
                            {
                                if (i != ourHero.obj_position.X || j != ourHero.obj_position.Y)
                                {
                                    empty = IsThisSpotEmpty(gameTime, new Vector2(i, j), empty, false);
                                }
                            }

                            if (count >= 50 && empty == false)
                            {
                                empty = true;   // Just so we don't lock
                            }

                        }

                        if (count < 50)
                        {

                            ourHero.obj_Armour.arm_alive = false;

                            // Dropped armour always uses mapArmour slot 14, overwriting its
                            // previous contents.
                            mapArmour[14].arm_type = ourHero.obj_Armour.arm_type;           // Which Armour Type
                            mapArmour[14].arm_name = ourHero.obj_Armour.arm_name;           // Armour Name

                            mapArmour[14].arm_alive = true;     // Armour lies on the floor
                            mapArmour[14].arm_sprite = ourHero.obj_Armour.arm_sprite;               // Set Armour Sprite
                            mapArmour[14].arm_position = new Vector2(i, j);

                            // The hero's armour is reset to the "None" name that the check above
                            // uses to mean no armour.
                            ourHero.obj_Armour.arm_type = 0;                      // Clear Armour from Hero
                            ourHero.obj_Armour.arm_known = true;
                            ourHero.obj_Armour.arm_name = "None";
                            ourHero.obj_Armour.arm_type = (int)ArmourType.NoArmour;
                        }
                    }
                    
                    // Dying is entered whether or not either drop found a tile, with frame and
                    // timer zeroed for the fall animation.
                    deathState = (int)Death.Dying;
                    ourHero.obj_currentframe = 0;
                    ourHero.obj_timer = 0;
                }


                if (deathState == (int)Death.Dying)     // He's falling to the ground
                {
                    // Elapsed milliseconds accumulate, and every 200 ms one frame is added. Going
                    // from frame 0 to frame 9 takes nine steps, so the fall lasts at least 1800
                    // ms.
                    ourHero.obj_timer += (float)gameTime.ElapsedGameTime.TotalMilliseconds;

                    if (ourHero.obj_timer >= 200)
                    {
                        ourHero.obj_timer = 0;
                        ourHero.obj_currentframe++;

                        if (ourHero.obj_currentframe >= 9)
                        {
                            // The frame is clamped at 9 so DrawDeath keeps showing the last fall
                            // frame while the screen fades.
                            ourHero.obj_currentframe = 9;
                            ourHero.obj_timer = 0;

                            deathState = (int)Death.Blended;

                            // Make Skeleton now that he's hit the ground.
                            CreateMonster(gameTime, monsters[14], (int)MonsterName.Skeleton, 19);
                            // The skeleton goes into monster slot 14, and its position is then
                            // overwritten with the hero's tile.
                            monsters[14].obj_position = ourHero.obj_position;


                            // genCounter restarts here because the Blended stage uses it as its
                            // fade counter.
                            genCounter = 0;
                        }
                    }
                }

                if (deathState == (int)Death.Blended || fullyDead == true)     // Score Dissipates and we wait
                {

                    // During this stage the timer is zeroed only while genCounter is below 75.
                    // After that it keeps growing, which changes nothing.
                    ourHero.obj_timer += (float)gameTime.ElapsedGameTime.TotalMilliseconds;

                    // genCounter rises by one every 100 ms and stops at 75, so a full fade takes
                    // about 7.5 seconds. DrawDeath uses the same counter for the overlay depth.
                    if (genCounter < 75)
                    {
                        if (ourHero.obj_timer >= 100)
                        {
                            genCounter++;
                            ourHero.obj_timer = 0;
                        }
                    }

                    // Each button check fires only on the frame it changes from released to
                    // pressed: gamepad A or Start for controllingPlayer, or Space. Otherwise the
                    // stage ends by itself once genCounter reaches 75 while deathState equals 3.
                    if (
                        GamePad.GetState(controllingPlayer).Buttons.A == ButtonState.Pressed && previousGamePadState.Buttons.A == ButtonState.Released 
                        || GamePad.GetState(controllingPlayer).Buttons.Start == ButtonState.Pressed && previousGamePadState.Buttons.Start == ButtonState.Released
                        || keyboardState.IsKeyDown(Keys.Space) && previousKeyboardState.IsKeyUp(Keys.Space) 
                        || (genCounter >= 75 && deathState == 3)
                        )
                    {

                        // Setting fullyDead sends the next call to the final branch. deathState is
                        // reset to 0 for the next death.
                        fullyDead = true;
                        deathState = 0;

                    }
                }

            }
            else  // He's fully dead
            {
                // This branch runs on the call after fullyDead is set. It clears the map, timer
                // and move counters before the score screen.
                buildMap = 0;                   // Clear Map
                genericTimer = 0;               // Clear Timer
                curMoves = 0;                   // Clear Moves
                moves = 0;                      // Clear Moves


                // Continuous play records the run in endlessScore, and normal play records it in
                // highScore. Both tables are handled as ten slots indexed 0 to 9, with slot 0 the
                // best.
                if (option.opt_continuousPlay == true) {
                    int j = 0;

                    // Shuffle High Scores -- only resort by largest number.

                    for (j = 9; j >= 0; j--)      // The idea is start at the bottom and push up the ranks 
                    {
                        if ((lastScore.deathLevel == endlessScore[j].deathLevel && lastScore.deathGold > endlessScore[j].deathGold) || lastScore.deathLevel > endlessScore[j].deathLevel)
                        {


                            // Example with slot7 at level 5, slot8 at level 3, slot9 at level 2,
                            // and lastScore at level 4. At j=9, slot9 becomes 4 and the old 2 is
                            // dropped. At j=8, 3 moves to slot9 and slot8 becomes 4. At j=7 it
                            // fails. The result is 5, 4, 3, with highScoreRank set to 8.
                            if (j != 9)     // This should be everyone except the 10th person
                            {
                                endlessScore[j + 1].deathLevel = endlessScore[j].deathLevel;
                                endlessScore[j + 1].deathGold = endlessScore[j].deathGold;
                                endlessScore[j + 1].deathNote = endlessScore[j].deathNote;
                               
                            }

                            endlessScore[j].deathNote = lastScore.deathNote;
                            endlessScore[j].deathLevel = lastScore.deathLevel;
                            endlessScore[j].deathGold = lastScore.deathGold;

                            // If lastScore beats no slot, highScoreRank is not assigned and keeps
                            // its previous value.
                            highScoreRank = j;

                        }
                    }

                    // The table is saved before the state change, so the endless score screen
                    // shows the new entry.
                    HighEndlessSave(gameTime, deviceStatic);
                    gameState = (int)State.HighEndlessMode;

                }
                else
                {
                    // Uses the same bubble-up insertion and ranking rule as the endless table,
                    // applied to highScore.
                    for (int j = 9; j >= 0; j--)      // The idea is start at the bottom and push up the ranks -- only resort by largest number.
                    {
                        if ((lastScore.deathLevel == highScore[j].deathLevel && lastScore.deathGold > highScore[j].deathGold) || lastScore.deathLevel > highScore[j].deathLevel)
                        {

                            if (j != 9)
                            {
                                highScore[j + 1].deathLevel = highScore[j].deathLevel;
                                highScore[j + 1].deathGold = highScore[j].deathGold;
                                highScore[j + 1].deathNote = highScore[j].deathNote;
                            }

                            highScore[j].deathNote = lastScore.deathNote;
                            highScore[j].deathLevel = lastScore.deathLevel;
                            highScore[j].deathGold = lastScore.deathGold;
                            highScoreRank = j;

                        }
                    }

                    // Saves the normal table, then moves to the high score screen.
                    HighScoreSave(gameTime, deviceStatic);
                    gameState = (int)State.HighScore;

                }

            }
        }
        /***********************
        /* END HERO DEATH      *
        /***********************/

        /***********************
        /* START DRAW DEATH    *
        /***********************/

        private void DrawDeath(GameTime gameTime)
        {

            // Clamps the hero's X minus 12 into 0 to 27 and Y minus 7 into 0 to 15. For a hero at
            // (5, 20), this gives (0, 13). Only the in-game messages at the end use this value.
            Vector2 mapMoveOver = new Vector2(MathHelper.Max(MathHelper.Min((int)ourHero.obj_position.X - 12, 27), 0), MathHelper.Max(MathHelper.Min((int)ourHero.obj_position.Y - 7, (24 - 9)), 0));
            int startX;
            int startY;


            // The offset places the hero's tile centre at 0.375 of gameWidth and about 0.4167 of
            // gameHeight. For example, with gameWidth 1280, blockWidth 32 and hero X 10, the X
            // offset is 480 - 16 - 320 = 144.
            this.DrawtheMap(gameTime, new Vector2(0, 0), blockWidth, blockHeight, (int)(gameWidth * 0.375f - blockWidth * 0.5f - ourHero.obj_position.X * blockWidth), (int)(gameHeight * 0.41666666f - blockHeight * 0.5f - ourHero.obj_position.Y * blockHeight), false, false);


            if (deathState <= (int)Death.Blended)
            {
                Rectangle destinationRectangle, sourceRectangle;

                if (deathState >= (int)Death.Died)
                {
                    // The sprite sits at the hero's screen tile, raised a quarter block. The
                    // source rectangle picks column obj_currentframe from a one-row strip of
                    // square frames, so the strip needs at least ten frames for frames 0 to 9.
                    destinationRectangle = new Rectangle((int)(gameWidth * 0.375f - blockWidth * 0.5f), (int)(gameHeight * 0.41666666f - blockHeight * 0.5f - blockHeight * 0.25), blockWidth, blockHeight);
                    sourceRectangle = new Rectangle(ourHero.obj_currentframe * sourceBlockDimension, 0, sourceBlockDimension, sourceBlockDimension);

                    // The death animation texture depends on whether the player is playing as
                    // Natare.
                    if (option.opt_playasNatare == true)
                    {
                        spriteBatch.Draw(Texture.natareDeathAnima, destinationRectangle, sourceRectangle, Color.White);
                    }
                    else
                    {
                        spriteBatch.Draw(Texture.heroDeathAnima, destinationRectangle, sourceRectangle, Color.White);
                    }

                }
                // Draw the unexplored dark squares around the hero:
                // if the room is not visible and the square is open ground, show dark color
                
                startX = (int)(gameWidth * 0.375f - blockWidth * 0.5f - ourHero.obj_position.X * blockWidth);
                // startX and startY use the same offsets passed to DrawtheMap, so each dark square
                // lines up with its map tile.
                startY = (int)(gameHeight * 0.41666666f - blockHeight * 0.5f - ourHero.obj_position.Y * blockHeight);

                // The nine checks cover the 3x3 tiles around the hero, upper-left to lower-right,
                // each with its own edge texture. A square is darkened only while the hero's room,
                // heroQuad, is not visible and that tile has one of the listed open codes.
                if (mapRoomVisible[heroQuad] == false && (gameGrid[(int)ourHero.obj_position.X - 1, (int)ourHero.obj_position.Y - 1] == 'F' || gameGrid[(int)ourHero.obj_position.X - 1, (int)ourHero.obj_position.Y - 1] >= '0' && gameGrid[(int)ourHero.obj_position.X - 1, (int)ourHero.obj_position.Y - 1] <= '9' || gameGrid[(int)ourHero.obj_position.X - 1, (int)ourHero.obj_position.Y - 1] == 'X' || gameGrid[(int)ourHero.obj_position.X - 1, (int)ourHero.obj_position.Y - 1] == 'G' || gameGrid[(int)ourHero.obj_position.X - 1, (int)ourHero.obj_position.Y - 1] == 'Q' || gameGrid[(int)ourHero.obj_position.X - 1, (int)ourHero.obj_position.Y - 1] == 'q' || gameGrid[(int)ourHero.obj_position.X - 1, (int)ourHero.obj_position.Y - 1] == 'C' || gameGrid[(int)ourHero.obj_position.X - 1, (int)ourHero.obj_position.Y - 1] == 'o' || gameGrid[(int)ourHero.obj_position.X - 1, (int)ourHero.obj_position.Y - 1] == 'c'))
                {
                    spriteBatch.Draw(Texture.darkUL, new Rectangle(startX + ((int)(ourHero.obj_position.X - 1)) * blockWidth, startY + ((int)(ourHero.obj_position.Y - 1)) * blockHeight, blockWidth, blockHeight), Color.White);
                }

                if (mapRoomVisible[heroQuad] == false && (gameGrid[(int)ourHero.obj_position.X, (int)ourHero.obj_position.Y - 1] == 'F' || gameGrid[(int)ourHero.obj_position.X, (int)ourHero.obj_position.Y - 1] >= '0' && gameGrid[(int)ourHero.obj_position.X, (int)ourHero.obj_position.Y - 1] <= '9' || gameGrid[(int)ourHero.obj_position.X, (int)ourHero.obj_position.Y - 1] == 'X' || gameGrid[(int)ourHero.obj_position.X, (int)ourHero.obj_position.Y - 1] == 'G' || gameGrid[(int)ourHero.obj_position.X, (int)ourHero.obj_position.Y - 1] == 'Q' || gameGrid[(int)ourHero.obj_position.X, (int)ourHero.obj_position.Y - 1] == 'C' || gameGrid[(int)ourHero.obj_position.X, (int)ourHero.obj_position.Y - 1] == 'c' || gameGrid[(int)ourHero.obj_position.X, (int)ourHero.obj_position.Y - 1] == 'o' || gameGrid[(int)ourHero.obj_position.X, (int)ourHero.obj_position.Y - 1] == 'q'))
                {
                    spriteBatch.Draw(Texture.darkUC, new Rectangle(startX + (int)(ourHero.obj_position.X) * blockWidth, startY + ((int)(ourHero.obj_position.Y - 1)) * blockHeight, blockWidth, blockHeight), Color.White);
                }

                if (mapRoomVisible[heroQuad] == false && (gameGrid[(int)ourHero.obj_position.X + 1, (int)ourHero.obj_position.Y - 1] == 'F' || gameGrid[(int)ourHero.obj_position.X + 1, (int)ourHero.obj_position.Y - 1] >= '0' && gameGrid[(int)ourHero.obj_position.X + 1, (int)ourHero.obj_position.Y - 1] <= '9' || gameGrid[(int)ourHero.obj_position.X + 1, (int)ourHero.obj_position.Y - 1] == 'X' || gameGrid[(int)ourHero.obj_position.X + 1, (int)ourHero.obj_position.Y - 1] == 'G' || gameGrid[(int)ourHero.obj_position.X + 1, (int)ourHero.obj_position.Y - 1] == 'Q' || gameGrid[(int)ourHero.obj_position.X + 1, (int)ourHero.obj_position.Y - 1] == 'C' || gameGrid[(int)ourHero.obj_position.X + 1, (int)ourHero.obj_position.Y - 1] == 'c' || gameGrid[(int)ourHero.obj_position.X + 1, (int)ourHero.obj_position.Y - 1] == 'o' || gameGrid[(int)ourHero.obj_position.X + 1, (int)ourHero.obj_position.Y - 1] == 'q'))
                {
                    spriteBatch.Draw(Texture.darkUR, new Rectangle(startX + (int)(ourHero.obj_position.X + 1) * blockWidth, startY + (int)(ourHero.obj_position.Y - 1) * blockHeight, blockWidth, blockHeight), Color.White);
                }

                if (mapRoomVisible[heroQuad] == false && (gameGrid[(int)ourHero.obj_position.X - 1, (int)ourHero.obj_position.Y] == 'F' || gameGrid[(int)ourHero.obj_position.X - 1, (int)ourHero.obj_position.Y] >= '0' && gameGrid[(int)ourHero.obj_position.X - 1, (int)ourHero.obj_position.Y] <= '9' || gameGrid[(int)ourHero.obj_position.X - 1, (int)ourHero.obj_position.Y] == 'X' || gameGrid[(int)ourHero.obj_position.X - 1, (int)ourHero.obj_position.Y] == 'G' || gameGrid[(int)ourHero.obj_position.X - 1, (int)ourHero.obj_position.Y] == 'Q' || gameGrid[(int)ourHero.obj_position.X - 1, (int)ourHero.obj_position.Y] == 'C' || gameGrid[(int)ourHero.obj_position.X - 1, (int)ourHero.obj_position.Y] == 'c' || gameGrid[(int)ourHero.obj_position.X - 1, (int)ourHero.obj_position.Y] == 'o' || gameGrid[(int)ourHero.obj_position.X - 1, (int)ourHero.obj_position.Y] == 'q'))
                {
                    spriteBatch.Draw(Texture.darkCL, new Rectangle(startX + (int)(ourHero.obj_position.X - 1) * blockWidth, startY + (int)(ourHero.obj_position.Y) * blockHeight, blockWidth, blockHeight), Color.White);
                }

                if (mapRoomVisible[heroQuad] == false && (gameGrid[(int)ourHero.obj_position.X, (int)ourHero.obj_position.Y] == 'F' || gameGrid[(int)ourHero.obj_position.X, (int)ourHero.obj_position.Y] >= '0' && gameGrid[(int)ourHero.obj_position.X, (int)ourHero.obj_position.Y] <= '9' || gameGrid[(int)ourHero.obj_position.X, (int)ourHero.obj_position.Y] == 'X' || gameGrid[(int)ourHero.obj_position.X, (int)ourHero.obj_position.Y] == 'G' || gameGrid[(int)ourHero.obj_position.X, (int)ourHero.obj_position.Y] == 'Q' || gameGrid[(int)ourHero.obj_position.X, (int)ourHero.obj_position.Y] == 'C' || gameGrid[(int)ourHero.obj_position.X, (int)ourHero.obj_position.Y] == 'c' || gameGrid[(int)ourHero.obj_position.X, (int)ourHero.obj_position.Y] == 'o' || gameGrid[(int)ourHero.obj_position.X, (int)ourHero.obj_position.Y] == 'q'))
                {
                    // The centre check darkens the hero's own tile with the same rule, so in an
                    // unlit room the dying hero is covered too.
                    spriteBatch.Draw(Texture.darkCC, new Rectangle(startX + (int)ourHero.obj_position.X * blockWidth, startY + (int)ourHero.obj_position.Y * blockHeight, blockWidth, blockHeight), Color.White);
                }

                if (mapRoomVisible[heroQuad] == false && (gameGrid[(int)ourHero.obj_position.X + 1, (int)ourHero.obj_position.Y] == 'F' || gameGrid[(int)ourHero.obj_position.X + 1, (int)ourHero.obj_position.Y] >= '0' && gameGrid[(int)ourHero.obj_position.X + 1, (int)ourHero.obj_position.Y] <= '9' || gameGrid[(int)ourHero.obj_position.X + 1, (int)ourHero.obj_position.Y] == 'X' || gameGrid[(int)ourHero.obj_position.X + 1, (int)ourHero.obj_position.Y] == 'G' || gameGrid[(int)ourHero.obj_position.X + 1, (int)ourHero.obj_position.Y] == 'Q' || gameGrid[(int)ourHero.obj_position.X + 1, (int)ourHero.obj_position.Y] == 'C' || gameGrid[(int)ourHero.obj_position.X + 1, (int)ourHero.obj_position.Y] == 'c' || gameGrid[(int)ourHero.obj_position.X + 1, (int)ourHero.obj_position.Y] == 'o' || gameGrid[(int)ourHero.obj_position.X + 1, (int)ourHero.obj_position.Y] == 'q'))
                {
                    spriteBatch.Draw(Texture.darkCR, new Rectangle(startX + (int)(ourHero.obj_position.X + 1) * blockWidth, startY + (int)ourHero.obj_position.Y * blockHeight, blockWidth, blockHeight), Color.White);
                }

                if (mapRoomVisible[heroQuad] == false && (gameGrid[(int)ourHero.obj_position.X - 1, (int)ourHero.obj_position.Y + 1] == 'F' || gameGrid[(int)ourHero.obj_position.X - 1, (int)ourHero.obj_position.Y + 1] >= '0' && gameGrid[(int)ourHero.obj_position.X - 1, (int)ourHero.obj_position.Y + 1] <= '9' || gameGrid[(int)ourHero.obj_position.X - 1, (int)ourHero.obj_position.Y + 1] == 'X' || gameGrid[(int)ourHero.obj_position.X - 1, (int)ourHero.obj_position.Y + 1] == 'G' || gameGrid[(int)ourHero.obj_position.X - 1, (int)ourHero.obj_position.Y + 1] == 'Q' || gameGrid[(int)ourHero.obj_position.X - 1, (int)ourHero.obj_position.Y + 1] == 'C' || gameGrid[(int)ourHero.obj_position.X - 1, (int)ourHero.obj_position.Y + 1] == 'c' || gameGrid[(int)ourHero.obj_position.X - 1, (int)ourHero.obj_position.Y + 1] == 'o' || gameGrid[(int)ourHero.obj_position.X - 1, (int)ourHero.obj_position.Y + 1] == 'q'))
                {
                    spriteBatch.Draw(Texture.darkBL, new Rectangle(startX + (int)(ourHero.obj_position.X - 1) * blockWidth, startY + (int)(ourHero.obj_position.Y + 1) * blockHeight, blockWidth, blockHeight), Color.White);
                }

                if (mapRoomVisible[heroQuad] == false && (gameGrid[(int)ourHero.obj_position.X, (int)ourHero.obj_position.Y + 1] == 'F' || gameGrid[(int)ourHero.obj_position.X, (int)ourHero.obj_position.Y + 1] >= '0' && gameGrid[(int)ourHero.obj_position.X, (int)ourHero.obj_position.Y + 1] <= '9' || gameGrid[(int)ourHero.obj_position.X, (int)ourHero.obj_position.Y + 1] == 'X' || gameGrid[(int)ourHero.obj_position.X, (int)ourHero.obj_position.Y + 1] == 'G' || gameGrid[(int)ourHero.obj_position.X, (int)ourHero.obj_position.Y + 1] == 'Q' || gameGrid[(int)ourHero.obj_position.X, (int)ourHero.obj_position.Y + 1] == 'C' || gameGrid[(int)ourHero.obj_position.X, (int)ourHero.obj_position.Y + 1] == 'c' || gameGrid[(int)ourHero.obj_position.X, (int)ourHero.obj_position.Y + 1] == 'o' || gameGrid[(int)ourHero.obj_position.X, (int)ourHero.obj_position.Y + 1] == 'q'))
                {
                    spriteBatch.Draw(Texture.darkBC, new Rectangle(startX + (int)ourHero.obj_position.X * blockWidth, startY + (int)(ourHero.obj_position.Y + 1) * blockHeight, blockWidth, blockHeight), Color.White);
                }

                // The lower-right square finishes the 3x3 block. Any tile outside the listed codes
                // stays uncovered.
                if (mapRoomVisible[heroQuad] == false && (gameGrid[(int)ourHero.obj_position.X + 1, (int)ourHero.obj_position.Y + 1] == 'F' || gameGrid[(int)ourHero.obj_position.X + 1, (int)ourHero.obj_position.Y + 1] >= '0' && gameGrid[(int)ourHero.obj_position.X + 1, (int)ourHero.obj_position.Y + 1] <= '9' || gameGrid[(int)ourHero.obj_position.X + 1, (int)ourHero.obj_position.Y + 1] == 'X' || gameGrid[(int)ourHero.obj_position.X + 1, (int)ourHero.obj_position.Y + 1] == 'G' || gameGrid[(int)ourHero.obj_position.X + 1, (int)ourHero.obj_position.Y + 1] == 'Q' || gameGrid[(int)ourHero.obj_position.X + 1, (int)ourHero.obj_position.Y + 1] == 'C' || gameGrid[(int)ourHero.obj_position.X + 1, (int)ourHero.obj_position.Y + 1] == 'c' || gameGrid[(int)ourHero.obj_position.X + 1, (int)ourHero.obj_position.Y + 1] == 'o' || gameGrid[(int)ourHero.obj_position.X + 1, (int)ourHero.obj_position.Y + 1] == 'q'))
                {
                    spriteBatch.Draw(Texture.darkBR, new Rectangle(startX + (int)(ourHero.obj_position.X + 1) * blockWidth, startY + (int)(ourHero.obj_position.Y + 1) * blockHeight, blockWidth, blockHeight), Color.White);
                }

            }

            // The mist is advanced and drawn over the map and sprite every frame of the death
            // screen.
            DungeonDeeper.InGameBG.Mist.Update(gameTime, 100);
            DungeonDeeper.InGameBG.Mist.Draw(Color.Black, Color.DarkGray);                     // All Black, lower opacity

            if (deathState == (int)Death.Blended || fullyDead == true)
            {
                // One black overlay is drawn for every two genCounter steps, and each draw darkens
                // the view further. At genCounter 75, i runs 0, 2, ... 74, which is 38 draws
                // covering 90% of the screen from the grid start.
                for (int i = 0; i < genCounter; i += 2)
                {
                    spriteBatch.Draw(Texture.blender, new Rectangle(this.gridStartWidth, this.gridStartHeight, (int)(gameWidth * 0.9), (int)(gameHeight * 0.9)), Color.Black);
                }
            }

            // The HUD skin is drawn after the map and overlays, so it frames everything beneath
            // it.
            spriteBatch.Draw(DungeonDeeper.HUD.HUD_Skin.GameBG, totalScreen, Color.White);

            // Stats are hidden in the death-report state and shown during a normal death.
            if (gameState != (int)State.InGame_DeathReport)
            {
                DungeonDeeper.HUD.HUD_Stats.DrawStats(ourHero);                                  // Gold, Weight, etc. etc.
            }


            // All 20 message slots are scanned, and only live ones are drawn, each given the
            // clamped mapMoveOver offset.
            for (int i = 0; i < 20; i++)
            {
                if (gameMessage[i].txt_alive == true)
                {
                    DrawInGameMessage(gameTime, mapMoveOver, gameMessage[i], i);
                }

            }
        }
        /***********************
        /* END DRAW DEATH      *
        /***********************/
    }
}
