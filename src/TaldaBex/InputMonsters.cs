/*
 * Runs one pass of monster decision-making over the shared monsters array. It reads and writes
 * static game state such as gameGrid, ourHero, mapProjectile, random, option and the ticker. Every
 * slot is first checked for slug and cube squishing and for a chance to break free of webbing.
 * Each living, awake, free monster then passes through an ordered pipeline: scripted triggers and
 * summons for particular types, blinking, self-healing, a ranged shot, and finally a melee attack
 * or a single grid step toward the hero. The local moveFound flag carries control between these
 * stages, so once a stage reports an action the later ones are skipped for that monster. Sounds
 * are scaled and panned by the monster's offset from the hero, and monsterMove is cleared when the
 * pass ends.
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

using TaldaBex.HUD;


namespace TaldaBex
{
    public partial class Deeper : Microsoft.Xna.Framework.Game
    {
        #region InputMonsters

        /// <summary>
        /// The frame's GameTime is only passed on to helpers such as UpdateTicker, LichSummon,
        /// CreateMonster, BattleMath, ClearThePath and IsThisSpotEmpty. Slots are visited in index
        /// order from 0 to maxItemByType - 1. A monster that steps earlier in the pass is therefore
        /// already on its new cell when later monsters test for blocked squares. Dead or sleeping
        /// slots still reach the squish check, but they skip every action stage.
        /// </summary>
        public static void InputMonsters(GameTime gameTime)
        {
            // Set when a monster steps off a 'D' tile during the movement stage. It is declared
            // outside the loop, so it is cleared right after its sound plays; otherwise one
            // monster's door noise would fire again for the next monster.
            bool playDoor = false;

            //go through the monsters to see if they want to do anything
            for (int m = 0; m < maxItemByType; m++)
            {
                Monster Thing = monsters[m];

                //add some squishing for slugs and cubes
                if (monsters[m].obj_name == "Giant Slug" || monsters[m].obj_name == "Gelatinous Cube")
                {
                    // A slug or cube standing on a '2' cell rewrites that cell to 'F' and plays a
                    // squish. Because the cell no longer reads '2', the sound does not repeat
                    // while the monster stays put. This check looks only at the name and the cell,
                    // not at obj_alive or obj_awake, so it runs for sleeping or dead slots too.
                    if (gameGrid[(int)monsters[m].obj_position.X, (int)monsters[m].obj_position.Y] == '2')
                    {
                        gameGrid[(int)monsters[m].obj_position.X, (int)monsters[m].obj_position.Y] = 'F';
                        // The horizontal offset divided by 50 becomes the pan argument. With the
                        // hero at X 10 and the monster at X 4 it gives 6 / 50 = 0.12. The value is
                        // positive when the hero is to the right of the monster and negative when
                        // the hero is to the left.
                        float pan = (ourHero.obj_position.X - monsters[m].obj_position.X) / 50;
                        // The Manhattan distance is halved, with a floor of 2 applied before
                        // halving, so the divisor is never below 1. Offsets of 6 and 4 give max(2,
                        // 10) / 2 = 5, and the squish plays at a fifth of opt_soundVolume. A
                        // monster on the hero's cell or next to it in a straight line (sum 0 or 1)
                        // plays at full volume.
                        float distance = MathHelper.Max(2, (Math.Abs(ourHero.obj_position.X - monsters[m].obj_position.X) + Math.Abs(ourHero.obj_position.Y - monsters[m].obj_position.Y))) / 2;
                        Sound.squish.Play((float)option.opt_soundVolume / distance, 0, pan);
                    }
                }

                    // An entangled monster that is alive, awake and not stoned rolls to escape
                    // before the action stages. A success clears obj_entangled and announces it on
                    // screen and in the ticker. The same monster can then act later in this very
                    // pass, because the test a few lines below reads the updated flag.
                    if (Thing.obj_entangled && Thing.obj_alive && Thing.obj_awake && !Thing.obj_stoned)
                    {
                        // random.Next(0, 6) yields 0 to 5, so the monster breaks free with odds of
                        // 1 in 6 per call.
                        if (random.Next(0, 6) == 0)
                        {
                            Thing.obj_entangled = false;
                            // The shared ticker field holds the text, so the same string goes both
                            // to the on-screen queue and to UpdateTicker.
                            ticker = Thing.obj_name + " has broken free of the webbing.";
                            OnScreenMessage.StartMessage(ticker, "High");
                            UpdateTicker(gameTime, ticker);
                        }
                    }
                // Only living, awake monsters reach the action stages; sleeping ones keep their
                // place and do nothing here.
                if ((Thing.obj_alive) && (Thing.obj_awake))
                {
                    // Entangled or stoned monsters skip every stage below, including the blink,
                    // heal and summon specials, until they are freed.
                    if ((!Thing.obj_entangled) && (!Thing.obj_stoned))
                    {
                        // moveFound links the stages. A value of 0 means nothing has been chosen
                        // yet. A value of 1 means this monster has acted or is busy, and the later
                        // shooting and movement stages are skipped. A value of 2 marks a scripted
                        // trigger that fired this frame. Shooting and the melee check test only
                        // for != 1, while each of the eight step blocks needs exactly 0, so a
                        // value of 2 still allows a shot or an attack but never a step.
                        int moveFound = 0;//See if I'm doing something speical
                        // Any non-empty obj_behavior counts as already acting; this includes the
                        // "summon" and "Blink" values set further down. While it stays set, the
                        // monster neither shoots nor steps. The vampire summon, blink and heal
                        // checks below still run, because they do not read moveFound.
                        if (Thing.obj_behavior != "")
                        {
                            moveFound = 1;
                        }
                       
                        /////////////////////////////SPIEICAL MOVES///////////////////////////////////
                        if (Thing.obj_type == 666 && Thing.obj_special == "No Move")
                        {
                            // The lich stays dormant while obj_special is "No Move". It wakes only
                            // when the hero stands exactly on cell (24, 20). Vector2 equality
                            // compares both float components, so any other cell, including the
                            // neighbours of that one, leaves it dormant.
                            if (ourHero.obj_position == new Vector2(24, 20))
                            {
                                // Switching obj_special to "freeze" makes the trigger one-shot,
                                // since the check above needs "No Move". It also lifts the "No
                                // Move" hold that otherwise stops the lich from stepping.
                                Thing.obj_special = "freeze";
                                // A value of 2 makes the lich branch just below summon at once on
                                // this same frame, instead of waiting on its random roll.
                                moveFound = 2;
                                OnScreenMessage.StartMessage("You have entered the lair of the Lich.  He doesn't look pleased.", "Low");
                                OnScreenMessage.StartMessage("He was the thief who stole your gear!  You can see your shield", "High");
                                OnScreenMessage.StartMessage("just inside the room.", "High");
                            }
                        }

                        //Soulwood Doppleganger trigger zone is at 24,23
                        if (Thing.obj_type == 665 && Thing.obj_special == "No Move")
                        {
                            // The doppelganger wakes when the hero reaches either (24, 23) or (25,
                            // 23); the comparison is exact, as for the lich.
                            if (ourHero.obj_position == new Vector2(24, 23) ||
                                ourHero.obj_position == new Vector2(25, 23))
                            {
                                // "dopple" replaces "No Move", which makes the trigger one-shot
                                // and releases the movement hold. No later test reads "dopple" or
                                // type 665, and the step blocks need moveFound 0. The monster
                                // therefore does not step on this frame. The shot and melee
                                // stages, which test only for != 1, can still act.
                                Thing.obj_special = "dopple";
                                moveFound = 2;
                                OnScreenMessage.StartMessage("As you open the doors you can see the siloute of a creature", "Low");
                                OnScreenMessage.StartMessage("that looks almost human, but lacks any real distinctive", "High");
                                OnScreenMessage.StartMessage("features.  As you stand in the doorway pondering this thought,", "High");
                                OnScreenMessage.StartMessage("his attention turns to you and his featureless face melts into", "High");
                                OnScreenMessage.StartMessage("a sinister duplicate of your own visage", "High");
                            }
                        }

                        //if this is my lich boss i want to summon someone
                        if (Thing.obj_type == 666)
                        {
                            // A type-666 monster summons either on the frame its trigger fires
                            // (moveFound 2) or, once it is in "freeze", on a 1-in-5 roll each
                            // call. Because || and && short-circuit, random.Next is only drawn
                            // when moveFound is not 2 and the special is "freeze". A summon sets
                            // moveFound to 1, so on that call the lich neither shoots nor steps.
                            if (moveFound == 2 || (Thing.obj_special == "freeze" && random.Next(0, 5) == 0))
                            {
                                moveFound = 1;
                                LichSummon(gameTime, Thing);
                            }
                        }

                        // Vampire logic keys on the name string, so any monster named exactly
                        // "Vampire" can summon, whatever its type.
                        if (Thing.obj_name == "Vampire")
                        {
                            //figure out distance to hero
                            if ((Thing.obj_alive))
                            {
                                // These are integer axis offsets to the hero. A summon needs both
                                // offsets below 4, which means the hero is within three cells on
                                // each axis, inside a 7 by 7 square around the vampire. It also
                                // needs a roll of 1 from random.Next(0, 20), odds of 1 in 20 per
                                // call.
                                int xDif = (int)Math.Abs(ourHero.obj_position.X - Thing.obj_position.X);
                                int yDif = (int)Math.Abs(ourHero.obj_position.Y - Thing.obj_position.Y);
                                //if vamp is trying to summon
                                if (xDif < 4 && yDif < 4 && random.Next(0, 20) == 1)
                                {
                                    // gotPlace ends the search. xTemp and yTemp keep the last
                                    // candidate so the summon can be placed there after the loop.
                                    bool gotPlace = false;
                                    int xTemp = 0;
                                    int yTemp = 0;
                                    // 99 means no free slot; the summon goes ahead only if the
                                    // scan in the loop replaced it with a real index. That scan
                                    // overwrites summonSlot with each dead, non-stoned slot it
                                    // passes, so it ends on the highest such index. The same scan
                                    // rejects the candidate if any slot, living or dead, records
                                    // that position, or if the hero stands there.
                                    int summonSlot = 99;


                                    // Counts search attempts. The loop gives up after 50, which
                                    // keeps a vampire with no free neighbour from searching
                                    // forever.
                                    int timeOut = 0;
                                    while (!gotPlace)
                                    {
                                        //time out failsafe
                                        timeOut = timeOut + 1;
                                        //establish potential for this spot
                                        xTemp = (int)Thing.obj_position.X + random.Next(0, 3) - 1;
                                        // Each axis offset is random.Next(0, 3) - 1, so the
                                        // candidate is one of the nine cells within one step of
                                        // the vampire. The test below accepts 'F', 'H' and 'X'
                                        // cells outright, and digit cells '0' to '8' only when
                                        // they are not the vampire's own cell. Because && binds
                                        // tighter than ||, that own-cell exclusion covers only the
                                        // digit case. An 'F', 'H' or 'X' own cell is rejected
                                        // instead by the occupant scan, which finds the vampire
                                        // standing there.
                                        yTemp = (int)Thing.obj_position.Y + random.Next(0, 3) - 1;
                                        //check for any blockages
                                        if (gameGrid[xTemp, yTemp] == 'F' ||
                                            gameGrid[xTemp, yTemp] == 'H' ||
                                            gameGrid[xTemp, yTemp] == 'X' ||
                                            ((gameGrid[xTemp, yTemp] >= '0' &&
                                            gameGrid[xTemp, yTemp] <= '8') &&
                                            (xTemp != Thing.obj_position.X || yTemp != Thing.obj_position.Y)))
                                        {
                                            //no blockages, check for any entities
                                            gotPlace = true;

                                            //find an empty slot
                                            for (int n = 0; n < maxItemByType; n++)
                                            {
                                                //get a spot
                                                if ((!monsters[n].obj_alive) && (!monsters[n].obj_stoned))
                                                {
                                                    //choose this one to fill with something
                                                    summonSlot = n;
                                                }

                                                //check to see if anyone is there
                                                if (monsters[n].obj_position == new Vector2(xTemp, yTemp) || ourHero.obj_position == new Vector2(xTemp, yTemp))
                                                {
                                                    //found someone there...set up for test again
                                                    gotPlace = false;
                                                }
                                            }

                                        }

                                        // After 50 attempts the loop exits with gotPlace forced
                                        // true. The check after the loop reads timeOut, not
                                        // gotPlace, and summons only when timeOut stayed below 50.
                                        if (timeOut >= 50)
                                        {
                                            //catch failsafe
                                            gotPlace = true;
                                        }

                                    }



                                    //if i found an open place and my slot is still ok, i'll summon something
                                    if (timeOut < 50 && summonSlot != 99)
                                    {
                                        //if this vamp is real
                                        if (Thing.obj_name == "Vampire")
                                        {
                                            //if Vamp is going to summon anything or nothing yet
                                            int summonType = random.Next(0, 6);
                                            // summonType runs from 0 to 5. Value 0 (1 in 6) takes
                                            // the branch with the Fire Skeleton Spawn sprite,
                                            // value 1 (1 in 6) the Ice Skeleton Spawn branch, and
                                            // the other four values (4 in 6) the plain Skeleton
                                            // Spawn branch. Each branch calls CreateMonster on the
                                            // chosen slot, then overrides its position, wake
                                            // state, behaviour and sprite.
                                            if (summonType == 0)
                                            {
                                                //get Skeleton Mage to summon
                                                CreateMonster(gameTime, monsters[summonSlot], 0, 29);

                                                //initialize the summon
                                                monsters[summonSlot].obj_position = new Vector2(xTemp, yTemp);
                                                // Setting it awake lets the summon pass the
                                                // alive-and-awake test. If summonSlot is above m,
                                                // this same pass reaches the new monster later; if
                                                // CreateMonster left it alive, the "summon"
                                                // behaviour already marks it busy, so it neither
                                                // shoots nor steps.
                                                monsters[summonSlot].obj_awake = true;
                                                monsters[summonSlot].obj_behavior = "summon";
                                                // Unlike the squish, teleport and door sounds,
                                                // summon sounds play at full opt_soundVolume with
                                                // centre pan, whatever the distance.
                                                Sound.fireSkeletonSpawn.Play((float)option.opt_soundVolume, 0, 0);
                                                // This is loaded after CreateMonster, so the spawn
                                                // texture is what the slot holds when this branch
                                                // finishes.
                                                monsters[summonSlot].obj_sprite = content.Load<Texture2D>("monsters\\Fire Skeleton Spawn");



                                                // obj_name is read after CreateMonster, so the
                                                // message names whatever the slot became.
                                                ticker = "The vampire has summoned a " + monsters[summonSlot].obj_name + "!";
                                                OnScreenMessage.StartMessage(ticker, "High");
                                                UpdateTicker(gameTime, ticker);
                                                // Marks the vampire as having acted, so it skips
                                                // shooting and stepping this call; a failed search
                                                // or roll leaves moveFound untouched.
                                                moveFound = 1;
                                            }
                                            else if (summonType == 1)
                                            {
                                                //get Ice Skeleton to summon
                                                CreateMonster(gameTime, monsters[summonSlot], 0, 18);

                                                //initialize the summon
                                                monsters[summonSlot].obj_position = new Vector2(xTemp, yTemp);
                                                monsters[summonSlot].obj_awake = true;
                                                monsters[summonSlot].obj_behavior = "summon";
                                                // The ice and plain branches share
                                                // Sound.skeletonSpawn; only the fire branch uses its
                                                // own spawn sound.
                                                Sound.skeletonSpawn.Play((float)option.opt_soundVolume, 0, 0);
                                                monsters[summonSlot].obj_sprite = content.Load<Texture2D>("monsters\\Ice Skeleton Spawn");
                                                ticker = "The vampire has summoned a " + monsters[summonSlot].obj_name + "!";
                                                OnScreenMessage.StartMessage(ticker, "High");
                                                UpdateTicker(gameTime, ticker);
                                                moveFound = 1;
                                            }
                                            else
                                            {
                                                //get Skeleton to summon
                                                CreateMonster(gameTime, monsters[summonSlot], 0, 12);

                                                //initialize the summon
                                                monsters[summonSlot].obj_position = new Vector2(xTemp, yTemp);
                                                monsters[summonSlot].obj_awake = true;
                                                monsters[summonSlot].obj_behavior = "summon";
                                                Sound.skeletonSpawn.Play((float)option.opt_soundVolume, 0, 0);
                                                monsters[summonSlot].obj_sprite = content.Load<Texture2D>("monsters\\Skeleton Spawn");
                                                ticker = "The vampire has summoned a " + monsters[summonSlot].obj_name + "!";
                                                OnScreenMessage.StartMessage(ticker, "High");
                                                UpdateTicker(gameTime, ticker);
                                                moveFound = 1;
                                            }
                                        }



                                    }
                                }
                            }
                        }
                          

                        //if this is one of the teleporting asin from the first level
                        if (Thing.obj_special == "blink")
                        {
                            // Monsters whose obj_special is "blink" try to teleport on a roll of 0
                            // from random.Next(0, 6), odds of 1 in 6 per call. This check does not
                            // read moveFound, so a monster that is already busy can still blink.
                            int blinkChance = random.Next(0, 6);
                            if (blinkChance == 0)
                            {
                                // blinkTime counts attempts, up to 50, in the same way as the
                                // vampire search.
                                int blinkTime = 0;
                                bool teleporterFound = false;
                                int xTemp = 0;
                                int yTemp = 0;
                                //find a spot for blinking
                                while (!teleporterFound)
                                {
                                    blinkTime = blinkTime + 1;
                                    // Offsets from random.Next(0, 9) - 4 span -4 to 4 on each
                                    // axis, a 9 by 9 square. The clamping that follows pins
                                    // out-of-range picks to the map edge. For example, a monster
                                    // at X 2 rolling -4 gets -2, which becomes 0, and at the far
                                    // side the upper bound is mapWidth - 1.
                                    xTemp = (int)Thing.obj_position.X + random.Next(0, 9) - 4;
                                    yTemp = (int)Thing.obj_position.Y + random.Next(0, 9) - 4;
                                    //make sure that spot is a valid place to blink to;
                                    xTemp = (int)Math.Min((double)(mapWidth - 1), (double)(xTemp));
                                    xTemp = (int)Math.Max(0, (double)(xTemp));
                                    // Y is clamped the same way against mapHeight - 1, so this
                                    // search always indexes gameGrid inside the map.
                                    yTemp = (int)Math.Min((double)(mapHeight - 1), (double)(yTemp));
                                    yTemp = (int)Math.Max(0, (double)(yTemp));
                                    // Only 'F', 'H' and digit cells '0' to '9' are blink targets.
                                    // 'X' cells, which the vampire search accepts, are not, and
                                    // the digit range here includes '9', where the step tests stop
                                    // at '8'. A passing cell still has to satisfy IsThisSpotEmpty,
                                    // whose result becomes teleporterFound.
                                    if (gameGrid[xTemp, yTemp] == 'F' ||
                                        gameGrid[xTemp, yTemp] == 'H' ||
                                        (gameGrid[xTemp, yTemp] >= '0' &&
                                        gameGrid[xTemp, yTemp] <= '9'))
                                    {
                                        //check to see if some one else is there
                                        teleporterFound = IsThisSpotEmpty(gameTime, new Vector2(xTemp, yTemp), teleporterFound, true);

                                    }
                                    //catch failsafe for a time out
                                    if (blinkTime >= 50)
                                    {
                                        // The 50th attempt ends the loop with teleporterFound
                                        // forced true. The test after the loop also needs
                                        // blinkTime below 50, so only a search that ended earlier
                                        // moves the monster.
                                        teleporterFound = true;
                                    }
                                }

                                if (teleporterFound && blinkTime < 50)
                                {
                                    moveFound = 1;
                                    // obj_start keeps the departure cell. Setting obj_behavior to
                                    // "Blink" and obj_currentframe to 0 also makes the monster
                                    // count as busy on later calls while that behaviour stays set.
                                    Thing.obj_start = Thing.obj_position;
                                    Thing.obj_position = new Vector2(xTemp, yTemp);
                                    Thing.obj_behavior = "Blink";
                                    Thing.obj_currentframe = 0;
                                    // The teleport sound is placed from the arrival cell, because
                                    // obj_position is updated before pan and distance are
                                    // computed.
                                    float pan = (ourHero.obj_position.X - Thing.obj_position.X) / 50;
                                    float distance = MathHelper.Max(2, (Math.Abs(ourHero.obj_position.X - Thing.obj_position.X) + Math.Abs(ourHero.obj_position.Y - Thing.obj_position.Y))) / 2;
                                    Sound.teleport.Play((float)option.opt_soundVolume / distance, 0, pan);
                                }


                            }

                        }

                        //this is a self healing monster
                        if (Thing.obj_special == "heal")
                        {
                            // A heal needs the monster to be at least 7 HP below its maximum
                            // (health + 6 < max). With obj_maxhealth 20, health 13 qualifies (19 <
                            // 20) and 14 does not. A heal adds at most 4, so this margin keeps the
                            // result at least 3 below the maximum.
                            if (Thing.obj_health + 6 < Thing.obj_maxhealth && Thing.obj_alive)
                            {
                                //random regen of health
                                int healChance = random.Next(0, 8);
                                // Odds of 1 in 8 per call once the margin test passes.
                                if (healChance == 0)
                                {
                                    // A heal uses up the monster's action, so it neither shoots
                                    // nor steps on that call.
                                    moveFound = 1;
                                    // random.Next(0, 4) + 1 gives 1 to 4 HP.
                                    int healAmt = random.Next(0, 4) + 1;
                                    string strHealAmt = healAmt.ToString();
                                    Thing.obj_health = Thing.obj_health + healAmt;
                                    UpdateTicker(gameTime, Thing.obj_name + " has healed " + strHealAmt + " HP.");
                                    // Shows a floating green "+N" at the monster's cell, alongside
                                    // the ticker line.
                                    UpdateInGameMessage(gameTime, "+" + strHealAmt, Thing.obj_position, Color.Green, 1.0f);
                                }
                            }
                        }

                        //////////////////////////////////REGULAR MOVES/////////////////////////////////
                        //See if this monster has a weapon for ranged shooting
                        if (moveFound != 1)
                        {
                            // direction stays empty unless the hero lines up on the same column or
                            // row within weapon range, and an empty direction means no shot.
                            string direction = "";
                            // A weapon whose ammo name is empty or the literal "none" has no
                            // ranged attack, so this whole stage is skipped for it.
                            if (Thing.obj_Weapon.wpn_ammoName != "" && Thing.obj_Weapon.wpn_ammoName != "none" && Thing.obj_alive)
                            {
                                bool shotPathClear = true;
                                //Check to see if this thing is in the same row, within range
                                if (Thing.obj_position.X == ourHero.obj_position.X &&
                                    Math.Abs(ourHero.obj_position.Y - Thing.obj_position.Y) <= Thing.obj_Weapon.wpn_range)
                                {

                                    //see which direction to shoot
                                    if (ourHero.obj_position.Y - Thing.obj_position.Y > 0)
                                    {

                                        // A matching X means the same grid column. A larger hero Y
                                        // gives "Down"; otherwise, including an equal Y, the
                                        // result is "Up".
                                        direction = "Down";
                                    }
                                    else
                                    {

                                        direction = "Up";
                                    }

                                }

                                //Check to see if this thing is in the same column, within range
                                if (Thing.obj_position.Y == ourHero.obj_position.Y &&
                                    Math.Abs(ourHero.obj_position.X - Thing.obj_position.X) <= Thing.obj_Weapon.wpn_range)
                                {
                                    //see which direction to shoot
                                    if (ourHero.obj_position.X - Thing.obj_position.X > 0)
                                    {

                                        // A matching Y means the same row. This test runs second,
                                        // so if both matched (hero on the monster's own cell), the
                                        // row result replaces the column one and gives "Left",
                                        // because the X difference is 0.
                                        direction = "Right";
                                    }
                                    else
                                    {

                                        direction = "Left";
                                    }

                                }
                                //path is clearu
                                shotPathClear = ClearThePath(gameTime, Thing.obj_position, ourHero.obj_position, direction);

                                // ClearThePath runs just above with whatever direction holds, even
                                // an empty one. Its result only matters here, once a direction
                                // exists.
                                if (direction != "")
                                {
                                    if (shotPathClear)
                                    {
                                        // With the cheater flag set, each clear line of fire is
                                        // reported on the ticker.
                                        if (cheater) UpdateTicker(gameTime, "Clear Shot!");

                                        // Even with a clear line, a shot happens only when
                                        // random.Next(0, 6) returns 1, odds of 1 in 6.
                                        int shootIt = random.Next(0, 6);
                                        if (shootIt == 1)
                                        {

                                            //shoot this thing
                                            bool shotMade = false;
                                            // Shots reuse the first inactive Projectile in
                                            // mapProjectile, and shotMade stops later inactive
                                            // entries from also being fired. If every projectile
                                            // is active, no shot is made and moveFound is left as
                                            // it was, so the monster may still attack or step.
                                            foreach (Projectile Bullet in mapProjectile)
                                            {
                                                if ((!Bullet.prj_alive) && (!shotMade))
                                                {
                                                    // Setting moveFound to 1 here keeps the monster from
                                                    // attacking in melee or stepping on the same call.
                                                    moveFound = 1;
                                                    shotMade = true;
                                                    Bullet.prj_alive = true;
                                                    Bullet.prj_name = Thing.obj_Weapon.wpn_ammoName;
                                                    // The projectile copies range, damage dice,
                                                    // animation interval and frame count from the
                                                    // weapon. It starts at distance 0 on the monster's
                                                    // own cell and keeps the monster as prj_attacker.
                                                    Bullet.prj_range = Thing.obj_Weapon.wpn_range;
                                                    Bullet.prj_dieNum = Thing.obj_Weapon.wpn_numberDie;
                                                    Bullet.prj_dieSides = Thing.obj_Weapon.wpn_damageDie;
                                                    Bullet.prj_distance = 0;
                                                    Bullet.prj_owner = Thing.obj_name;
                                                    Bullet.prj_attacker = Thing;
                                                    Bullet.prj_direction = direction;
                                                    Bullet.prj_position = Thing.obj_position;
                                                    Bullet.prj_interval = Thing.obj_Weapon.wpn_interval;
                                                    Bullet.prj_frameCount = Thing.obj_Weapon.wpn_frameCount;
                                                    // Texture and sound are both looked up by ammo name
                                                    // under projectiles and Sounds\\Weapons.
                                                    // content.Load raises ContentLoadException when an
                                                    // asset is missing, so each ammo name a weapon uses
                                                    // needs both assets.
                                                    Bullet.prj_sprite = content.Load<Texture2D>("projectiles\\" + Thing.obj_Weapon.wpn_ammoName);
                                                    SoundEffect shootSound = content.Load<SoundEffect>("Sounds\\Weapons\\" + Thing.obj_Weapon.wpn_ammoName);

                                                    // Type 35 swaps the weapon's ammo for a random
                                                    // spell. Its own texture and sound have already been
                                                    // loaded above. spellNum runs from 1 to 5; cases 1
                                                    // to 4 rewrite the name, dice, range, interval,
                                                    // frames, texture and sound. Value 5 has no case, so
                                                    // 1 shot in 5 keeps the weapon's own ammo.
                                                    if (Thing.obj_type == 35)
                                                    {
                                                        int spellNum = random.Next(0, 5) + 1;
                                                        switch (spellNum)
                                                        {
                                                            // Magic Missile: 3 dice of 5 sides, range 10, 4
                                                            // animation frames.
                                                            case 1:
                                                                Bullet.prj_name = "Magic Missile";
                                                                Bullet.prj_interval = 150f;
                                                                Bullet.prj_frameCount = 4;
                                                                Bullet.prj_dieNum = 3;
                                                                Bullet.prj_dieSides = 5;
                                                                Bullet.prj_range = 10;
                                                                Bullet.prj_sprite = content.Load<Texture2D>("projectiles\\" + "Magic Missile");
                                                                shootSound = content.Load<SoundEffect>("Sounds\\Weapons\\" + "Magic Missile");
                                                                break;
                                                            // Tornado: 4 dice of 4 sides, range 10, and the
                                                            // longest animation at 10 frames.
                                                            case 2:
                                                                Bullet.prj_name = "Tornado";
                                                                Bullet.prj_interval = 150f;
                                                                Bullet.prj_frameCount = 10;
                                                                Bullet.prj_dieSides = 4;
                                                                Bullet.prj_dieNum = 4;
                                                                Bullet.prj_range = 10;
                                                                Bullet.prj_sprite = content.Load<Texture2D>("projectiles\\" + "Tornado");
                                                                shootSound = content.Load<SoundEffect>("Sounds\\Weapons\\" + "Tornado");

                                                                break;
                                                            // fireball: 3 dice of 8 sides, range 10, 3 frames;
                                                            // all four spells share an interval of 150.
                                                            case 3:
                                                                Bullet.prj_name = "fireball";
                                                                Bullet.prj_interval = 150f;
                                                                Bullet.prj_frameCount = 3;
                                                                Bullet.prj_dieNum = 3;
                                                                Bullet.prj_dieSides = 8;
                                                                Bullet.prj_range = 10;
                                                                Bullet.prj_sprite = content.Load<Texture2D>("projectiles\\" + "fireball");
                                                                shootSound = content.Load<SoundEffect>("Sounds\\Weapons\\" + "fireball");
                                                                break;
                                                            // Ice Ball: 2 dice of 6 sides and the shortest
                                                            // range, 7. Its texture and sound load as "Ice
                                                            // ball", while prj_name keeps "Ice Ball".
                                                            case 4:
                                                                Bullet.prj_name = "Ice Ball";
                                                                Bullet.prj_interval = 150f;
                                                                Bullet.prj_frameCount = 3;
                                                                Bullet.prj_dieNum = 2;
                                                                Bullet.prj_dieSides = 6;
                                                                Bullet.prj_range = 7;
                                                                Bullet.prj_sprite = content.Load<Texture2D>("projectiles\\" + "Ice ball");
                                                                shootSound = content.Load<SoundEffect>("Sounds\\Weapons\\" + "Ice ball");
                                                                break;

                                                        }
                                                    }
                                                    // Plays whichever sound ended up in shootSound, the
                                                    // weapon's or the spell's, at full volume and centre
                                                    // pan.
                                                    shootSound.Play((float)option.opt_soundVolume, 0, 0);



                                                }
                                            }
                                        }

                                    }
                                }






                            }
                        }

                        //////////////////////////////////MOVEMENT//////////////////////////////////////

                        //Move Monster towards player
                        if (moveFound != 1)
                        {
                            //do not angle if the monster is next to player
                            if (moveFound != 1 && Thing.obj_alive && Thing.obj_awake)
                            {
                                // The nine comparisons cover the hero's own cell and its eight
                                // neighbours, so diagonal contact counts as adjacent. Hero
                                // coordinates are truncated to int before each Vector2 is built,
                                // while the monster's position is compared as stored.
                                if ((Thing.obj_position == new Vector2((int)ourHero.obj_position.X + 1, (int)ourHero.obj_position.Y)) ||
                                    (Thing.obj_position == new Vector2((int)ourHero.obj_position.X, (int)ourHero.obj_position.Y)) ||
                                    (Thing.obj_position == new Vector2((int)ourHero.obj_position.X - 1, (int)ourHero.obj_position.Y)) ||
                                    (Thing.obj_position == new Vector2((int)ourHero.obj_position.X, (int)ourHero.obj_position.Y + 1)) ||
                                    (Thing.obj_position == new Vector2((int)ourHero.obj_position.X + 1, (int)ourHero.obj_position.Y + 1)) ||
                                    (Thing.obj_position == new Vector2((int)ourHero.obj_position.X - 1, (int)ourHero.obj_position.Y - 1)) ||
                                    (Thing.obj_position == new Vector2((int)ourHero.obj_position.X + 1, (int)ourHero.obj_position.Y - 1)) ||
                                    (Thing.obj_position == new Vector2((int)ourHero.obj_position.X - 1, (int)ourHero.obj_position.Y + 1)) ||
                                    (Thing.obj_position == new Vector2((int)ourHero.obj_position.X, (int)ourHero.obj_position.Y - 1)))
                                {


                                    //what if this is a trapper. he has full attack but sticks to objects
                                    if (Thing.obj_name == "Trapper" && Thing.obj_special != "Trapper")
                                    {
                                        // A Trapper that has not yet latched on attacks only from
                                        // the hero's exact cell. From a neighbouring cell it falls
                                        // through without setting moveFound, and the step blocks
                                        // below move it toward the hero.
                                        if (Thing.obj_position == ourHero.obj_position)
                                        {
                                            moveFound = 1;
                                            if (ourHero.obj_health > 0)
                                            {
                                                BattleMath(gameTime, Thing, ourHero);
                                            }
                                            // Once obj_special is "Trapper", later calls take the
                                            // general branch below and attack from any adjacent
                                            // cell. The special-move check further down then keeps
                                            // it from stepping.
                                            Thing.obj_special = "Trapper"; //so he won't move, but will attack
                                            // The hero is entangled whenever this branch runs,
                                            // whatever the outcome of BattleMath, and also when
                                            // the hero's health was already 0 and no attack was
                                            // made.
                                            ourHero.obj_entangled = true;//if trapper successfull, hero entangled
                                        }
                                    }
                                    //otherwise this battle is raw for everyone
                                    else
                                    {
                                        // Adjacent monsters spend their action on melee. moveFound
                                        // is set even when the hero is already at 0 health and
                                        // BattleMath is skipped, so such monsters do not step.
                                        moveFound = 1;
                                        if (ourHero.obj_health > 0)
                                        {
                                            BattleMath(gameTime, Thing, ourHero);
                                        }
                                    }
                                }

                                /////////////////SKIP THE MOVES ON MONSTER'S SPECIAL MOVE////////////////////
                                if (Thing.obj_special == "No Move" || Thing.obj_special == "Trapper" || Thing.obj_special == "Rabbit")
                                {
                                    // "No Move", "Trapper" and "Rabbit" forbid stepping. They are
                                    // checked after the melee test, so a monster with one of these
                                    // specials still attacks when adjacent.
                                    moveFound = 1;
                                }

                                    //////////////////PART 1////////////////////
                                    //Move monster diagonally FwdUpDown
                                    if (moveFound == 0 && (Thing.obj_position.Y < ourHero.obj_position.Y) && (Thing.obj_position.X < ourHero.obj_position.X))
                                    {
                                        // All eight step blocks share one walkability rule for the
                                        // target cell. 'F', 'H', 'X', 'Q', 'q', 'G', 'D', 'S',
                                        // 'N', 's', 'n', '{', '}' and digits '0' to '8' are open
                                        // to every monster. 'M' and 'm' need obj_friendsoflava or
                                        // obj_flyer, and 'W' and 'w' need obj_swimmer or
                                        // obj_flyer. obj_special "mover" passes the rule on any
                                        // cell. The blocks try (+X,+Y), (-X,+Y), (+X,-Y), (-X,-Y),
                                        // then +X, -X, +Y and -Y. The first that moves sets
                                        // moveFound to 1, so a call takes at most one step.
                                        if (gameGrid[(int)Thing.obj_position.X + 1, (int)Thing.obj_position.Y + 1] == 'F' ||
                                        gameGrid[(int)Thing.obj_position.X + 1, (int)Thing.obj_position.Y + 1] == 'H' ||
                                        gameGrid[(int)Thing.obj_position.X + 1, (int)Thing.obj_position.Y + 1] == 'X' ||
                                        gameGrid[(int)Thing.obj_position.X + 1, (int)Thing.obj_position.Y + 1] == 'Q' ||
                                        gameGrid[(int)Thing.obj_position.X + 1, (int)Thing.obj_position.Y + 1] == 'q' ||
                                        gameGrid[(int)Thing.obj_position.X + 1, (int)Thing.obj_position.Y + 1] == 'G' ||
                                        gameGrid[(int)Thing.obj_position.X + 1, (int)Thing.obj_position.Y + 1] == 'D' ||
                                        gameGrid[(int)Thing.obj_position.X + 1, (int)Thing.obj_position.Y + 1] == 'S' ||
                                        gameGrid[(int)Thing.obj_position.X + 1, (int)Thing.obj_position.Y + 1] == 'N' ||
                                        gameGrid[(int)Thing.obj_position.X + 1, (int)Thing.obj_position.Y + 1] == 's' ||
                                        gameGrid[(int)Thing.obj_position.X + 1, (int)Thing.obj_position.Y + 1] == 'n' ||
                                        gameGrid[(int)Thing.obj_position.X + 1, (int)Thing.obj_position.Y + 1] == '{' ||
                                        gameGrid[(int)Thing.obj_position.X + 1, (int)Thing.obj_position.Y + 1] == '}' ||
                                        (gameGrid[(int)Thing.obj_position.X + 1, (int)Thing.obj_position.Y + 1] >= '0' &&
                                        gameGrid[(int)Thing.obj_position.X + 1, (int)Thing.obj_position.Y + 1] <= '8') ||
                                        Thing.obj_special == "mover" ||
                                        ((gameGrid[(int)Thing.obj_position.X + 1, (int)Thing.obj_position.Y + 1] == 'M' ||
                                        gameGrid[(int)Thing.obj_position.X + 1, (int)Thing.obj_position.Y + 1] == 'm') &&
                                        (Thing.obj_friendsoflava || Thing.obj_flyer)) ||
                                        ((gameGrid[(int)Thing.obj_position.X + 1, (int)Thing.obj_position.Y + 1] == 'W' ||
                                        gameGrid[(int)Thing.obj_position.X + 1, (int)Thing.obj_position.Y + 1] == 'w') &&
                                        (Thing.obj_swimmer || Thing.obj_flyer)))
                                        {
                                            // Occupancy is checked only after the tile rule
                                            // passes; spotTaken collects hits from the monster
                                            // scan and from the hero check.
                                            bool spotTaken = false;
                                            //check to see if another monster is there
                                            for (int n = 0; n < maxItemByType; n++)
                                            {
                                                // && binds tighter than ||, so this reads (n != m &&
                                                // alive) || stoned. Any other living monster blocks
                                                // the cell, and so does any stoned monster, while
                                                // dead, non-stoned slots do not. Thing only reaches
                                                // this stage when it is not stoned, so its own slot
                                                // never counts.
                                                if ((n != m &&
                                                    (monsters[n].obj_alive) ||
                                                    monsters[n].obj_stoned))
                                                {
                                                    if (monsters[n].obj_position == new Vector2((int)Thing.obj_position.X + 1, (int)Thing.obj_position.Y + 1))
                                                    {
                                                        spotTaken = true;
                                                    }
                                                }
                                            }
                                            //check to see if the HERO is there
                                            if (ourHero.obj_position == new Vector2((int)Thing.obj_position.X + 1, (int)Thing.obj_position.Y + 1))
                                            {
                                                // A monster never steps onto the hero's cell;
                                                // contact with the hero goes through the melee
                                                // branch instead.
                                                spotTaken = true;
                                            }

                                            //move
                                            if (!spotTaken)
                                            {
                                                //if leaving a door, sound it
                                                if (gameGrid[(int)Thing.obj_position.X, (int)Thing.obj_position.Y] == 'D')
                                                {
                                                    // The door test reads the cell being left, before
                                                    // obj_position changes. The sound itself plays after
                                                    // the step blocks, placed from the new position.
                                                    playDoor = true;
                                                }

                                                // Both axes change together for a diagonal step.
                                                // obj_facingLeft is left unchanged here, as it is
                                                // for vertical steps; only the straight horizontal
                                                // blocks update it.
                                                Thing.obj_position.Y += 1;
                                                Thing.obj_position.X += 1;
                                                moveFound = 1;
                                            }
                                        }
                                    }
                                    //////////////////PART 2////////////////////
                                    //Move monster diagonally BakUpDown
                                    if (moveFound == 0 && (Thing.obj_position.Y < ourHero.obj_position.Y) && (Thing.obj_position.X > ourHero.obj_position.X))
                                    {
                                        // Same rule and checks as the first block, aimed at (X -
                                        // 1, Y + 1), used when the hero has a lower X and a higher
                                        // Y.
                                        if (gameGrid[(int)Thing.obj_position.X - 1, (int)Thing.obj_position.Y + 1] == 'F' ||
                                        gameGrid[(int)Thing.obj_position.X - 1, (int)Thing.obj_position.Y + 1] == 'H' ||
                                        gameGrid[(int)Thing.obj_position.X - 1, (int)Thing.obj_position.Y + 1] == 'X' ||
                                        gameGrid[(int)Thing.obj_position.X - 1, (int)Thing.obj_position.Y + 1] == 'Q' ||
                                        gameGrid[(int)Thing.obj_position.X - 1, (int)Thing.obj_position.Y + 1] == 'q' ||
                                        gameGrid[(int)Thing.obj_position.X - 1, (int)Thing.obj_position.Y + 1] == 'G' ||
                                        gameGrid[(int)Thing.obj_position.X - 1, (int)Thing.obj_position.Y + 1] == 'D' ||
                                        gameGrid[(int)Thing.obj_position.X - 1, (int)Thing.obj_position.Y + 1] == 'S' ||
                                        gameGrid[(int)Thing.obj_position.X - 1, (int)Thing.obj_position.Y + 1] == 'N' ||
                                        gameGrid[(int)Thing.obj_position.X - 1, (int)Thing.obj_position.Y + 1] == 's' ||
                                        gameGrid[(int)Thing.obj_position.X - 1, (int)Thing.obj_position.Y + 1] == 'n' ||
                                        gameGrid[(int)Thing.obj_position.X - 1, (int)Thing.obj_position.Y + 1] == '{' ||
                                        gameGrid[(int)Thing.obj_position.X - 1, (int)Thing.obj_position.Y + 1] == '}' ||
                                        (gameGrid[(int)Thing.obj_position.X - 1, (int)Thing.obj_position.Y + 1] >= '0' &&
                                        gameGrid[(int)Thing.obj_position.X - 1, (int)Thing.obj_position.Y + 1] <= '8') ||
                                        Thing.obj_special == "mover" ||
                                        ((gameGrid[(int)Thing.obj_position.X - 1, (int)Thing.obj_position.Y + 1] == 'M' ||
                                        gameGrid[(int)Thing.obj_position.X - 1, (int)Thing.obj_position.Y + 1] == 'm') &&
                                        (Thing.obj_friendsoflava || Thing.obj_flyer)) ||
                                        ((gameGrid[(int)Thing.obj_position.X - 1, (int)Thing.obj_position.Y + 1] == 'W' ||
                                        gameGrid[(int)Thing.obj_position.X - 1, (int)Thing.obj_position.Y + 1] == 'w') &&
                                        (Thing.obj_swimmer || Thing.obj_flyer)))
                                        {
                                            bool spotTaken = false;
                                            //check to see if another monster is there
                                            for (int n = 0; n < maxItemByType; n++)
                                            {
                                                if ((n != m &&
                                                    (monsters[n].obj_alive) ||
                                                    monsters[n].obj_stoned))
                                                {
                                                    if (monsters[n].obj_position == new Vector2((int)Thing.obj_position.X - 1, (int)Thing.obj_position.Y + 1))
                                                    {
                                                        spotTaken = true;
                                                    }
                                                }
                                            }
                                            //check to see if the HERO is there
                                            if (ourHero.obj_position == new Vector2((int)Thing.obj_position.X - 1, (int)Thing.obj_position.Y + 1))
                                            {
                                                spotTaken = true;
                                            }

                                            //move
                                            if (!spotTaken)
                                            {
                                                //if leaving a door, sound it
                                                if (gameGrid[(int)Thing.obj_position.X, (int)Thing.obj_position.Y] == 'D')
                                                {
                                                    playDoor = true;
                                                }

                                                Thing.obj_position.Y += 1;
                                                Thing.obj_position.X -= 1;
                                                moveFound = 1;
                                            }
                                        }
                                    }
                                    //////////////////PART 3////////////////////
                                    //Move monster diagonally FwdDownDown
                                    if (moveFound == 0 && (Thing.obj_position.Y > ourHero.obj_position.Y) && (Thing.obj_position.X < ourHero.obj_position.X))
                                    {
                                        // Targets (X + 1, Y - 1), used when the hero has a higher
                                        // X and a lower Y.
                                        if (gameGrid[(int)Thing.obj_position.X + 1, (int)Thing.obj_position.Y - 1] == 'F' ||
                                        gameGrid[(int)Thing.obj_position.X + 1, (int)Thing.obj_position.Y - 1] == 'H' ||
                                        gameGrid[(int)Thing.obj_position.X + 1, (int)Thing.obj_position.Y - 1] == 'X' ||
                                        gameGrid[(int)Thing.obj_position.X + 1, (int)Thing.obj_position.Y - 1] == 'Q' ||
                                        gameGrid[(int)Thing.obj_position.X + 1, (int)Thing.obj_position.Y - 1] == 'q' ||
                                        gameGrid[(int)Thing.obj_position.X + 1, (int)Thing.obj_position.Y - 1] == 'G' ||
                                        gameGrid[(int)Thing.obj_position.X + 1, (int)Thing.obj_position.Y - 1] == 'D' ||
                                        gameGrid[(int)Thing.obj_position.X + 1, (int)Thing.obj_position.Y - 1] == 'S' ||
                                        gameGrid[(int)Thing.obj_position.X + 1, (int)Thing.obj_position.Y - 1] == 'N' ||
                                        gameGrid[(int)Thing.obj_position.X + 1, (int)Thing.obj_position.Y - 1] == 's' ||
                                        gameGrid[(int)Thing.obj_position.X + 1, (int)Thing.obj_position.Y - 1] == 'n' ||
                                        gameGrid[(int)Thing.obj_position.X + 1, (int)Thing.obj_position.Y - 1] == '{' ||
                                        gameGrid[(int)Thing.obj_position.X + 1, (int)Thing.obj_position.Y - 1] == '}' ||
                                        (gameGrid[(int)Thing.obj_position.X + 1, (int)Thing.obj_position.Y - 1] >= '0' &&
                                        gameGrid[(int)Thing.obj_position.X + 1, (int)Thing.obj_position.Y - 1] <= '8') ||
                                        Thing.obj_special == "mover" ||
                                        ((gameGrid[(int)Thing.obj_position.X + 1, (int)Thing.obj_position.Y - 1] == 'M' ||
                                        gameGrid[(int)Thing.obj_position.X + 1, (int)Thing.obj_position.Y - 1] == 'm') &&
                                        (Thing.obj_friendsoflava || Thing.obj_flyer)) ||
                                        ((gameGrid[(int)Thing.obj_position.X + 1, (int)Thing.obj_position.Y - 1] == 'W' ||
                                        gameGrid[(int)Thing.obj_position.X + 1, (int)Thing.obj_position.Y - 1] == 'w') &&
                                        (Thing.obj_swimmer || Thing.obj_flyer)))
                                        {
                                            bool spotTaken = false;
                                            //check to see if another monster is there
                                            for (int n = 0; n < maxItemByType; n++)
                                            {
                                                if ((n != m &&
                                                    (monsters[n].obj_alive) ||
                                                    monsters[n].obj_stoned))
                                                {
                                                    if (monsters[n].obj_position == new Vector2((int)Thing.obj_position.X + 1, (int)Thing.obj_position.Y - 1))
                                                    {
                                                        spotTaken = true;
                                                    }
                                                }
                                            }
                                            //check to see if the HERO is there
                                            if (ourHero.obj_position == new Vector2((int)Thing.obj_position.X + 1, (int)Thing.obj_position.Y - 1))
                                            {
                                                spotTaken = true;
                                            }

                                            //move
                                            if (!spotTaken)
                                            {
                                                //if leaving a door, sound it
                                                if (gameGrid[(int)Thing.obj_position.X, (int)Thing.obj_position.Y] == 'D')
                                                {
                                                    playDoor = true;
                                                }

                                                Thing.obj_position.Y -= 1;
                                                Thing.obj_position.X += 1;//will add angling to right
                                                moveFound = 1;
                                            }
                                        }
                                    }
                                    //////////////////PART 4////////////////////
                                    //Move monster diagonally BakDownDown
                                    if (moveFound == 0 && (Thing.obj_position.Y > ourHero.obj_position.Y) && (Thing.obj_position.X > ourHero.obj_position.X))
                                    {
                                        // Targets (X - 1, Y - 1), the last diagonal, used when the
                                        // hero is lower on both axes.
                                        if (gameGrid[(int)Thing.obj_position.X - 1, (int)Thing.obj_position.Y - 1] == 'F' ||
                                        gameGrid[(int)Thing.obj_position.X - 1, (int)Thing.obj_position.Y - 1] == 'H' ||
                                        gameGrid[(int)Thing.obj_position.X - 1, (int)Thing.obj_position.Y - 1] == 'X' ||
                                        gameGrid[(int)Thing.obj_position.X - 1, (int)Thing.obj_position.Y - 1] == 'Q' ||
                                        gameGrid[(int)Thing.obj_position.X - 1, (int)Thing.obj_position.Y - 1] == 'q' ||
                                        gameGrid[(int)Thing.obj_position.X - 1, (int)Thing.obj_position.Y - 1] == 'G' ||
                                        gameGrid[(int)Thing.obj_position.X - 1, (int)Thing.obj_position.Y - 1] == 'D' ||
                                        gameGrid[(int)Thing.obj_position.X - 1, (int)Thing.obj_position.Y - 1] == 'S' ||
                                        gameGrid[(int)Thing.obj_position.X - 1, (int)Thing.obj_position.Y - 1] == 'N' ||
                                        gameGrid[(int)Thing.obj_position.X - 1, (int)Thing.obj_position.Y - 1] == 's' ||
                                        gameGrid[(int)Thing.obj_position.X - 1, (int)Thing.obj_position.Y - 1] == 'n' ||
                                        gameGrid[(int)Thing.obj_position.X - 1, (int)Thing.obj_position.Y - 1] == '{' ||
                                        gameGrid[(int)Thing.obj_position.X - 1, (int)Thing.obj_position.Y - 1] == '}' ||
                                        (gameGrid[(int)Thing.obj_position.X - 1, (int)Thing.obj_position.Y - 1] >= '0' &&
                                        gameGrid[(int)Thing.obj_position.X - 1, (int)Thing.obj_position.Y - 1] <= '8') ||
                                        Thing.obj_special == "mover" ||
                                        ((gameGrid[(int)Thing.obj_position.X - 1, (int)Thing.obj_position.Y - 1] == 'M' ||
                                        gameGrid[(int)Thing.obj_position.X - 1, (int)Thing.obj_position.Y - 1] == 'm') &&
                                        (Thing.obj_friendsoflava || Thing.obj_flyer)) ||
                                        ((gameGrid[(int)Thing.obj_position.X - 1, (int)Thing.obj_position.Y - 1] == 'W' ||
                                        gameGrid[(int)Thing.obj_position.X - 1, (int)Thing.obj_position.Y - 1] == 'w') &&
                                        (Thing.obj_swimmer || Thing.obj_flyer)))
                                        {
                                            bool spotTaken = false;
                                            //check to see if another monster is there
                                            for (int n = 0; n < maxItemByType; n++)
                                            {
                                                if ((n != m &&
                                                    (monsters[n].obj_alive) ||
                                                    monsters[n].obj_stoned))
                                                {
                                                    if (monsters[n].obj_position == new Vector2((int)Thing.obj_position.X - 1, (int)Thing.obj_position.Y - 1))
                                                    {
                                                        spotTaken = true;
                                                    }
                                                }
                                            }
                                            //check to see if the HERO is there
                                            if (ourHero.obj_position == new Vector2((int)Thing.obj_position.X - 1, (int)Thing.obj_position.Y - 1))
                                            {
                                                spotTaken = true;
                                            }

                                            //move
                                            if (!spotTaken)
                                            {
                                                //if leaving a door, sound it
                                                if (gameGrid[(int)Thing.obj_position.X, (int)Thing.obj_position.Y] == 'D')
                                                {
                                                    playDoor = true;
                                                }

                                                Thing.obj_position.Y -= 1;
                                                Thing.obj_position.X -= 1;
                                                moveFound = 1;
                                            }
                                        }
                                    }
                                    //////////////////PART 5////////////////////
                                    //Move monster horizontale FwdLeft
                                    if (moveFound == 0 && (Thing.obj_position.X < ourHero.obj_position.X))
                                    {
                                        // Straight steps are fallbacks. With the monster at (5, 5)
                                        // and the hero at (8, 9), a failed (6, 6) in the first
                                        // block leads here to try (6, 5), and if that fails too,
                                        // the +Y block tries (5, 6). When the hero shares the
                                        // monster's row or column, no diagonal block applies and
                                        // only the straight tests run.
                                        if (gameGrid[(int)Thing.obj_position.X + 1, (int)Thing.obj_position.Y] == 'F' ||
                                        gameGrid[(int)Thing.obj_position.X + 1, (int)Thing.obj_position.Y] == 'H' ||
                                        gameGrid[(int)Thing.obj_position.X + 1, (int)Thing.obj_position.Y] == 'X' ||
                                        gameGrid[(int)Thing.obj_position.X + 1, (int)Thing.obj_position.Y] == 'Q' ||
                                        gameGrid[(int)Thing.obj_position.X + 1, (int)Thing.obj_position.Y] == 'q' ||
                                        gameGrid[(int)Thing.obj_position.X + 1, (int)Thing.obj_position.Y] == 'G' ||
                                        gameGrid[(int)Thing.obj_position.X + 1, (int)Thing.obj_position.Y] == 'D' ||
                                        gameGrid[(int)Thing.obj_position.X + 1, (int)Thing.obj_position.Y] == 'S' ||
                                        gameGrid[(int)Thing.obj_position.X + 1, (int)Thing.obj_position.Y] == 'N' ||
                                        gameGrid[(int)Thing.obj_position.X + 1, (int)Thing.obj_position.Y] == 's' ||
                                        gameGrid[(int)Thing.obj_position.X + 1, (int)Thing.obj_position.Y] == 'n' ||
                                        gameGrid[(int)Thing.obj_position.X + 1, (int)Thing.obj_position.Y] == '}' ||
                                        gameGrid[(int)Thing.obj_position.X + 1, (int)Thing.obj_position.Y] == '{' ||
                                        (gameGrid[(int)Thing.obj_position.X + 1, (int)Thing.obj_position.Y] >= '0' &&
                                        gameGrid[(int)Thing.obj_position.X + 1, (int)Thing.obj_position.Y] <= '8') ||
                                        Thing.obj_special == "mover" ||
                                        ((gameGrid[(int)Thing.obj_position.X + 1, (int)Thing.obj_position.Y] == 'M' ||
                                        gameGrid[(int)Thing.obj_position.X + 1, (int)Thing.obj_position.Y] == 'm') &&
                                        (Thing.obj_friendsoflava || Thing.obj_flyer)) ||
                                        ((gameGrid[(int)Thing.obj_position.X + 1, (int)Thing.obj_position.Y] == 'W' ||
                                        gameGrid[(int)Thing.obj_position.X + 1, (int)Thing.obj_position.Y] == 'w') &&
                                        (Thing.obj_swimmer || Thing.obj_flyer)))
                                        {
                                            bool spotTaken = false;
                                            //check to see if another monster is there
                                            for (int n = 0; n < maxItemByType; n++)
                                            {
                                                if ((n != m &&
                                                    (monsters[n].obj_alive) ||
                                                    monsters[n].obj_stoned))
                                                {
                                                    if (monsters[n].obj_position == new Vector2((int)Thing.obj_position.X + 1, (int)Thing.obj_position.Y))
                                                    {
                                                        spotTaken = true;
                                                    }
                                                }
                                            }
                                            //check to see if the HERO is there
                                            if (ourHero.obj_position == new Vector2((int)Thing.obj_position.X + 1, (int)Thing.obj_position.Y))
                                            {
                                                spotTaken = true;
                                            }

                                            //move
                                            if (!spotTaken)
                                            {
                                                //if leaving a door, sound it
                                                if (gameGrid[(int)Thing.obj_position.X, (int)Thing.obj_position.Y] == 'D')
                                                {
                                                    playDoor = true;
                                                }

                                                Thing.obj_position.X += 1;
                                                moveFound = 1;
                                                // A +X step turns the monster to face right.
                                                Thing.obj_facingLeft = false;
                                            }
                                        }
                                    }

                                    //////////////////PART 6////////////////////
                                    //Move monster horizontale BakLeft
                                    if (moveFound == 0 && (Thing.obj_position.X > ourHero.obj_position.X))
                                    {
                                        // Targets (X - 1, Y), used when the hero has a lower X; it
                                        // is reached only if no diagonal moved the monster.
                                        if (gameGrid[(int)Thing.obj_position.X - 1, (int)Thing.obj_position.Y] == 'F' ||
                                        gameGrid[(int)Thing.obj_position.X - 1, (int)Thing.obj_position.Y] == 'H' ||
                                        gameGrid[(int)Thing.obj_position.X - 1, (int)Thing.obj_position.Y] == 'X' ||
                                        gameGrid[(int)Thing.obj_position.X - 1, (int)Thing.obj_position.Y] == 'Q' ||
                                        gameGrid[(int)Thing.obj_position.X - 1, (int)Thing.obj_position.Y] == 'q' ||
                                        gameGrid[(int)Thing.obj_position.X - 1, (int)Thing.obj_position.Y] == 'G' ||
                                        gameGrid[(int)Thing.obj_position.X - 1, (int)Thing.obj_position.Y] == 'D' ||
                                        gameGrid[(int)Thing.obj_position.X - 1, (int)Thing.obj_position.Y] == 'S' ||
                                        gameGrid[(int)Thing.obj_position.X - 1, (int)Thing.obj_position.Y] == 'N' ||
                                        gameGrid[(int)Thing.obj_position.X - 1, (int)Thing.obj_position.Y] == 's' ||
                                        gameGrid[(int)Thing.obj_position.X - 1, (int)Thing.obj_position.Y] == 'n' ||
                                        gameGrid[(int)Thing.obj_position.X - 1, (int)Thing.obj_position.Y] == '{' ||
                                        gameGrid[(int)Thing.obj_position.X - 1, (int)Thing.obj_position.Y] == '}' ||
                                        (gameGrid[(int)Thing.obj_position.X - 1, (int)Thing.obj_position.Y] >= '0' &&
                                        gameGrid[(int)Thing.obj_position.X - 1, (int)Thing.obj_position.Y] <= '8') ||
                                        Thing.obj_special == "mover" ||
                                        ((gameGrid[(int)Thing.obj_position.X - 1, (int)Thing.obj_position.Y] == 'M' ||
                                        gameGrid[(int)Thing.obj_position.X - 1, (int)Thing.obj_position.Y] == 'm') &&
                                        (Thing.obj_friendsoflava || Thing.obj_flyer)) ||
                                        ((gameGrid[(int)Thing.obj_position.X - 1, (int)Thing.obj_position.Y] == 'W' ||
                                        gameGrid[(int)Thing.obj_position.X - 1, (int)Thing.obj_position.Y] == 'w') &&
                                        (Thing.obj_swimmer || Thing.obj_flyer)))
                                        {
                                            bool spotTaken = false;
                                            //check to see if another monster is there
                                            for (int n = 0; n < maxItemByType; n++)
                                            {
                                                if ((n != m &&
                                                    (monsters[n].obj_alive) ||
                                                    monsters[n].obj_stoned))
                                                {
                                                    if (monsters[n].obj_position == new Vector2((int)Thing.obj_position.X - 1, (int)Thing.obj_position.Y))
                                                    {
                                                        spotTaken = true;
                                                    }
                                                }
                                            }
                                            //check to see if the HERO is there
                                            if (ourHero.obj_position == new Vector2((int)Thing.obj_position.X - 1, (int)Thing.obj_position.Y))
                                            {
                                                spotTaken = true;
                                            }

                                            //move
                                            if (!spotTaken)
                                            {
                                                //if leaving a door, sound it
                                                if (gameGrid[(int)Thing.obj_position.X, (int)Thing.obj_position.Y] == 'D')
                                                {
                                                    playDoor = true;
                                                }

                                                Thing.obj_position.X -= 1;
                                                moveFound = 1;
                                                // A -X step turns the monster to face left.
                                                Thing.obj_facingLeft = true;
                                            }
                                        }
                                    }
                                    //////////////////PART 7////////////////////
                                    //Move monster vertically FwdDown
                                    if (moveFound == 0 && (Thing.obj_position.Y < ourHero.obj_position.Y))
                                    {
                                        // Targets (X, Y + 1). Vertical steps come last, after the
                                        // diagonals and the horizontal steps have failed or not
                                        // applied.
                                        if (gameGrid[(int)Thing.obj_position.X, (int)Thing.obj_position.Y + 1] == 'F' ||
                                        gameGrid[(int)Thing.obj_position.X, (int)Thing.obj_position.Y + 1] == 'H' ||
                                        gameGrid[(int)Thing.obj_position.X, (int)Thing.obj_position.Y + 1] == 'X' ||
                                        gameGrid[(int)Thing.obj_position.X, (int)Thing.obj_position.Y + 1] == 'Q' ||
                                        gameGrid[(int)Thing.obj_position.X, (int)Thing.obj_position.Y + 1] == 'q' ||
                                        gameGrid[(int)Thing.obj_position.X, (int)Thing.obj_position.Y + 1] == 'G' ||
                                        gameGrid[(int)Thing.obj_position.X, (int)Thing.obj_position.Y + 1] == 'D' ||
                                        gameGrid[(int)Thing.obj_position.X, (int)Thing.obj_position.Y + 1] == 'S' ||
                                        gameGrid[(int)Thing.obj_position.X, (int)Thing.obj_position.Y + 1] == 'N' ||
                                        gameGrid[(int)Thing.obj_position.X, (int)Thing.obj_position.Y + 1] == 's' ||
                                        gameGrid[(int)Thing.obj_position.X, (int)Thing.obj_position.Y + 1] == 'n' ||
                                        gameGrid[(int)Thing.obj_position.X, (int)Thing.obj_position.Y + 1] == '{' ||
                                        gameGrid[(int)Thing.obj_position.X, (int)Thing.obj_position.Y + 1] == '}' ||
                                        (gameGrid[(int)Thing.obj_position.X, (int)Thing.obj_position.Y + 1] >= '0' &&
                                        gameGrid[(int)Thing.obj_position.X, (int)Thing.obj_position.Y + 1] <= '8') ||
                                        Thing.obj_special == "mover" ||
                                        ((gameGrid[(int)Thing.obj_position.X, (int)Thing.obj_position.Y + 1] == 'M' ||
                                        gameGrid[(int)Thing.obj_position.X, (int)Thing.obj_position.Y + 1] == 'm') &&
                                        (Thing.obj_friendsoflava || Thing.obj_flyer)) ||
                                        ((gameGrid[(int)Thing.obj_position.X, (int)Thing.obj_position.Y + 1] == 'W' ||
                                        gameGrid[(int)Thing.obj_position.X, (int)Thing.obj_position.Y + 1] == 'w') &&
                                        (Thing.obj_swimmer || Thing.obj_flyer)))
                                        {
                                            bool spotTaken = false;
                                            //check to see if another monster is there
                                            for (int n = 0; n < maxItemByType; n++)
                                            {
                                                if ((n != m &&
                                                    (monsters[n].obj_alive) ||
                                                    monsters[n].obj_stoned))
                                                {
                                                    if (monsters[n].obj_position == new Vector2((int)Thing.obj_position.X, (int)Thing.obj_position.Y + 1))
                                                    {
                                                        spotTaken = true;
                                                    }
                                                }
                                            }
                                            //check to see if the HERO is there
                                            if (ourHero.obj_position == new Vector2((int)Thing.obj_position.X, (int)Thing.obj_position.Y + 1))
                                            {
                                                spotTaken = true;
                                            }

                                            //move
                                            if (!spotTaken)
                                            {
                                                //if leaving a door, sound it
                                                if (gameGrid[(int)Thing.obj_position.X, (int)Thing.obj_position.Y] == 'D')
                                                {
                                                    playDoor = true;
                                                }

                                                Thing.obj_position.Y += 1;
                                                moveFound = 1;
                                            }
                                        }

                                    }

                                    //////////////////PART8////////////////////
                                    //Move monster vertically BakUp
                                    if (moveFound == 0 && (Thing.obj_position.Y > ourHero.obj_position.Y))
                                    {
                                        // Targets (X, Y - 1), the final option. If it fails too,
                                        // moveFound stays 0 and the monster holds its cell for
                                        // this call.
                                        if (gameGrid[(int)Thing.obj_position.X, (int)Thing.obj_position.Y - 1] == 'F' ||
                                        gameGrid[(int)Thing.obj_position.X, (int)Thing.obj_position.Y - 1] == 'H' ||
                                        gameGrid[(int)Thing.obj_position.X, (int)Thing.obj_position.Y - 1] == 'X' ||
                                        gameGrid[(int)Thing.obj_position.X, (int)Thing.obj_position.Y - 1] == 'G' ||
                                        gameGrid[(int)Thing.obj_position.X, (int)Thing.obj_position.Y - 1] == 'Q' ||
                                        gameGrid[(int)Thing.obj_position.X, (int)Thing.obj_position.Y - 1] == 'q' ||
                                        gameGrid[(int)Thing.obj_position.X, (int)Thing.obj_position.Y - 1] == 'D' ||
                                        gameGrid[(int)Thing.obj_position.X, (int)Thing.obj_position.Y - 1] == 'S' ||
                                        gameGrid[(int)Thing.obj_position.X, (int)Thing.obj_position.Y - 1] == 'N' ||
                                        gameGrid[(int)Thing.obj_position.X, (int)Thing.obj_position.Y - 1] == 's' ||
                                        gameGrid[(int)Thing.obj_position.X, (int)Thing.obj_position.Y - 1] == 'n' ||
                                        gameGrid[(int)Thing.obj_position.X, (int)Thing.obj_position.Y - 1] == '{' ||
                                        gameGrid[(int)Thing.obj_position.X, (int)Thing.obj_position.Y - 1] == '}' ||
                                        (gameGrid[(int)Thing.obj_position.X, (int)Thing.obj_position.Y - 1] >= '0' &&
                                        gameGrid[(int)Thing.obj_position.X, (int)Thing.obj_position.Y - 1] <= '8') ||
                                        Thing.obj_special == "mover" ||
                                        ((gameGrid[(int)Thing.obj_position.X, (int)Thing.obj_position.Y - 1] == 'M' ||
                                        gameGrid[(int)Thing.obj_position.X, (int)Thing.obj_position.Y - 1] == 'm') &&
                                        (Thing.obj_friendsoflava || Thing.obj_flyer)) ||
                                        ((gameGrid[(int)Thing.obj_position.X, (int)Thing.obj_position.Y - 1] == 'W' ||
                                        gameGrid[(int)Thing.obj_position.X, (int)Thing.obj_position.Y - 1] == 'w') &&
                                        (Thing.obj_swimmer || Thing.obj_flyer)))
                                        {
                                            bool spotTaken = false;
                                            //check to see if another monster is there
                                            for (int n = 0; n < maxItemByType; n++)
                                            {
                                                if ((n != m &&
                                                    (monsters[n].obj_alive) ||
                                                    monsters[n].obj_stoned))
                                                {
                                                    if (monsters[n].obj_position == new Vector2((int)Thing.obj_position.X, (int)Thing.obj_position.Y - 1))
                                                    {
                                                        spotTaken = true;
                                                    }
                                                }
                                            }
                                            //check to see if the HERO is there
                                            if (ourHero.obj_position == new Vector2((int)Thing.obj_position.X, (int)Thing.obj_position.Y - 1))
                                            {
                                                spotTaken = true;
                                            }

                                            //move
                                            if (!spotTaken)
                                            {
                                                //if leaving a door, sound it
                                                if (gameGrid[(int)Thing.obj_position.X, (int)Thing.obj_position.Y] == 'D')
                                                {
                                                    playDoor = true;
                                                }

                                                Thing.obj_position.Y -= 1;
                                                moveFound = 1;
                                            }
                                        }
                                    }

                                    // Runs inside each monster's movement block once its step
                                    // attempts are done, so the door sound belongs to the monster
                                    // that just left the door.
                                    if (playDoor)
                                    {
                                        //create a spaitial door effect based on hero position and monster position
                                        float pan = (ourHero.obj_position.X - Thing.obj_position.X) / 50;
                                        // Same scaling as the squish. A monster 3 columns and 1
                                        // row from the hero after its step gives max(2, 4) / 2 =
                                        // 2, which is half of opt_soundVolume. Its pan is 0.06 or
                                        // -0.06, depending on which side the hero is.
                                        float distance = MathHelper.Max(2, (Math.Abs(ourHero.obj_position.X - Thing.obj_position.X) + Math.Abs(ourHero.obj_position.Y - Thing.obj_position.Y))) / 2;
                                        Sound.doorNoise.Play((float)option.opt_soundVolume / distance, 0, pan);
                                        playDoor = false;
                                    }
                                }

                            }

                        }

                    }

                }


            // Cleared after every slot has been visited; this method only resets monsterMove and
            // never reads it.
            monsterMove = 0;
        }

        #endregion
    }
}
