/*
 * Answers placement and path questions for the Deeper game class by reading the shared dungeon
 * grid (gameGrid), the hero, the monster list and the map item lists. FindanOpenSpotNearby
 * randomly samples the 3x3 block around a cell until it finds one with an accepted tile and no
 * living monster, live item or hero. IsThisSpotEmpty tests a single cell against every item and,
 * on request, the hero and monsters, without looking at the grid. ClearThePath scans a straight
 * row or column between two cells for blocking tiles or living monsters. None of them writes to
 * the grid or the lists.
 */
#region Using Statements

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Media;

#endregion

namespace DungeonDeeper
{
    /// <summary>
    /// This is the main type for your game
    /// </summary>
    public partial class Deeper : Microsoft.Xna.Framework.Game
    {
		//Find an empty spot to place items on map that is not a monster or other item - game GUI items
        private Vector2 FindanOpenSpotNearby(Vector2 itemLocation)
        {
            // Set to true only when one sampled cell passes every check below; it ends the loop.
            bool foundSpot = false;
            // Caps the search at 50 random tries, so a crowded neighbourhood cannot loop forever.
            int loopBail = 0;
            // Kept so that every try samples around the starting cell instead of drifting away
            // from it.
            Vector2 originalSpot = itemLocation;
            while (foundSpot == false && loopBail < 50)
            {
                loopBail += 1;
                // Undoes the previous try's offset before a new one is drawn.
                itemLocation = originalSpot;
                // Random.Next excludes its upper bound, so each axis moves by -1, 0 or +1: for X =
                // 10 the result is 9, 10 or 11. The starting cell itself can be picked.
                // itemLocation must lie at least one cell inside gameGrid for every sampled index
                // to be valid.
                itemLocation = new Vector2(random.Next((int)itemLocation.X - 1,(int)itemLocation.X + 2),random.Next((int)itemLocation.Y - 1,(int)itemLocation.Y + 2));
                bool goodSpot = true;
                // A tile is accepted only if it is 'F', 'H' or one of the digits '0' to '8'; any
                // other character clears goodSpot.
                if (gameGrid[(int)itemLocation.X, (int)itemLocation.Y] != 'F' && gameGrid[(int)itemLocation.X, (int)itemLocation.Y] != 'H')
                {
                    if (gameGrid[(int)itemLocation.X, (int)itemLocation.Y] != '0'
                        && gameGrid[(int)itemLocation.X, (int)itemLocation.Y] != '1'
                        && gameGrid[(int)itemLocation.X, (int)itemLocation.Y] != '2'
                        && gameGrid[(int)itemLocation.X, (int)itemLocation.Y] != '3'
                        && gameGrid[(int)itemLocation.X, (int)itemLocation.Y] != '4'
                        && gameGrid[(int)itemLocation.X, (int)itemLocation.Y] != '5'
                        && gameGrid[(int)itemLocation.X, (int)itemLocation.Y] != '6'
                        && gameGrid[(int)itemLocation.X, (int)itemLocation.Y] != '7'
                        && gameGrid[(int)itemLocation.X, (int)itemLocation.Y] != '8')
                    {
                        goodSpot = false;
                    }
                }
                // Only living monsters block the cell; a dead monster on the same cell is ignored.
                bool noMonHere = true;
                foreach (GameObjectInit m in monsters)
                {
                    if (m.obj_position == itemLocation)
                    {
                        if (m.obj_alive == true)
                        {
                            noMonHere = false;
                        }
                    }
                }
                // Each item list below is checked the same way: an item blocks only while its
                // alive flag is true.
                bool noPotHere = true;
                foreach (PotionInit p in mapPotion)
                {
                    if (p.ptn_position == itemLocation)
                    {
                        if (p.ptn_alive == true)
                        {
                            noPotHere = false;
                        }
                    }
                }
				bool noScrHere = true;
                foreach (ScrollInit s in mapScroll)
                {
                    if (s.scr_position == itemLocation)
                    {
                        if (s.scr_alive == true)
                        {
                            noScrHere = false;
                        }
                    }
                }
                bool noWepHere = true;
                foreach (WeaponInit w in mapWeapon)
                {
                    if (w.wpn_position == itemLocation)
                    {
                        if (w.wpn_alive == true)
                        {
                            noWepHere = false;
                        }
                    }
                }
                bool noArmHere = true;
                foreach (ArmourInit a in mapArmour)
                {
                    if (a.arm_position == itemLocation)
                    {
                        if (a.arm_alive == true)
                        {
                            noArmHere = false;
                        }
                    }
                }
                bool noRinHere = true;
                foreach (RingInit r in mapRing)
                {
                    if (r.rng_position == itemLocation)
                    {
                        if (r.rng_alive == true)
                        {
                            noRinHere = false;
                        }
                    }
                }
                bool noWanHere = true;
                foreach (WandInit y in mapWand)
                {
                    if (y.wnd_position == itemLocation)
                    {
                        if (y.wnd_alive == true)
                        {
                            noWanHere = false;
                        }
                    }
                }
                bool noChestHere = true;
                foreach (ChestInit z in mapChest)
                {
                    if (z.chest_position == itemLocation)
                    {
                        if (z.chest_alive == true)
                        {
                            noChestHere = false;
                        }
                    }
                }
                // The hero blocks the cell with no alive test.
                bool noHeroHere = true;
                if (ourHero.obj_position == itemLocation)
                {
                    noHeroHere = false;
                }
                // Every check must pass. A blocked try does not stop the scans early; each try
                // runs all of them before the next draw.
                if (noHeroHere == true && noArmHere == true && noWepHere == true && noPotHere == true && noScrHere == true && noMonHere == true && noRinHere == true && noWanHere == true && noChestHere == true && goodSpot == true)
                {
                    foundSpot = true;
                }

            }
            // After 50 failed tries, (0,0) is returned as the failure value. A real result can
            // only be (0,0) when the starting cell is within one cell of the origin.
            if (foundSpot == false)
            {
                itemLocation = new Vector2(0,0);
            }
            return itemLocation;
        }
		
