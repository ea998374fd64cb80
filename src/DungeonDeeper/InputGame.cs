/*
 * Runs one in-game update of the dungeon: it drives the help and message overlays, the heartbeat
 * and fire sounds, the hero's turn (manual or AutoPlay), the monsters' turn and the projectiles.
 * Turn-based effects such as regeneration, poison, fire, status recovery and random spawns fire
 * only when moves differs from curMoves, that is, when the hero's input has advanced the move
 * counter since the last call. curMoves is refreshed near the end, so every per-move check must
 * stay above that assignment. After that the method handles treasure, room reveal, death,
 * level-up, tutorial hints and the level 25 ending.
 */
#region Using Statements
using System.Xml.Serialization;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Storage;

using DungeonDeeper.HUD;
#endregion

namespace DungeonDeeper
{
    /// <summary>
    /// This is the main type for your game
    /// </summary>
    public partial class Deeper : Microsoft.Xna.Framework.Game
    {
        /// <summary>
        /// The actions the game takes if in InGame State.
        /// </summary>
        /// <param name="gameTime">game time argument</param>
        private void InputGame(GameTime gameTime)//this little fn is full...it's controlling the entire game movements
        {
            //and represents the game design of the actual DnD levels...also monsters and item placement in the levels

            if (OnScreenMessage.onScreenActive && gameState == 4)
                OnScreenMessage.Update(gameTime);

            if (OnScreenHelp.onHelpStatus != "Closed" && gameState == 4)//the user has this enabled, so show him
                OnScreenHelp.Update(gameTime);

                // Sits outside the help check above, so it runs on every call regardless of the
                // help state.
                InputReadyItem(); //user has a wand or an item to use

            // Stops the heartbeat once health rises above a third of maxHitPoints (integer
            // division, so 10 when the maximum is 30) or the hero is dead.
            if ((ourHero.obj_health > Deeper.maxHitPoints / 3) || (ourHero.obj_health <= 0))
            {
                if (beatingHeart.State == SoundState.Playing)
                {
                    beatingHeart.Stop();
                }
            }

            // Heartbeat volume grows and pitch rises as health falls. With maxHitPoints 30 and
            // health 5, volume is 5/6 of the sound option and pitch is 1 - 15/30 = 0.5. At health
            // 10 the pitch is 0, and at health 1 it is 0.9.
            if (ourHero.obj_health <= Deeper.maxHitPoints / 3)
            {
                if(beatingHeart.State == SoundState.Playing)
                {
                    beatingHeart.Volume = option.opt_soundVolume - ((float)ourHero.obj_health/(float)Deeper.maxHitPoints * option.opt_soundVolume);
                    beatingHeart.Pitch = 1 - ((float)(ourHero.obj_health * 3)/(float)Deeper.maxHitPoints);
                }
                else if(ourHero.obj_health > 0)
                {
                    // Only a living hero starts the loop, matching the stop condition above for
                    // health at or below zero.
                    beatingHeart.Play();
                    beatingHeart.Volume = option.opt_soundVolume - ((float)ourHero.obj_health / (float)Deeper.maxHitPoints * option.opt_soundVolume);
                    beatingHeart.Pitch = 1 - ((float)(ourHero.obj_health * 3) / (float)Deeper.maxHitPoints);
                }
            }

            // Keeps the burning sound in step with the obj_onfire flag, starting or stopping it
            // only when its state differs.
            if (ourHero.obj_onfire && playerOnFire.State != SoundState.Playing) playerOnFire.Play();
            if (ourHero.obj_onfire == false && playerOnFire.State == SoundState.Playing) playerOnFire.Stop();

            // buildMap is 0 until InitMap has built the level, so this runs once on the first
            // update of a level.
            if (buildMap == 0) InitMap(gameTime); //Initalize our level

            if (!autoPlay)
            {
                InputHero(gameTime);//player may be controlling the hero manually
            }
            else
            {
                AutoPlay(); //uhhh...the player is not....the dude will control himself....scary
            }

            // With haste, the monster turn is cancelled on even move counts. For example, at moves
            // 4 the monsters skip, and at moves 5 they act, so the hero gets roughly two moves per
            // monster move.
            if (monsterMove == 1 && ourHero.obj_special == "haste")
            {
                if (moves % 2 == 0)
                {
                    monsterMove = 0;
                }
            }

            if (monsterMove == 1) InputMonsters(gameTime);

            // A new move clears onHelpInformed. The moves != 0 guard keeps the freshly started
            // level from counting as a move.
            if (moves != curMoves && moves != 0) OnScreenHelp.onHelpInformed = false;

            UpdateHeroQuad(gameTime); //get the map quadrent our hero is in

            // Regeneration happens every 25 moves, or every 50 with the slow special. It is
            // blocked by the wounds special and by fire, poison or stoning.
            if (((moves % 25 == 0) && (ourHero.obj_special != "slow")) || ((moves % 50 == 0) && (ourHero.obj_special == "slow")))
            {//player regeneration
                if (curMoves != moves && moves != 0)
                {
                    if ((ourHero.obj_health < maxHitPoints) && (ourHero.obj_special != "wounds") && (ourHero.obj_onfire == false) && (ourHero.obj_poisoned == false) && (ourHero.obj_stoned == false))
                    {
                        // A healer gains 2 only while at least 2 below the maximum; otherwise the
                        // gain is 1. MathHelper.Min caps the result at maxHitPoints, so with a
                        // maximum of 30 a healer at 28 reaches 30.
                        if ((ourHero.obj_special == "healer") && (ourHero.obj_health < maxHitPoints - 1))
                        {
                            UpdateInGameMessage(gameTime, "+2", ourHero.obj_position, Color.White, 1);
                            ourHero.obj_health = (int)MathHelper.Min((ourHero.obj_health + 2), Deeper.maxHitPoints);
                        }
                        else
                        {
                            UpdateInGameMessage(gameTime, "+1", ourHero.obj_position, Color.White, 1);
                            ourHero.obj_health = (int)MathHelper.Min((ourHero.obj_health + 1), Deeper.maxHitPoints);
                        }
                    }
                }
            }

            // Every 25 moves each living, sleeping monster has a 1-in-3 chance to wake (Next(0,3)
            // yields 0 to 2, and only 1 wakes it).
            if((moves % 25 == 0) && curMoves != moves && moves != 0)
            {
                int i;
                foreach (GameObjectInit monster in monsters)
                {
                    if(monster.obj_alive && !monster.obj_awake)
                    {//gives monsters a chance to regain their strength
                        i = random.Next(0,3);
                        if(i == 1) monster.obj_awake = true;
                    }
                }
            }

            //arrows and projectiles and potions
            foreach (Projectile p in mapProjectile)
            {
                // Projectiles still marked "Pending" are skipped until something gives them a
                // direction.
                if ((p.prj_alive == true) && (p.prj_direction != "Pending"))
                {
                    InputProjectiles(gameTime, p);//go through the fn that make projectiles go, kind'a like monster moves
                } 
            }

            if((curMoves != moves) && (ourHero.obj_entangled == true))
            {
                // Entanglement breaks with a 1-in-6 chance on each new move.
                if(random.Next(0,6) == 0)
                {
                    ourHero.obj_entangled = false;
                }
            }

            // Poison costs 1 health every 5 moves. It records the death note when that drops
            // health to zero, and then has a 1-in-3 chance to wear off. The actual switch to the
            // death state happens further down.
            if ((moves % 5 == 0) && (curMoves != moves) && (ourHero.obj_poisoned == true))
            {
                ourHero.obj_health = ourHero.obj_health - 1;
                Sound.poisonCough.Play(option.opt_soundVolume, 0.0f, 0.0f);
                UpdateInGameMessage(gameTime, "-1", ourHero.obj_position, Color.DarkGreen, 1);
                if (ourHero.obj_health <= 0)
                {
                    lastScore.deathNote = ourHero.obj_name + " died from poison on level " + level + " with " + heroGold + " gold.";
                    lastScore.deathGold = heroGold;
                    lastScore.deathLevel = level;
                }
                if (random.Next(0, 3) == 0) ourHero.obj_poisoned = false;
            }

            int i3;
            // Fire deals 1 to 4 damage every third move, since Next(0,4) gives 0 to 3 and 1 is
            // added. It then has a 1-in-3 chance to go out, which also stops the burning sound.
            if ((moves % 3 == 0) && (curMoves != moves) && (ourHero.obj_onfire == true))
            {
                i3 = random.Next(0, 4) + 1;
                ourHero.obj_health = ourHero.obj_health - i3;
                UpdateInGameMessage(gameTime, "-" + i3, ourHero.obj_position, Color.DarkRed, 1);
                if (ourHero.obj_health <= 0)
                {
                    lastScore.deathNote = ourHero.obj_name + " burned to death on level " + level + " with " + heroGold + " gold.";
                    lastScore.deathGold = heroGold;
                    lastScore.deathLevel = level;
                    playerOnFire.Stop();
                }
                if (random.Next(0, 3) == 0)
                {
                    ourHero.obj_onfire = false;
                    playerOnFire.Stop();
                }
            }

            // The search special gets a free search of the hero's position with a 1-in-6 chance on
            // each move.
            if (curMoves != moves && ourHero.obj_special == "search")
            {//the hobbit gets some favors
                if(random.Next(0,6) == 0)//a superchance of detecting things in the room
                {
                    InputSearch(gameTime, ourHero.obj_position, true);
                }
            }

            // Both reveal and detect timers count down once per move and stop at zero.
            if((moves > curMoves) && (monsterRevealTurns > 0)) monsterRevealTurns --;
            if ((moves > curMoves) && (magicDetectTurns > 0)) magicDetectTurns--;//slow down loves over time on an XBox sort of way

            // The hero's own grid cell is checked on every call, not only after a move, and a 'Q'
            // cell triggers InputTrap.
            if (gameGrid[(int)ourHero.obj_position.X, (int)ourHero.obj_position.Y] == 'Q')
            {//if the player walks into a trap
                InputTrap(gameTime, ourHero);
            }

            // Per-move recovery odds: frozen 1 in 3, stoned 1 in 10.
            if ((moves > curMoves) && ourHero.obj_frozen && (random.Next(0, 3) == 1)) ourHero.obj_frozen = false;
            if ((moves > curMoves) && ourHero.obj_stoned && (random.Next(0, 10) == 1)) ourHero.obj_stoned = false;

            // Confusion ends with a 1-in-6 chance per move. If the hero then stands on one of the
            // listed cell types, the room is revealed again.
            if((moves > curMoves) && ourHero.obj_confused && random.Next(0, 6) == 1)
            {
                ourHero.obj_confused = false;
                ticker = "You have regained your senses.";
                OnScreenMessage.StartMessage(ticker, "High");
                if (gameGrid[(int)ourHero.obj_position.X, (int)ourHero.obj_position.Y] == 'F' || gameGrid[(int)ourHero.obj_position.X, (int)ourHero.obj_position.Y] == 'G'
                    || gameGrid[(int)ourHero.obj_position.X, (int)ourHero.obj_position.Y] == 'q' || gameGrid[(int)ourHero.obj_position.X, (int)ourHero.obj_position.Y] == 'Q'
                    || gameGrid[(int)ourHero.obj_position.X, (int)ourHero.obj_position.Y] == 'X')
                {
                    UnveilRoom(gameTime);
                }
            }

            // Blindness ends with 1 in 6 per move, and sleep (obj_awake false) ends with 1 in 4.
            if ((moves > curMoves) && ourHero.obj_blind && (random.Next(0, 6) == 1)) ourHero.obj_blind = false;
            if ((moves > curMoves) && ourHero.obj_awake == false && (random.Next(0, 4) == 1)) ourHero.obj_awake = true;

            int i1;
            bool b1, b;

            // Every 50 moves there is a 1-in-4 spawn chance (Next(0,4) == 2). Move 1000 and level
            // 0 are excluded, and the hero must not be standing on exitGrid.
            if ((moves % 50 == 0) && (curMoves != moves) && moves != 0 && level != 0 && moves != 1000)
            {//every 50 moves there will be a chance of a random monster generation on the level, no algorithm
                if (random.Next(0,4) == 2)
                {
                    if (ourHero.obj_position != exitGrid)
                    {//it'd be a bad level design in which you came out of the level on the same spot in which
                    //the game generated an instant monster...
                        i1 = 0; b1 = true;
                        // IsThisSpotEmpty decides whether exitGrid is free. When it is not, no
                        // spawn happens this turn.
                        b1 = IsThisSpotEmpty(gameTime, exitGrid, b1, true);//only if that particular spot
                        //on the the level is unoccupied
                        if (b1 == true)
                        {
                            // The i1 flag makes only the first dead, non-stoned monster slot be
                            // reused. The loop keeps iterating, but later slots are ignored.
                            foreach (GameObjectInit monster in monsters)
                            {
                                if ((i1 == 0) && monster.obj_alive == false && monster.obj_stoned == false)
                                {//only if a monster hasn't already been created during this turn and in this map
                                    //grab the most redundant monster and bring him back

                                    CreateMonster(gameTime, monster, 1, 0);

                                    monster.obj_position = exitGrid;
                                    monster.obj_awake = true;
                                    i1 = 1;

                                    ticker = "Something has climbed up from the depths!";
                                    UpdateTicker(gameTime, ticker);
                                }
                            }
                        }
                    }
                }
            }
            // The punishing spawn fires at move 1002 and then every 200 moves (1202, 1402, ...).
            // Levels 0 and 21 are exempt, and it uses the same exitGrid and single-slot reuse
            // rules as the random spawn above.
            if (moves == 1002 || ((moves > 1002) && (moves % 200 == 2)))
            {//lingering too long on a level brings out a punishing monster
                if (level != 0 && level != 21 && curMoves != moves)
                {
                    i1 = 0; b1 = true;
                    b1 = IsThisSpotEmpty(gameTime, exitGrid, b1, true);
                    if (b1 == true)
                    {
                        foreach (GameObjectInit monster in monsters)
                        {
                            if ((i1 == 0) && monster.obj_alive == false && monster.obj_stoned == false)
                            {
                                CreateMonster(gameTime, monster, 1, 668);

                                monster.obj_position = exitGrid;
                                monster.obj_awake = true;
                                i1 = 1;

                                ticker = "You sense that you have lingered here to long.";
                                UpdateTicker(gameTime, ticker);
                                OnScreenMessage.StartMessage(ticker, "High");
                                UpdateInGameMessage(gameTime, "Uh, oh.", ourHero.obj_position, Color.DarkBlue, 0.8f);  
                            }
                        }
                    }

                }
            }

            // From here on curMoves equals moves, so any per-move check placed below this line
            // would never fire.
            curMoves = moves;//refresh the move memory

            // With the slow special, an even move count is bumped by one after curMoves was saved.
            // For example, moves 4 becomes 5 and monsterMove is set to 1, so the monsters get a
            // turn. On the next call, moves differs from curMoves again and the per-move steps run
            // once more.
            if ((ourHero.obj_special == "slow") && (moves % 2 == 0))
            {
                moves++;
                monsterMove = 1;
            }

            // Standing on a 'G' cell calls PickUpTreasure.
            if (gameGrid[(int)ourHero.obj_position.X, (int)ourHero.obj_position.Y] == 'G') PickUpTreasure(gameTime);
            // Because && binds tighter than ||, the room is revealed whenever the cell is none of
            // H, s, S, n or N. It is also revealed whenever the hero's quadrant is not yet marked
            // visible, regardless of the cell.
            if (gameGrid[(int)ourHero.obj_position.X, (int)ourHero.obj_position.Y] != 'H' && gameGrid[(int)ourHero.obj_position.X, (int)ourHero.obj_position.Y] != 's' && gameGrid[(int)ourHero.obj_position.X, (int)ourHero.obj_position.Y] != 'S' &&
                gameGrid[(int)ourHero.obj_position.X, (int)ourHero.obj_position.Y] != 'n' && gameGrid[(int)ourHero.obj_position.X, (int)ourHero.obj_position.Y] != 'N' || mapRoomVisible[heroQuad] == false) UnveilRoom(gameTime);

            // Zero health or zero strength ends the run by switching gameState to 5. This comes
            // after all damage steps in this call.
            if (ourHero.obj_health <= 0 || ourHero.obj_strength <= 0) gameState = 5;
            // nextLevelUp is the experience threshold, and LevelUp is called on this same update
            // once it is reached.
            if (ourHero.obj_experience >= nextLevelUp) LevelUp(gameTime);

            UpdateActionButtons(gameTime);

            // Each tutorial flag is set as its hint is shown, so every hint appears at most once.
            // The movement, attack and search hints trigger on fixed level 0 tiles.
            if (option.opt_trainingMode == true && gameState != 1)
            {
                if ((level == 0) && ourHero.obj_position == new Vector2(5, 7) && tutorial.showMovement == false)
                {
                    tutorial.showMovement = true;
                    // The movement hint wording depends on whether the controlling player's
                    // gamepad is connected.
                    if (GamePad.GetState(controllingPlayer).IsConnected)
                        OnScreenHelp.StartHelpMessage("To move use", "the Left Stick", '!', option.opt_trainingMode, false);
                    else OnScreenHelp.StartHelpMessage("Use the arrow", "keys to move.", '!', option.opt_trainingMode, false);
                }

                if ((level == 0) && ourHero.obj_position == new Vector2(11, 6) && tutorial.showAttack == false)
                {
                    tutorial.showAttack = true;
                    OnScreenHelp.StartHelpMessage("Move toward", "the rabbit.", '!', option.opt_trainingMode, false);
                }

                if ((level == 0) && ourHero.obj_position == new Vector2(11, 4) && tutorial.showSearch == false)
                {
                    tutorial.showSearch = true;
                    OnScreenHelp.StartHelpMessage("Search the", "Hillside.", '1', option.opt_trainingMode, false);

                }

                // The map hint appears on any level from 1 up, once 50 moves have passed.
                if ((level >= 1) && moves >= 50 && tutorial.showMap == false)
                {
                    tutorial.showMap = true;
                    OnScreenHelp.StartHelpMessage("Toggle map", "with R.Trigger", '!', option.opt_trainingMode, false);

                }
            }

            // victory becomes true if any alive wand has wnd_type 99 and a charge count other than
            // 20.
            bool victory = false; //evaluates the wands the user has collected.

            foreach (WandInit wanda in invWand)
            {
                if (wanda.wnd_alive && wanda.wnd_type == 99 && wanda.wnd_charges != 20) victory = true;
            }

            // On level 25, outside continuous play, the run ends once monsters[0] is dead. A
            // normal hero also needs the victory wand, while the Natare hero needs buildMap == 1
            // and monsters[0] not stoned.
            if (level == 25 && monsters[0].obj_alive == false && option.opt_continuousPlay == false)
            {
                if ((victory == true && option.opt_playasNatare == false) || (buildMap == 1 && option.opt_playasNatare == true && monsters[0].obj_alive == false && monsters[0].obj_stoned == false))
                {
                    // The award is granted once and persisted immediately through OptionSave.
                    if (option.opt_achieve7 == false)
                    {
                        option.opt_achieve7 = true;
                        OnScreenMessage.StartMessage("Award Unlocked: \"We have a winner!\" endless mode unlocked", "High");
                        OnScreenHelp.StartHelpMessage("We have a", "winner!", '¢', true, true);
                        OptionSave(gameTime, Deeper.device);
                    }
                    // Natare and normal wins lead to different game states, 85 and 80.
                    if (option.opt_playasNatare) gameState = 85; else gameState = 80; //winner winner no cow dinner!
                }
             }
            // In continuous play, killing monsters[0] writes 'n' into cell (41, 17). The != 'n'
            // test makes the message appear only the first time.
            if (level == 25 && monsters[0].obj_alive == false && monsters[0].obj_stoned == false && option.opt_continuousPlay == true && gameGrid[41, 17] != 'n')//endless mode?
            {
                gameGrid[41, 17] = 'n';
                UpdateTicker(gameTime, "You hear a noise off in the distance.");
                OnScreenMessage.StartMessage("You hear a noise off in the distance.", "High");
            }

            // The Natare hero standing on (14, 26) while monsters[0] is stoned brings it back to
            // life. Clearing obj_stoned means this block cannot run again until it is stoned once
            // more.
            if (level == 25 && ourHero.obj_position == new Vector2(14, 26) && option.opt_playasNatare == true && monsters[0].obj_stoned == true)
            {
                monsters[0].obj_stoned = false;
                monsters[0].obj_alive = true;
                UpdateTicker(gameTime, "A CynoMex appears out of no where.");
                OnScreenMessage.StartMessage("A CynoMex appears out of no where.", "High");
                i1 = 0;
                // The first dead projectile slot is reused as an 8-frame portal animation. The
                // later position assignment wins, so the portal appears at monsters[0]'s position
                // rather than the hero's.
                foreach (Projectile more in mapProjectile)
                {//teleports a foe onto the map from shadows
                    if (i1 == 0 && more.prj_alive == false)
                    {
                        i1 = 1;
                        more.prj_alive = true;
                        more.prj_name = "portal";
                        more.prj_position = ourHero.obj_position;
                        more.prj_frameCount = 8;
                        more.prj_interval = 200;
                        more.prj_position = monsters[0].obj_position;
                        more.prj_sprite = Content.Load<Texture2D>("projectiles\\Portal");
                    }
                }

            }

        }
    }
}
