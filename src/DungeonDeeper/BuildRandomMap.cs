/*
 * Generates a new dungeon level into the shared character grid gameGrid. The grid is laid out as 3
 * by 3 cells, each 17 columns wide and 10 rows tall, with room slot TC in cell column TC % 3 and
 * cell row TC / 3. A first pass switches off up to two random slots, then sizes, places, walls and
 * floors every active room in mapRooms. A second pass visits the active rooms in index order, cuts
 * door glyphs into their walls, carves 'H' hallway tiles toward a chosen neighbour, and adds each
 * door side to doorLoc so that later rooms can see which sides earlier rooms already used. The
 * method then may call FlipMap, may scatter 'Q' traps, moves the hero's start onto plain floor and
 * marks an exit tile whose position goes into exitGrid.
 */
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Storage;

namespace DungeonDeeper
{
    /// <summary>
    /// This is the main type for your game
    /// </summary>
    public partial class Deeper : Microsoft.Xna.Framework.Game
    {
        /// <summary>
        /// Builds a level in place and returns nothing; gameTime is only handed on to FlipMap and
        /// UpdateTicker. Room tiles stay within columns 0 to 49 and rows 0 to 28, and the random
        /// picks at the end reach column 49 and row 29, so gameGrid must be at least that large.
        /// Any cell this method does not write keeps whatever it held before the call.
        /// </summary>
        private void BuildRandomMap(GameTime gameTime)
        {
            // The exit search at the end starts from cell (0, 0) and keeps drawing random cells
            // until one holds 'F'.
            Vector2 exit = new Vector2(0, 0);
            // These first hold the current room's cell offset for the four corner writes, then are
            // reused as wall and floor loop counters, which is why the wall and floor code
            // recomputes the offset from TC instead of reading them.
            int makingWalls2X = 0;
            int makingWalls2Y = 0;
            // Counts the rooms that pass the Active test in the first pass.
            int numRooms = 0;
            // Scratch value reused for every coin flip and roll in the method; each use draws a
            // fresh number before it is read.
            int junk = 0;
            // Reused for three unrelated rolls: the 1 to 200 roll per floor tile, the 1 to 10
            // door-glyph roll that both ends of one hallway share, and at the end the number of
            // traps to place.
            int trapNumber = 0;
            int TC = 0;
            int TL = 0;
            // Random coordinate along one wall of the current room, drawn from 2 + origin up to
            // size + origin, so the door tile at doorPos - 1 always lands strictly between the two
            // corners of that wall; the same value then anchors the first hallway leg.
            int doorPos = 0;
            // Slot the hallway runs to; if it is still 0 after the candidate scan, no candidate
            // was active, the door on the current room is still cut, but no hallway branch runs.
            int targetRoom = 0;
            // Position along the target room's wall, drawn with the same rule as doorPos, so the
            // target's door sits at targetPos - 1 plus the target cell's offset.
            int targetPos = 0;
            // Length of the first leg of a dog-leg hallway; the second leg covers the rest of the
            // gap, and a perpendicular connector joins them where the first leg ends.
            int bend = 0;
            // Cell row (1 or 2) of the target when room 1 links down into room 5 or room 8; it
            // scales the 10-row offset of the target's top wall.
            int roomRow = 0;
            int step = 0;
            // Step counter for the walks that keep stamping 'H' until they meet an existing
            // hallway tile.
            int mapGridX = 0;
            // Column cursor for room 8's leftward walk when room 6 already has a right-side door.
            int makingWalls = 0;
            // Set once room 8's walk touches an existing hallway tile; it ends both of that walk's
            // loops.
            bool NoWall = false;
            // Last character read during a merge walk; such a walk stops once the character it
            // read was 'H'.
            char vMapInUse = '.';

            genBoxes = 0;
            // Random.Next excludes its upper bound, so genBoxes is 7, 8 or 9.
            genBoxes = random.Next(7, 10);

            // Runs 9 - genBoxes times, which is 0, 1 or 2. Each pass clears one randomly picked
            // slot; two passes can pick the same slot, so at most two rooms are removed here.
            for (TL = 0; TL < (9 - genBoxes); TL++)
            {
                // Next(0, 9) yields a slot index from 0 to 8.
                mapRooms[random.Next(0, 9)].Active = 0;
            }

            //Create all walls and content in rooms;
            for (TC = 0; TC < 9; TC++)
            {
                // Only slots whose Active equals 1 get walls, floor and, in the next pass, doors.
                if (mapRooms[TC].Active == 1)
                {
                    numRooms++;
                    // Width is 5 to 16 and height 5 to 9 because Next excludes its upper bound, so
                    // even the smallest room keeps a 3 by 3 interior inside its walls.
                    mapRooms[TC].WidthHeight = new Vector2(random.Next(5, 17), random.Next(5, 10));
                    // Origin inside the cell: X is 0 to 15 - width and Y is 0 to 8 - height. The
                    // right wall therefore stays at or before cell column 15 and the bottom wall
                    // at or before cell row 8, so the last column and row of every cell stay free
                    // for hallways. Example: width 10 gives Next(0, 6), so X is 0 to 5 and the
                    // right wall lands on cell column 9 to 14. At width 16 or height 9 the range
                    // is empty and Next returns 0.
                    mapRooms[TC].UpperLeft = new Vector2(random.Next(0, 16 - (int)mapRooms[TC].WidthHeight.X), random.Next(0, 9 - (int)mapRooms[TC].WidthHeight.Y));
                    // Hide roll: 0 to 9 plus level / 3, capped at 5. Example: at level 9 the bonus
                    // is 3, so rolls 7, 8 and 9 reach 10 and the room is hidden three times in
                    // ten; once the bonus reaches 5, half the rooms are hidden.
                    junk = random.Next(0, 10) + (int)MathHelper.Min(5, level / 3);
                    if (junk >= 10)
                    {
                        // Only ever clears the flag; a room whose roll stays below 10 keeps
                        // whatever mapRoomVisible value it had.
                        mapRoomVisible[TC] = false;
                    }

                    // Cell offset of the slot: 17 columns per cell column and 10 rows per cell
                    // row, the same values the wall and floor code gets from (TC % 3) * 17 and (TC
                    // / 3) * 10. Example: slot 5 is cell column 2, cell row 1, so its offset is
                    // (34, 10).
                    switch (TC)
                    {
                        case 0: makingWalls2X = 0; makingWalls2Y = 0; break;
                        case 1: makingWalls2X = 17 * 1; makingWalls2Y = 0; break;
                        case 2: makingWalls2X = 17 * 2; makingWalls2Y = 0; break;
                        case 3: makingWalls2X = 17 * 0; makingWalls2Y = 10; break;
                        case 4: makingWalls2X = 17 * 1; makingWalls2Y = 10; break;
                        case 5: makingWalls2X = 17 * 2; makingWalls2Y = 10; break;
                        case 6: makingWalls2X = 17 * 0; makingWalls2Y = 10 * 2; break;
                        case 7: makingWalls2X = 17 * 1; makingWalls2Y = 10 * 2; break;
                        case 8: makingWalls2X = 17 * 2; makingWalls2Y = 10 * 2; break;
                    }

                    //Makes corners
                    gameGrid[(int)mapRooms[TC].UpperLeft.X + makingWalls2X, (int)mapRooms[TC].UpperLeft.Y + makingWalls2Y] = 'U';
                    // With 'U' placed at the room origin, the other corners go at origin + (width
                    // - 1, 0) as 'I', origin + (0, height - 1) as 'J' and origin + (width - 1,
                    // height - 1) as 'K'. Example: slot 4 with origin (2, 1) and size 6 by 5 has
                    // its corners on columns 19 and 24 and rows 11 and 15.
                    gameGrid[(int)mapRooms[TC].UpperLeft.X + makingWalls2X + (int)mapRooms[TC].WidthHeight.X - 1, (int)mapRooms[TC].UpperLeft.Y + makingWalls2Y] = 'I';
                    gameGrid[(int)mapRooms[TC].UpperLeft.X + makingWalls2X, (int)mapRooms[TC].UpperLeft.Y + makingWalls2Y + (int)mapRooms[TC].WidthHeight.Y - 1] = 'J';
                    gameGrid[(int)mapRooms[TC].UpperLeft.X + makingWalls2X + (int)mapRooms[TC].WidthHeight.X - 1, (int)mapRooms[TC].UpperLeft.Y + makingWalls2Y + (int)mapRooms[TC].WidthHeight.Y - 1] = 'K';


                    //Makes top and bottom walls
                    for (makingWalls2X = 1; makingWalls2X < (mapRooms[TC].WidthHeight.X - 1); makingWalls2X++)
                    {
                        // Top and bottom walls run from 1 to width - 2, so the corners are not
                        // overwritten. makingWalls2X is the loop counter here, so the cell offset
                        // is rebuilt from TC.
                        gameGrid[makingWalls2X + (int)mapRooms[TC].UpperLeft.X + ((TC % 3) * 17), (int)mapRooms[TC].UpperLeft.Y + ((TC / 3) * 10)] = 'T';
                        // The bottom wall lies height - 1 rows below the top wall.
                        gameGrid[makingWalls2X + (int)mapRooms[TC].UpperLeft.X + ((TC % 3) * 17), (int)mapRooms[TC].UpperLeft.Y + ((TC / 3) * 10) + (int)mapRooms[TC].WidthHeight.Y - 1] = 'B';
                    }

                    //Makes left and right walls
                    for (makingWalls2Y = 1; makingWalls2Y < (mapRooms[TC].WidthHeight.Y - 1); makingWalls2Y++)
                    {
                        // Left and right walls likewise skip the first and last row, which hold
                        // the corners.
                        gameGrid[(int)mapRooms[TC].UpperLeft.X + ((TC % 3) * 17), makingWalls2Y + (int)mapRooms[TC].UpperLeft.Y + ((TC / 3) * 10)] = 'L';
                        gameGrid[(int)mapRooms[TC].UpperLeft.X + ((TC % 3) * 17) + (int)mapRooms[TC].WidthHeight.X - 1, makingWalls2Y + (int)mapRooms[TC].UpperLeft.Y + ((TC / 3) * 10)] = 'R';
                    }

                    // One roll per room: a 1, one chance in five, asks for the pillar layout.
                    junk = random.Next(0, 5);
                    //Makes floor for room

                    for (makingWalls2X = 1; makingWalls2X < (mapRooms[TC].WidthHeight.X - 1); makingWalls2X++)
                    {
                        for (makingWalls2Y = 1; makingWalls2Y < (mapRooms[TC].WidthHeight.Y - 1); makingWalls2Y++)
                        {
                            // The pillar layout is used only when width and height are both odd;
                            // any other room, including one that rolled 1 but has an even side,
                            // gets plain floor with the random numbered tiles instead.
                            if ((junk == 1) && ((mapRooms[TC].WidthHeight.X % 2) == 1) && ((mapRooms[TC].WidthHeight.Y % 2) == 1))
                            {
                                // Pillars sit on a ring two tiles inside the walls, at the even
                                // positions along that ring. Example: a 9 by 7 room has interior x
                                // 1 to 7 and y 1 to 5; x = 2 or 6 with even y gives (2,2), (2,4),
                                // (6,2), (6,4), and y = 2 or 4 with even x adds (4,2) and (4,4),
                                // so six 'o' tiles surround plain floor.
                                if ((((makingWalls2X == 2) || (makingWalls2X == mapRooms[TC].WidthHeight.X - 3)) && (makingWalls2Y % 2 == 0)) || (((makingWalls2Y == 2) || (makingWalls2Y == (mapRooms[TC].WidthHeight.Y - 3))) && (makingWalls2X % 2 == 0)))
                                {
                                    gameGrid[makingWalls2X + (int)mapRooms[TC].UpperLeft.X + ((TC % 3) * 17), makingWalls2Y + (int)mapRooms[TC].UpperLeft.Y + ((TC / 3) * 10)] = 'o';
                                }
                                else
                                {
                                    // Pillar rooms get no numbered tiles; every non-pillar tile in
                                    // them is 'F'.
                                    gameGrid[makingWalls2X + (int)mapRooms[TC].UpperLeft.X + ((TC % 3) * 17), makingWalls2Y + (int)mapRooms[TC].UpperLeft.Y + ((TC / 3) * 10)] = 'F';
                                }
                            }
                            else
                            {
                                // A fresh 1 to 200 roll for each interior tile.
                                trapNumber = random.Next(0, 200) + 1;
                                // Rolls 196 to 200 are 5 values out of 200, so about 2.5 percent
                                // of the floor tiles in non-pillar rooms become a digit instead of
                                // 'F'.
                                if (trapNumber >= 196)
                                {
                                    // Each of the five top rolls has its own digit tile, '1' to
                                    // '5', one chance in 200 apiece. These tiles are not 'F', so
                                    // the trap, start and exit searches at the end never land on
                                    // them.
                                    switch (trapNumber)
                                    {
                                        case 196: gameGrid[makingWalls2X + (int)mapRooms[TC].UpperLeft.X + ((TC % 3) * 17), makingWalls2Y + (int)mapRooms[TC].UpperLeft.Y + ((TC / 3) * 10)] = '1'; break;
                                        case 197: gameGrid[makingWalls2X + (int)mapRooms[TC].UpperLeft.X + ((TC % 3) * 17), makingWalls2Y + (int)mapRooms[TC].UpperLeft.Y + ((TC / 3) * 10)] = '2'; break;
                                        case 198: gameGrid[makingWalls2X + (int)mapRooms[TC].UpperLeft.X + ((TC % 3) * 17), makingWalls2Y + (int)mapRooms[TC].UpperLeft.Y + ((TC / 3) * 10)] = '3'; break;
                                        case 199: gameGrid[makingWalls2X + (int)mapRooms[TC].UpperLeft.X + ((TC % 3) * 17), makingWalls2Y + (int)mapRooms[TC].UpperLeft.Y + ((TC / 3) * 10)] = '4'; break;
                                        case 200: gameGrid[makingWalls2X + (int)mapRooms[TC].UpperLeft.X + ((TC % 3) * 17), makingWalls2Y + (int)mapRooms[TC].UpperLeft.Y + ((TC / 3) * 10)] = '5'; break;
                                    }
                                }
                                else
                                {
                                    gameGrid[makingWalls2X + (int)mapRooms[TC].UpperLeft.X + ((TC % 3) * 17), makingWalls2Y + (int)mapRooms[TC].UpperLeft.Y + ((TC / 3) * 10)] = 'F';
                                }
                            }
                        }
                    }
                }
            }

            buildMap = 1;
            //Make "hallways".
            for (TC = 0; TC < 9; TC++)
            {
                if (mapRooms[TC].Active == 1)
                {
                    // Hallway pass. doorLoc is built from side flags: 1 for a door in the top
                    // wall, 2 right, 4 bottom and 8 left. Right-wall doors are '}' and left-wall
                    // doors '{', with ']' and '[' as the variants; top and bottom doors are 'D',
                    // with 'd' as the variant. Slots run in index order, so a branch can test
                    // flags that lower slots set when they used this room as a target. There is no
                    // case 6: room 6 gains doors only as the target of other rooms.
                    switch (TC)
                    {
                        //Building rooms at 0;
                        case 0:

                            // Coin flip for a right-wall door on room 0.
                            junk = random.Next(0, 2);
                            if (junk == 1)
                            {
                                // Assigned rather than added, so room 0's doorLoc becomes just the
                                // right-door flag whatever it held before.
                                mapRooms[TC].doorLoc = 2;
                                // Variant roll, 1 to 10. From level 3 up, a 10 switches this door
                                // to its variant glyph, and since the target's door tests the same
                                // trapNumber, both ends of the hallway match.
                                trapNumber = random.Next(0, 10) + 1;
                                // Picks a row on room 0's right wall. Example: origin Y 3 and
                                // height 6 give Next(5, 9), so doorPos is 5 to 8 and the door row
                                // is 4 to 7, strictly between the corners on rows 3 and 8. Room
                                // 0's cell has no offset, so these are grid rows.
                                doorPos = random.Next(2 + (int)mapRooms[TC].UpperLeft.Y, (int)mapRooms[TC].WidthHeight.Y + (int)mapRooms[TC].UpperLeft.Y);
                                if ((level > 2) && (trapNumber == 10))
                                {
                                    // The door replaces one 'R' tile of the right wall at column
                                    // origin X + width - 1.
                                    gameGrid[(int)mapRooms[TC].UpperLeft.X + (int)mapRooms[TC].WidthHeight.X - 1, doorPos - 1] = ']';
                                }
                                else
                                {
                                    gameGrid[(int)mapRooms[TC].UpperLeft.X + (int)mapRooms[TC].WidthHeight.X - 1, doorPos - 1] = '}';
                                }

                                // Candidate scan: each later test overwrites the earlier ones, so
                                // the last active slot wins, giving the order of preference 1,
                                // then 2, then 4, then 5.
                                targetRoom = 0;
                                if (mapRooms[5].Active == 1)
                                {
                                    targetRoom = 5;
                                }
                                if (mapRooms[4].Active == 1)
                                {
                                    targetRoom = 4;
                                }
                                if (mapRooms[2].Active == 1)
                                {
                                    targetRoom = 2;
                                }
                                if (mapRooms[1].Active == 1)
                                {
                                    targetRoom = 1;
                                }
                                // Rooms 1 and 2 share room 0's row, so a horizontal dog-leg is
                                // carved. Room 2 is chosen only when room 1 is inactive, so a
                                // corridor to room 2 passes through an empty cell.
                                if ((mapRooms[1].Active == 1) || (mapRooms[2].Active == 1))
                                {
                                    // Assigned, not added: the target's doorLoc becomes just the
                                    // left-door flag. Rooms 1 and 2 come later in the order, so
                                    // their own branches read this value.
                                    mapRooms[targetRoom].doorLoc = 8;
                                    // Row on the target's left wall, drawn with the same
                                    // between-the-corners rule as doorPos.
                                    targetPos = random.Next(2 + (int)mapRooms[targetRoom].UpperLeft.Y, (int)mapRooms[targetRoom].WidthHeight.Y + (int)mapRooms[targetRoom].UpperLeft.Y);
                                    if (level > 2 && trapNumber == 10)
                                    {
                                        // For slots 1 and 2 the cell column offset is 17 times the
                                        // slot number, so the left wall lies at the target's
                                        // origin X plus that.
                                        gameGrid[(int)mapRooms[targetRoom].UpperLeft.X + (17 * targetRoom), targetPos - 1] = '[';
                                    }
                                    else
                                    {
                                        gameGrid[(int)mapRooms[targetRoom].UpperLeft.X + (17 * targetRoom), targetPos - 1] = '{';
                                    }

                                    // bend is 1 to gap - 1, where gap runs from the column after
                                    // room 0's right wall to the target's left wall. Example: room
                                    // 0 with origin X 2 and width 8 has its right wall on column
                                    // 9, so the hallway starts on column 10; target 1 with origin
                                    // X 3 has its left wall on column 20; gap is 10 and bend is 1
                                    // to 9. Rooms never reach the last column of their cell, so
                                    // gap is at least 1.
                                    bend = random.Next(1, ((int)mapRooms[targetRoom].UpperLeft.X + (17 * targetRoom) - ((int)mapRooms[0].UpperLeft.X + (int)mapRooms[0].WidthHeight.X)));

                                    for (step = 0; step < bend; step++)
                                    {
                                        // First leg on room 0's door row, starting one column
                                        // right of its right wall and running bend tiles.
                                        gameGrid[(int)mapRooms[0].UpperLeft.X + (int)mapRooms[0].WidthHeight.X + step, doorPos - 1] = 'H';
                                    }

                                    // Second leg on the target's door row, from the column where
                                    // the first leg ends to the column just left of the target's
                                    // left wall. Continuing the example with bend 4: the first leg
                                    // covers columns 10 to 13 and this leg covers columns 13 to
                                    // 19, next to the door on column 20.
                                    for (step = 0; step <= ((int)mapRooms[targetRoom].UpperLeft.X + (17 * targetRoom) - ((int)mapRooms[0].UpperLeft.X + (int)mapRooms[0].WidthHeight.X)) - bend; step++)
                                    {
                                        gameGrid[(int)mapRooms[0].UpperLeft.X + (int)mapRooms[0].WidthHeight.X + step + bend - 1, targetPos - 1] = 'H';
                                    }

                                    // Vertical connector on the bend column. Grid rows here are
                                    // doorPos - 1 and targetPos - 1, so going down fills rows
                                    // doorPos to targetPos - 1, and going up fills rows doorPos -
                                    // 1 down to targetPos. When the rows are equal the legs
                                    // already meet and neither loop runs.
                                    if (doorPos < targetPos)
                                    {
                                        for (step = doorPos; step < targetPos; step++)
                                        {
                                            gameGrid[(int)mapRooms[0].UpperLeft.X + (int)mapRooms[0].WidthHeight.X + bend - 1, step] = 'H';
                                        }
                                    }
                                    else if (doorPos > targetPos)
                                    {
                                        for (step = doorPos; step > targetPos; step--)
                                        {
                                            gameGrid[(int)mapRooms[0].UpperLeft.X + (int)mapRooms[0].WidthHeight.X + bend - 1, step - 1] = 'H';
                                        }
                                    }
                                }

                                // Rooms 4 and 5 are chosen only when rooms 1 and 2 are both
                                // inactive. The hallway is an L: right along room 0's door row,
                                // then down into the target's top wall.
                                if ((targetRoom == 4) || (targetRoom == 5))
                                {
                                    // Assigned: the target's doorLoc becomes just the top-door
                                    // flag.
                                    mapRooms[targetRoom].doorLoc = 1;
                                    // Column inside the target's cell for its top door, again
                                    // strictly between the corners.
                                    targetPos = random.Next(2 + (int)mapRooms[targetRoom].UpperLeft.X, (int)mapRooms[targetRoom].WidthHeight.X + (int)mapRooms[targetRoom].UpperLeft.X);
                                    if (level > 2 && trapNumber == 10)
                                    {
                                        // The cell column offset for slots 4 and 5 is 17 times
                                        // (slot - 3), and their top wall lies 10 rows below their
                                        // local origin Y.
                                        gameGrid[17 * (targetRoom - 3) + targetPos - 1, (int)mapRooms[targetRoom].UpperLeft.Y + 10] = 'd';
                                    }
                                    else
                                    {
                                        gameGrid[17 * (targetRoom - 3) + targetPos - 1, (int)mapRooms[targetRoom].UpperLeft.Y + 10] = 'D';
                                    }

                                    // Horizontal leg from just right of room 0's wall to the
                                    // target door's column, inclusive.
                                    for (step = 0; step < ((17 * (targetRoom - 3)) + targetPos - ((int)mapRooms[0].UpperLeft.X + (int)mapRooms[0].WidthHeight.X)); step++)
                                    {
                                        gameGrid[(int)mapRooms[0].UpperLeft.X + (int)mapRooms[0].WidthHeight.X + step, doorPos - 1] = 'H';
                                    }

                                    // Vertical leg down that column from the row below room 0's
                                    // door row to the row just above the target's top wall.
                                    // Example: door row 4 (doorPos 5) and target origin Y 2 put
                                    // the top wall on row 12, so rows 5 to 11 are filled.
                                    for (step = 0; step < ((int)mapRooms[targetRoom].UpperLeft.Y + 10) - doorPos; step++)
                                    {
                                        gameGrid[17 * (targetRoom - 3) + targetPos - 1, doorPos + step] = 'H';
                                    }
                                }
                            }

                            // Second coin flip, for a bottom-wall door on room 0.
                            junk = random.Next(0, 2);
                            // A bottom door is also cut when room 0's doorLoc is still 0, that is,
                            // when no right door was cut above.
                            if ((junk == 1) || (mapRooms[TC].doorLoc == 0))
                            {
                                trapNumber = random.Next(0, 10) + 1;
                                // For a bottom door the position is a column, from 2 + origin X up
                                // to width + origin X, again keeping the door off the corners.
                                doorPos = random.Next(2 + (int)mapRooms[TC].UpperLeft.X, (int)mapRooms[TC].WidthHeight.X + (int)mapRooms[TC].UpperLeft.X);
                                if ((level > 2) && (trapNumber == 10))
                                {
                                    // The door goes into the bottom wall, on row origin Y + height
                                    // - 1.
                                    gameGrid[doorPos - 1, (int)mapRooms[TC].UpperLeft.Y + (int)mapRooms[TC].WidthHeight.Y - 1] = 'd';
                                }
                                else
                                {
                                    gameGrid[doorPos - 1, (int)mapRooms[TC].UpperLeft.Y + (int)mapRooms[TC].WidthHeight.Y - 1] = 'D';
                                }
                                // Added, so a room 0 that already has the right door ends with
                                // doorLoc 6.
                                mapRooms[TC].doorLoc += 4;

                                // The last active slot wins again, giving the order of preference
                                // 3, 6, 4, 7.
                                targetRoom = 0;
                                if (mapRooms[7].Active == 1)
                                {
                                    targetRoom = 7;
                                }
                                if (mapRooms[4].Active == 1)
                                {
                                    targetRoom = 4;
                                }
                                if (mapRooms[6].Active == 1)
                                {
                                    targetRoom = 6;
                                }
                                if (mapRooms[3].Active == 1)
                                {
                                    targetRoom = 3;
                                }

                                // Rooms 3 and 6 lie below room 0 in the same column, so a vertical
                                // dog-leg is carved: a first leg down from the bottom door, a
                                // second leg down to the target's top door, and a horizontal
                                // connector between them.
                                if ((targetRoom == 3) || (targetRoom == 6))
                                {
                                    // Added: the target gains the top-door flag and keeps any
                                    // flags it already had.
                                    mapRooms[targetRoom].doorLoc += 1;
                                    targetPos = random.Next(2 + (int)mapRooms[targetRoom].UpperLeft.X, (int)mapRooms[targetRoom].WidthHeight.X + (int)mapRooms[targetRoom].UpperLeft.X);

                                    if (level > 2 && trapNumber == 10)
                                    {
                                        // The target's top wall is its origin Y plus 10 times its
                                        // cell row, which is 1 for slot 3 and 2 for slot 6.
                                        gameGrid[targetPos - 1, (int)mapRooms[targetRoom].UpperLeft.Y + (10 * (targetRoom / 3))] = 'd';
                                    }
                                    else
                                    {
                                        gameGrid[targetPos - 1, (int)mapRooms[targetRoom].UpperLeft.Y + (10 * (targetRoom / 3))] = 'D';
                                    }

                                    // bend is 1 to gap - 1, gap being the rows from the one below
                                    // room 0's bottom wall to the target's top wall. Example: room
                                    // 0 with origin Y 1 and height 7 has its bottom wall on row 7;
                                    // target 3 with origin Y 2 has its top wall on row 12; gap is
                                    // 12 - 8 = 4, so bend is 1 to 3.
                                    bend = random.Next(1, ((int)mapRooms[targetRoom].UpperLeft.Y + (10 * (targetRoom / 3)) - ((int)mapRooms[TC].UpperLeft.Y + (int)mapRooms[TC].WidthHeight.Y)));
                                    for (step = 0; step < bend; step++)
                                    {
                                        // First leg straight down the bottom door's column,
                                        // starting on the row below room 0's bottom wall.
                                        gameGrid[doorPos - 1, (int)mapRooms[TC].UpperLeft.Y + (int)mapRooms[TC].WidthHeight.Y + step] = 'H';
                                    }

                                    // Second leg runs down the target's door column from the row
                                    // where the first leg ends to the row just above the target's
                                    // top wall.
                                    for (step = 0; step <= ((int)mapRooms[targetRoom].UpperLeft.Y + (10 * (targetRoom / 3)) - ((int)mapRooms[0].UpperLeft.Y + (int)mapRooms[0].WidthHeight.Y)) - bend; step++)
                                    {
                                        gameGrid[targetPos - 1, (int)mapRooms[0].UpperLeft.Y + (int)mapRooms[0].WidthHeight.Y + step + bend - 1] = 'H';
                                    }

                                    // Horizontal connector on the row where the first leg ends.
                                    // Grid columns here are doorPos - 1 and targetPos - 1, so the
                                    // rightward loop fills doorPos to targetPos - 1 and the
                                    // leftward loop fills doorPos - 1 down to targetPos.
                                    if (doorPos < targetPos)
                                    {
                                        for (step = doorPos; step < targetPos; step++)
                                        {
                                            gameGrid[step, (int)mapRooms[0].UpperLeft.Y + (int)mapRooms[0].WidthHeight.Y + bend - 1] = 'H';
                                        }
                                    }
                                    else if (doorPos > targetPos)
                                    {
                                        for (step = doorPos; step > targetPos; step--)
                                        {
                                            gameGrid[step - 1, (int)mapRooms[0].UpperLeft.Y + (int)mapRooms[0].WidthHeight.Y + bend - 1] = 'H';
                                        }
                                    }
                                }

                                // Rooms 4 and 7 lie diagonally down and to the right and are
                                // chosen only when rooms 3 and 6 are inactive. The hallway is an
                                // L: down from room 0's bottom door, then right into the target's
                                // left wall.
                                if ((targetRoom == 4) || (targetRoom == 7))
                                {
                                    // The target gains the left-door flag.
                                    mapRooms[targetRoom].doorLoc += 8;
                                    targetPos = random.Next(2 + (int)mapRooms[targetRoom].UpperLeft.Y, (int)mapRooms[targetRoom].WidthHeight.Y + (int)mapRooms[targetRoom].UpperLeft.Y);

                                    if (level > 2 && trapNumber == 10)
                                    {
                                        // The left wall of slots 4 and 7 is origin X + 17 for cell
                                        // column 1; the door row adds 10 times the cell row.
                                        gameGrid[(int)mapRooms[targetRoom].UpperLeft.X + 17, targetPos - 1 + (10 * (targetRoom / 3))] = '[';
                                    }
                                    else
                                    {
                                        gameGrid[(int)mapRooms[targetRoom].UpperLeft.X + 17, targetPos - 1 + (10 * (targetRoom / 3))] = '{';
                                    }

                                    // Vertical leg from the row below room 0's bottom wall down to
                                    // the target's door row, inclusive.
                                    for (step = 0; step < (10 * (targetRoom / 3) + targetPos - ((int)mapRooms[0].UpperLeft.Y + (int)mapRooms[0].WidthHeight.Y)); step++)
                                    {
                                        gameGrid[doorPos - 1, (int)mapRooms[0].UpperLeft.Y + (int)mapRooms[0].WidthHeight.Y + step] = 'H';
                                    }

                                    // Horizontal leg on the target's door row, from the column
                                    // right of the vertical leg to origin X + 16, just left of the
                                    // target's left wall.
                                    for (step = 0; step < ((int)mapRooms[targetRoom].UpperLeft.X + 17) - doorPos; step++)
                                    {
                                        gameGrid[doorPos + step, (10 * (targetRoom / 3) + targetPos) - 1] = 'H';
                                    }
                                }
                            }
                            break;
                        ////Building rooms at 1;
                        case 1:
                            // Coin flip for a right-wall door on room 1.
                            junk = random.Next(0, 2);
                            if (junk == 1)
                            {
                                // The door is cut only when some room in cell column 2 is active,
                                // so the scan below always finds a target.
                                if ((mapRooms[2].Active == 1) || (mapRooms[5].Active == 1) || (mapRooms[8].Active == 1))
                                {
                                    // Room 1's coordinates are local to its cell, so every
                                    // absolute column below adds 17.
                                    mapRooms[TC].doorLoc += 2;
                                    trapNumber = random.Next(0, 10) + 1;
                                    doorPos = random.Next(2 + (int)mapRooms[TC].UpperLeft.Y, (int)mapRooms[TC].WidthHeight.Y + (int)mapRooms[TC].UpperLeft.Y);
                                    if (level > 2 && trapNumber == 10)
                                    {
                                        gameGrid[(int)mapRooms[TC].UpperLeft.X + (int)mapRooms[TC].WidthHeight.X - 1 + 17, doorPos - 1] = ']';
                                    }
                                    else
                                    {
                                        gameGrid[(int)mapRooms[TC].UpperLeft.X + (int)mapRooms[TC].WidthHeight.X - 1 + 17, doorPos - 1] = '}';
                                    }

                                    // Order of preference: 2, then 5, then 8.
                                    targetRoom = 0;
                                    if (mapRooms[8].Active == 1)
                                    {
                                        targetRoom = 8;
                                    }
                                    if (mapRooms[5].Active == 1)
                                    {
                                        targetRoom = 5;
                                    }
                                    if (mapRooms[2].Active == 1)
                                    {
                                        targetRoom = 2;
                                    }

                                    // Room 2 shares the row: horizontal dog-leg into its left wall
                                    // at origin X + 34.
                                    if (targetRoom == 2)
                                    {
                                        mapRooms[targetRoom].doorLoc += 8;
                                        targetPos = random.Next(2 + (int)mapRooms[targetRoom].UpperLeft.Y, (int)mapRooms[targetRoom].WidthHeight.Y + (int)mapRooms[targetRoom].UpperLeft.Y);
                                        if (level > 2 && trapNumber == 10)
                                        {
                                            gameGrid[(int)mapRooms[targetRoom].UpperLeft.X + 34, targetPos - 1] = '[';
                                        }
                                        else
                                        {
                                            gameGrid[(int)mapRooms[targetRoom].UpperLeft.X + 34, targetPos - 1] = '{';
                                        }

                                        // Room 1's right edge is read in cell-local columns, so
                                        // the 17-column offset is folded into bend: it runs from
                                        // 18, and the first leg starts at step 17. Example: room 1
                                        // with origin X 1 and width 10 has its wall on column 27;
                                        // room 2 with origin X 4 has its left wall on column 38;
                                        // Next(18, 27) gives, say, 20; the first leg covers
                                        // columns 28 to 30, and the second covers 30 to 37.
                                        bend = random.Next(18, (((int)mapRooms[targetRoom].UpperLeft.X + 34) - ((int)mapRooms[TC].UpperLeft.X + (int)mapRooms[TC].WidthHeight.X)));
                                        // Starting at step 17 puts the first tile on the column
                                        // just right of room 1's right wall.
                                        for (step = 17; step < bend; step++)
                                        {
                                            gameGrid[(int)mapRooms[TC].UpperLeft.X + (int)mapRooms[TC].WidthHeight.X + step, doorPos - 1] = 'H';
                                        }

                                        // Second leg on the target's row, from the bend column to
                                        // just left of room 2's left wall.
                                        for (step = 0; step <= ((int)mapRooms[targetRoom].UpperLeft.X + 34 - ((int)mapRooms[TC].UpperLeft.X + (int)mapRooms[TC].WidthHeight.X)) - bend; step++)
                                        {
                                            gameGrid[(int)mapRooms[TC].UpperLeft.X + (int)mapRooms[TC].WidthHeight.X + step + bend - 1, targetPos - 1] = 'H';
                                        }

                                        // Connector on column origin X + width + bend - 1, the
                                        // column where both legs meet.
                                        if (doorPos < targetPos)
                                        {
                                            for (step = doorPos; step < targetPos; step++)
                                            {
                                                gameGrid[(int)mapRooms[TC].UpperLeft.X + (int)mapRooms[TC].WidthHeight.X + bend - 1, step] = 'H';
                                            }
                                        }
                                        else if (doorPos > targetPos)
                                        {
                                            for (step = doorPos; step > targetPos; step--)
                                            {
                                                gameGrid[(int)mapRooms[TC].UpperLeft.X + (int)mapRooms[TC].WidthHeight.X + bend - 1, step - 1] = 'H';
                                            }
                                        }
                                    }

                                    // Rooms 5 and 8 lie below room 2's cell and are used only when
                                    // room 2 is inactive. The hallway is an L: right along the
                                    // door row, then down into the target's top wall.
                                    if ((targetRoom == 5) || (targetRoom == 8))
                                    {
                                        mapRooms[targetRoom].doorLoc += 1;
                                        roomRow = 1;
                                        if (targetRoom == 8)
                                        {
                                            roomRow = 2;
                                        }

                                        // Column in the target's cell for its top door.
                                        targetPos = random.Next(2 + (int)mapRooms[targetRoom].UpperLeft.X, (int)mapRooms[targetRoom].WidthHeight.X + (int)mapRooms[targetRoom].UpperLeft.X);

                                        if (level > 2 && trapNumber == 10)
                                        {
                                            // Cell column 2 puts the target door at column 34 +
                                            // targetPos - 1.
                                            gameGrid[34 + targetPos - 1, (int)mapRooms[targetRoom].UpperLeft.Y + (roomRow * 10)] = 'd';
                                        }
                                        else
                                        {
                                            gameGrid[34 + targetPos - 1, (int)mapRooms[targetRoom].UpperLeft.Y + (roomRow * 10)] = 'D';
                                        }

                                        // Horizontal leg from just right of room 1's wall (step
                                        // 17) to the target door's column, inclusive.
                                        for (step = 17; step < 34 + targetPos - ((int)mapRooms[TC].UpperLeft.X + (int)mapRooms[TC].WidthHeight.X); step++)
                                        {
                                            gameGrid[(int)mapRooms[TC].UpperLeft.X + (int)mapRooms[TC].WidthHeight.X + step, doorPos - 1] = 'H';
                                        }

                                        // Vertical leg from the row below the door row to the row
                                        // just above the target's top wall.
                                        for (step = 0; step < ((int)mapRooms[targetRoom].UpperLeft.Y + (10 * roomRow)) - doorPos; step++)
                                        {
                                            gameGrid[34 + targetPos - 1, doorPos + step] = 'H';
                                        }
                                    }
                                }
                            }
                            junk = random.Next(0, 2);
                            // A bottom door on room 1 is cut on a coin flip, when its doorLoc is
                            // 0, when doorLoc is above 7 (it has the left-door flag, which room
                            // 0's branch assigns), or whenever room 4 or room 7 is active.
                            if ((junk == 1) || (mapRooms[TC].doorLoc == 0) || (mapRooms[TC].doorLoc > 7) || (mapRooms[4].Active == 1) || (mapRooms[7].Active == 1))
                            {
                                // Order of preference: 4, 7, 3, 5.
                                targetRoom = 0;
                                if (mapRooms[5].Active == 1)
                                {
                                    targetRoom = 5;
                                }
                                if (mapRooms[3].Active == 1)
                                {
                                    targetRoom = 3;
                                }
                                if (mapRooms[7].Active == 1)
                                {
                                    targetRoom = 7;
                                }
                                if (mapRooms[4].Active == 1)
                                {
                                    targetRoom = 4;
                                }

                                trapNumber = random.Next(0, 10) + 1;
                                doorPos = random.Next(2 + (int)mapRooms[TC].UpperLeft.X, (int)mapRooms[TC].WidthHeight.X + (int)mapRooms[TC].UpperLeft.X);
                                if ((level > 2) && (trapNumber == 10))
                                {
                                    // Bottom door on cell-local column doorPos - 1 plus 17, in
                                    // room 1's bottom wall.
                                    gameGrid[17 + doorPos - 1, (int)mapRooms[TC].UpperLeft.Y + (int)mapRooms[TC].WidthHeight.Y - 1] = 'd';
                                }
                                else
                                {
                                    gameGrid[17 + doorPos - 1, (int)mapRooms[TC].UpperLeft.Y + (int)mapRooms[TC].WidthHeight.Y - 1] = 'D';
                                }
                                mapRooms[TC].doorLoc += 4;

                                // Rooms 4 and 7 share room 1's cell column: vertical dog-leg down
                                // to the target's top wall.
                                if ((targetRoom == 4) || (targetRoom == 7))
                                {
                                    mapRooms[targetRoom].doorLoc += 1;
                                    targetPos = random.Next(2 + (int)mapRooms[targetRoom].UpperLeft.X, (int)mapRooms[targetRoom].WidthHeight.X + (int)mapRooms[targetRoom].UpperLeft.X);

                                    if (level > 2 && trapNumber == 10)
                                    {
                                        // 10 * ((slot - 1) / 3) is the target's row offset: 10 for
                                        // slot 4 and 20 for slot 7.
                                        gameGrid[17 + targetPos - 1, (int)mapRooms[targetRoom].UpperLeft.Y + 10 * ((targetRoom - 1) / 3)] = 'd';
                                    }
                                    else
                                    {
                                        gameGrid[17 + targetPos - 1, (int)mapRooms[targetRoom].UpperLeft.Y + 10 * ((targetRoom - 1) / 3)] = 'D';
                                    }

                                    // bend is 1 to gap - 1, with gap counted from the row below
                                    // room 1 to the target's top wall. Example: room 1 with origin
                                    // Y 0 and height 7 has its bottom wall on row 6; room 4 with
                                    // origin Y 1 has its top wall on row 11; gap is 11 - 7 = 4, so
                                    // bend is 1 to 3.
                                    bend = random.Next(1, ((int)mapRooms[targetRoom].UpperLeft.Y + 10 * ((targetRoom - 1) / 3) - ((int)mapRooms[TC].UpperLeft.Y + (int)mapRooms[TC].WidthHeight.Y)));

                                    for (step = 0; step < bend; step++)
                                    {
                                        gameGrid[17 + doorPos - 1, (int)mapRooms[TC].UpperLeft.Y + (int)mapRooms[TC].WidthHeight.Y + step] = 'H';
                                    }

                                    for (step = 0; step <= ((int)mapRooms[targetRoom].UpperLeft.Y + (10 * ((targetRoom - 1) / 3)) - ((int)mapRooms[TC].UpperLeft.Y + (int)mapRooms[TC].WidthHeight.Y)) - bend; step++)
                                    {
                                        gameGrid[17 + targetPos - 1, (int)mapRooms[TC].UpperLeft.Y + (int)mapRooms[TC].WidthHeight.Y + step + bend - 1] = 'H';
                                    }

                                    // Horizontal connector on the row where the first leg ends;
                                    // columns carry the 17-column cell offset.
                                    if (doorPos < targetPos)
                                    {
                                        for (step = doorPos; step < targetPos; step++)
                                        {
                                            gameGrid[step + 17, (int)mapRooms[TC].UpperLeft.Y + (int)mapRooms[TC].WidthHeight.Y + bend - 1] = 'H';
                                        }
                                    }
                                    else if (doorPos > targetPos)
                                    {
                                        for (step = doorPos; step > targetPos; step--)
                                        {
                                            gameGrid[17 + step - 1, (int)mapRooms[TC].UpperLeft.Y + (int)mapRooms[TC].WidthHeight.Y + bend - 1] = 'H';
                                        }
                                    }
                                }

                                // Room 3 lies down and to the left and is chosen only when rooms 4
                                // and 7 are inactive. The hallway is an L: down from room 1's
                                // bottom door to room 3's door row, then left into its right wall.
                                if (targetRoom == 3)
                                {
                                    mapRooms[targetRoom].doorLoc += 2;
                                    targetPos = random.Next(2 + (int)mapRooms[targetRoom].UpperLeft.Y, (int)mapRooms[targetRoom].WidthHeight.Y + (int)mapRooms[targetRoom].UpperLeft.Y);

                                    if (level > 2 && trapNumber == 10)
                                    {
                                        // Room 3's right wall is origin X + width - 1 with no
                                        // column offset, and its door row carries the 10-row
                                        // offset.
                                        gameGrid[(int)mapRooms[targetRoom].UpperLeft.X + (int)mapRooms[targetRoom].WidthHeight.X - 1, 10 + targetPos - 1] = ']';
                                    }
                                    else
                                    {
                                        gameGrid[(int)mapRooms[targetRoom].UpperLeft.X + (int)mapRooms[targetRoom].WidthHeight.X - 1, 10 + targetPos - 1] = '}';
                                    }

                                    // Vertical leg from the row below room 1 down to room 3's door
                                    // row, inclusive.
                                    for (step = 0; step < 10 + targetPos - ((int)mapRooms[TC].UpperLeft.Y + (int)mapRooms[TC].WidthHeight.Y); step++)
                                    {
                                        gameGrid[17 + doorPos - 1, (int)mapRooms[TC].UpperLeft.Y + (int)mapRooms[TC].WidthHeight.Y + step] = 'H';
                                    }

                                    // Horizontal leg on that row, from just right of room 3's
                                    // right wall up to column doorPos + 16, the vertical leg's
                                    // column.
                                    for (step = 0; step < doorPos + 17 - ((int)mapRooms[targetRoom].UpperLeft.X + (int)mapRooms[targetRoom].WidthHeight.X); step++)
                                    {
                                        gameGrid[(int)mapRooms[targetRoom].UpperLeft.X + (int)mapRooms[targetRoom].WidthHeight.X + step, targetPos + 9] = 'H';
                                    }
                                }

                                // Room 5 lies down and to the right and is chosen only when rooms
                                // 4, 7 and 3 are all inactive.
                                if (targetRoom == 5)
                                {
                                    mapRooms[targetRoom].doorLoc += 8;
                                    targetPos = random.Next(2 + (int)mapRooms[targetRoom].UpperLeft.Y, (int)mapRooms[targetRoom].WidthHeight.Y + (int)mapRooms[targetRoom].UpperLeft.Y);

                                    // This door takes no variant roll and is always '{'.
                                    gameGrid[(int)mapRooms[targetRoom].UpperLeft.X + 34, 10 + targetPos - 1] = '{';

                                    // Vertical leg down from room 1 to room 5's door row,
                                    // inclusive.
                                    for (step = 0; step < 10 + targetPos - ((int)mapRooms[TC].UpperLeft.Y + (int)mapRooms[TC].WidthHeight.Y); step++)
                                    {
                                        gameGrid[17 + doorPos - 1, (int)mapRooms[TC].UpperLeft.Y + (int)mapRooms[TC].WidthHeight.Y + step] = 'H';
                                    }

                                    // Horizontal leg from the column right of the vertical leg to
                                    // origin X + 33, just left of room 5's left wall.
                                    for (step = 0; step < ((int)mapRooms[targetRoom].UpperLeft.X + 34) - (doorPos + 17); step++)
                                    {
                                        gameGrid[17 + doorPos + step, targetPos + 9] = 'H';
                                    }
                                }
                            }

                            break;
                        ////Building rooms at 2;
                        case 2:
                            junk = random.Next(0, 2);
                            // Room 2 cuts only a bottom door: on a coin flip, when its doorLoc is
                            // 0, or whenever room 5 or room 8 is active.
                            if ((junk == 1) || (mapRooms[TC].doorLoc == 0) || (mapRooms[5].Active == 1) || ((mapRooms[8].Active == 1) && (mapRooms[5].Active == 0)))
                            {
                                // Bottom-door flag. Room 2's left-wall doors come from rooms 0 and
                                // 1, whose branches run before this one.
                                mapRooms[TC].doorLoc += 4;
                                doorPos = random.Next(2 + (int)mapRooms[TC].UpperLeft.X, (int)mapRooms[TC].WidthHeight.X + (int)mapRooms[TC].UpperLeft.X);
                                trapNumber = random.Next(0, 10) + 1;
                                if ((level > 2) && (trapNumber == 10))
                                {
                                    // Room 2's columns carry the 34-column offset of cell column
                                    // 2.
                                    gameGrid[34 + doorPos - 1, (int)mapRooms[TC].UpperLeft.Y + (int)mapRooms[TC].WidthHeight.Y - 1] = 'd';
                                }
                                else
                                {
                                    gameGrid[34 + doorPos - 1, (int)mapRooms[TC].UpperLeft.Y + (int)mapRooms[TC].WidthHeight.Y - 1] = 'D';
                                }

                                // Order of preference: 5, 8, 4, 7.
                                targetRoom = 0;
                                if (mapRooms[7].Active == 1)
                                {
                                    targetRoom = 7;
                                }
                                if (mapRooms[4].Active == 1)
                                {
                                    targetRoom = 4;
                                }
                                if (mapRooms[8].Active == 1)
                                {
                                    targetRoom = 8;
                                }
                                if (mapRooms[5].Active == 1)
                                {
                                    targetRoom = 5;
                                }


                                // Rooms 5 and 8 share room 2's cell column: vertical dog-leg down
                                // to the target's top wall.
                                if ((targetRoom == 5) || (targetRoom == 8))
                                {
                                    mapRooms[targetRoom].doorLoc += 1;
                                    targetPos = random.Next(2 + (int)mapRooms[targetRoom].UpperLeft.X, (int)mapRooms[targetRoom].WidthHeight.X + (int)mapRooms[targetRoom].UpperLeft.X);

                                    if (level > 2 && trapNumber == 10)
                                    {
                                        // 10 * ((slot - 2) / 3) gives 10 for slot 5 and 20 for
                                        // slot 8.
                                        gameGrid[34 + targetPos - 1, (int)mapRooms[targetRoom].UpperLeft.Y + 10 * ((targetRoom - 2) / 3)] = 'd';
                                    }
                                    else
                                    {
                                        gameGrid[34 + targetPos - 1, (int)mapRooms[targetRoom].UpperLeft.Y + 10 * ((targetRoom - 2) / 3)] = 'D';
                                    }

                                    // bend is 1 to gap - 1, gap being the rows from below room 2's
                                    // bottom wall to the target's top wall.
                                    bend = random.Next(1, ((int)mapRooms[targetRoom].UpperLeft.Y + 10 * ((targetRoom - 2) / 3) - ((int)mapRooms[TC].UpperLeft.Y + (int)mapRooms[TC].WidthHeight.Y)));
                                    for (step = 0; step < bend; step++)
                                    {
                                        gameGrid[34 + doorPos - 1, (int)mapRooms[TC].UpperLeft.Y + (int)mapRooms[TC].WidthHeight.Y + step] = 'H';
                                    }

                                    for (step = 0; step <= (((int)mapRooms[targetRoom].UpperLeft.Y + 10 * ((targetRoom - 2) / 3)) - ((int)mapRooms[TC].UpperLeft.Y + (int)mapRooms[TC].WidthHeight.Y)) - bend; step++)
                                    {
                                        gameGrid[34 + targetPos - 1, (int)mapRooms[TC].UpperLeft.Y + (int)mapRooms[TC].WidthHeight.Y + step + bend - 1] = 'H';
                                    }

                                    if (doorPos < targetPos)
                                    {
                                        for (step = doorPos; step < targetPos; step++)
                                        {
                                            // Connector on the row where the first leg ends,
                                            // shifted by the 34-column cell offset.
                                            gameGrid[34 + step, (int)mapRooms[TC].UpperLeft.Y + (int)mapRooms[TC].WidthHeight.Y + bend - 1] = 'H';
                                        }
                                    }
                                    else if (doorPos > targetPos)
                                    {
                                        for (step = doorPos; step > targetPos; step--)
                                        {
                                            gameGrid[34 + step - 1, (int)mapRooms[TC].UpperLeft.Y + (int)mapRooms[TC].WidthHeight.Y + bend - 1] = 'H';
                                        }
                                    }
                                }

                                // Rooms 4 and 7 lie down and to the left and are used only when
                                // rooms 5 and 8 are inactive. The hallway is an L: down to the
                                // target's door row, then left into its right wall.
                                if ((targetRoom == 4) || (targetRoom == 7))
                                {
                                    mapRooms[targetRoom].doorLoc += 2;
                                    targetPos = random.Next(2 + (int)mapRooms[targetRoom].UpperLeft.Y, (int)mapRooms[targetRoom].WidthHeight.Y + (int)mapRooms[targetRoom].UpperLeft.Y);

                                    if (level > 2 && trapNumber == 10)
                                    {
                                        // The target's right wall is 17 + origin X + width - 1;
                                        // its door row uses 10 rows for slot 4 and 20 for slot 7.
                                        gameGrid[17 + (int)mapRooms[targetRoom].UpperLeft.X + (int)mapRooms[targetRoom].WidthHeight.X - 1, (10 * ((targetRoom - 1) / 3)) + targetPos - 1] = ']';
                                    }
                                    else
                                    {
                                        gameGrid[17 + (int)mapRooms[targetRoom].UpperLeft.X + (int)mapRooms[targetRoom].WidthHeight.X - 1, (10 * ((targetRoom - 1) / 3)) + targetPos - 1] = '}';
                                    }

                                    // Vertical leg from the row below room 2 down to the target's
                                    // door row, inclusive.
                                    for (step = 0; step < ((10 * ((targetRoom - 1) / 3)) + targetPos) - ((int)mapRooms[TC].UpperLeft.Y + (int)mapRooms[TC].WidthHeight.Y); step++)
                                    {
                                        gameGrid[34 + doorPos - 1, (int)mapRooms[TC].UpperLeft.Y + (int)mapRooms[TC].WidthHeight.Y + step] = 'H';
                                    }

                                    // Horizontal leg from just right of the target's right wall to
                                    // column doorPos + 33, the vertical leg's column.
                                    for (step = 0; step < (doorPos + 17) - ((int)mapRooms[targetRoom].UpperLeft.X + (int)mapRooms[targetRoom].WidthHeight.X); step++)
                                    {
                                        gameGrid[17 + (int)mapRooms[targetRoom].UpperLeft.X + (int)mapRooms[targetRoom].WidthHeight.X + step, targetPos + (10 * ((targetRoom - 1) / 3)) - 1] = 'H';
                                    }
                                }
                            }
                            break;

                        //3;
                        case 3:

                            junk = random.Next(0, 2);
                            // A right door on room 3 is cut when its doorLoc is 0; when doorLoc is
                            // below 2 and room 5 is active but room 4 is not; when doorLoc is
                            // below 2, rooms 4 and 5 both have nonzero Active, room 7's doorLoc is
                            // not 1 and the coin flip hits; or when doorLoc is exactly 1 while
                            // room 0 is active with doorLoc exactly 4. A doorLoc below 2 means
                            // room 3 has at most a top door.
                            if (((mapRooms[TC].doorLoc < 2) && (junk == 1) && (mapRooms[4].Active != 0) && (mapRooms[5].Active != 0) && (mapRooms[7].doorLoc != 1)) || ((mapRooms[TC].doorLoc == 0) || ((mapRooms[TC].doorLoc < 2) && (mapRooms[4].Active == 0) && (mapRooms[5].Active == 1)) || ((mapRooms[TC].doorLoc == 1) && (mapRooms[0].doorLoc == 4) && (mapRooms[0].Active == 1))))
                            {

                                mapRooms[TC].doorLoc += 2;
                                trapNumber = random.Next(0, 10) + 1;
                                // Row on room 3's right wall; the 10-row cell offset puts the door
                                // on row doorPos + 9.
                                doorPos = random.Next(2 + (int)mapRooms[TC].UpperLeft.Y, (int)mapRooms[TC].WidthHeight.Y + (int)mapRooms[TC].UpperLeft.Y);
                                if ((level > 2) && (trapNumber == 10))
                                {
                                    gameGrid[(int)mapRooms[TC].UpperLeft.X + (int)mapRooms[TC].WidthHeight.X - 1, doorPos + 9] = ']';
                                }
                                else
                                {
                                    gameGrid[(int)mapRooms[TC].UpperLeft.X + (int)mapRooms[TC].WidthHeight.X - 1, doorPos + 9] = '}';
                                }

                                // Order of preference: 4, 5, 7, 8.
                                targetRoom = 0;
                                if (mapRooms[8].Active == 1)
                                {
                                    targetRoom = 8;
                                }
                                if (mapRooms[7].Active == 1)
                                {
                                    targetRoom = 7;
                                }
                                if (mapRooms[5].Active == 1)
                                {
                                    targetRoom = 5;
                                }
                                if (mapRooms[4].Active == 1)
                                {
                                    targetRoom = 4;
                                }

                                // Rooms 4 and 5 share room 3's row: horizontal dog-leg into the
                                // target's left wall at origin X + 17 times (slot - 3).
                                if ((targetRoom == 4) || (targetRoom == 5))
                                {
                                    mapRooms[targetRoom].doorLoc += 8;
                                    targetPos = random.Next(2 + (int)mapRooms[targetRoom].UpperLeft.Y, (int)mapRooms[targetRoom].WidthHeight.Y + (int)mapRooms[targetRoom].UpperLeft.Y);
                                    if (level > 2 && trapNumber == 10)
                                    {
                                        gameGrid[(int)mapRooms[targetRoom].UpperLeft.X + (17 * (targetRoom - 3)), targetPos + 9] = '[';
                                    }
                                    else
                                    {
                                        gameGrid[(int)mapRooms[targetRoom].UpperLeft.X + (17 * (targetRoom - 3)), targetPos + 9] = '{';
                                    }

                                    // bend is 1 to gap - 1, where gap runs from the column after
                                    // room 3's right wall to the target's left wall. Example: room
                                    // 3 with origin X 1 and width 9 has its wall on column 9; room
                                    // 5 with origin X 2 has its left wall on column 36; gap is 26.
                                    // Room 5 is chosen only when room 4 is inactive, so this leg
                                    // may cross room 4's empty cell.
                                    bend = random.Next(1, (((int)mapRooms[targetRoom].UpperLeft.X + (17 * (targetRoom - 3))) - ((int)mapRooms[TC].UpperLeft.X + (int)mapRooms[TC].WidthHeight.X)));
                                    for (step = 0; step < bend; step++)
                                    {
                                        gameGrid[(int)mapRooms[TC].UpperLeft.X + (int)mapRooms[TC].WidthHeight.X + step, doorPos + 9] = 'H';
                                    }

                                    for (step = 0; step <= ((((int)mapRooms[targetRoom].UpperLeft.X) + (17 * (targetRoom - 3))) - ((int)mapRooms[TC].UpperLeft.X + (int)mapRooms[TC].WidthHeight.X)) - bend; step++)
                                    {
                                        gameGrid[(int)mapRooms[TC].UpperLeft.X + (int)mapRooms[TC].WidthHeight.X + step + bend - 1, targetPos + 9] = 'H';
                                    }

                                    // Connector rows carry the 10-row offset: the downward loop
                                    // fills rows doorPos + 10 to targetPos + 9, and the upward
                                    // loop fills doorPos + 9 down to targetPos + 10.
                                    if (doorPos < targetPos)
                                    {
                                        for (step = doorPos; step < targetPos; step++)
                                        {
                                            gameGrid[(int)mapRooms[TC].UpperLeft.X + (int)mapRooms[TC].WidthHeight.X + bend - 1, step + 10] = 'H';
                                        }
                                    }
                                    else if (doorPos > targetPos)
                                    {
                                        for (step = doorPos; step > targetPos; step--)
                                        {
                                            gameGrid[(int)mapRooms[TC].UpperLeft.X + (int)mapRooms[TC].WidthHeight.X + bend - 1, step + 9] = 'H';
                                        }
                                    }
                                }

                                // Rooms 7 and 8 are reached only when rooms 4 and 5 are inactive.
                                // If the target's doorLoc is exactly 1 (a top door only), no new
                                // door is cut; the hallway is instead extended right from room 3's
                                // door until it meets an existing hallway.
                                if ((targetRoom == 7) || (targetRoom == 8))
                                {
                                    if (mapRooms[targetRoom].doorLoc == 1)
                                    {
                                        vMapInUse = '.';
                                        mapGridX = 0;
                                        // Each pass reads the next cell to the right and then
                                        // stamps it 'H'. The walk ends right after stamping over
                                        // the first cell that was already 'H', and it has no other
                                        // exit, so it relies on such a cell lying on this row to
                                        // the right.
                                        while (vMapInUse != 'H')
                                        {
                                            mapGridX++;
                                            vMapInUse = gameGrid[(int)mapRooms[TC].UpperLeft.X + (int)mapRooms[TC].WidthHeight.X - 1 + mapGridX, doorPos + 9];
                                            gameGrid[(int)mapRooms[TC].UpperLeft.X + (int)mapRooms[TC].WidthHeight.X - 1 + mapGridX, doorPos + 9] = 'H';
                                        }
                                    }
                                }

                                if ((targetRoom == 7) || (targetRoom == 8))
                                {
                                    // Otherwise the target gets a new top door and an L hallway:
                                    // right along room 3's door row, then down. The walk above
                                    // leaves doorLoc unchanged, so only one of these two blocks
                                    // runs.
                                    if (mapRooms[targetRoom].doorLoc != 1)
                                    {
                                        mapRooms[targetRoom].doorLoc += 1;
                                        targetPos = random.Next(2 + (int)mapRooms[targetRoom].UpperLeft.X, (int)mapRooms[targetRoom].WidthHeight.X + (int)mapRooms[targetRoom].UpperLeft.X);

                                        // The top wall of a room in cell row 2 is origin Y + 20;
                                        // this door takes no variant roll.
                                        gameGrid[(17 * (targetRoom - 6)) + targetPos - 1, (int)mapRooms[targetRoom].UpperLeft.Y + 20] = 'D';

                                        // Horizontal leg from just right of room 3's wall to the
                                        // target door's column, inclusive.
                                        for (step = 0; step < (17 * (targetRoom - 6)) + targetPos - ((int)mapRooms[TC].UpperLeft.X + (int)mapRooms[TC].WidthHeight.X); step++)
                                        {
                                            gameGrid[(int)mapRooms[TC].UpperLeft.X + (int)mapRooms[TC].WidthHeight.X + step, doorPos + 9] = 'H';
                                        }

                                        // Vertical leg from the row below room 3's door row, 10 +
                                        // doorPos, down to origin Y + 19, the row above the
                                        // target's top wall.
                                        for (step = 0; step < ((int)mapRooms[targetRoom].UpperLeft.Y + 10) - doorPos; step++)
                                        {
                                            gameGrid[(17 * (targetRoom - 6)) + targetPos - 1, (10 + doorPos) + step] = 'H';
                                        }
                                    }
                                }
                            }
                            junk = random.Next(0, 2);
                            // A bottom door on room 3 needs a target below: room 7 active with
                            // doorLoc neither 1 nor 3, or room 8 active with doorLoc below 8. In
                            // addition, a coin flip, an active room 6 or a doorLoc below 2 must
                            // hold; doorLoc already includes any right-door flag added above.
                            if (((junk == 1) || (mapRooms[6].Active == 1) || (mapRooms[TC].doorLoc < 2)) && (((mapRooms[7].Active == 1) && (mapRooms[7].doorLoc != 1) && (mapRooms[7].doorLoc != 3)) || ((mapRooms[8].Active == 1) && (mapRooms[8].doorLoc < 8))))
                            {
                                mapRooms[TC].doorLoc += 4;

                                trapNumber = random.Next(0, 10) + 1;
                                doorPos = random.Next(2 + (int)mapRooms[TC].UpperLeft.X, (int)mapRooms[TC].WidthHeight.X + (int)mapRooms[TC].UpperLeft.X);
                                if ((level > 2) && (trapNumber == 10))
                                {
                                    // Room 3's bottom wall is origin Y + height - 1 + 10.
                                    gameGrid[doorPos - 1, (int)mapRooms[TC].UpperLeft.Y + (int)mapRooms[TC].WidthHeight.Y + 9] = 'd';
                                }
                                else
                                {
                                    gameGrid[doorPos - 1, (int)mapRooms[TC].UpperLeft.Y + (int)mapRooms[TC].WidthHeight.Y + 9] = 'D';
                                }

                                // Order of preference: 6, 7, 8.
                                targetRoom = 0;
                                if (mapRooms[8].Active == 1)
                                {
                                    targetRoom = 8;
                                }
                                if (mapRooms[7].Active == 1)
                                {
                                    targetRoom = 7;
                                }
                                if (mapRooms[6].Active == 1)
                                {
                                    targetRoom = 6;
                                }
                                // Room 6 lies directly below: vertical dog-leg to its top wall.
                                if (targetRoom == 6)
                                {
                                    mapRooms[targetRoom].doorLoc += 1;

                                    targetPos = random.Next(2 + (int)mapRooms[targetRoom].UpperLeft.X, (int)mapRooms[targetRoom].WidthHeight.X + (int)mapRooms[targetRoom].UpperLeft.X);
                                    if ((level > 2) && (trapNumber == 10))
                                    {
                                        // 10 * (6 / 3) is 20, the row offset of cell row 2.
                                        gameGrid[targetPos - 1, (int)mapRooms[targetRoom].UpperLeft.Y + 10 * (targetRoom / 3)] = 'd';
                                    }
                                    else
                                    {
                                        gameGrid[targetPos - 1, (int)mapRooms[targetRoom].UpperLeft.Y + 10 * (targetRoom / 3)] = 'D';
                                    }

                                    // bend is 1 to gap - 1, with gap = (target origin Y + 10) -
                                    // (room 3 origin Y + height), the rows between the one below
                                    // room 3 and room 6's top wall. Example: room 6 origin Y 2 and
                                    // room 3 origin Y 1 with height 6 give gap 12 - 7 = 5, so bend
                                    // is 1 to 4.
                                    bend = random.Next(1, ((int)mapRooms[targetRoom].UpperLeft.Y + 10) - ((int)mapRooms[TC].UpperLeft.Y + (int)mapRooms[TC].WidthHeight.Y));
                                    for (step = 0; step < bend; step++)
                                    {
                                        gameGrid[doorPos - 1, (int)mapRooms[TC].UpperLeft.Y + (int)mapRooms[TC].WidthHeight.Y + step + 10] = 'H';
                                    }

                                    // Second leg down the target's door column, ending on origin Y
                                    // + 19, the row above room 6's top wall.
                                    for (step = 0; step <= (((int)mapRooms[targetRoom].UpperLeft.Y) - ((int)mapRooms[TC].UpperLeft.Y + (int)mapRooms[TC].WidthHeight.Y)) - bend + 10; step++)
                                    {
                                        gameGrid[targetPos - 1, (int)mapRooms[TC].UpperLeft.Y + (int)mapRooms[TC].WidthHeight.Y + step + bend + 9] = 'H';
                                    }

                                    // Connector on row origin Y + height + bend + 9, where the
                                    // first leg ends.
                                    if (doorPos < targetPos)
                                    {
                                        for (step = doorPos; step < targetPos; step++)
                                        {
                                            gameGrid[step, (int)mapRooms[TC].UpperLeft.Y + (int)mapRooms[TC].WidthHeight.Y + bend + 9] = 'H';
                                        }
                                    }
                                    else if (doorPos > targetPos)
                                    {
                                        for (step = doorPos; step > targetPos; step--)
                                        {
                                            gameGrid[step - 1, (int)mapRooms[TC].UpperLeft.Y + (int)mapRooms[TC].WidthHeight.Y + bend + 9] = 'H';
                                        }
                                    }
                                }

                                // Rooms 7 and 8 lie down and to the right: an L down to the
                                // target's door row, then right into its left wall at 17 times
                                // (slot - 6) + origin X.
                                if ((targetRoom == 7) || (targetRoom == 8))
                                {
                                    mapRooms[targetRoom].doorLoc += 8;
                                    targetPos = random.Next(2 + (int)mapRooms[targetRoom].UpperLeft.Y, (int)mapRooms[targetRoom].WidthHeight.Y + (int)mapRooms[targetRoom].UpperLeft.Y);
                                    if (level > 2 && trapNumber == 10)
                                    {
                                        gameGrid[17 * (targetRoom - 6) + (int)mapRooms[targetRoom].UpperLeft.X, targetPos + 19] = '[';
                                    }
                                    else
                                    {
                                        gameGrid[17 * (targetRoom - 6) + (int)mapRooms[targetRoom].UpperLeft.X, targetPos + 19] = '{';
                                    }

                                    // Vertical leg from the row below room 3's bottom wall down to
                                    // the target's door row, targetPos + 19, inclusive.
                                    for (step = 0; step < ((10 + targetPos) - ((int)mapRooms[TC].UpperLeft.Y + (int)mapRooms[TC].WidthHeight.Y)); step++)
                                    {
                                        gameGrid[doorPos - 1, (int)mapRooms[TC].UpperLeft.Y + (int)mapRooms[TC].WidthHeight.Y + 10 + step] = 'H';
                                    }

                                    // Horizontal leg from the column right of the vertical leg to
                                    // the column just left of the target's left wall.
                                    for (step = 0; step < (17 * (targetRoom - 6)) + (int)mapRooms[targetRoom].UpperLeft.X - doorPos; step++)
                                    {
                                        gameGrid[(doorPos + step), (19 + targetPos)] = 'H';
                                    }
                                }
                            }
                            break;
                        ////Building rooms at 4;
                        case 4:
                            junk = random.Next(0, 2);
                            // A right door on room 4 is cut whenever room 5 is active, or on a
                            // coin flip when room 8 is active and its doorLoc is not 1, 3 or 9.
                            if (((junk == 1) && (mapRooms[8].Active == 1) && (mapRooms[8].doorLoc != 1) && (mapRooms[8].doorLoc != 3) && (mapRooms[8].doorLoc != 9)) || mapRooms[5].Active == 1)
                            {
                                mapRooms[TC].doorLoc += 2;
                                trapNumber = random.Next(0, 10) + 1;
                                doorPos = random.Next(2 + (int)mapRooms[TC].UpperLeft.Y, (int)mapRooms[TC].WidthHeight.Y + (int)mapRooms[TC].UpperLeft.Y);
                                // The door row is doorPos + 9 and the right-wall column is origin
                                // X + width - 1 + 17.
                                if ((level > 2) && (trapNumber == 10))
                                {
                                    gameGrid[(int)mapRooms[TC].UpperLeft.X + (int)mapRooms[TC].WidthHeight.X - 1 + 17, doorPos + 9] = ']';
                                }
                                else
                                {
                                    gameGrid[(int)mapRooms[TC].UpperLeft.X + (int)mapRooms[TC].WidthHeight.X - 1 + 17, doorPos + 9] = '}';
                                }

                                // Room 5 is preferred over room 8.
                                targetRoom = 0;
                                if (mapRooms[8].Active == 1)
                                {
                                    targetRoom = 8;
                                }
                                if (mapRooms[5].Active == 1)
                                {
                                    targetRoom = 5;
                                }
                                // Room 5 shares the row: horizontal dog-leg into its left wall at
                                // origin X + 34.
                                if (targetRoom == 5)
                                {
                                    mapRooms[targetRoom].doorLoc += 8;
                                    targetPos = random.Next(2 + (int)mapRooms[targetRoom].UpperLeft.Y, (int)mapRooms[targetRoom].WidthHeight.Y + (int)mapRooms[targetRoom].UpperLeft.Y);
                                    if ((level > 2) && (trapNumber == 10))
                                    {
                                        gameGrid[(int)mapRooms[targetRoom].UpperLeft.X + 34, targetPos + 9] = '[';
                                    }
                                    else
                                    {
                                        gameGrid[(int)mapRooms[targetRoom].UpperLeft.X + 34, targetPos + 9] = '{';
                                    }

                                    // As in room 1's branch, bend absorbs the 17-column offset: it
                                    // runs from 18, the first leg starts at step 17, and the
                                    // second leg ends just left of room 5's left wall.
                                    bend = random.Next(18, (((int)mapRooms[targetRoom].UpperLeft.X + 34) - ((int)mapRooms[TC].UpperLeft.X + (int)mapRooms[TC].WidthHeight.X)));

                                    for (step = 17; step < bend; step++)
                                    {
                                        gameGrid[(int)mapRooms[TC].UpperLeft.X + (int)mapRooms[TC].WidthHeight.X + step, doorPos + 9] = 'H';
                                    }

                                    for (step = 0; step <= (((int)mapRooms[targetRoom].UpperLeft.X + 34) - ((int)mapRooms[TC].UpperLeft.X + (int)mapRooms[TC].WidthHeight.X)) - bend; step++)
                                    {
                                        gameGrid[(int)mapRooms[TC].UpperLeft.X + (int)mapRooms[TC].WidthHeight.X + step + bend - 1, targetPos + 9] = 'H';
                                    }

                                    // Both connector loops add 9 here, so the connector starts on
                                    // the door row and stops one row short of the target row,
                                    // where the second leg lies.
                                    if (doorPos < targetPos)
                                    {
                                        for (step = doorPos; step < targetPos; step++)
                                        {
                                            gameGrid[(int)mapRooms[TC].UpperLeft.X + (int)mapRooms[TC].WidthHeight.X + bend - 1, step + 9] = 'H';
                                        }
                                    }
                                    else if (doorPos > targetPos)
                                    {
                                        for (step = doorPos; step > targetPos; step--)
                                        {
                                            gameGrid[(int)mapRooms[TC].UpperLeft.X + (int)mapRooms[TC].WidthHeight.X + bend - 1, step + 9] = 'H';
                                        }
                                    }
                                }

                                // Room 8 lies down and to the right: an L right along the door
                                // row, then down to its top wall on origin Y + 20.
                                if (targetRoom == 8)
                                {
                                    mapRooms[targetRoom].doorLoc += 1;
                                    roomRow = 2;

                                    targetPos = random.Next(2 + (int)mapRooms[targetRoom].UpperLeft.X, (int)mapRooms[targetRoom].WidthHeight.X + (int)mapRooms[targetRoom].UpperLeft.X);

                                    if (level > 2 && trapNumber == 10)
                                    {
                                        gameGrid[34 + targetPos - 1, (int)mapRooms[targetRoom].UpperLeft.Y + roomRow * 10] = 'd';
                                    }
                                    else
                                    {
                                        gameGrid[34 + targetPos - 1, (int)mapRooms[targetRoom].UpperLeft.Y + roomRow * 10] = 'D';
                                    }

                                    // Horizontal leg from just right of room 4's wall (step 17) to
                                    // room 8's door column, inclusive.
                                    for (step = 17; step < 34 + targetPos - ((int)mapRooms[TC].UpperLeft.X + (int)mapRooms[TC].WidthHeight.X); step++)
                                    {
                                        gameGrid[(int)mapRooms[TC].UpperLeft.X + (int)mapRooms[TC].WidthHeight.X + step, doorPos + 9] = 'H';
                                    }

                                    // Vertical leg on rows doorPos + 10 through origin Y + 19,
                                    // just above room 8's top wall.
                                    for (step = 0; step < ((int)mapRooms[targetRoom].UpperLeft.Y + 10) - doorPos; step++)
                                    {
                                        gameGrid[34 + targetPos - 1, doorPos + step + 10] = 'H';
                                    }
                                }
                            }
                            junk = random.Next(0, 2);
                            // Two ways in. First, a coin flip when room 6 is active with doorLoc
                            // other than 2 or 3, or room 8 is active with doorLoc other than 8 or
                            // 9. Second, regardless of the flip, when room 4's doorLoc is 0, when
                            // room 7 is active, or when room 8 is active while rooms 6 and 7 both
                            // have Active 0.
                            if (((junk == 1) && !(((mapRooms[6].Active != 1) || (mapRooms[6].doorLoc == 2) || (mapRooms[6].doorLoc == 3)) && ((mapRooms[8].Active != 1) || (mapRooms[8].doorLoc == 8) || (mapRooms[8].doorLoc == 9)))) || !((mapRooms[TC].doorLoc != 0) && (mapRooms[7].Active != 1) && ((mapRooms[8].Active != 1) || (mapRooms[7].Active != 0) || (mapRooms[6].Active != 0))))
                            {
                                // Order of preference: 7, 6, 8.
                                targetRoom = 0;
                                if (mapRooms[8].Active == 1)
                                {
                                    targetRoom = 8;
                                }
                                if (mapRooms[6].Active == 1)
                                {
                                    targetRoom = 6;
                                }
                                if (mapRooms[7].Active == 1)
                                {
                                    targetRoom = 7;
                                }

                                trapNumber = random.Next(0, 10) + 1;
                                doorPos = random.Next(2 + (int)mapRooms[TC].UpperLeft.X, (int)mapRooms[TC].WidthHeight.X + (int)mapRooms[TC].UpperLeft.X);
                                if ((level > 2) && (trapNumber == 10))
                                {
                                    // Bottom door on column 17 + doorPos - 1, row origin Y +
                                    // height + 9.
                                    gameGrid[17 + doorPos - 1, (int)mapRooms[TC].UpperLeft.Y + (int)mapRooms[TC].WidthHeight.Y + 9] = 'd';
                                }
                                else
                                {
                                    gameGrid[17 + doorPos - 1, (int)mapRooms[TC].UpperLeft.Y + (int)mapRooms[TC].WidthHeight.Y + 9] = 'D';
                                }

                                mapRooms[TC].doorLoc += 4;

                                // Room 7 lies directly below: vertical dog-leg to its top wall on
                                // origin Y + 20.
                                if (targetRoom == 7)
                                {
                                    mapRooms[targetRoom].doorLoc += 1;
                                    targetPos = random.Next(2 + (int)mapRooms[targetRoom].UpperLeft.X, (int)mapRooms[targetRoom].WidthHeight.X + (int)mapRooms[targetRoom].UpperLeft.X);
                                    if ((level > 2) && (trapNumber == 10))
                                    {
                                        gameGrid[17 + targetPos - 1, (int)mapRooms[targetRoom].UpperLeft.Y + 20] = 'd';
                                    }
                                    else
                                    {
                                        gameGrid[17 + targetPos - 1, (int)mapRooms[targetRoom].UpperLeft.Y + 20] = 'D';
                                    }

                                    // 10 * ((7 - 4) / 3) is 10, so gap is room 7's origin Y + 10
                                    // minus room 4's origin Y + height: the rows from the one
                                    // below room 4 to room 7's top wall.
                                    bend = random.Next(1, ((int)mapRooms[targetRoom].UpperLeft.Y + (10 * ((targetRoom - 4) / 3))) - ((int)mapRooms[TC].UpperLeft.Y + (int)mapRooms[TC].WidthHeight.Y));
                                    for (step = 0; step < bend; step++)
                                    {
                                        gameGrid[17 + doorPos - 1, (int)mapRooms[TC].UpperLeft.Y + (int)mapRooms[TC].WidthHeight.Y + step + 10] = 'H';
                                    }

                                    for (step = 0; step <= ((int)mapRooms[targetRoom].UpperLeft.Y + (10 * ((targetRoom - 4) / 3)) - ((int)mapRooms[TC].UpperLeft.Y + (int)mapRooms[TC].WidthHeight.Y)) - bend; step++)
                                    {
                                        gameGrid[17 + targetPos - 1, (int)mapRooms[TC].UpperLeft.Y + (int)mapRooms[TC].WidthHeight.Y + step + bend + 9] = 'H';
                                    }

                                    if (doorPos < targetPos)
                                    {
                                        for (step = doorPos; step < targetPos; step++)
                                        {
                                            // Connector on the row where the first leg ends,
                                            // shifted by 17 columns.
                                            gameGrid[(17 + step), (int)mapRooms[TC].UpperLeft.Y + (int)mapRooms[TC].WidthHeight.Y + bend + 9] = 'H';
                                        }
                                    }
                                    else if (doorPos > targetPos)
                                    {
                                        for (step = doorPos; step > targetPos; step--)
                                        {
                                            gameGrid[(17 + step - 1), (int)mapRooms[TC].UpperLeft.Y + (int)mapRooms[TC].WidthHeight.Y + bend + 9] = 'H';
                                        }
                                    }
                                }

                                // When room 8 already has the left-door flag, no door is cut on
                                // it; the hallway is extended straight down from room 4's bottom
                                // door until it meets an existing hallway.
                                if ((targetRoom == 8) && (mapRooms[8].doorLoc >= 8))
                                {
                                    vMapInUse = '.';
                                    mapGridX = 0;
                                    // Each pass reads the cell one row below the one it stamps, so
                                    // the walk stops after stamping the tile just above the first
                                    // 'H' it finds. Example: origin Y 2 and height 6 put the
                                    // bottom wall on row 17; the walk stamps row 18 while reading
                                    // 19, then 19 while reading 20, and so on. It has no other
                                    // exit.
                                    while (vMapInUse != 'H')
                                    {
                                        mapGridX++;
                                        vMapInUse = gameGrid[(17 + doorPos - 1), (int)mapRooms[TC].WidthHeight.Y + (int)mapRooms[TC].UpperLeft.Y + 11 + mapGridX - 1];
                                        gameGrid[(17 + doorPos - 1), (10 + (int)mapRooms[TC].UpperLeft.Y) + (int)mapRooms[TC].WidthHeight.Y + mapGridX - 1] = 'H';
                                    }
                                }

                                // Room 8 without the left-door flag gets a new left door and an L:
                                // down from room 4, then right. The walk above leaves doorLoc
                                // unchanged, so only one of these two blocks runs.
                                if ((targetRoom == 8) && (mapRooms[8].doorLoc < 8))
                                {
                                    mapRooms[targetRoom].doorLoc += 8;
                                    targetPos = random.Next(2 + (int)mapRooms[targetRoom].UpperLeft.Y, (int)mapRooms[targetRoom].WidthHeight.Y + (int)mapRooms[targetRoom].UpperLeft.Y);
                                    if (level > 2 && trapNumber == 10)
                                    {
                                        gameGrid[17 * (targetRoom - 6) + (int)mapRooms[targetRoom].UpperLeft.X, targetPos + 19] = '[';
                                    }
                                    else
                                    {
                                        gameGrid[17 * (targetRoom - 6) + (int)mapRooms[targetRoom].UpperLeft.X, targetPos + 19] = '{';
                                    }

                                    // Vertical leg from the row below room 4's bottom wall to room
                                    // 8's door row, targetPos + 19.
                                    for (step = 0; step < (10 + targetPos) - ((int)mapRooms[TC].UpperLeft.Y + (int)mapRooms[TC].WidthHeight.Y); step++)
                                    {
                                        gameGrid[(17 + doorPos) - 1, (10 + (int)mapRooms[TC].UpperLeft.Y) + (int)mapRooms[TC].WidthHeight.Y + step] = 'H';
                                    }

                                    // Horizontal leg from the column right of the vertical leg to
                                    // origin X + 33, just left of room 8's left wall.
                                    for (step = 0; step < 34 + (int)mapRooms[targetRoom].UpperLeft.X - (17 + doorPos); step++)
                                    {
                                        gameGrid[17 + doorPos + step, 19 + targetPos] = 'H';
                                    }
                                }

                                // Room 6 lies down and to the left and is chosen only when room 7
                                // is inactive: an L down to its door row, then left into its right
                                // wall.
                                if (targetRoom == 6)
                                {
                                    mapRooms[targetRoom].doorLoc += 2;
                                    targetPos = random.Next(2 + (int)mapRooms[targetRoom].UpperLeft.Y, (int)mapRooms[targetRoom].WidthHeight.Y + (int)mapRooms[targetRoom].UpperLeft.Y);
                                    if (level > 2 && trapNumber == 10)
                                    {
                                        gameGrid[(int)mapRooms[targetRoom].UpperLeft.X + (int)mapRooms[targetRoom].WidthHeight.X - 1, targetPos + 19] = ']';
                                    }
                                    else
                                    {
                                        gameGrid[(int)mapRooms[targetRoom].UpperLeft.X + (int)mapRooms[targetRoom].WidthHeight.X - 1, targetPos + 19] = '}';
                                    }

                                    for (step = 0; step < (10 + targetPos) - ((int)mapRooms[TC].UpperLeft.Y + (int)mapRooms[TC].WidthHeight.Y); step++)
                                    {
                                        gameGrid[17 + doorPos - 1, (10 + (int)mapRooms[TC].UpperLeft.Y) + (int)mapRooms[TC].WidthHeight.Y + step] = 'H';
                                    }

                                    // Horizontal leg from just right of room 6's right wall to
                                    // column 16 + doorPos, the vertical leg's column.
                                    for (step = 0; step < 17 + doorPos - ((int)mapRooms[targetRoom].UpperLeft.X + (int)mapRooms[targetRoom].WidthHeight.X); step++)
                                    {
                                        gameGrid[(int)mapRooms[targetRoom].UpperLeft.X + (int)mapRooms[targetRoom].WidthHeight.X + step, 19 + targetPos] = 'H';
                                    }
                                }
                            }
                            break;
                        ////Building rooms at 5;
                        case 5:
                            junk = random.Next(0, 2);
                            // Room 5 cuts only a bottom door, and it does so exactly when some
                            // room in the bottom row is active.
                            if (((mapRooms[8].Active == 1) || (mapRooms[7].Active == 1) || (mapRooms[6].Active == 1)))
                            {
                                mapRooms[TC].doorLoc += 4;
                                trapNumber = random.Next(0, 10) + 1;
                                doorPos = random.Next(2 + (int)mapRooms[TC].UpperLeft.X, (int)mapRooms[TC].WidthHeight.X + (int)mapRooms[TC].UpperLeft.X);
                                if ((level > 2) && (trapNumber == 10))
                                {
                                    // Bottom door on column 34 + doorPos - 1, row origin Y +
                                    // height + 9.
                                    gameGrid[34 + doorPos - 1, (int)mapRooms[TC].UpperLeft.Y + (int)mapRooms[TC].WidthHeight.Y + 9] = 'd';
                                }
                                else
                                {
                                    gameGrid[34 + doorPos - 1, (int)mapRooms[TC].UpperLeft.Y + (int)mapRooms[TC].WidthHeight.Y + 9] = 'D';
                                }

                                // Order of preference: 8, 7, 6.
                                targetRoom = 0;
                                if (mapRooms[6].Active == 1)
                                {
                                    targetRoom = 6;
                                }
                                if (mapRooms[7].Active == 1)
                                {
                                    targetRoom = 7;
                                }
                                if (mapRooms[8].Active == 1)
                                {
                                    targetRoom = 8;
                                }
                                // Room 8 lies directly below: vertical dog-leg to its top wall.
                                if (targetRoom == 8)
                                {
                                    mapRooms[targetRoom].doorLoc += 1;
                                    targetPos = random.Next(2 + (int)mapRooms[targetRoom].UpperLeft.X, (int)mapRooms[targetRoom].WidthHeight.X + (int)mapRooms[targetRoom].UpperLeft.X);
                                    if ((level > 2) && (trapNumber == 10))
                                    {
                                        gameGrid[34 + targetPos - 1, (int)mapRooms[targetRoom].UpperLeft.Y + 20] = 'd';
                                    }
                                    else
                                    {
                                        gameGrid[34 + targetPos - 1, (int)mapRooms[targetRoom].UpperLeft.Y + 20] = 'D';
                                    }

                                    // bend is 1 to gap - 1, gap being room 8's origin Y + 10 minus
                                    // room 5's origin Y + height, the rows between the one below
                                    // room 5 and room 8's top wall.
                                    bend = random.Next(1, ((int)mapRooms[targetRoom].UpperLeft.Y + 10) - ((int)mapRooms[TC].UpperLeft.Y + (int)mapRooms[TC].WidthHeight.Y));
                                    for (step = 0; step < bend; step++)
                                    {
                                        gameGrid[34 + doorPos - 1, (int)mapRooms[TC].UpperLeft.Y + (int)mapRooms[TC].WidthHeight.Y + step + 10] = 'H';
                                    }

                                    // Second leg down room 8's door column, ending on origin Y +
                                    // 19, the row above its top wall.
                                    for (step = 0; step <= (((int)mapRooms[targetRoom].UpperLeft.Y + (10 - ((int)mapRooms[TC].UpperLeft.Y + (int)mapRooms[TC].WidthHeight.Y))) - bend); step++)
                                    {
                                        gameGrid[34 + targetPos - 1, (int)mapRooms[TC].UpperLeft.Y + (int)mapRooms[TC].WidthHeight.Y + step + bend + 9] = 'H';
                                    }

                                    if (doorPos < targetPos)
                                    {
                                        for (step = doorPos; step < targetPos; step++)
                                        {
                                            gameGrid[(34 + step), (int)(mapRooms[TC].UpperLeft.Y + mapRooms[TC].WidthHeight.Y + bend + 9)] = 'H';
                                        }
                                    }
                                    else if (doorPos > targetPos)
                                    {
                                        for (step = doorPos; step > targetPos; step--)
                                        {
                                            gameGrid[(34 + step - 1), (int)(mapRooms[TC].UpperLeft.Y + mapRooms[TC].WidthHeight.Y + bend + 9)] = 'H';
                                        }
                                    }
                                }

                                // Room 7, or room 6 while its doorLoc is below 2, gets a new right
                                // door and an L: down from room 5, then left along the target's
                                // door row.
                                if (((targetRoom == 6) && (mapRooms[6].doorLoc < 2)) || (targetRoom == 7))
                                {
                                    mapRooms[targetRoom].doorLoc += 2;
                                    targetPos = random.Next(2 + (int)mapRooms[targetRoom].UpperLeft.Y, (int)mapRooms[targetRoom].WidthHeight.Y + (int)mapRooms[targetRoom].UpperLeft.Y);
                                    if ((level > 2) && (trapNumber == 10))
                                    {
                                        // The target's right wall is 17 times (slot - 6) + origin
                                        // X + width - 1; the door row is 20 + targetPos - 1.
                                        gameGrid[17 * (targetRoom - 6) + (int)mapRooms[targetRoom].UpperLeft.X + (int)mapRooms[targetRoom].WidthHeight.X - 1, 20 + targetPos - 1] = ']';
                                    }
                                    else
                                    {
                                        gameGrid[17 * (targetRoom - 6) + (int)mapRooms[targetRoom].UpperLeft.X + (int)mapRooms[targetRoom].WidthHeight.X - 1, 20 + targetPos - 1] = '}';
                                    }

                                    // Vertical leg from the row below room 5 down to the target's
                                    // door row, targetPos + 19.
                                    for (step = 0; step < 10 + targetPos - ((int)mapRooms[TC].UpperLeft.Y + (int)mapRooms[TC].WidthHeight.Y); step++)
                                    {
                                        gameGrid[34 + doorPos - 1, (int)mapRooms[TC].UpperLeft.Y + (int)mapRooms[TC].WidthHeight.Y + step + 10] = 'H';
                                    }

                                    // Horizontal leg from just right of the target's right wall to
                                    // column 34 + doorPos - 1, the vertical leg's column.
                                    for (step = 0; step < 34 + doorPos - (17 * (targetRoom - 6) + ((int)mapRooms[targetRoom].UpperLeft.X + (int)mapRooms[targetRoom].WidthHeight.X)); step++)
                                    {
                                        gameGrid[17 * (targetRoom - 6) + (int)mapRooms[targetRoom].UpperLeft.X + (int)mapRooms[targetRoom].WidthHeight.X + step, targetPos + 19] = 'H';
                                    }
                                }

                                // When room 6's doorLoc is 2 or more at this point, no door is
                                // cut; the hallway runs down from room 5 and then walks left until
                                // it meets an existing hallway.
                                if ((targetRoom == 6) && (mapRooms[6].doorLoc >= 2))
                                {
                                    // Vertical leg from the row below room 5's bottom wall down to
                                    // row origin Y + 19 of room 6.
                                    for (step = 0; step < ((int)(10 + mapRooms[targetRoom].UpperLeft.Y) - ((int)mapRooms[TC].UpperLeft.Y + (int)mapRooms[TC].WidthHeight.Y)); step++)
                                    {
                                        gameGrid[34 + doorPos - 1, (int)mapRooms[TC].UpperLeft.Y + (int)mapRooms[TC].WidthHeight.Y + step + 10] = 'H';
                                    }
                                    // The walk starts on the bottom door's column and moves left
                                    // along row 20 + room 6's origin Y, reading each cell before
                                    // stamping it 'H'. It stops after stamping over the first cell
                                    // that was already 'H' and has no other exit.
                                    vMapInUse = '.';
                                    mapGridX = 34 + doorPos;
                                    while (vMapInUse != 'H')
                                    {
                                        mapGridX--;
                                        vMapInUse = gameGrid[mapGridX, 20 + (int)mapRooms[targetRoom].UpperLeft.Y];
                                        gameGrid[mapGridX, 20 + (int)mapRooms[targetRoom].UpperLeft.Y] = 'H';
                                    }
                                }
                            }
                            break;
                        ////Building rooms at 7;
                        case 7:
                            // Room 7 links only to room 6, and only while room 6's doorLoc is
                            // below 2, that is, at most a top door.
                            if ((mapRooms[6].Active == 1) && (mapRooms[6].doorLoc < 2))
                            {
                                // Room 7 gets the left-door flag; its door sits at origin X + 17
                                // on row doorPos + 19.
                                mapRooms[TC].doorLoc += 8;
                                trapNumber = random.Next(0, 10) + 1;
                                doorPos = random.Next(2 + (int)mapRooms[TC].UpperLeft.Y, (int)mapRooms[TC].WidthHeight.Y + (int)mapRooms[TC].UpperLeft.Y);
                                if ((level > 2) && (trapNumber == 10))
                                {
                                    gameGrid[(int)mapRooms[TC].UpperLeft.X + 17, doorPos + 19] = '[';
                                }
                                else
                                {
                                    gameGrid[(int)mapRooms[TC].UpperLeft.X + 17, doorPos + 19] = '{';
                                }

                                // Room 6 was tested active above, so targetRoom is always 6 here.
                                targetRoom = 0;
                                if (mapRooms[6].Active == 1)
                                {
                                    targetRoom = 6;
                                }
                                if (targetRoom == 6)
                                {
                                    mapRooms[targetRoom].doorLoc += 2;
                                    // Row on room 6's right wall; the door sits on row targetPos +
                                    // 19.
                                    targetPos = random.Next(2 + (int)mapRooms[targetRoom].UpperLeft.Y, (int)mapRooms[targetRoom].WidthHeight.Y + (int)mapRooms[targetRoom].UpperLeft.Y);
                                    if ((level > 2) && (trapNumber == 10))
                                    {
                                        gameGrid[(int)mapRooms[targetRoom].UpperLeft.X + (int)mapRooms[targetRoom].WidthHeight.X - 1, targetPos + 19] = ']';
                                    }
                                    else
                                    {
                                        gameGrid[(int)mapRooms[targetRoom].UpperLeft.X + (int)mapRooms[targetRoom].WidthHeight.X - 1, targetPos + 19] = '}';
                                    }

                                    // This dog-leg is built from room 6's side. bend is 1 to gap -
                                    // 1, gap running from just right of room 6's wall to room 7's
                                    // left wall. Example: room 6's wall on column 9 and room 7
                                    // with origin X 3 give (3 + 17) - 10 = 10.
                                    bend = random.Next(1, ((int)mapRooms[TC].UpperLeft.X + 17) - ((int)mapRooms[targetRoom].UpperLeft.X + (int)mapRooms[targetRoom].WidthHeight.X));
                                    // First leg on room 6's door row, starting one column right of
                                    // its right wall.
                                    for (step = 0; step < bend; step++)
                                    {
                                        gameGrid[(int)mapRooms[targetRoom].UpperLeft.X + (int)mapRooms[targetRoom].WidthHeight.X + step, targetPos + 19] = 'H';
                                    }

                                    // Second leg on room 7's door row, ending at origin X + 16,
                                    // just left of room 7's left wall.
                                    for (step = 0; step <= ((int)mapRooms[TC].UpperLeft.X + 17) - ((int)mapRooms[targetRoom].UpperLeft.X + (int)mapRooms[targetRoom].WidthHeight.X) - bend; step++)
                                    {
                                        gameGrid[(int)mapRooms[targetRoom].UpperLeft.X + (int)mapRooms[targetRoom].WidthHeight.X + step + bend - 1, doorPos + 19] = 'H';
                                    }

                                    // Connector on the bend column: rows doorPos + 20 to targetPos
                                    // + 19 when room 7's door is higher, or doorPos + 19 down to
                                    // targetPos + 20 when it is lower.
                                    if (doorPos < targetPos)
                                    {
                                        for (step = doorPos; step < targetPos; step++)
                                        {
                                            gameGrid[(int)mapRooms[targetRoom].UpperLeft.X + (int)mapRooms[targetRoom].WidthHeight.X + bend - 1, step + 20] = 'H';
                                        }
                                    }
                                    else if (doorPos > targetPos)
                                    {
                                        for (step = doorPos; step > targetPos; step--)
                                        {
                                            gameGrid[(int)mapRooms[targetRoom].UpperLeft.X + (int)mapRooms[targetRoom].WidthHeight.X + bend - 1, step + 19] = 'H';
                                        }
                                    }
                                }
                            }
                            break;
                        ////Building rooms at 8;
                        case 8:
                            // Room 8 adds a left door only while it lacks the left-door flag,
                            // which room 3's or room 4's branch may already have set.
                            if (mapRooms[TC].doorLoc < 8)
                            {
                                mapRooms[TC].doorLoc += 8;
                                trapNumber = random.Next(0, 10) + 1;
                                doorPos = random.Next(2 + (int)mapRooms[TC].UpperLeft.Y, (int)mapRooms[TC].WidthHeight.Y + (int)mapRooms[TC].UpperLeft.Y);
                                if ((level > 2) && (trapNumber == 10))
                                {
                                    // The left wall of a room in cell column 2 is origin X + 34;
                                    // the door row is doorPos + 19.
                                    gameGrid[(int)mapRooms[TC].UpperLeft.X + 34, doorPos + 19] = '[';
                                }
                                else
                                {
                                    gameGrid[(int)mapRooms[TC].UpperLeft.X + 34, doorPos + 19] = '{';
                                }

                                // Room 7 is preferred over room 6.
                                targetRoom = 0;
                                if (mapRooms[6].Active == 1)
                                {
                                    targetRoom = 6;
                                }
                                if (mapRooms[7].Active == 1)
                                {
                                    targetRoom = 7;
                                }
                                // Room 7 gets a right door and a dog-leg built from its side, like
                                // room 7's own branch, with every column shifted by room 7's
                                // 17-column offset.
                                if (targetRoom == 7)
                                {
                                    mapRooms[targetRoom].doorLoc += 2;
                                    targetPos = random.Next(2 + (int)mapRooms[targetRoom].UpperLeft.Y, (int)mapRooms[targetRoom].WidthHeight.Y + (int)mapRooms[targetRoom].UpperLeft.Y);
                                    if ((level > 2) && (trapNumber == 10))
                                    {
                                        // origin X + width + 16 is room 7's right wall, 17 +
                                        // origin X + width - 1.
                                        gameGrid[(int)mapRooms[targetRoom].UpperLeft.X + (int)mapRooms[targetRoom].WidthHeight.X + 16, targetPos + 19] = ']';
                                    }
                                    else
                                    {
                                        gameGrid[(int)mapRooms[targetRoom].UpperLeft.X + (int)mapRooms[targetRoom].WidthHeight.X + 16, targetPos + 19] = '}';
                                    }

                                    // gap counts the columns from just right of room 7's wall to
                                    // room 8's left wall. Example: room 7 with origin X 2 and
                                    // width 8 has its wall on column 26; room 8 with origin X 3
                                    // has its left wall on column 37; gap is (3 + 17) - 10 = 10,
                                    // matching 37 - 27.
                                    bend = random.Next(1, ((int)mapRooms[TC].UpperLeft.X + 17) - ((int)mapRooms[targetRoom].UpperLeft.X + (int)mapRooms[targetRoom].WidthHeight.X));
                                    for (step = 0; step < bend; step++)
                                    {
                                        gameGrid[(int)mapRooms[targetRoom].UpperLeft.X + (int)mapRooms[targetRoom].WidthHeight.X + step + 17, targetPos + 19] = 'H';
                                    }

                                    // Second leg on room 8's door row, ending on origin X + 33,
                                    // just left of room 8's left wall.
                                    for (step = 0; step <= ((int)mapRooms[TC].UpperLeft.X + 17) - ((int)mapRooms[targetRoom].UpperLeft.X + (int)mapRooms[targetRoom].WidthHeight.X) - bend; step++)
                                    {
                                        gameGrid[(int)mapRooms[targetRoom].UpperLeft.X + (int)mapRooms[targetRoom].WidthHeight.X + step + bend + 16, doorPos + 19] = 'H';
                                    }

                                    if (doorPos < targetPos)
                                    {
                                        for (step = doorPos; step < targetPos; step++)
                                        {
                                            // Connector on column origin X + width + bend + 16,
                                            // where the two legs meet.
                                            gameGrid[(int)mapRooms[targetRoom].UpperLeft.X + (int)mapRooms[targetRoom].WidthHeight.X + bend + 16, step + 20] = 'H';
                                        }
                                    }
                                    else if (doorPos > targetPos)
                                    {
                                        for (step = doorPos; step > targetPos; step--)
                                        {
                                            gameGrid[(int)mapRooms[targetRoom].UpperLeft.X + (int)mapRooms[targetRoom].WidthHeight.X + bend + 16, step + 19] = 'H';
                                        }
                                    }
                                }

                                if (targetRoom == 6)
                                {
                                    // Room 6 is used only when room 7 is inactive. With doorLoc
                                    // below 2 it gets a new right door and a dog-leg that crosses
                                    // room 7's empty cell.
                                    if (mapRooms[targetRoom].doorLoc < 2)
                                    {
                                        mapRooms[targetRoom].doorLoc += 2;
                                        targetPos = random.Next(2 + (int)mapRooms[targetRoom].UpperLeft.Y, (int)mapRooms[targetRoom].WidthHeight.Y + (int)mapRooms[targetRoom].UpperLeft.Y);
                                        if ((level > 2) && (trapNumber == 10))
                                        {
                                            gameGrid[(int)mapRooms[targetRoom].UpperLeft.X + (int)mapRooms[targetRoom].WidthHeight.X - 1, targetPos + 19] = ']';
                                        }
                                        else
                                        {
                                            gameGrid[(int)mapRooms[targetRoom].UpperLeft.X + (int)mapRooms[targetRoom].WidthHeight.X - 1, targetPos + 19] = '}';
                                        }

                                        // gap spans from just right of room 6's right wall to room
                                        // 8's left wall at origin X + 34.
                                        bend = random.Next(1, ((int)mapRooms[TC].UpperLeft.X + 34) - ((int)mapRooms[targetRoom].UpperLeft.X + (int)mapRooms[targetRoom].WidthHeight.X));
                                        for (step = 0; step < bend; step++)
                                        {
                                            gameGrid[(int)mapRooms[targetRoom].UpperLeft.X + (int)mapRooms[targetRoom].WidthHeight.X + step, targetPos + 19] = 'H';
                                        }

                                        for (step = 0; step <= ((int)mapRooms[TC].UpperLeft.X + 34) - ((int)mapRooms[targetRoom].UpperLeft.X + (int)mapRooms[targetRoom].WidthHeight.X) - bend; step++)
                                        {
                                            // Second leg on room 8's door row, ending just left of
                                            // room 8's left wall.
                                            gameGrid[(int)mapRooms[targetRoom].UpperLeft.X + (int)mapRooms[targetRoom].WidthHeight.X + step + bend - 1, doorPos + 19] = 'H';
                                        }

                                        if (doorPos < targetPos)
                                        {
                                            for (step = doorPos; step < targetPos; step++)
                                            {
                                                gameGrid[(int)mapRooms[targetRoom].UpperLeft.X + (int)mapRooms[targetRoom].WidthHeight.X + bend - 1, step + 20] = 'H';
                                            }
                                        }
                                        else if (doorPos > targetPos)
                                        {
                                            for (step = doorPos; step > targetPos; step--)
                                            {
                                                gameGrid[(int)mapRooms[targetRoom].UpperLeft.X + (int)mapRooms[targetRoom].WidthHeight.X + bend - 1, step + 19] = 'H';
                                            }
                                        }
                                    }
                                    else
                                    {
                                        // Otherwise no door is cut on room 6; the walk starts on
                                        // the column just left of room 8's left wall, on room 8's
                                        // door row.
                                        makingWalls = 34 + (int)mapRooms[8].UpperLeft.X - 1;
                                        NoWall = false;
                                        mapGridX = 0;
                                        // Walks left stamping 'H' until the current cell or the
                                        // one above it was already 'H', going no further left than
                                        // column 17, the first column of room 7's cell.
                                        while ((NoWall != true) && (makingWalls > 16))
                                        {
                                            // Testing the row above as well lets the walk join a
                                            // hallway that runs one row higher.
                                            if ((gameGrid[makingWalls, doorPos + 19] == 'H') || (gameGrid[makingWalls, doorPos + 19 - 1] == 'H'))
                                            {
                                                NoWall = true;
                                            }
                                            gameGrid[makingWalls, doorPos + 19] = 'H';
                                            makingWalls--;
                                        }

                                        // The loop decrements once more after stamping, so this
                                        // steps back to the last stamped column.
                                        makingWalls++;
                                        // Runs only when the leftward walk found nothing: it
                                        // climbs from the row above the door row, stamping 'H',
                                        // until it stamps over a cell that was already 'H'. It has
                                        // no other exit.
                                        while (NoWall != true)
                                        {
                                            mapGridX++;
                                            if (gameGrid[makingWalls, doorPos + 19 - mapGridX] == 'H')
                                            {
                                                NoWall = true;
                                            }
                                            gameGrid[makingWalls, doorPos + 19 - mapGridX] = 'H';
                                        }

                                    }
                                }
                            }
                            break;
                    }
                }
            }
            junk = random.Next(0, 2);
            // Half the time the grid goes through FlipMap before traps, the start and the exit are
            // placed, so those searches work on the grid as FlipMap leaves it.
            if (junk == 1)
            {
                FlipMap(gameTime);
            }
            // Traps are added on one level in five.
            if (random.Next(0, 5) == 1)
            {
                trapNumber = random.Next(0, 20) + 1;
                // Maps the 1 to 20 roll to a trap count: 1 to 15 give 1 trap, and 16, 17, 18, 19
                // and 20 give 2, 3, 5, 10 and 25, so a trapped level averages (15 + 2 + 3 + 5 + 10
                // + 25) / 20 = 3 traps.
                if (trapNumber <= 15)
                {
                    trapNumber = 1;
                }
                else if (trapNumber == 16)
                {
                    trapNumber = 2;
                }
                else if (trapNumber == 17)
                {
                    trapNumber = 3;
                }
                else if (trapNumber == 18)
                {
                    trapNumber = 5;
                }
                else if (trapNumber == 19)
                {
                    trapNumber = 10;
                }
                else if (trapNumber == 20)
                {
                    trapNumber = 25;
                }
                // With cheater set, the trap count is reported through UpdateTicker.
                if (cheater)
                    UpdateTicker(gameTime, "Built " + trapNumber.ToString() + " trap(s).");

                // trapNumber now holds the count, not a roll.
                for (step = 0; step < trapNumber; step++)
                {
                    Vector2 trapLocation = new Vector2(0, 0);
                    // Rejection sampling: the first test is cell (0, 0), then random cells in
                    // columns 2 to 49 and rows 2 to 29 are drawn until one holds plain floor 'F'.
                    // Digit tiles, pillars and traps already placed are not 'F', so each trap
                    // takes a new floor tile, and the loop ends only when it finds one.
                    while (gameGrid[(int)trapLocation.X, (int)trapLocation.Y] != 'F')
                    {
                        trapLocation = new Vector2(random.Next(2, 50), random.Next(2, 30));
                    }
                    gameGrid[(int)trapLocation.X, (int)trapLocation.Y] = 'Q';
                }
            }


            // The hero's previous start is kept if it is already plain floor; otherwise cells are
            // drawn the same way, and each redraw also moves obj_position onto the new start.
            while (gameGrid[(int)ourHero.obj_start.X, (int)ourHero.obj_start.Y] != 'F')
            {
                ourHero.obj_start = new Vector2(random.Next(2, 50), random.Next(2, 30));
                ourHero.obj_position = ourHero.obj_start;
            }

            // Runs after the traps are placed, so the exit never lands on a 'Q' tile.
            while (gameGrid[(int)exit.X, (int)exit.Y] != 'F')
            {
                exit = new Vector2(random.Next(2, 50), random.Next(2, 30));
            }
            // The exit tile becomes 'X' and its position is stored in exitGrid.
            gameGrid[(int)exit.X, (int)exit.Y] = 'X';
            exitGrid = exit;
            // Clears the hero's obj_effected text for the new level.
            ourHero.obj_effected = "";
        }
    }
}
