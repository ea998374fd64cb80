/*
 * One death record: a text note, level and gold, defaulting to level 1 with no gold.
 */
namespace DungeonDeeper
{
    class HighScore
    {
        public string deathNote;
        public int deathLevel;
        public int deathGold;
        public HighScore()
        {
            deathNote = "The hero died on level 1 with 0 gold";
            deathLevel = 1;
            deathGold = 0;
        }
    }
}
