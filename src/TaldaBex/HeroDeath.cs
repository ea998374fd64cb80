/*
 * Runs the hero's death sequence and draws it. HeroDeath is called once per update and steps
 * through a state machine held in deathState and fullyDead. It drops the hero's gear, plays the
 * death animation, spawns a monster in slot 14 on the hero's cell and waits through a fade or a
 * keypress. It then inserts the last score into the high-score table, saves it and sets gameState
 * to 7. DrawDeath reads the same shared fields (deathState, genCounter, obj_currentframe,
 * fullyDead) to render the map, animation frame, darkness tiles, mist, fade overlay, HUD and
 * messages.
 */
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using System.IO.IsolatedStorage;
using Microsoft.Xna.Framework.Media;
using Microsoft.Xna.Framework.Storage;

namespace TaldaBex
{
    public partial class Deeper : Microsoft.Xna.Framework.Game
    {
        /// <summary>
        /// Each call advances the sequence by at most one animation step. States are tested with
        /// separate ifs rather than else-if, so one call can pass through several of them: 0 and 1
        /// both run on the first call, and 1 moves straight to 2.
        /// </summary>
        private void HeroDeath(GameTime gameTime)
        {
            // Stops playerOnFire, and every projectile on the map is marked dead, so nothing keeps
            // acting while the hero is down.
            playerOnFire.Stop();
            foreach (Projectile reset in mapProjectile)
            {
                reset.prj_alive = false;
            }

            // When gameState is 1, only the map-build and move counters are reset; there is no
            // animation, gear drop or score entry.
            if (gameState == 1)
            {
                buildMap = 0;
                curMoves = 0;
                moves = 0;
            }

            else
            {

                // While fullyDead is false the sequence below runs; once it is true, the else
                // branch records the score and leaves the death screen.
                if (!fullyDead)
                {

                    // Entry state, entered once per death: it rewinds the hero's frame and timer
                    // and plays the death sound at the option volume.
                    if (deathState == 0)
                    {
                        deathState = 1;
                        ourHero.obj_currentframe = 0;
                        ourHero.obj_timer = 0;
                        Sound.deathNoise.Play(option.opt_soundVolume, 0, 0);

                    }

                    // State 1 completes within a single call: it drops any weapon and armour, then
                    // hands over to the animation in state 2.
                    if (deathState == 1)
                    {

                        // A weapon type of 0 is what the hero is reset to below (the "fist"), so
                        // only a held weapon of any other type is dropped.
                        if (ourHero.obj_Weapon.wpn_type > 0)
                        {
                            bool goodSpot = false;
                            Vector2 possibleSpot = new Vector2(0, 0);
                            int newSpotX = 0;
                            int newSpotY = 0;
                            int loopcounter = 0;
                            // Tries random cells in the 3x3 block around the hero. random.Next(0,
                            // 3) yields 0, 1 or 2, and subtracting 1 gives an offset of -1, 0 or
                            // +1. For example, a hero at (10,5) with rolls 2 and 0 tries (11,4).
                            while (!goodSpot)
                            {
                                loopcounter++;
                                // The position is truncated to a whole grid cell before the offset
                                // is added.
                                newSpotX = (int)ourHero.obj_position.X + random.Next(0, 3) - 1;
                                newSpotY = (int)ourHero.obj_position.Y + random.Next(0, 3) - 1;

                                // A cell is a candidate only if its grid character is F, H, X or a
                                // digit from 0 to 8. The neighbour is indexed directly, so the
                                // hero's cell must have neighbours inside gameGrid's bounds.
                                if (gameGrid[newSpotX, newSpotY] == 'F' || gameGrid[newSpotX, newSpotY] == 'H' || gameGrid[newSpotX, newSpotY] == 'X' || (gameGrid[newSpotX, newSpotY] >= '0' && gameGrid[newSpotX, newSpotY] <= '8'))
                                {
                                    // The hero's own cell is excluded. IsThisSpotEmpty has the
                                    // final say, and its result becomes goodSpot.
                                    if ((newSpotX != ourHero.obj_position.X || newSpotY != ourHero.obj_position.Y))
                                    {
                                        goodSpot = IsThisSpotEmpty(gameTime, new Vector2(newSpotX, newSpotY), goodSpot, false);
                                    }
                                }

                                // After 50 tries without a usable cell, the loop is forced to end.
                                // The high loopcounter then tells the block below to skip the
                                // drop, so the hero keeps the weapon.
                                if (loopcounter >= 50 && !goodSpot)
                                {
                                    goodSpot = true;
                                }
                            }


                            // Only when a cell was found: the weapon's stats, sprite and hit sound
                            // are copied into map weapon slot 14, whatever that slot held before.
                            if (loopcounter < 50)
                            {
                                // The hero's own weapon object is marked not alive before its data
                                // moves to the map slot.
                                ourHero.obj_Weapon.wpn_alive = false;
                                mapWeapon[14].wpn_type = ourHero.obj_Weapon.wpn_type;
                                mapWeapon[14].wpn_name = ourHero.obj_Weapon.wpn_name;
                                mapWeapon[14].wpn_damageDie = ourHero.obj_Weapon.wpn_damageDie;
                                mapWeapon[14].wpn_numberDie = ourHero.obj_Weapon.wpn_numberDie;
                                mapWeapon[14].wpn_hitModifier = ourHero.obj_Weapon.wpn_hitModifier;
                                mapWeapon[14].wpn_damModifier = ourHero.obj_Weapon.wpn_damModifier;
                                mapWeapon[14].wpn_ammo = ourHero.obj_Weapon.wpn_ammo;
                                mapWeapon[14].wpn_ammoName = ourHero.obj_Weapon.wpn_ammoName;
                                mapWeapon[14].wpn_range = ourHero.obj_Weapon.wpn_range;
                                mapWeapon[14].wpn_alive = true;
                                mapWeapon[14].wpn_sprite = ourHero.obj_Weapon.wpn_sprite;
                                mapWeapon[14].wpn_snd_hit = ourHero.obj_Weapon.wpn_snd_hit;
                                // The dropped weapon's position is in grid cells, not pixels.
                                mapWeapon[14].wpn_position = new Vector2(newSpotX, newSpotY);

                                // The hero is reset to a known, ammo-less fist of type 0. This
                                // makes the wpn_type > 0 test false, so a later death will not
                                // drop it again.
                                ourHero.obj_Weapon.wpn_type = 0;
                                ourHero.obj_Weapon.wpn_range = 0;
                                ourHero.obj_Weapon.wpn_ammo = 0;
                                ourHero.obj_Weapon.wpn_ammoName = "";
                                ourHero.obj_Weapon.wpn_known = true;
                                ourHero.obj_Weapon.wpn_name = "fist";
                                ourHero.obj_Weapon.wpn_type = 0;
                            }
                        }

                        // An armour name of "None" means nothing is worn. Otherwise the same
                        // random-neighbour search as for the weapon picks a drop cell.
                        if (ourHero.obj_Armour.arm_name != "None")
                        {
                            bool goodSpot = false;
                            Vector2 possibleSpot = new Vector2(0, 0);
                            int newSpotX = 0;
                            int newSpotY = 0;
                            int loopcounter = 0;
                            while (!goodSpot)
                            {
                                loopcounter++;
                                newSpotX = (int)ourHero.obj_position.X + random.Next(0, 3) - 1;
                                newSpotY = (int)ourHero.obj_position.Y + random.Next(0, 3) - 1;

                                if (gameGrid[newSpotX, newSpotY] == 'F' || gameGrid[newSpotX, newSpotY] == 'H' || gameGrid[newSpotX, newSpotY] == 'X' || (gameGrid[newSpotX, newSpotY] >= '0' && gameGrid[newSpotX, newSpotY] <= '8'))
                                {
                                    if ((newSpotX != ourHero.obj_position.X || newSpotY != ourHero.obj_position.Y))
                                    {
                                        goodSpot = IsThisSpotEmpty(gameTime, new Vector2(newSpotX, newSpotY), goodSpot, false);
                                    }
                                }

                                if (loopcounter >= 50 && !goodSpot)
                                {
                                    goodSpot = true;
                                }
                            }
                            // As with the weapon, the drop happens only if a cell was found within
                            // 50 tries, and it overwrites map armour slot 14.
                            if (loopcounter < 50)
                            {
                                ourHero.obj_Armour.arm_alive = false;
                                mapArmour[14].arm_type = ourHero.obj_Armour.arm_type;
                                mapArmour[14].arm_name = ourHero.obj_Armour.arm_name;
                                mapArmour[14].arm_alive = true;
                                mapArmour[14].arm_sprite = ourHero.obj_Armour.arm_sprite;
                                mapArmour[14].arm_position = new Vector2(newSpotX, newSpotY);

                                ourHero.obj_Armour.arm_type = 0;
                                ourHero.obj_Armour.arm_known = true;
                                // Resetting the name to "None" keeps the check above from dropping
                                // this armour again.
                                ourHero.obj_Armour.arm_name = "None";
                                ourHero.obj_Armour.arm_type = 0;
                            }
                        }

                        // The frame and timer are rewound so the death animation starts from its
                        // first frame on the next step.
                        deathState = 2;
                        ourHero.obj_currentframe = 0;
                        ourHero.obj_timer = 0;

                    }

                    // State 2 advances one animation frame every 200 ms of accumulated game time.
                    // At about 16.7 ms per update that is 12 updates per frame, so reaching frame
                    // 9 takes roughly 1.8 seconds.
                    if (deathState == 2)
                    {
                        ourHero.obj_timer = ourHero.obj_timer + (float)gameTime.ElapsedGameTime.TotalMilliseconds;

                        if (ourHero.obj_timer >= 200)
                        {
                            ourHero.obj_timer = 0;
                            ourHero.obj_currentframe++;

                            // Frame 9 is the last frame and is held. DrawDeath keeps showing it
                            // during the fade.
                            if (ourHero.obj_currentframe >= 9)
                            {
                                ourHero.obj_currentframe = 9;
                                ourHero.obj_timer = 0;
                                deathState = 3;
                                // A monster is created in slot 14 and placed on the hero's cell.
                                // genCounter is zeroed so the fade in state 3 starts from nothing.
                                CreateMonster(gameTime, monsters[14], 0, 19);
                                monsters[14].obj_position = ourHero.obj_position;

                                genCounter = 0;
                            }
                        }
                    }


                    // genCounter climbs by one every 100 ms, capped at 75, so the automatic fade
                    // lasts about 7.5 seconds.
                    if (deathState == 3 || fullyDead == true)
                    {
                        ourHero.obj_timer = ourHero.obj_timer + (float)gameTime.ElapsedGameTime.TotalMilliseconds;

                        if (genCounter < 75 && ourHero.obj_timer >= 100)
                        {
                            genCounter++;
                            ourHero.obj_timer = 0;
                        }

                        // && binds tighter than ||, so each pair means a fresh press (down now, up
                        // last update) of A, Start or Space. The fourth case ends the screen on
                        // its own once the fade completes in state 3.
                        if (GamePad.GetState(controllingPlayer).Buttons.A == ButtonState.Pressed && previousGamePadState.Buttons.A == ButtonState.Released ||
                            GamePad.GetState(controllingPlayer).Buttons.Start == ButtonState.Pressed && previousGamePadState.Buttons.Start == ButtonState.Released ||
                            keyboardState.IsKeyDown(Keys.Space) && previousKeyboardState.IsKeyUp(Keys.Space) ||
                            genCounter >= 75 && deathState == 3)
                        {
                            // deathState goes back to 0 so the next death starts cleanly. With
                            // fullyDead set, the next call takes the score branch below.
                            fullyDead = true;
                            deathState = 0;


                        }
                    }
                }

                else
                {
                    // Runs on the call after fullyDead is set. It clears the map-build, move and
                    // generic timers before leaving the death screen.
                    buildMap = 0;
                    genericTimer = 0f;
                    curMoves = 0;
                    moves = 0;
                    // Index 0 is the best rank: a higher level wins, and gold breaks ties, so
                    // equal level and gold does not place. Walking up from 9, each slot the new
                    // score beats shifts down one and takes the new score. The net effect is an
                    // insertion that drops the old slot 9. For example, levels 9,7,5,4,3,2,1,1,1,1
                    // with a new level 6 become 9,7,6,5,4,3,2,1,1,1, and highScoreRank ends at 2.
                    for (int scoreRanker = 9; scoreRanker >= 0; scoreRanker--)
                    {
                        if (lastScore.deathLevel == highScore[scoreRanker].deathLevel && lastScore.deathGold > highScore[scoreRanker].deathGold || lastScore.deathLevel > highScore[scoreRanker].deathLevel)
                        {
                            // Slot 9 has nowhere to shift to, so its old entry is simply
                            // overwritten.
                            if (scoreRanker != 9)
                            {
                                highScore[scoreRanker + 1].deathLevel = highScore[scoreRanker].deathLevel;
                                highScore[scoreRanker + 1].deathGold = highScore[scoreRanker].deathGold;
                                highScore[scoreRanker + 1].deathNote = highScore[scoreRanker].deathNote;
                            }
                            highScore[scoreRanker].deathNote = lastScore.deathNote;
                            highScore[scoreRanker].deathLevel = lastScore.deathLevel;
                            highScore[scoreRanker].deathGold = lastScore.deathGold;
                            highScoreRank = scoreRanker;
                            
                        }
                    }
                        // The table is saved before gameState changes to 7, so the new ranking is
                        // stored as the screen is left.
                        SaveState.HighScoreSave(gameTime, deviceStatic);
                        gameState = 7;
                }
            }
        }

