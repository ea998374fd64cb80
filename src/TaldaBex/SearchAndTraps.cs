/*
 * Handles the hero's search action, the effect of stepping on a trap, the choice of what the face
 * buttons do on the current tile, and which of nine screen regions the hero is in. All four
 * methods are static members of the partial Deeper class and share its static state: the character
 * map gameGrid, the animation map transGrid, the pooled monsters and projectiles, ourHero, and the
 * ticker and turn counters moves and monsterMove. InputSearch and InputTrap change tiles and the
 * hero. UpdateActionButtons then reads those tiles to set the buttons. InputTrap calls
 * UpdateHeroQuad after a teleport so that the region index follows the hero's new position.
 */
using System;
using TaldaBex.Core;
using TaldaBex.HUD;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Input.Touch;
using Microsoft.Xna.Framework.Media;

namespace TaldaBex {
    /// <summary>
    /// This is the main type for your game.
    /// </summary>


    public partial class Deeper : Game {

        /// <summary>
        /// Scans the 3x3 block centred on position, including the centre cell, by subtracting x and
        /// y from it. There is no bounds check, so position must be at least one cell inside
        /// gameGrid. Hidden doors and armed traps are revealed on any search. The monster spawns
        /// and dirt changes below need gameState 4 and a manual search (autoSearch false). Each
        /// neighbouring cell rolls its own chance, so one search can trigger several results.
        /// </summary>
        public static void InputSearch(GameTime gameTime, Vector2 position, bool autoSearch) {
            // Becomes true when any cell yields a result. Nothing else decides whether the search
            // costs a turn or shows the "found nothing" or ring message at the end.
            bool tran = false;
            for(int x=-1; x<2; x++) {
                for (int y = -1; y < 2; y++) {
                    // The hidden door glyphs 'd', ']' and '[' map one-to-one onto the revealed
                    // 'D', '}' and '{'. UpdateActionButtons accepts only the revealed forms as
                    // standable tiles.
                    if (gameGrid[(int)position.X - x, (int)position.Y - y] == 'd' || gameGrid[(int)position.X - x, (int)position.Y - y] == ']' || gameGrid[(int)position.X - x, (int)position.Y - y] == '[')  {
                        if (gameGrid[(int)position.X - x, (int)position.Y - y] == 'd') {
                            gameGrid[(int)position.X - x, (int)position.Y - y] = 'D';
                        } else if (gameGrid[(int)position.X - x, (int)position.Y - y] == ']') {
                            gameGrid[(int)position.X - x, (int)position.Y - y] = '}';
                        } else if (gameGrid[(int)position.X - x, (int)position.Y - y] == '[') {
                            gameGrid[(int)position.X - x, (int)position.Y - y] = '{';
                        }
                        ticker = "You found a secret door!";
                        OnScreenMessage.StartMessage(ticker, "High");
                        if (gameState == 4) {
                            // The discovery message is shown in every game state, but the sound
                            // plays only in state 4.
                            Sound.foundDoor.Play(option.opt_soundVolume, 0, 0);
                        }
                        UpdateTicker(gameTime, ticker);
                        tran = true;
                    } else if (gameGrid[(int)position.X - x, (int)position.Y - y] == 'Q') {
                        // 'Q' is an armed trap and 'q' a disarmed one. InputTrap also writes 'q'
                        // after a trap goes off, so a cell never fires twice.
                        gameGrid[(int)position.X - x, (int)position.Y - y] = 'q';
                        ticker = "You found and disarmed a trap.";
                        OnScreenMessage.StartMessage(ticker, "High");
                        if (gameState == 4) {
                            Sound.disarmTrap.Play(option.opt_soundVolume, 0, 0);
                        }
                        UpdateTicker(gameTime, ticker);
                        tran = true;
                    } else if (gameGrid[(int)position.X - x, (int)position.Y - y] == '2' && gameState == 4 && !autoSearch && random.Next(0, 20) == 0) {
                        bool createMonster = false;
                        bool monsterExists = false;
                        foreach (GameObjectInit monstie in monsters) {
                            // Because && binds tighter than ||, this reads as (a live or stoned
                            // monster on the cell) or (the hero on the cell). Either one blocks
                            // the spawn.
                            if ((monstie.obj_position == new Vector2((int)position.X - x, (int)position.Y - y) && (monstie.obj_alive == true || monstie.obj_stoned) || ourHero.obj_position == new Vector2((int)position.X - x, (int)position.Y - y))) {
                                monsterExists = true;
                            }
                        }
                        // Reuses the first monster in the pool that is neither alive nor stoned.
                        // createMonster stops the loop after one spawn. If the pool has no free
                        // slot, nothing spawns and tran stays false for this cell.
                        foreach (GameObjectInit monstie in monsters) {
                            if (!createMonster && !monsterExists && monstie.obj_alive == false && monstie.obj_stoned == false) {
                                gameGrid[(int)position.X - x, (int)position.Y - y] = 'F';
                                // The last argument to CreateMonster is 12 on levels 1 to 11 and
                                // 18 from level 12 on. The '4' and '5' branches pass fixed values
                                // of 20 and 30.
                                if (level < 12) {
                                    CreateMonster(gameTime, monstie, 0, 12);
                                } else {
                                    CreateMonster(gameTime, monstie, 0, 18);
                                };
                                // Position, awake, behaviour and sprite are set after
                                // CreateMonster, so these values are the ones the monster keeps.
                                // The sprite path is the monster's name followed by " spawn".
                                monstie.obj_position = new Vector2((int)position.X - x, (int)position.Y - y);
                                monstie.obj_awake = true;
                                monstie.obj_behavior = "summon";
                                monstie.obj_sprite = content.Load<Texture2D>("monsters\\" + monstie.obj_name + " spawn");
                                createMonster = true;
                                Sound.skeletonSpawn.Play(option.opt_soundVolume, 0, 0);
                                ticker = "You have awoken the dead!";
                                OnScreenMessage.StartMessage(ticker, "High");
                                tran = true;
                                UpdateTicker(gameTime, ticker);
                            }
                        }
                    } else if (gameGrid[(int)position.X - x, (int)position.Y - y] == '4' && gameState == 4 && level >= 5 && !autoSearch && random.Next(0, 20) == 0) {
                        bool createMonster = false;
                        bool monsterExists = false;
                        foreach (GameObjectInit monstie in monsters) {
                            if ((monstie.obj_position == new Vector2((int)position.X - x, (int)position.Y - y) && (monstie.obj_alive == true || monstie.obj_stoned) || ourHero.obj_position == new Vector2((int)position.X - x, (int)position.Y - y))) {
                                monsterExists = true;
                            }
                        }
                        foreach (GameObjectInit monstie in monsters) {
                            if (!createMonster && !monsterExists && monstie.obj_alive == false && monstie.obj_stoned == false) {
                                gameGrid[(int)position.X - x, (int)position.Y - y] = '6';
                                CreateMonster(gameTime, monstie, 0, 20);
                                monstie.obj_position = new Vector2((int)position.X - x, (int)position.Y - y);
                                monstie.obj_awake = true;
                                Sound.ghoulSpawn.Play(option.opt_soundVolume, 0, 0);
                                monstie.obj_behavior = "summon";
                                monstie.obj_sprite = content.Load<Texture2D>("monsters\\" + monstie.obj_name + " spawn");
                                createMonster = true;
                                ticker = "You have disturbed the resting!";
                                OnScreenMessage.StartMessage(ticker, "High");
                                tran = true;
                                UpdateTicker(gameTime, ticker);
                            }
                        }
                    } else if (gameGrid[(int)position.X - x,(int)position.Y - y] == '5' && gameState == 4 && !autoSearch) {
                        // One roll out of 0 to 19 decides every outcome for this dirt cell. 0
                        // spawns a monster, but only from level 5. 1 or 2 (10%) turns the dirt to
                        // gold. 3 to 7 (25%) turns it to floor. 8 to 19, or 0 below level 5, does
                        // nothing and leaves tran unchanged.
                        int coinFlip = random.Next(0, 20);
                        if(cheater == true) {
                            // In cheat mode the raw roll is written to the ticker, so the outcome
                            // can be checked against the ranges below.
                            UpdateTicker(gameTime, coinFlip.ToString());
                        }
                        if (coinFlip == 0 && level >= 5) {
                            bool createMonster = false;
                            bool monsterExists = false;
                            foreach (GameObjectInit monstie in monsters) {
                                if ((monstie.obj_position == new Vector2((int)position.X - x, (int)position.Y - y) && (monstie.obj_alive == true || monstie.obj_stoned) || ourHero.obj_position == new Vector2((int)position.X - x, (int)position.Y - y))) {
                                    monsterExists = true;
                                }
                            }
                            foreach (GameObjectInit monstie in monsters) {
                                if (!createMonster && !monsterExists && monstie.obj_alive == false && monstie.obj_stoned == false) {
                                    gameGrid[(int)position.X - x, (int)position.Y - y] = 'F';
                                    CreateMonster(gameTime, monstie, 0, 30);
                                    monstie.obj_position = new Vector2((int)position.X - x, (int)position.Y - y);
                                    monstie.obj_awake = true;
                                    monstie.obj_behavior = "summon";
                                    monstie.obj_sprite = content.Load<Texture2D>("monsters\\" + monstie.obj_name + " spawn");
                                    createMonster = true;
                                    Sound.earthElementalSpawn.Play(option.opt_soundVolume, 0, 0);
                                    ticker = "This dirt is alive!";
                                    OnScreenMessage.StartMessage(ticker, "High");
                                    tran = true;
                                    UpdateTicker(gameTime, ticker);
                                }
                            }
                        }
                        if (coinFlip == 1 || coinFlip == 2) {
                            // A dirt change starts only if no transition is already running on
                            // this cell and the hero is not standing on it. gameGrid keeps '5'
                            // here, and the transGrid entry records the start and end glyphs.
                            if (transGrid[(int)position.X - x, (int)position.Y - y].tran_alive == false && ourHero.obj_position != new Vector2((int)position.X - x, (int)position.Y - y)) {
                                tran = true;
                                transGrid[(int)position.X - x, (int)position.Y - y].tran_alive = true;
                                transGrid[(int)position.X - x, (int)position.Y - y].tran_currentFrame = 0;
                                transGrid[(int)position.X - x, (int)position.Y - y].tran_endValue = 'G';
                                // A four-frame animation with an interval of 200 and a timer reset
                                // to 0, ending in 'G'.
                                transGrid[(int)position.X - x, (int)position.Y - y].tran_frameCount = 4;
                                transGrid[(int)position.X - x, (int)position.Y - y].tran_interval = 200;
                                transGrid[(int)position.X - x, (int)position.Y - y].tran_startValue = '5';
                                transGrid[(int)position.X - x, (int)position.Y - y].tran_timer = 0;
                                transGrid[(int)position.X - x, (int)position.Y - y].tran_type = "Dirt2Gold";
                                Sound.dirtCoins.Play(option.opt_soundVolume, 0, 0);
                            }
                        }
                        // Same setup as the gold case, but the end glyph is 'F' and the type is
                        // "Dirt2Floor".
                        if (coinFlip >= 3 && coinFlip <= 7) {
                            if (transGrid[(int)position.X - x, (int)position.Y - y].tran_alive == false && ourHero.obj_position != new Vector2((int)position.X - x, (int)position.Y - y)) {
                                tran = true;
                                transGrid[(int)position.X - x, (int)position.Y - y].tran_alive = true;
                                transGrid[(int)position.X - x, (int)position.Y - y].tran_currentFrame = 0;
                                transGrid[(int)position.X - x, (int)position.Y - y].tran_endValue = 'F';
                                transGrid[(int)position.X - x, (int)position.Y - y].tran_frameCount = 4;
                                transGrid[(int)position.X - x, (int)position.Y - y].tran_interval = 200;
                                transGrid[(int)position.X - x, (int)position.Y - y].tran_startValue = '5';
                                transGrid[(int)position.X - x, (int)position.Y - y].tran_timer = 0;
                                transGrid[(int)position.X - x, (int)position.Y - y].tran_type = "Dirt2Floor";
                                Sound.dirtMove.Play(option.opt_soundVolume, 0, 0);
                            }
                        }

                    }
                }
                
             
            }
            
            // A manual search that finds nothing still costs a turn, since moves is incremented
            // and monsterMove is set. The message goes only into ticker here, without UpdateTicker
            // or an on-screen message. gameState 1 is left out of all turn handling.
            if(tran == false) {
                if (gameState != 1 && autoSearch == false) {
                    moves++;
                    monsterMove = 1;
                    ticker = "You search but find nothing.";
                    // Picks the sound from the tile under the hero, not from the searched centre.
                    // 'F' or 'H' plays the digging sound.
                    if(gameGrid[(int)ourHero.obj_position.X, (int)ourHero.obj_position.Y] == 'F' || gameGrid[(int)ourHero.obj_position.X, (int)ourHero.obj_position.Y] == 'H') {
                        Sound.tryDig.Play(option.opt_soundVolume, 0, 0);
                    } else {
                        Sound.searchNoFind.Play(option.opt_soundVolume, 0, 0);
                    }
                }
                
            }

            //Ring Search Chance
            if(tran == true) {
                if (gameState != 1) {
                    // A manual search that finds something costs a turn the same way. An automatic
                    // search costs no turn and instead reports that the ring sensed something.
                    if (autoSearch == false) {

                        monsterMove = 1;
                        moves++;
                    } else {
                        UpdateTicker(gameTime, "Your ring has sensed something your eyes could not.");
                        OnScreenMessage.StartMessage("Your ring has sensed something your eyes could not.", "High");
                    }
                } 
            } 
            
        } //End of function
        /// <summary>
        /// Fires when the hero triggers a trap. random.Next(0, 5) + 1 gives 1 to 5 with equal
        /// chance, selecting trap door, bear trap, freeze, teleport or fire. Every case leaves a
        /// non-armed glyph on the hero's cell ('#' for a real fall, 'q' otherwise), so the same
        /// cell cannot fire again. The trapie parameter is not read.
        /// </summary>
        public static void InputTrap(GameTime gameTime, GameObjectInit trapie) {
            int trapChance = random.Next(0,5)+1;
            switch (trapChance) {
                case 1: //trap door
                    // Levels 2, 5, 10, 15 and 20 never drop the hero. The next block handles those
                    // levels instead.
                    if(level != 2 && level != 5 && level != 10 && level != 15 && level != 20) {
                        ourHero.obj_effected = "falling";
                        ourHero.obj_interval = 200;
                        ticker = "You have fallen through a trap door!";
                        UpdateTicker(gameTime, ticker);
                        // Fall damage is 1 to 8. The first ticker line is sent straight away, then
                        // ticker is overwritten with the damage line, which is what gets shown
                        // after the switch.
                        int fallDamage = random.Next(0, 8) + 1;
                        ourHero.obj_health = ourHero.obj_health - fallDamage;
                        ticker = "You have taken " + fallDamage.ToString() + " damage from the fall.";
                        // '#' marks the hole, and fallFrame restarts the falling animation from
                        // its first frame.
                        gameGrid[(int)ourHero.obj_position.X, (int)ourHero.obj_position.Y] = '#';
                        fallFrame = 0;
                        Sound.fallingScream.Play(option.opt_soundVolume, 0, 0);
                    }
                    if (level == 2 || level == 5 || level == 10 || level == 15 || level == 20) {
                        ticker = "You started to fall through a trap door but narely escaped!";
                        gameGrid[(int)ourHero.obj_position.X, (int)ourHero.obj_position.Y] = 'q';
                    }
                    // Records the score entry only when health has reached zero. On the protected
                    // levels health is not changed, so this fires only if the hero was already at
                    // zero.
                    if(ourHero.obj_health <= 0) {
                        lastScore.deathNote = ourHero.obj_name + " was killed falling into level " + level.ToString() + " with " + heroGold + " gold.";
                        lastScore.deathGold = heroGold;
                        lastScore.deathLevel = level;
                    }
                    UpdateTicker(gameTime, ticker);
                    OnScreenMessage.StartMessage(ticker, "High");
                    break;
                case 2: //bear trap

                    bool createTrap = false;
                    // Takes the first projectile in mapProjectile that is not alive and turns it
                    // into a one-frame "bear trap" hit marker at the hero's position. If every
                    // projectile is in use, there is no message and no damage, but the cell still
                    // becomes 'q' below.
                    foreach(Projectile trap in mapProjectile) {
                        if(createTrap == false) {
                            if(trap.prj_alive == false) {
                                createTrap = true;
                                trap.prj_alive = true;
                                trap.prj_name = "bear trap";
                                trap.prj_position = ourHero.obj_position;
                                trap.prj_sprite = content.Load<Texture2D>("gameobjects\\hitspot");
                                trap.prj_direction = "";
                                trap.prj_currentframe = 0;
                                trap.prj_frameCount = 1;
                                trap.prj_interval = 250;
                                trap.prj_timer = 0;
                                ticker = "You have stepped on a bear trap!";
                                UpdateTicker(gameTime, ticker);
                                // deathNote is set before MagicHit, so if the hit kills the hero
                                // the death is put down to the trap.
                                lastScore.deathNote = ourHero.obj_name + " was killed when he stepped on a trap on level " + level.ToString() + " with " + heroGold + " gold.";
                                MagicHit(gameTime, ourHero, 1, 6, 0);
                                // The second argument to SoundEffect.Play is pitch, so 1 plays the
                                // sound an octave higher.
                                Sound.explode.Play(option.opt_soundVolume, 1, 0);
                            }
                        }
                    }
                    gameGrid[(int)ourHero.obj_position.X, (int)ourHero.obj_position.Y] = 'q';
                    break;
                case 3: //freeze trap
                    ticker = "You have stepped into a freeze trap!";
                    OnScreenMessage.StartMessage(ticker, "High");
                    UpdateTicker(gameTime, ticker);
                    gameGrid[(int)ourHero.obj_position.X, (int)ourHero.obj_position.Y] = 'q';
                    // With the "no_freeze" special, random.Next(0, 4) gives 0 to 3, so the hero
                    // resists on 1, 2 or 3 (3 in 4). The break inside the if leaves the switch
                    // early.
                    if(ourHero.obj_special == "no_freeze") {
                        int resist = random.Next(0, 4);
                        if (resist > 0) {
                            ticker = "You resist the freeze.";
                            OnScreenMessage.StartMessage(ticker, "High");
                            UpdateTicker(gameTime, ticker);
                            break;
                        } else {
                            ourHero.obj_frozen = true;
                            Sound.freeze.Play(option.opt_soundVolume, 1, 0);
                        }
                
                    } else {
                        ourHero.obj_frozen = true;
                        Sound.freeze.Play(option.opt_soundVolume, 1, 0);
                    }
                    break;
                case 4: //teleport trap
                    ticker = "You have stepped on a teleport trap!";
                    OnScreenMessage.StartMessage(ticker, "High");
                    UpdateTicker(gameTime, ticker);
                    // The old cell is disarmed before the hero moves, because the hero's position
                    // is the only reference to it.
                    gameGrid[(int)ourHero.obj_position.X, (int)ourHero.obj_position.Y] = 'q';
                    ourHero.obj_position = FindanEmptySpot(gameTime, ourHero.obj_position, true);
                    ourHero.obj_confused = true;
                    // Must run after the position change so that heroQuad matches the new
                    // location.
                    UpdateHeroQuad(gameTime);
                    // Teleport damage is 1 to 8. It is shown as a red floating "-N" at the
                    // destination.
                    int hurt = random.Next(0, 8) + 1;
                    ourHero.obj_health = ourHero.obj_health - hurt;
                    if (ourHero.obj_health <= 0) {
                        lastScore.deathNote = ourHero.obj_name + " was crushed by the force of teleporting on level " + level.ToString() + " with " + heroGold + " gold.";
                        lastScore.deathGold = heroGold;
                        lastScore.deathLevel = level;
                    }
                    UpdateInGameMessage(gameTime, "-" + hurt.ToString(), ourHero.obj_position, Color.Red, 1f);
                    Sound.teleport.Play(option.opt_soundVolume, 0, 0);
                    break;
                case 5: //fire trap
                    ticker = "You have stepped on a fire trap!";
                    OnScreenMessage.StartMessage(ticker, "High");
                    UpdateTicker(gameTime, ticker);
                    gameGrid[(int)ourHero.obj_position.X, (int)ourHero.obj_position.Y] = 'q';
                    // Sets the hero on fire first. The "no_fire" special then undoes it when a
                    // roll of 1 to 6 is above 2 (4 in 6). The looping fire sound starts only if
                    // the hero is still burning.
                    ourHero.obj_onfire = true;
                    if (ourHero.obj_special == "no_fire") {
                        int squash = random.Next(0, 6) + 1;
                        if(squash > 2) {
                            UpdateTicker(gameTime, "You resist the fire.");
                            OnScreenMessage.StartMessage("You resist the fire.", "High");
                            ourHero.obj_onfire = false;
                        }
                    }
                    if (ourHero.obj_onfire == true) {
                        playerOnFire.Volume = option.opt_soundVolume;
                        playerOnFire.Play();
                    }
                    break;
            }
        } //End of InputTrap()

