/*
 * Rewrites the shared gameGrid upside down with a one-row shift and swapped character pairs. It
 * also clears the HUD's readied item once the inventory entry behind it no longer qualifies, and
 * runs one automated turn for the hero. The automated turn reads exitGrid, heroQuad, monsters and
 * gameGrid. It then fights an adjacent monster, sweeps the exit's region of a 3-by-3 split of the
 * map in a back-and-forth pattern steered by menuDirection, lastDirection and goingHorizontal, or
 * hands the step to NPCMove. Each automated turn ends with InputSearch at the hero's cell and
 * keyboard checks that can change gameState or switch autoPlay off.
 */
using System;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using Microsoft.Xna.Framework.Storage;

namespace DungeonDeeper
{
    public partial class Deeper : Microsoft.Xna.Framework.Game
    {
        /// <summary>
        /// Flips gameGrid top to bottom into a buffer, then copies it back shifted up one row. With
        /// mapHeight 30, row 0 receives old row 28, row 28 receives old row 0, and row 29 is never
        /// written and keeps its old contents.
        /// </summary>
        private void FlipMap(GameTime gameTime)
        {
            // A separate buffer is needed because flipping in place would overwrite rows before
            // they are read.
            char[,] newGrid = new char[mapWidth, mapHeight];

            for (int cellY = 0; cellY < mapHeight; cellY++)
            {
                for (int cellX = 0; cellX < mapWidth; cellX++)
                {
                    // Row cellY takes source row mapHeight-1-cellY, so with mapHeight 30 row 0
                    // gets row 29 and row 29 gets row 0.
                    newGrid[cellX, cellY] = gameGrid[cellX, mapHeight - 1 - cellY];
                }

            }//for (int cellY = 0; cellY < mapHeight; cellY++)

            for (int cellX = 0; cellX < mapWidth; cellX++)
            {
                // Stops one short of mapHeight because each write reads the next row of newGrid;
                // this is what leaves the bottom row of gameGrid as it was.
                for (int cellY = 0; cellY < mapHeight - 1; cellY++)
                {
                    // The plain copy stays unless the switch below matches one of the paired
                    // characters.
                    gameGrid[cellX, cellY] = newGrid[cellX, cellY + 1];

                    switch (newGrid[cellX, cellY + 1])
                    {
                        case 'I': gameGrid[cellX, cellY] = 'K';
                            break;

                        case 'K': gameGrid[cellX, cellY] = 'I';
                            break;

                        case 'J': gameGrid[cellX, cellY] = 'U';
                            break;

                        case 'U': gameGrid[cellX, cellY] = 'J';
                            break;

                        case 'u': gameGrid[cellX, cellY] = 'j';
                            break;

                        case 'i': gameGrid[cellX, cellY] = 'k';
                            break;

                        case 'k': gameGrid[cellX, cellY] = 'i';
                            break;

                        case 'j': gameGrid[cellX, cellY] = 'u';
                            break;

                        case 'T': gameGrid[cellX, cellY] = 'B';
                            break;

                        case 'B': gameGrid[cellX, cellY] = 'T';
                            break;

                    }//switch

                }//for (int cellY = 0; cellY < mapHeight - 1; cellY++)

            }//for (int cellX = 0; cellX < mapWidth; cellX++)

        }//private void FlipMap(GameTime gameTime)

