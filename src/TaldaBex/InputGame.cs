using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using Microsoft.Xna.Framework.Storage;
using TaldaBex.HUD;
using TaldaBex.SpecialEffects;

namespace TaldaBex
{
    /// <summary>
    /// The Deeper Game Class
    /// This is our main class for the Dungeons Den game.  Take care when modifying this class
    /// as it is fairly critical.  The organization of the documention (the #regions).  The Input is 
    /// in one file, the interaction with the playing map in another, and functions that update the screen
    /// are located in the Main().cs file.
    /// </summary>
    /// 
    public partial class Deeper : Game
    {
        /// <summary>
        /// Plays one step for the hero. It fights the first adjacent monster if there is one;
        /// otherwise it sweeps the exit's quad in rows or columns, or heads for that quad with
        /// NPCMove. It then searches, advances the level when buttonAAction is 2, and checks
        /// whether to leave autoplay or switch to the menu.
        /// </summary>
        public static void AutoPlay()
        {
            bool monsterInSite = false;
            bool moved = false;

            // This is my autoplay, I am sure it is flawed,
            // By default the heroquad variable is the quad of the map.
            // looking for monsters as I go, moving right to left, then back up
            int test = 0;

            // test becomes the index of the quad that holds the exit, on a 3-by-3 layout numbered
            // row by row. Column splits at X 17 and 34 add 0, 1 or 2, and row splits at Y 10 and
            // 20 add 0, 3 or 6. Example: an exit at (40, 12) gives 2 + 3 = 5. The result is
            // compared with heroQuad below, so both must use the same numbering.
            if (exitGrid.X >= 17) { test++; }
            if (exitGrid.X >= 34) { test++; }
            if (exitGrid.Y >= 10) { test = test + 3; }
            if (exitGrid.Y >= 20) { test = test + 3; }

            for (int i = 0; i < maxItemByType; i++)
            {
                if (!monsterInSite)
                {
                    if (monsters[i].obj_alive)
                    {
                        // Matches any of the eight neighbouring cells, diagonals included, with
                        // the hero's position truncated to whole cells. Only the first live
                        // adjacent monster in array order gets a BattleMath call, since
                        // monsterInSite blocks the rest. Any fight also cancels every move below.
                        if (monsters[i].obj_position == new Vector2((int)ourHero.obj_position.X + 1, (int)ourHero.obj_position.Y) ||
                        monsters[i].obj_position == new Vector2((int)ourHero.obj_position.X - 1, (int)ourHero.obj_position.Y) ||
                        monsters[i].obj_position == new Vector2((int)ourHero.obj_position.X, (int)ourHero.obj_position.Y + 1) ||
                        monsters[i].obj_position == new Vector2((int)ourHero.obj_position.X + 1, (int)ourHero.obj_position.Y + 1) ||
                        monsters[i].obj_position == new Vector2((int)ourHero.obj_position.X - 1, (int)ourHero.obj_position.Y - 1) ||
                        monsters[i].obj_position == new Vector2((int)ourHero.obj_position.X + 1, (int)ourHero.obj_position.Y - 1) ||
                        monsters[i].obj_position == new Vector2((int)ourHero.obj_position.X - 1, (int)ourHero.obj_position.Y + 1) ||
                        monsters[i].obj_position == new Vector2((int)ourHero.obj_position.X, (int)ourHero.obj_position.Y - 1))
                        {
                            monsterInSite = true;
                            BattleMath(gameTime, Deeper.ourHero, Deeper.monsters[i]);
                        }
                    }
                }
            }
            // Inside the exit's quad the hero sweeps back and forth; anywhere else NPCMove steers
            // it toward that quad.
            if (heroQuad == test)
            {
                if ((!monsterInSite) && (!moved))
                {
                    // Check Left
                    if (menuDirection == "Left")
                    {
                        // gameGrid is indexed [X, Y]. The walkable set is F, H, X, G, D, q, {, }
                        // and the digits 0 to 9, and the same set is repeated in every direction
                        // check below.
                        if (gameGrid[(int)ourHero.obj_position.X - 1, (int)ourHero.obj_position.Y] == 'F' ||
                            gameGrid[(int)ourHero.obj_position.X - 1, (int)ourHero.obj_position.Y] == 'H' ||
                            gameGrid[(int)ourHero.obj_position.X - 1, (int)ourHero.obj_position.Y] == 'X' ||
                            gameGrid[(int)ourHero.obj_position.X - 1, (int)ourHero.obj_position.Y] == 'G' ||
                            gameGrid[(int)ourHero.obj_position.X - 1, (int)ourHero.obj_position.Y] == 'D' ||
                            gameGrid[(int)ourHero.obj_position.X - 1, (int)ourHero.obj_position.Y] == '}' ||
                            gameGrid[(int)ourHero.obj_position.X - 1, (int)ourHero.obj_position.Y] == 'q' ||
                            gameGrid[(int)ourHero.obj_position.X - 1, (int)ourHero.obj_position.Y] == '{' ||
                           (gameGrid[(int)ourHero.obj_position.X - 1, (int)ourHero.obj_position.Y] >= '0' &&
                            gameGrid[(int)ourHero.obj_position.X - 1, (int)ourHero.obj_position.Y] <= '9'))
                        {
                            ourHero.obj_position.X = ourHero.obj_position.X - 1;
                            moved = true;
                        }
                    }
                    // Check Up.
                    if (menuDirection == "Up")
                    {
                        if (gameGrid[(int)ourHero.obj_position.X, (int)ourHero.obj_position.Y - 1] == 'F' ||
                            gameGrid[(int)ourHero.obj_position.X, (int)ourHero.obj_position.Y - 1] == 'H' ||
                            gameGrid[(int)ourHero.obj_position.X, (int)ourHero.obj_position.Y - 1] == 'X' ||
                            gameGrid[(int)ourHero.obj_position.X, (int)ourHero.obj_position.Y - 1] == 'G' ||
                            gameGrid[(int)ourHero.obj_position.X, (int)ourHero.obj_position.Y - 1] == 'D' ||
                            gameGrid[(int)ourHero.obj_position.X, (int)ourHero.obj_position.Y - 1] == 'q' ||
                            gameGrid[(int)ourHero.obj_position.X, (int)ourHero.obj_position.Y - 1] == '}' ||
                            gameGrid[(int)ourHero.obj_position.X, (int)ourHero.obj_position.Y - 1] == '{' ||
                           (gameGrid[(int)ourHero.obj_position.X, (int)ourHero.obj_position.Y - 1] >= '0' &&
                            gameGrid[(int)ourHero.obj_position.X, (int)ourHero.obj_position.Y - 1] <= '9'))
                        {
                            ourHero.obj_position.Y = ourHero.obj_position.Y - 1;
                            moved = true;
                        }
                    }
                    // Check Right.
                    if (menuDirection == "Right")
                    {
                        if (gameGrid[(int)ourHero.obj_position.X + 1, (int)ourHero.obj_position.Y] == 'F' ||
                            gameGrid[(int)ourHero.obj_position.X + 1, (int)ourHero.obj_position.Y] == 'H' ||
                            gameGrid[(int)ourHero.obj_position.X + 1, (int)ourHero.obj_position.Y] == 'X' ||
                            gameGrid[(int)ourHero.obj_position.X + 1, (int)ourHero.obj_position.Y] == 'G' ||
                            gameGrid[(int)ourHero.obj_position.X + 1, (int)ourHero.obj_position.Y] == 'D' ||
                            gameGrid[(int)ourHero.obj_position.X + 1, (int)ourHero.obj_position.Y] == 'q' ||
                            gameGrid[(int)ourHero.obj_position.X + 1, (int)ourHero.obj_position.Y] == '}' ||
                            gameGrid[(int)ourHero.obj_position.X + 1, (int)ourHero.obj_position.Y] == '{' ||
                           (gameGrid[(int)ourHero.obj_position.X + 1, (int)ourHero.obj_position.Y] >= '0' &&
                            gameGrid[(int)ourHero.obj_position.X + 1, (int)ourHero.obj_position.Y] <= '9'))
                        {
                            ourHero.obj_position.X = ourHero.obj_position.X + 1;
                            moved = true;
                        }
                    }
                    // Check Down.
                    if (menuDirection == "Down")
                    {
                        if (gameGrid[(int)ourHero.obj_position.X, (int)ourHero.obj_position.Y + 1] == 'F' ||
                            gameGrid[(int)ourHero.obj_position.X, (int)ourHero.obj_position.Y + 1] == 'H' ||
                            gameGrid[(int)ourHero.obj_position.X, (int)ourHero.obj_position.Y + 1] == 'X' ||
                            gameGrid[(int)ourHero.obj_position.X, (int)ourHero.obj_position.Y + 1] == 'G' ||
                            gameGrid[(int)ourHero.obj_position.X, (int)ourHero.obj_position.Y + 1] == 'D' ||
                            gameGrid[(int)ourHero.obj_position.X, (int)ourHero.obj_position.Y + 1] == 'q' ||
                            gameGrid[(int)ourHero.obj_position.X, (int)ourHero.obj_position.Y + 1] == '}' ||
                            gameGrid[(int)ourHero.obj_position.X, (int)ourHero.obj_position.Y + 1] == '{' ||
                           (gameGrid[(int)ourHero.obj_position.X, (int)ourHero.obj_position.Y + 1] >= '0' &&
                            gameGrid[(int)ourHero.obj_position.X, (int)ourHero.obj_position.Y + 1] <= '9'))
                        {
                            ourHero.obj_position.Y = ourHero.obj_position.Y + 1;
                            moved = true;
                        }
                    }
                }
                // Now go left, compensation time
                if ((!monsterInSite) && (!moved))
                {
                    // Check Left
                    if (menuDirection == "Left")
                    {
                        if (gameGrid[(int)ourHero.obj_position.X, (int)ourHero.obj_position.Y + 1] == 'F' ||
                            gameGrid[(int)ourHero.obj_position.X, (int)ourHero.obj_position.Y + 1] == 'H' ||
                            gameGrid[(int)ourHero.obj_position.X, (int)ourHero.obj_position.Y + 1] == 'X' ||
                            gameGrid[(int)ourHero.obj_position.X, (int)ourHero.obj_position.Y + 1] == 'G' ||
                            gameGrid[(int)ourHero.obj_position.X, (int)ourHero.obj_position.Y + 1] == 'D' ||
                            gameGrid[(int)ourHero.obj_position.X, (int)ourHero.obj_position.Y + 1] == 'q' ||
                            gameGrid[(int)ourHero.obj_position.X, (int)ourHero.obj_position.Y + 1] == '}' ||
                            gameGrid[(int)ourHero.obj_position.X, (int)ourHero.obj_position.Y + 1] == '{' ||
                           (gameGrid[(int)ourHero.obj_position.X, (int)ourHero.obj_position.Y + 1] >= '0' &&
                            gameGrid[(int)ourHero.obj_position.X, (int)ourHero.obj_position.Y + 1] <= '9'))
                        {
                            ourHero.obj_position.Y = ourHero.obj_position.Y + 1;
                            moved = true;
                            menuDirection = "Right";
                            lastDirection = "Right";
                        }
                    }
                    // Go Right
                    if (menuDirection == "Right" && !moved)
                    {
                        if (gameGrid[(int)ourHero.obj_position.X, (int)ourHero.obj_position.Y + 1] == 'F' ||
                            gameGrid[(int)ourHero.obj_position.X, (int)ourHero.obj_position.Y + 1] == 'H' ||
                            gameGrid[(int)ourHero.obj_position.X, (int)ourHero.obj_position.Y + 1] == 'X' ||
                            gameGrid[(int)ourHero.obj_position.X, (int)ourHero.obj_position.Y + 1] == 'G' ||
                            gameGrid[(int)ourHero.obj_position.X, (int)ourHero.obj_position.Y + 1] == 'D' ||
                            gameGrid[(int)ourHero.obj_position.X, (int)ourHero.obj_position.Y + 1] == 'q' ||
                            gameGrid[(int)ourHero.obj_position.X, (int)ourHero.obj_position.Y + 1] == '}' ||
                            gameGrid[(int)ourHero.obj_position.X, (int)ourHero.obj_position.Y + 1] == '{' ||
                           (gameGrid[(int)ourHero.obj_position.X, (int)ourHero.obj_position.Y + 1] >= '0' &&
                            gameGrid[(int)ourHero.obj_position.X, (int)ourHero.obj_position.Y + 1] <= '9'))
                        {
                            ourHero.obj_position.Y = ourHero.obj_position.Y + 1;
                            moved = true;
                            menuDirection = "Left";
                            lastDirection = "Left";
                        }
                    }
                    // Go Up 
                    if (menuDirection == "Up" && !moved)
                    {
                        if (gameGrid[(int)ourHero.obj_position.X + 1, (int)ourHero.obj_position.Y] == 'F' ||
                            gameGrid[(int)ourHero.obj_position.X + 1, (int)ourHero.obj_position.Y] == 'H' ||
                            gameGrid[(int)ourHero.obj_position.X + 1, (int)ourHero.obj_position.Y] == 'X' ||
                            gameGrid[(int)ourHero.obj_position.X + 1, (int)ourHero.obj_position.Y] == 'G' ||
                            gameGrid[(int)ourHero.obj_position.X + 1, (int)ourHero.obj_position.Y] == 'D' ||
                            gameGrid[(int)ourHero.obj_position.X + 1, (int)ourHero.obj_position.Y] == 'q' ||
                            gameGrid[(int)ourHero.obj_position.X + 1, (int)ourHero.obj_position.Y] == '}' ||
                            gameGrid[(int)ourHero.obj_position.X + 1, (int)ourHero.obj_position.Y] == '{' ||
                           (gameGrid[(int)ourHero.obj_position.X + 1, (int)ourHero.obj_position.Y] >= '0' &&
                            gameGrid[(int)ourHero.obj_position.X + 1, (int)ourHero.obj_position.Y] <= '9'))
                        {
                            ourHero.obj_position.X = ourHero.obj_position.X + 1;
                            moved = true;
                            menuDirection = "Down";
                            lastDirection = "Down";
                        }
                    }
                    // Go Down
                    if (menuDirection == "Down" && !moved)
                    {
                        if (gameGrid[(int)ourHero.obj_position.X + 1, (int)ourHero.obj_position.Y] == 'F' ||
                            gameGrid[(int)ourHero.obj_position.X + 1, (int)ourHero.obj_position.Y] == 'H' ||
                            gameGrid[(int)ourHero.obj_position.X + 1, (int)ourHero.obj_position.Y] == 'X' ||
                            gameGrid[(int)ourHero.obj_position.X + 1, (int)ourHero.obj_position.Y] == 'G' ||
                            gameGrid[(int)ourHero.obj_position.X + 1, (int)ourHero.obj_position.Y] == 'D' ||
                            gameGrid[(int)ourHero.obj_position.X + 1, (int)ourHero.obj_position.Y] == 'q' ||
                            gameGrid[(int)ourHero.obj_position.X + 1, (int)ourHero.obj_position.Y] == '}' ||
                            gameGrid[(int)ourHero.obj_position.X + 1, (int)ourHero.obj_position.Y] == '{' ||
                           (gameGrid[(int)ourHero.obj_position.X + 1, (int)ourHero.obj_position.Y] >= '0' &&
                            gameGrid[(int)ourHero.obj_position.X + 1, (int)ourHero.obj_position.Y] <= '9'))
                        {
                            ourHero.obj_position.X = ourHero.obj_position.X + 1;
                            moved = true;
                            menuDirection = "Up";
                            lastDirection = "Up";
                        }
                    }
                }
                // Ok the base moves still didn't work.  So lets try to do a vertical copensation.
                // we know the last direction we turned, and what direction we are headed, so we 
                // need to make a search pattern to go in that direction, then continue on.
                bool compensated = false;
                // moved and compensated are set here even though the hero does not step; they only
                // stop the later checks from turning as well. Each test also checks !moved, so at
                // most one turn happens per call.
                if ((!monsterInSite) && (!moved))
                {
                    if (menuDirection == "Down" && goingHorizontal &&
                        lastDirection == "Right")
                    {
                        menuDirection = "Left";
                        lastDirection = "Left";
                        moved = true;
                        compensated = true;
                    }
                    if ((!moved) &&(menuDirection == "Down") && (goingHorizontal) && 
                        (lastDirection == "Left"))
                    {
                        menuDirection = "Right";
                        lastDirection = "Right";
                        moved = true;
                        compensated = true;
                    }
                    if ((!moved) && (menuDirection == "Right") && (!goingHorizontal) && 
                        (lastDirection == "Up"))
                    {
                        menuDirection = "Down";
                        lastDirection = "Down";
                        moved = true;
                        compensated = true;
                    }
                    if ((!moved) && (menuDirection == "Right") && (!goingHorizontal) && 
                        (lastDirection == "Down"))
                    {
                        menuDirection = "Up";
                        lastDirection = "Up";
                        moved = true;
                        compensated = true;
                    }
                }
                // Ok, if it didnt work still see if we set it in an infinite left right loop
                if ((!monsterInSite) && (!moved) && (!compensated))
                {
                    // Ok if we are finding ourselves here, we must be going wild.  So what I would 
                    // like to do is swing vertically.
                    if (goingHorizontal)
                    {
                        goingHorizontal = false;
                        lastDirection = "Up";
                        menuDirection = "Up";
                    }
                    else
                    {
                        goingHorizontal = true;
                        lastDirection = "Left";
                        menuDirection = "Left";
                    }

                }
                // And lets add a little color to the game.
                int magicRandomNumber = Deeper.random.Next(0, 100) + 1; // Between 1 and 100.
                // random.Next(0, 100) returns 0 to 99, so magicRandomNumber is 1 to 100. Values 1
                // and 2 each have a 1 in 100 chance to force a new heading, and this applies even
                // after a normal step.
                if (magicRandomNumber == 1)
                {
                    goingHorizontal = false;
                    menuDirection = "Up";
                    lastDirection = "Up";
                }
                if (magicRandomNumber == 2)
                {
                    goingHorizontal = true;
                    menuDirection = "Right";
                    lastDirection = "Right";
                }
            }
            else
            {
                // We are not in quad 9 yet, we need to make towards the 
                // active quad, We check along the exit point, if there is a choice, 
                // we take a random choice, but magically we will only take the 
                // choice that takes us in closer proimity to our exit.
                ourHero.obj_position =  NPCMove(gameTime, ourHero.obj_position);
                
            }
            // The search runs after every autoplay step, whichever branch moved the hero.
            InputSearch(gameTime, ourHero.obj_position, false);
            // This is the second you enter quad 9 determined by the players movement or NPC
            if (buttonAAction == 2)
            {
                // Resetting buildMap to 0 makes the next InputGame call run InitMap for the new
                // level.
                level++;
                buildMap = 0;
            }
            Input.TestSwitchtoMenu();
            Input.TestSwitchoffAutoplay();
        }
        /// <summary>
        /// Runs once per frame while playing. Only the checks that compare moves with curMoves are
        /// per-turn; the rest run every frame.
        /// </summary>
        public static void InputGame(GameTime gameTime)
        {
            // The message and help overlays are updated only in gameState 4. They sit ahead of
            // everything else and run every frame, not just on a new move.
            if ((OnScreenMessage.onScreenActive) && (gameState == 4))
            {
                // OK I missed this at first.  WE need to always update the message
                // when it is on no matter where we make the call.
                OnScreenMessage.Update(gameTime);

            }
            if ((OnScreenHelp.onHelpStatus != "Closed") && (gameState == 4))
            {
                OnScreenHelp.Update(gameTime);
                
            }
            // This is the input for when your in the game.
            InputReadyItem();
            // Turn your hearing sound off if you are over the pleading point :).
            if (ourHero.obj_health > maxHitPoints / 3 || ourHero.obj_health <= 0)
            {
                // Stops the heartbeat above one third of max health and also at or below 0. The
                // block below cannot restart it at death, because it only calls Play while health
                // is above 0.
                if (beatingHeart.State == SoundState.Playing)
                {
                    beatingHeart.Stop();
                }
            }
            if (ourHero.obj_health <= maxHitPoints / 3)
            {
                // async make the beating of the heart louder as we get closer to our end
                if (beatingHeart.State == SoundState.Playing)
                {
                    // Volume is opt_soundVolume * (1 - health / maxHitPoints). Example: with
                    // volume 1.0 and max 30, health 10 gives about 0.67 and health 1 gives about
                    // 0.97. Pitch is 1 - 3 * health / maxHitPoints, rising from near 0 at the
                    // one-third threshold toward 1 as health nears 0; health 1 of 30 gives 0.9.
                    // This branch only runs with health at most maxHitPoints / 3 (integer
                    // division, so 31 gives 10), which keeps pitch within 0 to 1.
                    beatingHeart.Volume = Deeper.option.opt_soundVolume - (((float)ourHero.obj_health / (float)maxHitPoints) * Deeper.option.opt_soundVolume);
                    // The closer we are to death the quicker the pitch
                    beatingHeart.Pitch = 1- ((float)(ourHero.obj_health*3) / (float)Deeper.maxHitPoints);
                }
                else
                {
                    if (ourHero.obj_health > 0)
                    {
                        beatingHeart.Play();
                        beatingHeart.Volume = Deeper.option.opt_soundVolume - (((float)ourHero.obj_health / (float)maxHitPoints) * Deeper.option.opt_soundVolume);
                        beatingHeart.Pitch = 1 - ((float)(ourHero.obj_health * 3) / (float)Deeper.maxHitPoints);
                    }
                }
            }

            // Do we need to turn off or on the fire sound?
            if (Deeper.ourHero.obj_onfire && playerOnFire.State != SoundState.Playing)
            {
                playerOnFire.Play();
            }
            if (!Deeper.ourHero.obj_onfire && playerOnFire.State == SoundState.Playing)
            {
                playerOnFire.Stop();
            }
            // Map is build here becuase its first called as buildMap is initialized=0
            if (buildMap == 0)
            {
                // buildMap starts at 0, so the first call builds the map. AutoPlay sets it back to
                // 0 on reaching a new level.
                InitMap(gameTime);
            }

            if (!autoPlay)
            {
                InputHero(gameTime);
            }
            else
            {
                AutoPlay();
            }

            //  If Hero has hasted allow two moves to every one of the monsters.
            if (monsterMove == 1 && ourHero.obj_special == "haste" && moves % 2 == 0)
            {
                // With haste, monsters lose their turn whenever moves is even, so they act on odd
                // counts only and the hero gets two moves per monster move. Example: at move 4 the
                // monsters are skipped; at move 5 they act.
                monsterMove = 0;
            }
            if (monsterMove == 1)
            {
                InputMonsters(gameTime);
            }

            // Before Updateing the Hero Quad, Check for onscreen help messages
            if (Deeper.moves != Deeper.curMoves && Deeper.moves != 0)
            {
                // Any new move clears onHelpInformed before UpdateHeroQuad runs. Move 0 is
                // excluded, so the starting state does not count.
                OnScreenHelp.onHelpInformed = false;
            }

            // Check for where the hero is in the quads.
            UpdateHeroQuad(gameTime);

            //  Spell Check - Regeneration
            if (((moves % 25 == 0) && (ourHero.obj_special != "slow")) || ((moves % 50 == 0) && (ourHero.obj_special == "slow")))
            {
                // Only do this if we really did get another move
                if (curMoves != moves && moves != 0)
                {
                    // Constant Regeneration
                    if (ourHero.obj_health < maxHitPoints && (ourHero.obj_special != "wounds") && 
                                                             (!ourHero.obj_onfire) && 
                                                             (!ourHero.obj_poisoned) &&
                                                             (!ourHero.obj_stoned) )
                    {
                        // Healer Character Specialization
                        if (ourHero.obj_special == "healer" && (ourHero.obj_health < maxHitPoints -1))
                        {
                            // A healer gains 2 only when at least 2 below max; at max - 1 it falls
                            // through to the +1 branch. MathHelper.Min still caps both at
                            // maxHitPoints. Regeneration runs every 25 moves (every 50 when slow)
                            // and never while wounded, burning, poisoned or stoned.
                            UpdateInGameMessage(gameTime, "+2", ourHero.obj_position, Color.White, 1);
                            ourHero.obj_health = (int)MathHelper.Min(ourHero.obj_health + 2, maxHitPoints);
                        }
                        // Everyone else
                        else
                        {
                            UpdateInGameMessage(gameTime, "+1", ourHero.obj_position, Color.White, 1);
                            ourHero.obj_health = (int)MathHelper.Min(ourHero.obj_health + 1, maxHitPoints);
                        }
                    }
                }
            }

            // Only update monster Awake if it hasnt been a new move since send last call start the process
            if ((moves % 25 == 0) && (curMoves != moves) && (moves != 0))
            {
                foreach (GameObjectInit monster2 in Deeper.monsters)
                {
                    if ((monster2.obj_alive) && (!monster2.obj_awake))
                    {
                        // Every 25 moves, each sleeping live monster has a 1 in 3 chance to wake,
                        // since Next(0, 3) returns 0 to 2.
                        int chance_to_wake = Deeper.random.Next(0, 3);
                        if (chance_to_wake == 1)
                        {
                            monster2.obj_awake = true;
                        }
                    }
                }
            }

            // Update projectiles if on the screen
            foreach (Projectile proj in mapProjectile)
            {
                // Projectiles whose direction is still "Pending" are skipped until they are given
                // one.
                if ((proj.prj_alive) && (proj.prj_direction != "Pending"))
                {
                    InputProjectiles(gameTime, proj);
                }
            }
            // Remove entanglement
            if (curMoves != moves && ourHero.obj_entangled)
            {
                // The hero breaks free with a 1 in 6 chance on each new move.
                if (random.Next(0, 6) == 0)
                {
                    ourHero.obj_entangled = false;
                }
            }
            // Run the damage for poison
            if (moves % 5 == 0 && (curMoves != moves) && (ourHero.obj_poisoned))
            {
                // Poison costs 1 health every 5 moves and clears with a 1 in 3 chance after each
                // hit. Only the death note is recorded here; gameState switches to 5 further down,
                // where health is checked.
                ourHero.obj_health--;
                Sound.poisonCough.Play(option.opt_soundVolume, 0, 0);
                UpdateInGameMessage(gameTime, "-1", ourHero.obj_position, Color.DarkGreen, 1);
                // POISON is deadily
                if (ourHero.obj_health <= 0)
                {
                    lastScore.deathNote = ourHero.obj_name + " died from poison on level " + level.ToString() + " with " + heroGold + " gold.";
                    lastScore.deathGold = heroGold;
                    lastScore.deathLevel = level;
                }
                if (random.Next(0, 3) == 0)
                {
                    ourHero.obj_poisoned = false;
                }
            }
            // Setup to perform damage for fires
            if (moves % 3 == 0 && (curMoves != moves) && (ourHero.obj_onfire))
            {
                // Next(0, 4) + 1 burns 1 to 4 health every 3 moves. The fire goes out with a 1 in
                // 3 chance after each burn. The fire sound is stopped both on death and when the
                // fire goes out.
                int burn = random.Next(0, 4) + 1;
                ourHero.obj_health = ourHero.obj_health - burn;
                UpdateInGameMessage(gameTime, "-" + burn.ToString(), ourHero.obj_position, Color.DarkRed, 1);
                if (ourHero.obj_health <= 0)
                {
                    lastScore.deathNote = ourHero.obj_name + " burned to death on level " + level.ToString() + " with " + heroGold + " gold.";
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
            // Spells of varying length check
            if (curMoves != moves && ourHero.obj_special == "search")
            {
                // The search specialization gives a 1 in 6 chance of an extra search each move,
                // passing true, unlike the autoplay search.
                if (random.Next(0, 6) == 0)
                {
                    InputSearch(gameTime, ourHero.obj_position, true);
                }
            }
            // Monsters are ocasionally not aggressive for awhile
            if (moves > curMoves && monsterRevealTurns > 0)
            {
                // These counters drop by one per new move and stop at 0.
                monsterRevealTurns--;
            }
            // Sometimes Magic is not usable for awhile
            if (moves > curMoves && magicDetectTurns > 0)
            {
                magicDetectTurns--;
            }

            // Sometimes there are traps
            if (gameGrid[(int)ourHero.obj_position.X, (int)ourHero.obj_position.Y] == 'Q')
            {
                // There is no new-move guard here, so this runs on every frame the hero stands on
                // a 'Q' tile.
                InputTrap(gameTime, ourHero);
            }
            // Defog my mind
            if (moves > curMoves && ourHero.obj_frozen)
            {
                // Each of these states wears off on a random roll per new move: frozen 1 in 3,
                // stoned 1 in 10, confused and blind 1 in 6, waking 1 in 4. Next(0, n) returns 0
                // to n - 1, so testing for 1 gives a 1 in n chance.
                if (random.Next(0, 3) == 1)
                {
                    ourHero.obj_frozen = false;
                }
            }
            // Not so stoned anymore
            if (moves > curMoves && ourHero.obj_stoned)
            {
                if (random.Next(0, 10) == 1)
                {
                    ourHero.obj_stoned = false;
                }
            }

            // Sometimes I guess I get better
            if (moves > curMoves && ourHero.obj_confused)
            {
                if (random.Next(0, 6) == 1)
                {
                    ourHero.obj_confused = false;
                    ticker = "You have regained your senses.";
                    OnScreenMessage.StartMessage(ticker, "High");
                    // OK since you are confuse, your last move might be in a wall
                    if (gameGrid[(int)ourHero.obj_position.X, (int)ourHero.obj_position.Y] == 'F' ||
                        gameGrid[(int)ourHero.obj_position.X, (int)ourHero.obj_position.Y] == 'G' ||
                        gameGrid[(int)ourHero.obj_position.X, (int)ourHero.obj_position.Y] == 'q' ||
                        gameGrid[(int)ourHero.obj_position.X, (int)ourHero.obj_position.Y] == 'Q' ||
                        gameGrid[(int)ourHero.obj_position.X, (int)ourHero.obj_position.Y] == 'X')
                    {
                        // The room is unveiled on recovery only if the hero is standing on one of
                        // these tiles.
                        UnveilRoom(gameTime);
                    }
                }
            }
            // Sometimes I get sight back
            if (moves > curMoves && ourHero.obj_blind)
            {
                if (random.Next(0, 6) == 1)
                {
                    ourHero.obj_blind = false;
                }
            }
            // Sometimes it takes awhile for the hero to wake up
            if (moves > curMoves && ourHero.obj_awake != true)
            {
                if (random.Next(0, 4) == 1)
                {
                    ourHero.obj_awake = true;
                }
            }

            // Spawn identification messages on the final level
            if ((moves % 50 == 0) && (curMoves != moves) && (moves != 0) && (level == 20))
            {
                // This needs monsters[0] dead; any other live monster then triggers the reminder.
                // It runs at most once every 50 moves, and on level 20 only.
                if ((!monsters[0].obj_alive))
                {
                    // ok you got the hell monster, check for other monsters on level, if you see some, show the note
                    bool otherMonsters = false;

                    foreach (GameObjectInit monsttwo in monsters)
                    {
                        if (monsttwo.obj_alive)
                        {
                            otherMonsters = true;
                        }
                    }
                    if (otherMonsters)
                    {
                        OnScreenMessage.StartMessage("You can sense that evil is still present somewhere.", "High");
                    }
                }
            }
            
            // Spawn a monster at the exit on certain move intervals
            if ((moves % 50 == 0) && (curMoves != moves) && (moves != 0) && (level != 0) &&
                (moves != 1000) && (random.Next(0, 4) == 2) && (ourHero.obj_position != exitGrid))
            {
                // A monster spawns at the exit every 50 moves with a 1 in 4 chance. It never
                // spawns on level 0, at move 1000, or while the hero stands on the exit. Only the
                // exit tile is checked, and only the first dead, non-stoned slot in monsters is
                // reused; stop keeps it to one. If every slot is alive or stoned, nothing spawns.
                bool stop = false;
                bool empty = true;
                //  See if it is ok to put a refugee at either the exit or entrance.
                empty = IsThisSpotEmpty(gameTime, exitGrid, empty, true);
                // Only spawn if we can occupy the exit spot 
                if (empty)
                {
                    foreach (GameObjectInit monster2 in Deeper.monsters)
                    {
                        // First monster that is not alive and not petrified
                        if ((!stop) && (!monster2.obj_alive) && (!monster2.obj_stoned))
                        {
                            CreateMonster(gameTime, monster2, 1, 0);
                            monster2.obj_position = exitGrid;
                            monster2.obj_awake = true;
                            stop = true;
                            ticker = "Something has climbed up from the depths!";
                            UpdateTicker(gameTime, ticker);
                        }
                    }
                }
            }
            // On hard difficulty, add a new "hell" monster at move 1002 and every 200 moves after.
            if ((moves == 1002) || (moves > 1002 && moves % 200 == 2))
            {
                // Fires at moves 1002, 1202, 1402 and so on (1202 % 200 == 2), only on Hard and
                // never on level 1 or 20. The exit and slot rules are the same as for the regular
                // spawn.
                if ((level != 1 && level != 20) && (curMoves != moves) && option.opt_dificulty == "Hard")
                {
                    bool stop = false;
                    bool empty = true;
                    //  See if it is ok to put a refugee at either the exit or entrance.
                    empty = IsThisSpotEmpty(gameTime, exitGrid, empty, true);
                    // Only spawn if we can occupy the exit spot 
                    if (empty)
                    {
                        foreach (GameObjectInit monster2 in Deeper.monsters)
                        {
                            // First monster that is not alive and not petrified
                            if ((!stop) && (!monster2.obj_alive) && (!monster2.obj_stoned))
                            {
                                CreateMonster(gameTime, monster2, 1, 668);
                                monster2.obj_position = exitGrid;
                                monster2.obj_awake = true;
                                stop = true;
                                ticker = "You sense that you have lingered here to long.";
                                UpdateTicker(gameTime, ticker);
                                OnScreenMessage.StartMessage(ticker, "High");
                                UpdateInGameMessage(gameTime, "Uh, oh.", ourHero.obj_position, Color.DarkBlue, .8f);
                            }
                        }
                    }
                }
            }
            // curMoves is the turn marker for the whole method. Every check above that tests
            // curMoves != moves or moves > curMoves fires once per hero move, because this line
            // makes those tests false until moves changes again. Per-turn checks must stay above
            // this line; anything below it never sees a new move.
            curMoves = moves;
            // Slow has an extra move to do!
            if (ourHero.obj_special == "slow")
            {
                // This runs after curMoves is stored, so bumping an even count to odd makes the
                // next frame look like a new move. Monsters then act (monsterMove = 1) and every
                // per-turn effect above runs again without the hero moving. Example: the hero
                // reaches move 6, this sets 7, and the next frame runs a turn with no input.
                if (moves % 2 == 0)
                {
                    moves += 1;
                    monsterMove = 1;
                }
            }
            // Hero walks over a piece of treasure
            if (gameGrid[(int)ourHero.obj_position.X, (int)ourHero.obj_position.Y] == 'G')
            {
                PickUpTreasure(gameTime);
            }

            // Reveal the room we are in if we are not onthe exits
            if (gameGrid[(int)ourHero.obj_position.X, (int)ourHero.obj_position.Y] != 'H' &&
                gameGrid[(int)ourHero.obj_position.X, (int)ourHero.obj_position.Y] != 's' &&
                gameGrid[(int)ourHero.obj_position.X, (int)ourHero.obj_position.Y] != 'S' &&
                gameGrid[(int)ourHero.obj_position.X, (int)ourHero.obj_position.Y] != 'n' &&
                gameGrid[(int)ourHero.obj_position.X, (int)ourHero.obj_position.Y] != 'N' ||
                !mapRoomVisible[heroQuad])
            {
                UnveilRoom(gameTime);
            }
            // Check for death of the Hero.
            if (ourHero.obj_health <= 0 || ourHero.obj_strength <= 0)
            {
                // This also covers deaths from poison and fire above, which only record the death
                // note.
                gameState = 5;
            }

            // Check for advancement in the game.
            if (ourHero.obj_experience >= nextLevelUp)
            {
                LevelUp(gameTime);
            }
            UpdateActionButtons(gameTime);
            // At the start of every level you start in, you get a tip about what the map symbology is.

            if (option.opt_trainingMode && gameState != 1)
            {

                // First level lets give intro to message buttons.
                if (level == 1 && !showStoryScroll && !tutorial.showMovement)
                {
                    tutorial.showMovement = true;
                    GamePadState test = GamePad.GetState(controllingPlayer);
                    if (test.IsConnected)
                    {
                        showStoryString = "You can move with the left stick or the D-Pad.  You will automatically open doors when you walk to go through them. Press 'A' to pickup items that you want to add to your inventory when you step onto their space.  To attack enemies just move in their direction.";
                        showStoryScroll = true;

                    }
                    else
                    {
                        showStoryString = "You can move with the arrow keys.  You will automatically open doors when you walk to go through them. Press '1' to pickup items that you want to add to your inventory when you step onto their space.  To attack your enemies just move in their direction.";
                        showStoryScroll = true;

                    }
                }

                if (level == 3 && moves < 10 && moves > 5 && !tutorial.showSearch)
                {
                    tutorial.showSearch = true;
                    GamePadState test = GamePad.GetState(controllingPlayer);
                    if (test.IsConnected)
                        {
                        showStoryString = "Now that you have gotten a little deeper into the dungeon, you need to watch your step!  Make sure you take time to search your surroundings by pressing 'A'.  You may find secret doors, traps, or who knows what else!";
                        showStoryScroll = true;
                    }
                    else
                    {
                        showStoryString = "Now that you have gotten a little deeper into the dungeon, you need to watch your step!  Make sure you take time to search your surroundings by pressing '1'.  You may find secret doors, traps, or who knows what else!";
                        showStoryScroll = true;
                    }
                }
                // Each tutorial flag is set when its scroll fires, so each scroll shows once. The
                // movement and search texts depend on whether the gamepad is connected.
                if (level >= 1 && moves >= 20 && !tutorial.showMap)
                {
                    tutorial.showMap = true;
                    showStoryString = "Having trouble getting around?  You can use the Right Trigger to turn your map on and off.  You can zoom in and out with the left and right shoulder buttons, too.  If you missed an important message you can review your journal by pressing the Left Trigger.  Help is always available by pressing back.";
                    showStoryScroll = true;
                }
            }

            // This is the exit point for the demo
            if (level == 20)
            {
                bool stop = false;

                foreach (GameObjectInit monster in monsters)
                {
                    if (monster.obj_alive)
                    {
                        stop = true;
                    }
                }
                // Level 20 ends the game (state 80) once no monster is alive, but only while
                // buildMap is 1.
                if (!stop && buildMap == 1)
                {
                    gameState = 80;
                }
            }
            // Rubble is a fixed pool scanned in full every frame, so the array must hold at least
            // 5000 entries.
            for (int i = 0; i < 5000; i++)
            {
                if (Rubble[i].isAlive)
                {
                    // Update the rubble first
                    RubbleObject.Update(gameTime, Rubble[i], i);
                    // Now see if it is ok to kill the rubble since its time for it to go.
                    RubbleObject.KilltheRubble(Rubble[i]);
                }
            }

        }  // End Input function

    }
}
