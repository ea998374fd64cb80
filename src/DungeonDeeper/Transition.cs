namespace DungeonDeeper
{
    /// <summary>
    /// A map tile changing into another (dirt searched into floor or gold), frame by frame
    /// </summary>
    class Transition
    {
        public string tran_type;
        public bool tran_alive;
        public int tran_currentFrame;
        public int tran_frameCount;
        public float tran_timer;
        public float tran_interval;
        public char tran_startValue;
        public char tran_endValue;

        public Transition()
        {
            tran_type = "";
            tran_alive = false;
            tran_startValue = 'V';
            tran_endValue = 'V';
        }

    }
}