		/// <summary>
		/// Reports whether no item, and optionally no creature, shares itemLocation. The grid tile
		/// is not consulted, so a wall cell with nothing on it counts as clear. The incoming
		/// isitClear value does not affect the result because it is reset first.
		/// </summary>
		private bool IsThisSpotEmpty(GameTime gameTime, Vector2 itemLocation, bool isitClear, bool includeCreatures)
        {
            isitClear = true;
			// When includeCreatures is false, the hero and monsters are skipped and only items can
			// make the cell not clear.
			if (includeCreatures) {
            if (ourHero.obj_position == itemLocation)
            {
                isitClear = false;
            }
            // Any monster at the position counts here, living or dead.
            foreach (GameObjectInit m in monsters)
            {
                if (m.obj_position == itemLocation)
                {
                    isitClear = false;
                }
            }
			}
            // Unlike FindanOpenSpotNearby, items block whatever their alive flag says. Every list
            // is scanned in full, with no early exit.
            foreach (PotionInit p in mapPotion)
            {
                if (p.ptn_position == itemLocation)
                {
                    isitClear = false;
                }
            }
			foreach (ScrollInit s in mapScroll)
			{
				if (s.scr_position == itemLocation)
				{
					isitClear = false;
				}
			}
            foreach (WeaponInit w in mapWeapon)
            {
                if (w.wpn_position == itemLocation)
                {
                    isitClear = false;
                }
            }
            foreach (ArmourInit a in mapArmour)
            {
                if (a.arm_position == itemLocation)
                {
                    isitClear = false;
                }
            }
            foreach (RingInit r in mapRing)
            {
                if (r.rng_position == itemLocation)
                {
                    isitClear = false;
                }
            }
            foreach (WandInit y in mapWand)
            {
                if (y.wnd_position == itemLocation)
                {
                    isitClear = false;
                }
            }
            foreach (ChestInit z in mapChest)
            {
                if (z.chest_position == itemLocation)
                {
                    isitClear = false;
                }
            }
            return (isitClear);
        }
		
