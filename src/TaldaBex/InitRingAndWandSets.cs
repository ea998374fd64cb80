/*
 * Shuffles which appearance each amulet and wand kind wears in a game. Each slot in gameRing and
 * gameWand gets a distinct random appearance type, with a description and a sprite loaded through
 * content, while its true name (and, for amulets, its cursed flag) is fixed by slot index. Both
 * methods use the shared static random, content and max type counts, so content must be ready and
 * the arrays sized before either is called. Every slot starts unknown, so the player sees only the
 * shuffled description at first.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;


namespace TaldaBex
{
    /// <summary>
    /// This is the main type for your game.
    /// </summary>
    public partial class Deeper : Microsoft.Xna.Framework.Game
    {
        public static void InitRingSet()
        {
            // seen records which types have already been handed out, so that the loop below deals
            // each type to exactly one slot.
            bool[] seen = new bool[maxRingTypesinWorld];
            for (int i = 0; i < maxRingTypesinWorld; i++)
            {
                seen[i] = false;
            }
            for (int i = 0; i < maxRingTypesinWorld; i++)
            {
                // Rejection sampling redraws until it finds an unused type. It always ends because
                // at slot i exactly maxRingTypesinWorld - i types are still free. For example,
                // with 8 types, slot 7 has one free type and needs 8 draws on average.
                int type = random.Next(0, maxRingTypesinWorld);
                while (seen[type])
                {
                    type = random.Next(0, maxRingTypesinWorld);
                }

                seen[type] = true;
                // The appearance depends on the drawn type, while the name set below depends on
                // slot i, so the pairing of look and effect changes each time this runs.
                gameRing[i].rng_type = type;
                gameRing[i].rng_known = false;
                // Only types 0 to 7 have a description and a sprite. Any other type falls through
                // to default and leaves both fields as they were.
                switch (gameRing[i].rng_type)
                {
                    case 0:
                        gameRing[i].rng_description = "Gold Torc";
                        gameRing[i].rng_sprite = content.Load<Texture2D>("items\\Amulet0");
                        break;
                    case 1:
                        gameRing[i].rng_description = "Azure Amulet";
                        gameRing[i].rng_sprite = content.Load<Texture2D>("items\\Amulet1");
                        break;
                    case 2:
                        gameRing[i].rng_description = "Cthonic Amulet";
                        gameRing[i].rng_sprite = content.Load<Texture2D>("items\\Amulet2");
                        break;
                    case 3:
                        gameRing[i].rng_description = "Skull Amulet";
                        gameRing[i].rng_sprite = content.Load<Texture2D>("items\\Amulet3");
                        break;
                    case 4:
                        gameRing[i].rng_description = "Silver Torc";
                        gameRing[i].rng_sprite = content.Load<Texture2D>("items\\Amulet4");
                        break;
                    case 5:
                        gameRing[i].rng_description = "Ruby Amulet";
                        gameRing[i].rng_sprite = content.Load<Texture2D>("items\\Amulet5");
                        break;
                    case 6:
                        gameRing[i].rng_description = "Serpent Amulet";
                        gameRing[i].rng_sprite = content.Load<Texture2D>("items\\Amulet6");
                        break;
                    case 7:
                        gameRing[i].rng_description = "Amethyst Amulet";
                        gameRing[i].rng_sprite = content.Load<Texture2D>("items\\Amulet7");
                        break;
                    default:
                        break;
                }

            }
            // Names and curses are tied to the slot, not the type: slot 1 is always Weakness and
            // cursed, whatever amulet it looks like. This writes indices 0 to 7, so gameRing needs
            // at least eight entries.
            gameRing[0].rng_name = "Amulet of Strength";

            gameRing[1].rng_name = "Amulet of Weakness";
            gameRing[1].rng_cursed = true;

            gameRing[2].rng_name = "Amulet of Protection";

            gameRing[3].rng_name = "Amulet of Harm";
            gameRing[3].rng_cursed = true;

            gameRing[4].rng_name = "Amulet of Deflection";

            gameRing[5].rng_name = "Amulet of Healing";

            gameRing[6].rng_name = "Amulet of Warmth";

            gameRing[7].rng_name = "Amulet of Slowing";
            gameRing[7].rng_cursed = true;
        

        }

        /// <summary>
        /// Applies the same shuffle as InitRingSet to gameWand, bounded by maxWandTypesinWorld. No
        /// cursed flag is set for wands here.
        /// </summary>
        public static void InitWandSet()
        {
            bool[] seen = new bool[maxWandTypesinWorld];
            for (int i = 0; i < maxWandTypesinWorld; i++)
            {
                seen[i] = false;
            }
            for (int i = 0; i < maxWandTypesinWorld; i++)
            {
                // As with amulets, redraws until an unused type appears. Slot i always has
                // maxWandTypesinWorld - i free types left, so the loop ends.
                int type = random.Next(0, maxWandTypesinWorld);
                while (seen[type])
                {
                    type = random.Next(0, maxWandTypesinWorld);
                }

                seen[type] = true;
                gameWand[i].wnd_type = type;
                gameWand[i].wnd_known = false;
                // Only types 0 to 5 have a description and a sprite. Any other type falls through
                // to default and leaves both fields as they were.
                switch (gameWand[i].wnd_type)
                {
                    case 0:
                        gameWand[i].wnd_description = "Ice Wand";
                        gameWand[i].wnd_sprite = content.Load<Texture2D>("items\\wand0");
                        break;
                    case 1:
                        gameWand[i].wnd_description = "Wizard's Wand";
                        gameWand[i].wnd_sprite = content.Load<Texture2D>("items\\wand1");
                        break;
                    case 2:
                        gameWand[i].wnd_description = "Mage Wand";
                        gameWand[i].wnd_sprite = content.Load<Texture2D>("items\\wand2");
                        break;
                    case 3:
                        gameWand[i].wnd_description = "Silver Wand";
                        gameWand[i].wnd_sprite = content.Load<Texture2D>("items\\wand3");
                        break;
                    case 4:
                        gameWand[i].wnd_description = "Bronze Wand";
                        gameWand[i].wnd_sprite = content.Load<Texture2D>("items\\wand4");
                        break;
                    case 5:
                        gameWand[i].wnd_description = "Willow Wand";
                        gameWand[i].wnd_sprite = content.Load<Texture2D>("items\\wand5");
                        break;
                    default:
                        break;
                }

            }
            // Names are given to slots 0 to 3 only. As with amulets, the name follows the slot
            // while the look follows the shuffled type.
            gameWand[0].wnd_name = "Wand of Banishing";

            gameWand[1].wnd_name = "Wand of Weakening";

            gameWand[2].wnd_name = "Wand of Harm";

            gameWand[3].wnd_name = "Wand of Elumination";
        }

    }
}