        /// <summary>
        /// Draws the death screen each frame from the state HeroDeath maintains. The map and
        /// overlays are drawn first, then mist, fade, HUD skin, stats and messages, each layering
        /// over what came before.
        /// </summary>
        private void DrawDeath(GameTime gameTime)
        {

            // Clamps a view origin to X in 0..27 and Y in 0..15. For a hero at (5,20): X =
            // max(min(-7,27),0) = 0 and Y = max(min(13,15),0) = 13. In this method it is used only
            // to place in-game messages.
            Vector2 mapOrigin = new Vector2((int)(MathHelper.Max(MathHelper.Min((int)ourHero.obj_position.X - 12, 27), 0)), (int)(MathHelper.Max(MathHelper.Min((int)ourHero.obj_position.Y - 7, 15), 0)));
            
            // The pixel offset puts the hero's tile centre at 37.5% of the screen width and 5/12
            // of its height. With gameWidth 1280, blockWidth 64 and hero X 10, the offset is 480 -
            // 32 - 640 = -192. The hero's tile is then drawn at -192 + 640 = 448, and its centre
            // lands at 480.
            DrawtheMap(gameTime, new Vector2(0, 0), blockWidth, blockHeight, (int)(gameWidth * .375f - blockWidth * .5f - ourHero.obj_position.X * blockWidth), (int)(gameHeight * .41666666f - blockHeight * .5f - ourHero.obj_position.Y * blockHeight), false, Color.White);
            
            if (deathState <= 3)
            {
                // The animation appears only in states 1 to 3; in state 0 no frame is drawn. It is
                // drawn a quarter block higher than the tile centre.
                if (deathState > 0)
                {
                    Rectangle destinationRectangle41 = new Rectangle((int)(gameWidth * .375f - blockWidth*.5f), (int)(gameHeight * .41666666f - blockHeight * .5f - blockHeight * .25), blockWidth, blockHeight);
                    // Frames sit side by side in one row of heroDeathAnima. Frame 9 reads from x =
                    // 9 * sourceBlockDimension, so the sheet needs at least 10 frames.
                    Rectangle sourceRectangle41 = new Rectangle((int)(ourHero.obj_currentframe * sourceBlockDimension), 0, sourceBlockDimension, sourceBlockDimension);
                    spriteBatch.Draw(Texture.heroDeathAnima, destinationRectangle41, sourceRectangle41, Color.White);
                }


                //shown area draw
                int addXloc = (int)(gameWidth * .375f - blockWidth * .5f - ourHero.obj_position.X * blockWidth);
                // This is the same offset passed to DrawtheMap, so the grid cell (x, y) appears at
                // addXloc + x*blockWidth, addYloc + y*blockHeight.
                int addYloc = (int)(gameHeight * .41666666f - blockHeight * .5f - ourHero.obj_position.Y * blockHeight);

                // When the hero's room is not marked visible, each of the nine cells around and
                // including the hero gets its own darkness piece. A piece is drawn only if that
                // cell's character is F, a digit from 0 to 9, X, G, Q, q, C, o or c. This first
                // block handles the upper-left cell.
                if (!mapRoomVisible[heroQuad] && (gameGrid[(int)ourHero.obj_position.X - 1, (int)ourHero.obj_position.Y - 1] == 'F'
                    || (gameGrid[(int)ourHero.obj_position.X - 1, (int)ourHero.obj_position.Y - 1] >= '0' && gameGrid[(int)ourHero.obj_position.X - 1, (int)ourHero.obj_position.Y - 1] <= '9')
                    || gameGrid[(int)ourHero.obj_position.X - 1, (int)ourHero.obj_position.Y - 1] == 'X' || gameGrid[(int)ourHero.obj_position.X - 1, (int)ourHero.obj_position.Y - 1] == 'G'
                    || gameGrid[(int)ourHero.obj_position.X - 1, (int)ourHero.obj_position.Y - 1] == 'Q' || gameGrid[(int)ourHero.obj_position.X - 1, (int)ourHero.obj_position.Y - 1] == 'q' || gameGrid[(int)ourHero.obj_position.X - 1, (int)ourHero.obj_position.Y - 1] == 'C'
                    || gameGrid[(int)ourHero.obj_position.X - 1, (int)ourHero.obj_position.Y - 1] == 'o' || gameGrid[(int)ourHero.obj_position.X - 1, (int)ourHero.obj_position.Y - 1] == 'c'))
                {

                    spriteBatch.Draw(Texture.darkUL, new Rectangle(addXloc + ((int)(ourHero.obj_position.X - 1) * blockWidth), addYloc + ((int)(ourHero.obj_position.Y - 1) * blockHeight), blockWidth, blockHeight), Color.White); //up left


                }
                // The upper-centre cell uses the same character set and the darkUC piece.
                if (!mapRoomVisible[heroQuad] && (gameGrid[(int)ourHero.obj_position.X, (int)ourHero.obj_position.Y - 1] == 'F'
                    || (gameGrid[(int)ourHero.obj_position.X, (int)ourHero.obj_position.Y - 1] >= '0' && gameGrid[(int)ourHero.obj_position.X, (int)ourHero.obj_position.Y - 1] <= '9')
                    || gameGrid[(int)ourHero.obj_position.X, (int)ourHero.obj_position.Y - 1] == 'X' || gameGrid[(int)ourHero.obj_position.X, (int)ourHero.obj_position.Y - 1] == 'G'
                    || gameGrid[(int)ourHero.obj_position.X, (int)ourHero.obj_position.Y - 1] == 'Q' || gameGrid[(int)ourHero.obj_position.X, (int)ourHero.obj_position.Y - 1] == 'C' || gameGrid[(int)ourHero.obj_position.X, (int)ourHero.obj_position.Y - 1] == 'c'
                    || gameGrid[(int)ourHero.obj_position.X, (int)ourHero.obj_position.Y - 1] == 'o' || gameGrid[(int)ourHero.obj_position.X, (int)ourHero.obj_position.Y - 1] == 'q'))
                {

                    spriteBatch.Draw(Texture.darkUC, new Rectangle(addXloc + ((int)ourHero.obj_position.X * blockWidth), addYloc + ((int)(ourHero.obj_position.Y - 1) * blockHeight), blockWidth, blockHeight), Color.White); //up center

                }

                // The upper-right cell uses the darkUR piece.
                if (!mapRoomVisible[heroQuad] && (gameGrid[(int)ourHero.obj_position.X + 1, (int)ourHero.obj_position.Y - 1] == 'F'
                    || (gameGrid[(int)ourHero.obj_position.X + 1, (int)ourHero.obj_position.Y - 1] >= '0' && gameGrid[(int)ourHero.obj_position.X + 1, (int)ourHero.obj_position.Y - 1] <= '9')
                    || gameGrid[(int)ourHero.obj_position.X + 1, (int)ourHero.obj_position.Y - 1] == 'X' || gameGrid[(int)ourHero.obj_position.X + 1, (int)ourHero.obj_position.Y - 1] == 'G'
                    || gameGrid[(int)ourHero.obj_position.X + 1, (int)ourHero.obj_position.Y - 1] == 'Q' || gameGrid[(int)ourHero.obj_position.X + 1, (int)ourHero.obj_position.Y - 1] == 'C' || gameGrid[(int)ourHero.obj_position.X + 1, (int)ourHero.obj_position.Y - 1] == 'c'
                    || gameGrid[(int)ourHero.obj_position.X + 1, (int)ourHero.obj_position.Y - 1] == 'o' || gameGrid[(int)ourHero.obj_position.X + 1, (int)ourHero.obj_position.Y - 1] == 'q'))
                {

                    spriteBatch.Draw(Texture.darkUR, new Rectangle(addXloc + ((int)(ourHero.obj_position.X + 1) * blockWidth), addYloc + ((int)(ourHero.obj_position.Y - 1) * blockHeight), blockWidth, blockHeight), Color.White); //up right

                }

                // The cell left of the hero uses the darkCL piece.
                if (!mapRoomVisible[heroQuad] && (gameGrid[(int)ourHero.obj_position.X - 1, (int)ourHero.obj_position.Y] == 'F'
                    || (gameGrid[(int)ourHero.obj_position.X - 1, (int)ourHero.obj_position.Y] >= '0' && gameGrid[(int)ourHero.obj_position.X - 1, (int)ourHero.obj_position.Y] <= '9')
                    || gameGrid[(int)ourHero.obj_position.X - 1, (int)ourHero.obj_position.Y] == 'X' || gameGrid[(int)ourHero.obj_position.X - 1, (int)ourHero.obj_position.Y] == 'G'
                    || gameGrid[(int)ourHero.obj_position.X - 1, (int)ourHero.obj_position.Y] == 'Q' || gameGrid[(int)ourHero.obj_position.X - 1, (int)ourHero.obj_position.Y] == 'C' || gameGrid[(int)ourHero.obj_position.X - 1, (int)ourHero.obj_position.Y] == 'c'
                    || gameGrid[(int)ourHero.obj_position.X - 1, (int)ourHero.obj_position.Y] == 'o' || gameGrid[(int)ourHero.obj_position.X - 1, (int)ourHero.obj_position.Y] == 'q'))
                {

                    spriteBatch.Draw(Texture.darkCL, new Rectangle(addXloc + ((int)(ourHero.obj_position.X - 1) * blockWidth), addYloc + ((int)(ourHero.obj_position.Y) * blockHeight), blockWidth, blockHeight), Color.White); //center left


                }
                // The hero's own cell uses the centre piece, darkCC.
                if (!mapRoomVisible[heroQuad] && (gameGrid[(int)ourHero.obj_position.X, (int)ourHero.obj_position.Y] == 'F'
                    || (gameGrid[(int)ourHero.obj_position.X, (int)ourHero.obj_position.Y] >= '0' && gameGrid[(int)ourHero.obj_position.X, (int)ourHero.obj_position.Y] <= '9')
                    || gameGrid[(int)ourHero.obj_position.X, (int)ourHero.obj_position.Y] == 'X' || gameGrid[(int)ourHero.obj_position.X, (int)ourHero.obj_position.Y] == 'G'
                    || gameGrid[(int)ourHero.obj_position.X, (int)ourHero.obj_position.Y] == 'Q' || gameGrid[(int)ourHero.obj_position.X, (int)ourHero.obj_position.Y] == 'C' || gameGrid[(int)ourHero.obj_position.X, (int)ourHero.obj_position.Y] == 'c'
                    || gameGrid[(int)ourHero.obj_position.X, (int)ourHero.obj_position.Y] == 'o' || gameGrid[(int)ourHero.obj_position.X, (int)ourHero.obj_position.Y] == 'q'))
                {

                    spriteBatch.Draw(Texture.darkCC, new Rectangle(addXloc + ((int)ourHero.obj_position.X * blockWidth), addYloc + ((int)(ourHero.obj_position.Y) * blockHeight), blockWidth, blockHeight), Color.White); //center center
                }
                // The cell right of the hero uses the darkCR piece.
                if (!mapRoomVisible[heroQuad] && (gameGrid[(int)ourHero.obj_position.X + 1, (int)ourHero.obj_position.Y] == 'F'
                    || (gameGrid[(int)ourHero.obj_position.X + 1, (int)ourHero.obj_position.Y] >= '0' && gameGrid[(int)ourHero.obj_position.X + 1, (int)ourHero.obj_position.Y] <= '9')
                    || gameGrid[(int)ourHero.obj_position.X + 1, (int)ourHero.obj_position.Y] == 'X' || gameGrid[(int)ourHero.obj_position.X + 1, (int)ourHero.obj_position.Y] == 'G'
                    || gameGrid[(int)ourHero.obj_position.X + 1, (int)ourHero.obj_position.Y] == 'Q' || gameGrid[(int)ourHero.obj_position.X + 1, (int)ourHero.obj_position.Y] == 'C' || gameGrid[(int)ourHero.obj_position.X + 1, (int)ourHero.obj_position.Y] == 'c'
                    || gameGrid[(int)ourHero.obj_position.X + 1, (int)ourHero.obj_position.Y] == 'o' || gameGrid[(int)ourHero.obj_position.X + 1, (int)ourHero.obj_position.Y] == 'q'))
                {

                    spriteBatch.Draw(Texture.darkCR, new Rectangle(addXloc + ((int)(ourHero.obj_position.X + 1) * blockWidth), addYloc + ((int)(ourHero.obj_position.Y) * blockHeight), blockWidth, blockHeight), Color.White); //center right
                }

                // The lower-left cell uses the darkBL piece.
                if (!mapRoomVisible[heroQuad] && (gameGrid[(int)ourHero.obj_position.X - 1, (int)ourHero.obj_position.Y + 1] == 'F'
                    || (gameGrid[(int)ourHero.obj_position.X - 1, (int)ourHero.obj_position.Y + 1] >= '0' && gameGrid[(int)ourHero.obj_position.X - 1, (int)ourHero.obj_position.Y + 1] <= '9')
                    || gameGrid[(int)ourHero.obj_position.X - 1, (int)ourHero.obj_position.Y + 1] == 'X' || gameGrid[(int)ourHero.obj_position.X - 1, (int)ourHero.obj_position.Y + 1] == 'G'
                    || gameGrid[(int)ourHero.obj_position.X - 1, (int)ourHero.obj_position.Y + 1] == 'Q' || gameGrid[(int)ourHero.obj_position.X - 1, (int)ourHero.obj_position.Y + 1] == 'C' || gameGrid[(int)ourHero.obj_position.X - 1, (int)ourHero.obj_position.Y + 1] == 'c'
                    || gameGrid[(int)ourHero.obj_position.X - 1, (int)ourHero.obj_position.Y + 1] == 'o' || gameGrid[(int)ourHero.obj_position.X - 1, (int)ourHero.obj_position.Y + 1] == 'q'))
                {

                    spriteBatch.Draw(Texture.darkBL, new Rectangle(addXloc + ((int)(ourHero.obj_position.X - 1) * blockWidth), addYloc + ((int)(ourHero.obj_position.Y + 1) * blockHeight), blockWidth, blockHeight), Color.White); // bottom left
                }
                // The lower-centre cell uses the darkBC piece.
                if (!mapRoomVisible[heroQuad] && (gameGrid[(int)ourHero.obj_position.X, (int)ourHero.obj_position.Y + 1] == 'F'
                    || (gameGrid[(int)ourHero.obj_position.X, (int)ourHero.obj_position.Y + 1] >= '0' && gameGrid[(int)ourHero.obj_position.X, (int)ourHero.obj_position.Y + 1] <= '9')
                    || gameGrid[(int)ourHero.obj_position.X, (int)ourHero.obj_position.Y + 1] == 'X' || gameGrid[(int)ourHero.obj_position.X, (int)ourHero.obj_position.Y + 1] == 'G'
                    || gameGrid[(int)ourHero.obj_position.X, (int)ourHero.obj_position.Y + 1] == 'Q' || gameGrid[(int)ourHero.obj_position.X, (int)ourHero.obj_position.Y + 1] == 'C' || gameGrid[(int)ourHero.obj_position.X, (int)ourHero.obj_position.Y + 1] == 'c'
                    || gameGrid[(int)ourHero.obj_position.X, (int)ourHero.obj_position.Y + 1] == 'o' || gameGrid[(int)ourHero.obj_position.X, (int)ourHero.obj_position.Y + 1] == 'q'))
                {

                    spriteBatch.Draw(Texture.darkBC, new Rectangle(addXloc + ((int)ourHero.obj_position.X * blockWidth), addYloc + ((int)(ourHero.obj_position.Y + 1) * blockHeight), blockWidth, blockHeight), Color.White); //bottom center
                }
                // The lower-right cell uses the darkBR piece.
                if (!mapRoomVisible[heroQuad] && (gameGrid[(int)ourHero.obj_position.X + 1, (int)ourHero.obj_position.Y + 1] == 'F'
                    || (gameGrid[(int)ourHero.obj_position.X + 1, (int)ourHero.obj_position.Y + 1] >= '0' && gameGrid[(int)ourHero.obj_position.X + 1, (int)ourHero.obj_position.Y + 1] <= '9')
                    || gameGrid[(int)ourHero.obj_position.X + 1, (int)ourHero.obj_position.Y + 1] == 'X' || gameGrid[(int)ourHero.obj_position.X + 1, (int)ourHero.obj_position.Y + 1] == 'G'
                    || gameGrid[(int)ourHero.obj_position.X + 1, (int)ourHero.obj_position.Y + 1] == 'Q' || gameGrid[(int)ourHero.obj_position.X + 1, (int)ourHero.obj_position.Y + 1] == 'C' || gameGrid[(int)ourHero.obj_position.X + 1, (int)ourHero.obj_position.Y + 1] == 'c'
                    || gameGrid[(int)ourHero.obj_position.X + 1, (int)ourHero.obj_position.Y + 1] == 'o' || gameGrid[(int)ourHero.obj_position.X + 1, (int)ourHero.obj_position.Y + 1] == 'q'))
                {

                    spriteBatch.Draw(Texture.darkBR, new Rectangle(addXloc + ((int)(ourHero.obj_position.X + 1) * blockWidth), addYloc + ((int)(ourHero.obj_position.Y + 1) * blockHeight), blockWidth, blockHeight), Color.White); //bottom right
                }
            }

            // The mist is updated and drawn after the map, animation and darkness, so it covers
            // them.
            InGameBG.Mist.Update(gameTime, 100);
            InGameBG.Mist.Draw(Color.Black, Color.DarkGray);
           
            // The fade stacks one black-tinted blender draw for every two genCounter steps. At the
            // cap of 75, blend runs 0, 2, ..., 74, giving 38 overlapping draws, so the area
            // darkens steadily as genCounter rises.
            if (deathState == 3 || fullyDead == true)
            {
                for (int blend = 0; blend < genCounter; blend += 2)
                {
                    spriteBatch.Draw(Texture.blender, new Rectangle(gridStartWidth, gridStartHeight, (int)(gameWidth * .9), (int)(gameHeight * .9)), Color.Black);
                }
            }

            // The GameBG skin is drawn over the whole screen after the world, so it layers above
            // the map and fade.
            spriteBatch.Draw(HUD.HUD_Skin.GameBG, totalScreen, Color.White);

            // Stats are skipped when gameState is 1, the same case in which HeroDeath skips the
            // death sequence.
            if (gameState != 1)
            {
                HUD.HUD_Stats.DrawStats(ourHero);
            }

            // There are 20 message slots. Only live messages are drawn, each given the clamped
            // mapOrigin and its slot index.
            for(int msgs = 0; msgs < 20; msgs++)
            {
                if (gameMessage[msgs].txt_alive == true)
                {
                    DrawInGameMessage(gameTime, mapOrigin, gameMessage[msgs], msgs);
                }
            }
            
        }

    }
}
