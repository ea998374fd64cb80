using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace DungeonDeeper
{
    /// <summary>
    /// Hint flags and falling-animation counters for one game. Every field starts false or zero,
    /// and InitGame replaces the instance at each start, so nothing here carries into the next
    /// game.
    /// </summary>
    public class Tutorial
    {
        public bool showMovement;           //show arrow keys as they won't know
        public bool showWeapon;             //show hint arrows as they won't know they get a weapon or need to pick up again
        public bool showArmour;             //show hint arrows as they won't know they get armour or need to pick up armour
        public bool showProjectile;         //show how to ready and fire a ranged weapon
        public bool showPotionorScroll;     //show hint arrows as they won't know they get a potion or scroll or need to pick up again
        public bool showMap;                //Show them once they move they pressed this
        public bool showSearch;             //show after they have used all the other options, explain how it works
        public bool hasSearched;            //hide after they have used it
        public bool showAttack;             //did not use it in the beginning as the the knight doesn't use a shield
        public int fallingFrame;            //where we are in the frames of falling
        public float fallingInterval;       //how long the knight falls for

    }
}