		/// <summary>
		/// Returns false when a blocking tile or a living monster lies on the straight run between
		/// startLocation and endLocation. Horizontal runs use endLocation.Y as the row and vertical
		/// runs use endLocation.X as the column, so both points are expected to share that row or
		/// column.
		/// </summary>
		private bool ClearThePath(GameTime gameTime, Vector2 startLocation, Vector2 endLocation, string direction)
        {
            bool isitClear = true;
			// The match is case-sensitive. Any string other than "Left", "Right", "Down" or "Up"
			// falls to default, and the path is reported clear.
			switch(direction) 
			{
				case "Left":
					// Scans from endLocation.X up to, but not including, startLocation.X. Left
					// from (5,3) to (2,3) checks (2,3), (3,3) and (4,3). If endLocation.X is not
					// below startLocation.X, the loop does not run and the path is clear.
					for (int i = (int)endLocation.X; i < startLocation.X; i++)
		            {
		                // Any one of these 18 tile characters blocks the path. The same set is
		                // used in all four directions.
		                if (gameGrid[i, (int)endLocation.Y] == 'D' || gameGrid[i, (int)endLocation.Y] == 'd' || gameGrid[i, (int)endLocation.Y] == '{' || gameGrid[i, (int)endLocation.Y] == '}' || gameGrid[i, (int)endLocation.Y] == '[' || gameGrid[i, (int)endLocation.Y] == ']' || gameGrid[i, (int)endLocation.Y] == 'Q' || gameGrid[i, (int)endLocation.Y] == 'q' || gameGrid[i, (int)endLocation.Y] == 'W' || gameGrid[i, (int)endLocation.Y] == 'R' || gameGrid[i, (int)endLocation.Y] == 'L' || gameGrid[i, (int)endLocation.Y] == 'T' || gameGrid[i, (int)endLocation.Y] == 'B' || gameGrid[i, (int)endLocation.Y] == 'u' || gameGrid[i, (int)endLocation.Y] == 'i' || gameGrid[i, (int)endLocation.Y] == 'j' || gameGrid[i, (int)endLocation.Y] == 'k' || gameGrid[i, (int)endLocation.Y] == 'V')
		                {
		                    isitClear = false;
		                }
		                // Every monster is compared with the scanned cell. Only a living one
		                // blocks, and a monster standing on startLocation is skipped so the mover
		                // does not block itself.
		                foreach (GameObjectInit m in monsters)
		                {
		                    if (m.obj_position == new Vector2(i, (int)endLocation.Y))
		                    {
		                        if (m.obj_alive == true && m.obj_position != startLocation)
		                        {
		                            isitClear = false;
		                        }
		                    }
		                }
		            }
					break;
				case "Right":
					// Scans from startLocation.X up to, but not including, endLocation.X. Right
					// from (2,3) to (5,3) checks (2,3), (3,3) and (4,3): the start tile is tested
					// and the end tile is not, the reverse of Left.
					for (int i = (int)startLocation.X; i < endLocation.X; i++)
		            {
		                if (gameGrid[i, (int)endLocation.Y] == 'D' || gameGrid[i, (int)endLocation.Y] == 'd' || gameGrid[i, (int)endLocation.Y] == '{' || gameGrid[i, (int)endLocation.Y] == '}' || gameGrid[i, (int)endLocation.Y] == '[' || gameGrid[i, (int)endLocation.Y] == ']' || gameGrid[i, (int)endLocation.Y] == 'Q' || gameGrid[i, (int)endLocation.Y] == 'q' || gameGrid[i, (int)endLocation.Y] == 'W' || gameGrid[i, (int)endLocation.Y] == 'R' || gameGrid[i, (int)endLocation.Y] == 'L' || gameGrid[i, (int)endLocation.Y] == 'T' || gameGrid[i, (int)endLocation.Y] == 'B' || gameGrid[i, (int)endLocation.Y] == 'u' || gameGrid[i, (int)endLocation.Y] == 'i' || gameGrid[i, (int)endLocation.Y] == 'j' || gameGrid[i, (int)endLocation.Y] == 'k' || gameGrid[i, (int)endLocation.Y] == 'V')
		                {
		                    isitClear = false;
		                }
		                foreach (GameObjectInit m in monsters)
		                {
		                    if (m.obj_position == new Vector2(i, (int)endLocation.Y))
		                    {
		                        if (m.obj_alive == true && m.obj_position != startLocation)
		                        {
		                            isitClear = false;
		                        }
		                    }
		                }
		            }
					break;
				case "Down":
					// Down means increasing Y. The scan runs from startLocation.Y up to, but not
					// including, endLocation.Y, so the start tile is tested and the end tile is
					// not. Down from (4,1) to (4,4) checks rows 1, 2 and 3.
					for (int j = (int)startLocation.Y; j < endLocation.Y; j++)
		            {
		                if (gameGrid[(int)endLocation.X, j] == 'D' || gameGrid[(int)endLocation.X, j] == 'd' || gameGrid[(int)endLocation.X, j] == '{' || gameGrid[(int)endLocation.X, j] == '}' || gameGrid[(int)endLocation.X, j] == '[' || gameGrid[(int)endLocation.X, j] == ']' || gameGrid[(int)endLocation.X, j] == 'Q' || gameGrid[(int)endLocation.X, j] == 'q' || gameGrid[(int)endLocation.X, j] == 'W' || gameGrid[(int)endLocation.X, j] == 'R' || gameGrid[(int)endLocation.X, j] == 'L' || gameGrid[(int)endLocation.X, j] == 'T' || gameGrid[(int)endLocation.X, j] == 'B' || gameGrid[(int)endLocation.X, j] == 'u' || gameGrid[(int)endLocation.X, j] == 'i' || gameGrid[(int)endLocation.X, j] == 'j' || gameGrid[(int)endLocation.X, j] == 'k' || gameGrid[(int)endLocation.X, j] == 'V')
		                {
		                    isitClear = false;
		                }
		                foreach (GameObjectInit m in monsters)
		                {
		                    if (m.obj_position == new Vector2((int)endLocation.X, j))
		                    {
		                        if (m.obj_alive == true && m.obj_position != startLocation)
		                        {
		                            isitClear = false;
		                        }
		                    }
		                }
		            }
					break;
				case "Up":
					// Up means decreasing Y. The scan runs from endLocation.Y up to, but not
					// including, startLocation.Y. Up from (4,4) to (4,1) checks rows 1, 2 and 3,
					// so the end tile is tested and the start tile is not.
					for (int j = (int)endLocation.Y; j < startLocation.Y; j++)
		            {
		                if (gameGrid[(int)endLocation.X, j] == 'D' || gameGrid[(int)endLocation.X, j] == 'd' || gameGrid[(int)endLocation.X, j] == '{' || gameGrid[(int)endLocation.X, j] == '}' || gameGrid[(int)endLocation.X, j] == '[' || gameGrid[(int)endLocation.X, j] == ']' || gameGrid[(int)endLocation.X, j] == 'Q' || gameGrid[(int)endLocation.X, j] == 'q' || gameGrid[(int)endLocation.X, j] == 'W' || gameGrid[(int)endLocation.X, j] == 'R' || gameGrid[(int)endLocation.X, j] == 'L' || gameGrid[(int)endLocation.X, j] == 'T' || gameGrid[(int)endLocation.X, j] == 'B' || gameGrid[(int)endLocation.X, j] == 'u' || gameGrid[(int)endLocation.X, j] == 'i' || gameGrid[(int)endLocation.X, j] == 'j' || gameGrid[(int)endLocation.X, j] == 'k' || gameGrid[(int)endLocation.X, j] == 'V')
		                {
		                    isitClear = false;
		                }
		                foreach (GameObjectInit m in monsters)
		                {
		                    if (m.obj_position == new Vector2((int)endLocation.X, j))
		                    {
		                        if (m.obj_alive == true && m.obj_position != startLocation)
		                        {
		                            isitClear = false;
		                        }
		                    }
		                }
		            }
					break;
				default:
					break;
			}
            // Only when cheater is set does a blocked path post "Not Clear!" to the ticker. This
            // has no effect on the result.
            if (cheater == true && isitClear == false)
            {
                UpdateTicker(gameTime, "Not Clear!");
            }
	
            // Blocking hits only ever lower the flag, so the first hit decides the result even
            // though scanning continues to the end.
            return isitClear;
        }
    }
}