        /// <summary>
        /// Looks up the item the HUD has readied on page readyPage at slot readySlot and calls
        /// UnReadyItem when it no longer qualifies. Nothing follows the switch, so break and return
        /// both simply end the method. Page 0, page 3 and any page number outside 1 to 5 are left
        /// alone.
        /// </summary>
        private void InputReadyItem()
        {
            switch (HUD.HUD_ReadyItem.readyPage)
            {
                case 0:
                    return;

                // A potion, and the scroll below, stays readied exactly as long as its alive flag
                // is set.
                case 1: if (invPotion[HUD.HUD_ReadyItem.readySlot].ptn_alive)
                    {
                        break;

                    }
                    else
                    {
                        HUD.HUD_ReadyItem.UnReadyItem();
                    }
                    return;

                case 2: if (invScroll[HUD.HUD_ReadyItem.readySlot].scr_alive)
                    {
                        break;

                    }
                    else
                    {
                        HUD.HUD_ReadyItem.UnReadyItem();
                    }
                    return;

                // Page 3 is never un-readied here.
                case 3: break;

                // A wand stays readied while alive and either its wnd_type is below 98 or its
                // charges are not zero. For example, type 98 with 0 charges is un-readied, while
                // type 12 with 0 charges is kept.
                case 4: if ((invWand[HUD.HUD_ReadyItem.readySlot].wnd_alive) && ((invWand[HUD.HUD_ReadyItem.readySlot].wnd_type < 98) || (invWand[HUD.HUD_ReadyItem.readySlot].wnd_charges != 0)))
                    {
                        break;

                    }
                    else
                    {
                        HUD.HUD_ReadyItem.UnReadyItem();
                    }
                    return;

                // A live weapon with ammo above zero keeps its ready state.
                case 5: if ((invWeapon[HUD.HUD_ReadyItem.readySlot].wpn_alive) && (invWeapon[HUD.HUD_ReadyItem.readySlot].wpn_ammo > 0))
                    {
                        return;
                    }//if ((invWeapon[HUD.HUD_ReadyItem.readySlot].wpn_alive) ...

                    // A dead or empty weapon stays readied while readyPendingProjectile is set, so
                    // it is cleared only on a call made after that flag drops.
                    if (!(HUD.HUD_ReadyItem.readyPendingProjectile))
                    {
                        HUD.HUD_ReadyItem.UnReadyItem();
                    }
                    break;

            }//switch (HUD.HUD_ReadyItem.readyPage)

        }//private void InputReadyItem()

