/*
 * Plain data for one award: a float position, two name strings, five description lines that all
 * start empty, and an unlocked flag.
 */
namespace DungeonDeeper
{
    class Award
    {
        public float awardPosition;

        public string awardName1 = "";
        public string awardName2 = "";

        public string awardLongDesc1 = "";
        public string awardLongDesc2 = "";
        public string awardLongDesc3 = "";
        public string awardLongDesc4 = "";
        public string awardLongDesc5 = "";

        public bool awardUnlocked;
        
    }
}