        /// <summary>
        /// Rebuilds the button actions from scratch on each call. A, X and Y start at 0. In cheat
        /// mode B is 99, but any loaded ammo sets B to 1 and overrides that. A is assigned only
        /// while the hero is awake, not frozen and not in identify mode. Each later check
        /// overwrites the earlier ones, so the last match wins. Highest to lowest, the order is:
        /// closed chest (11), exit (2), sphere or wand (15/10), range weapon (9), ring (8), scroll
        /// (6), armour (5), weapon (4), potion (3), fountain (13), bookcase (12), then plain
        /// walkable tile (1).
        /// </summary>
        public static void UpdateActionButtons(GameTime gameTime) {
            buttonAAction = 0;
            if (cheater == true) {
                buttonBAction = 99;
            } else {
                buttonBAction = 0;
            }
            if (ourHero.obj_Weapon.wpn_ammo > 0) {
                buttonBAction = 1;
            }
            buttonXAction = 0;
            buttonYAction = 0;
            if (identify == false && ourHero.obj_awake == true && ourHero.obj_frozen == false) {
                //Level Descend Level Action
                if (gameGrid[(int)ourHero.obj_position.X, (int)ourHero.obj_position.Y] == 'F' || gameGrid[(int)ourHero.obj_position.X, (int)ourHero.obj_position.Y] == 'H' || gameGrid[(int)ourHero.obj_position.X, (int)ourHero.obj_position.Y] == 'Q' || gameGrid[(int)ourHero.obj_position.X, (int)ourHero.obj_position.Y] == 'q' || gameGrid[(int)ourHero.obj_position.X, (int)ourHero.obj_position.Y] == 'D' || gameGrid[(int)ourHero.obj_position.X, (int)ourHero.obj_position.Y] == '{' || gameGrid[(int)ourHero.obj_position.X, (int)ourHero.obj_position.Y] == '}' || gameGrid[(int)ourHero.obj_position.X, (int)ourHero.obj_position.Y] >= 48 && gameGrid[(int)ourHero.obj_position.X, (int)ourHero.obj_position.Y] <= 57) {
                    buttonAAction = 1;
                }

                // Book Action
                if(gameGrid[(int)ourHero.obj_position.X, (int)ourHero.obj_position.Y - 1] == 'P') {
                    buttonAAction = 12;
                    OnScreenHelp.StartHelpMessage("Search the", "bookcase", '1', option.opt_trainingMode, false);
                }

                // Fountain Action
                for(int x=-1; x <= 1; x++) {
                    for (int y = -1; y <= 1; y++) {
                        if (gameGrid[(int)ourHero.obj_position.X + x, (int)ourHero.obj_position.Y + y] == 'C') {
                            OnScreenHelp.StartHelpMessage("Drink from", "the fountain", '1', option.opt_trainingMode, false);
                            buttonAAction = 13;
                        }
                    }
                }
                

                // Potion Action
                foreach (PotionInit potie in mapPotion) {
                    if (potie.ptn_position == ourHero.obj_position) {
                        OnScreenHelp.StartHelpMessage("Grab the", "potion", '1', option.opt_trainingMode, false);
                        buttonAAction = 3;
                    }
                }

                // Weapon Action
                foreach (WeaponInit wepie in mapWeapon) {
                    if (wepie.wpn_position == ourHero.obj_position) {
                        OnScreenHelp.StartHelpMessage("Grab the", "weapon", '1', option.opt_trainingMode, false);
                        buttonAAction = 4;
                    }
                }

                // Armor Action
                foreach (ArmourInit armie in mapArmour) {
                    if (armie.arm_position == ourHero.obj_position) {
                        buttonAAction = 5;
                        OnScreenHelp.StartHelpMessage("Grab the", "armor", '1', option.opt_trainingMode, false);
                    }
                }

                // Scroll Action
                foreach (ScrollInit screamie in mapScroll) { 
                    if (screamie.scr_position == ourHero.obj_position) {
                        buttonAAction = 6;
                        OnScreenHelp.StartHelpMessage("Grab the", "scroll", '1', option.opt_trainingMode, false);
                    }
                }

                // Ring Action
                foreach (RingInit ringie in mapRing) {
                    if (ringie.rng_position == ourHero.obj_position) {
                        buttonAAction = 8;
                        OnScreenHelp.StartHelpMessage("Grab the", "amulet", '1', option.opt_trainingMode, false);
                    }
                }

                // Range Action
                foreach (RangeInit rangie in mapRange) {
                    if (rangie.ran_position == ourHero.obj_position) {
                        buttonAAction = 9;
                        OnScreenHelp.StartHelpMessage("Grab the", "weapon", '1', option.opt_trainingMode, false);
                    }
                }

                // Wand Action
                foreach (WandInit wandie in mapWand) {
                    if (wandie.wnd_position == ourHero.obj_position) {
                        // A wand record with wnd_type 99 is presented as a sphere and gets action
                        // 15 instead of 10.
                        if (wandie.wnd_type == 99) {
                            OnScreenHelp.StartHelpMessage("Grab the", "sphere", '1', option.opt_trainingMode, false);
                            buttonAAction = 15;
                        } else {
                            buttonAAction = 10;
                            OnScreenHelp.StartHelpMessage("Grab the", "wand", '1', option.opt_trainingMode, false);
                        }
                    }
                }

                // Egress Action
                if (gameGrid[(int)ourHero.obj_position.X, (int)ourHero.obj_position.Y] == 'X') {
                    buttonAAction = 2;
                    if (OnScreenHelp.onHelpInformed == false) {
                        // The descend help appears only if it has not already been given, and only
                        // when mapChest[0] is not type 1 or is no longer alive. This indexing
                        // needs mapChest to have at least one element.
                        if (mapChest[0].chest_type != 1 || mapChest[0].chest_alive == false) {
                            OnScreenHelp.StartHelpMessage("Descend into", "the depths", '1', option.opt_trainingMode, false);
                        }
                    }
                   
                }

                //Chest Action
                foreach (ChestInit chestie in mapChest) {
                    // Only chests that have not been opened offer action 11. An opened chest on
                    // the exit cell leaves the exit action in place.
                    if (chestie.chest_position == ourHero.obj_position && chestie.chest_open == false) {
                        buttonAAction = 11;
                        OnScreenHelp.StartHelpMessage("Open the", "chest", '1', option.opt_trainingMode, false);
                    }
                }
            }
        }

        /// <summary>
        /// Divides the map into a 3x3 grid of regions and stores the index as column + 3 × row.
        /// Columns break at X = 17 and 34, rows at Y = 10 and 20. For example, X = 20 and Y = 25
        /// gives 1 + 6 = 7, and the result always lies between 0 and 8.
        /// </summary>
        public static void UpdateHeroQuad(GameTime gameTime) {
            heroQuad = 0;
            if (ourHero.obj_position.X >= 17) {
                heroQuad++;
            }
            if (ourHero.obj_position.X >= 34) {
                heroQuad++;
            }
            if (ourHero.obj_position.Y >= 10) {
                heroQuad += 3;
            }
            if (ourHero.obj_position.Y >= 20) {
                heroQuad += 3;
            }
        }
    }
}