        /// <summary>
        /// Runs one automated hero turn. enemyActed and heroActed make sure that at most one of an
        /// attack, a step or a re-heading happens per turn. The search, level and key checks at the
        /// end run every time.
        /// </summary>
        private void AutoPlay()
        {
            bool enemyActed = false;

            bool heroActed = false;

            // questState numbers the exit's region in a 3-by-3 split: one per column boundary
            // passed at X 17 and 34, three per row boundary passed at Y 10 and 20. An exit at (20,
            // 25) gives 1 + 3 + 3 = 7; an exit at (5, 12) gives 3.
            int questState = 0;

            if (exitGrid.X >= 17) { questState ++; }

            if (exitGrid.X >= 34) { questState++; }

            if (exitGrid.Y >= 10) { questState += 3; }

            if (exitGrid.Y >= 20) { questState += 3; }

            // Scans monster slots in index order. Only the first live monster on any of the eight
            // cells around the hero is attacked, because enemyActed blocks the rest.
            for (int index = 0; index < maxItemByType; index++)
            {
                if ((!(enemyActed)) && (monsters[index].obj_alive))
                {
                    // Hero coordinates are truncated to whole cells before comparing, while the
                    // monster position must match them exactly.
                    if ((monsters[index].obj_position == new Vector2((int)ourHero.obj_position.X + 1, (int)ourHero.obj_position.Y)) || (monsters[index].obj_position == new Vector2((int)ourHero.obj_position.X - 1, (int)ourHero.obj_position.Y)) || (monsters[index].obj_position == new Vector2((int)ourHero.obj_position.X, (int)ourHero.obj_position.Y + 1)) || (monsters[index].obj_position == new Vector2((int)ourHero.obj_position.X + 1, (int)ourHero.obj_position.Y + 1)) || (monsters[index].obj_position == new Vector2((int)ourHero.obj_position.X - 1, (int)ourHero.obj_position.Y - 1)) || (monsters[index].obj_position == new Vector2((int)ourHero.obj_position.X + 1, (int)ourHero.obj_position.Y - 1)) || (monsters[index].obj_position == new Vector2((int)ourHero.obj_position.X - 1, (int)ourHero.obj_position.Y + 1)) || (monsters[index].obj_position == new Vector2((int)ourHero.obj_position.X, (int)ourHero.obj_position.Y - 1)))
                    {
                        enemyActed = true;

                        BattleMath(gameTime, ourHero, monsters[index]);

                    }//if ((monsters[index].obj_position

                }//if ((!(enemyActed)) ...

            }//for (int index = 0; index < maxItemByType; index++)

            // The sweep runs only while heroQuad equals the exit's region number; otherwise
            // NPCMove decides the step.
            if (heroQuad == questState)
            {
                // First tries a single step in the current heading. The step goes into a cell only
                // if that cell holds F, H, X, G, D, q, {, } or a digit; any other character blocks
                // it.
                if ((!(enemyActed)) && (!(heroActed)))
                {
                    if (menuDirection == "Left")
                    {
                        // The hero's position is truncated to index gameGrid, and a successful
                        // step changes it by exactly one cell.
                        if ((gameGrid[(int)ourHero.obj_position.X - 1, (int)ourHero.obj_position.Y] == 'F') || (gameGrid[(int)ourHero.obj_position.X - 1, (int)ourHero.obj_position.Y] == 'H') || (gameGrid[(int)ourHero.obj_position.X - 1, (int)ourHero.obj_position.Y] == 'X') || (gameGrid[(int)ourHero.obj_position.X - 1, (int)ourHero.obj_position.Y] == 'G') || (gameGrid[(int)ourHero.obj_position.X - 1, (int)ourHero.obj_position.Y] == 'D') || (gameGrid[(int)ourHero.obj_position.X - 1, (int)ourHero.obj_position.Y] == 'q') || (gameGrid[(int)ourHero.obj_position.X - 1, (int)ourHero.obj_position.Y] == '}') || (gameGrid[(int)ourHero.obj_position.X - 1, (int)ourHero.obj_position.Y] == '{') || ((gameGrid[(int)ourHero.obj_position.X - 1, (int)ourHero.obj_position.Y] >= '0') && (gameGrid[(int)ourHero.obj_position.X - 1, (int)ourHero.obj_position.Y] <= '9')))
                        {
                            ourHero.obj_position.X--;

                            heroActed = true;

                        }//if ((gameGrid[(int)ourHero.obj_position.X - 1 ...

                    }//if (menuDirection == "Left")

                    if (menuDirection == "Up")
                    {
                        if ((gameGrid[(int)ourHero.obj_position.X, (int)ourHero.obj_position.Y - 1] == 'F') || (gameGrid[(int)ourHero.obj_position.X, (int)ourHero.obj_position.Y - 1] == 'H') || (gameGrid[(int)ourHero.obj_position.X, (int)ourHero.obj_position.Y - 1] == 'X') || (gameGrid[(int)ourHero.obj_position.X, (int)ourHero.obj_position.Y - 1] == 'G') || (gameGrid[(int)ourHero.obj_position.X, (int)ourHero.obj_position.Y - 1] == 'D') || (gameGrid[(int)ourHero.obj_position.X, (int)ourHero.obj_position.Y - 1] == 'q') || (gameGrid[(int)ourHero.obj_position.X, (int)ourHero.obj_position.Y - 1] == '}') || (gameGrid[(int)ourHero.obj_position.X, (int)ourHero.obj_position.Y - 1] == '{') || ((gameGrid[(int)ourHero.obj_position.X, (int)ourHero.obj_position.Y - 1] >= '0') && (gameGrid[(int)ourHero.obj_position.X, (int)ourHero.obj_position.Y - 1] <= '9')))
                        {
                            ourHero.obj_position.Y--;

                            heroActed = true;

                        }//if ((gameGrid[(int)ourHero.obj_position.X ...

                    }//if (menuDirection == "Up")

                    if (menuDirection == "Right")
                    {
                        if ((gameGrid[(int)ourHero.obj_position.X + 1, (int)ourHero.obj_position.Y] == 'F') || (gameGrid[(int)ourHero.obj_position.X + 1, (int)ourHero.obj_position.Y] == 'H') || (gameGrid[(int)ourHero.obj_position.X + 1, (int)ourHero.obj_position.Y] == 'X') || (gameGrid[(int)ourHero.obj_position.X + 1, (int)ourHero.obj_position.Y] == 'G') || (gameGrid[(int)ourHero.obj_position.X + 1, (int)ourHero.obj_position.Y] == 'D') || (gameGrid[(int)ourHero.obj_position.X + 1, (int)ourHero.obj_position.Y] == 'q') || (gameGrid[(int)ourHero.obj_position.X + 1, (int)ourHero.obj_position.Y] == '}') || (gameGrid[(int)ourHero.obj_position.X + 1, (int)ourHero.obj_position.Y] == '{') || ((gameGrid[(int)ourHero.obj_position.X + 1, (int)ourHero.obj_position.Y] >= '0') && (gameGrid[(int)ourHero.obj_position.X + 1, (int)ourHero.obj_position.Y] <= '9')))
                        {
                            ourHero.obj_position.X++;

                            heroActed = true;

                        }//if ((gameGrid[(int)ourHero.obj_position.X + 1 ...

                    }//if (menuDirection == "Right")

                    if (menuDirection == "Down")
                    {
                        if ((gameGrid[(int)ourHero.obj_position.X, (int)ourHero.obj_position.Y + 1] == 'F') || (gameGrid[(int)ourHero.obj_position.X, (int)ourHero.obj_position.Y + 1] == 'H') || (gameGrid[(int)ourHero.obj_position.X, (int)ourHero.obj_position.Y + 1] == 'X') || (gameGrid[(int)ourHero.obj_position.X, (int)ourHero.obj_position.Y + 1] == 'G') || (gameGrid[(int)ourHero.obj_position.X, (int)ourHero.obj_position.Y + 1] == 'D') || (gameGrid[(int)ourHero.obj_position.X, (int)ourHero.obj_position.Y + 1] == 'q') || (gameGrid[(int)ourHero.obj_position.X, (int)ourHero.obj_position.Y + 1] == '}') || (gameGrid[(int)ourHero.obj_position.X, (int)ourHero.obj_position.Y + 1] == '{') || ((gameGrid[(int)ourHero.obj_position.X, (int)ourHero.obj_position.Y + 1] >= '0') && (gameGrid[(int)ourHero.obj_position.X, (int)ourHero.obj_position.Y + 1] <= '9')))
                        {
                            ourHero.obj_position.Y++;

                            heroActed = true;

                        }//if ((gameGrid[(int)ourHero.obj_position.X ...

                    }//if (menuDirection == "Down")

                }//if ((!(enemyActed)) && (!(heroActed)))

                // If the heading is blocked, the hero steps sideways and reverses. Left or Right
                // step down (Y+1) and take the opposite horizontal heading; Up or Down step right
                // (X+1) and take the opposite vertical heading. This traces a back-and-forth
                // sweep.
                if ((!(enemyActed)) && (!(heroActed)))
                {
                    if (menuDirection == "Left")
                    {
                        if ((gameGrid[(int)ourHero.obj_position.X, (int)ourHero.obj_position.Y + 1] == 'F') || (gameGrid[(int)ourHero.obj_position.X, (int)ourHero.obj_position.Y + 1] == 'H') || (gameGrid[(int)ourHero.obj_position.X, (int)ourHero.obj_position.Y + 1] == 'X') || (gameGrid[(int)ourHero.obj_position.X, (int)ourHero.obj_position.Y + 1] == 'G') || (gameGrid[(int)ourHero.obj_position.X, (int)ourHero.obj_position.Y + 1] == 'D') || (gameGrid[(int)ourHero.obj_position.X, (int)ourHero.obj_position.Y + 1] == 'q') || (gameGrid[(int)ourHero.obj_position.X, (int)ourHero.obj_position.Y + 1] == '}') || (gameGrid[(int)ourHero.obj_position.X, (int)ourHero.obj_position.Y + 1] == '{') || ((gameGrid[(int)ourHero.obj_position.X, (int)ourHero.obj_position.Y + 1] >= '0') && (gameGrid[(int)ourHero.obj_position.X, (int)ourHero.obj_position.Y + 1] <= '9')))
                        {
                            // The side-step rules also write lastDirection, which the re-heading
                            // rules further down compare against.
                            ourHero.obj_position.Y++;

                            heroActed = true;

                            menuDirection = "Right";

                            lastDirection = "Right";

                        }//if ((gameGrid[(int)ourHero.obj_position.X ...

                    }//if (menuDirection == "Left")

                    // The heroActed guard matters: a successful Left branch has just set
                    // menuDirection to Right, and without the guard the hero would step down twice
                    // in one turn.
                    if ((menuDirection == "Right") && (!(heroActed)))
                    {
                        if ((gameGrid[(int)ourHero.obj_position.X, (int)ourHero.obj_position.Y + 1] == 'F') || (gameGrid[(int)ourHero.obj_position.X, (int)ourHero.obj_position.Y + 1] == 'H') || (gameGrid[(int)ourHero.obj_position.X, (int)ourHero.obj_position.Y + 1] == 'X') || (gameGrid[(int)ourHero.obj_position.X, (int)ourHero.obj_position.Y + 1] == 'G') || (gameGrid[(int)ourHero.obj_position.X, (int)ourHero.obj_position.Y + 1] == 'D') || (gameGrid[(int)ourHero.obj_position.X, (int)ourHero.obj_position.Y + 1] == 'q') || (gameGrid[(int)ourHero.obj_position.X, (int)ourHero.obj_position.Y + 1] == '}') || (gameGrid[(int)ourHero.obj_position.X, (int)ourHero.obj_position.Y + 1] == '{') || ((gameGrid[(int)ourHero.obj_position.X, (int)ourHero.obj_position.Y + 1] >= '0') && (gameGrid[(int)ourHero.obj_position.X, (int)ourHero.obj_position.Y + 1] <= '9')))
                        {
                            ourHero.obj_position.Y++;

                            heroActed = true;

                            menuDirection = "Left";

                            lastDirection = "Left";

                        }//if ((gameGrid[(int)ourHero.obj_position.X ...

                    }//if ((menuDirection == "Right") && (!(heroActed)))

                    // The same guard stops the Up branch, which sets Down, from feeding straight
                    // into the Down branch on the same turn.
                    if ((menuDirection == "Up") && (!(heroActed)))
                    {
                        if ((gameGrid[(int)ourHero.obj_position.X + 1, (int)ourHero.obj_position.Y] == 'F') || (gameGrid[(int)ourHero.obj_position.X + 1, (int)ourHero.obj_position.Y] == 'H') || (gameGrid[(int)ourHero.obj_position.X + 1, (int)ourHero.obj_position.Y] == 'X') || (gameGrid[(int)ourHero.obj_position.X + 1, (int)ourHero.obj_position.Y] == 'G') || (gameGrid[(int)ourHero.obj_position.X + 1, (int)ourHero.obj_position.Y] == 'D') || (gameGrid[(int)ourHero.obj_position.X + 1, (int)ourHero.obj_position.Y] == 'q') || (gameGrid[(int)ourHero.obj_position.X + 1, (int)ourHero.obj_position.Y] == '}') || (gameGrid[(int)ourHero.obj_position.X + 1, (int)ourHero.obj_position.Y] == '{') || ((gameGrid[(int)ourHero.obj_position.X + 1, (int)ourHero.obj_position.Y] >= '0') && (gameGrid[(int)ourHero.obj_position.X + 1, (int)ourHero.obj_position.Y] <= '9')))
                        {
                            ourHero.obj_position.X++;

                            heroActed = true;

                            menuDirection = "Down";

                            lastDirection = "Down";

                        }//if ((gameGrid[(int)ourHero.obj_position.X ...

                    }//if ((menuDirection == "Up") && (!(heroActed)))

                    if ((menuDirection == "Down") && (!(heroActed)))
                    {
                        if ((gameGrid[(int)ourHero.obj_position.X + 1, (int)ourHero.obj_position.Y] == 'F') || (gameGrid[(int)ourHero.obj_position.X + 1, (int)ourHero.obj_position.Y] == 'H') || (gameGrid[(int)ourHero.obj_position.X + 1, (int)ourHero.obj_position.Y] == 'X') || (gameGrid[(int)ourHero.obj_position.X + 1, (int)ourHero.obj_position.Y] == 'G') || (gameGrid[(int)ourHero.obj_position.X + 1, (int)ourHero.obj_position.Y] == 'D') || (gameGrid[(int)ourHero.obj_position.X + 1, (int)ourHero.obj_position.Y] == 'q') || (gameGrid[(int)ourHero.obj_position.X + 1, (int)ourHero.obj_position.Y] == '}') || (gameGrid[(int)ourHero.obj_position.X + 1, (int)ourHero.obj_position.Y] == '{') || ((gameGrid[(int)ourHero.obj_position.X + 1, (int)ourHero.obj_position.Y] >= '0') && (gameGrid[(int)ourHero.obj_position.X + 1, (int)ourHero.obj_position.Y] <= '9')))
                        {
                            ourHero.obj_position.X++;

                            heroActed = true;

                            menuDirection = "Up";

                            lastDirection = "Up";

                        }//if ((gameGrid[(int)ourHero.obj_position.X ...

                    }//if ((menuDirection == "Down") && (!(heroActed)))

                }//if ((!(enemyActed)) && (!(heroActed)))

                // directionChange records that one of the four re-heading rules below used this
                // turn, which keeps the axis toggle after them from also firing.
                bool directionChange = false;

                // When still stuck, a heading that points across the sweep axis is replaced by the
                // opposite of lastDirection along that axis. That means Down while sweeping
                // horizontally, or Right while sweeping vertically. This uses up the turn without
                // moving.
                if ((!(enemyActed)) && (!(heroActed)))
                {
                    if ((menuDirection == "Down") && (goingHorizontal) && (lastDirection == "Right"))
                    {
                        menuDirection = "Left";

                        lastDirection = "Left";

                        heroActed = true;

                        directionChange = true;

                    }//if ((menuDirection == "Down") && (goingHorizontal)

                    if ((!(heroActed)) && (menuDirection == "Down") && (goingHorizontal) && (lastDirection == "Left"))
                    {
                        menuDirection = "Right";

                        lastDirection = "Right";

                        heroActed = true;

                        directionChange = true;

                    }//if ((!(heroActed)) && (menuDirection == "Down") ...

                    if ((!(heroActed)) && (menuDirection == "Right") && (!(goingHorizontal)) && (lastDirection == "Up"))
                    {
                        menuDirection = "Down";

                        lastDirection = "Down";

                        heroActed = true;

                        directionChange = true;

                    }//if ((!(heroActed)) && (menuDirection == "Right") ...

                    if ((!(heroActed)) && (menuDirection == "Right") && (!(goingHorizontal)) && (lastDirection == "Down"))
                    {
                        menuDirection = "Up";

                        lastDirection = "Up";

                        heroActed = true;

                        directionChange = true;

                    }//if ((!(heroActed)) && (menuDirection == "Right")

                }//if ((!(enemyActed)) && (!(heroActed)))

                // With the step and side-step both blocked and no re-heading, the sweep switches
                // axis. Horizontal turns into vertical heading Up, and vertical turns into
                // horizontal heading Left.
                if ((!(enemyActed)) && (!(heroActed)) && (!(directionChange)))
                {
                    if (goingHorizontal)
                    {
                        goingHorizontal = false;

                        lastDirection = "Up";

                        menuDirection = "Up";

                    }//if (goingHorizontal)

                    else
                    {
                        goingHorizontal = true;

                        lastDirection = "Left";

                        menuDirection = "Left";

                    }//else if (goingHorizontal)

                }//if ((!(enemyActed)) && (!(heroActed)))

                // randPlay runs from 1 to 100, so values 1 and 2 each give a 1 in 100 chance to
                // restart the sweep, vertical heading Up or horizontal heading Right. It runs
                // after any step above, so it only changes the heading used on the next turn.
                int randPlay = random.Next(0, 100) + 1;

                if (randPlay == 1)
                {
                    goingHorizontal = false;

                    menuDirection = "Up";

                    lastDirection = "Up";

                }//if (randPlay == 1)

                if (randPlay == 2)
                {
                    goingHorizontal = true;

                    menuDirection = "Right";

                    lastDirection = "Right";

                }//if (randPlay == 2)

            }//if (heroQuad == questState)

            else
            {
                // Outside the exit's region, the hero's position is replaced by whatever NPCMove
                // returns for it.
                ourHero.obj_position = NPCMove(gameTime, ourHero.obj_position);

            }//else if (heroQuad == questState)

            // Searches at the hero's current cell on every turn, whichever branch moved the hero
            // above.
            InputSearch(gameTime, ourHero.obj_position, false);

            // When buttonAAction is 2 after the search, the level number goes up by one and
            // buildMap is reset to 0.
            if (buttonAAction == 2)
            {
                level++;

                buildMap = 0;

            }//if (buttonAAction == 2)

            // Key actions fire only on the frame a key goes down, judged by comparing
            // keyboardState with previousKeyboardState, and only while gameState is 4. Escape
            // moves to gameState 15 with menuLine 1.
            if ((keyboardState.IsKeyDown(Keys.Escape)) && (previousKeyboardState.IsKeyUp(Keys.Escape)) && (gameState == 4))
            {
                gameState = 15;

                menuLine = 1;

            }//if ((keyboardState.IsKeyDown(Keys.Escape))

            // F9 turns autoPlay off, leaving whatever this turn already did in place.
            if ((keyboardState.IsKeyDown(Keys.F9)) && (previousKeyboardState.IsKeyUp(Keys.F9)) && (gameState == 4))
            {
                autoPlay = false;

            }//if ((keyboardState.IsKeyDown(Keys.F9)) ...

        }//private void AutoPlay()


    }//public class Deeper : Microsoft.Xna.Framework.Game

}//namespace DungeonDeeper
