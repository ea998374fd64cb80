namespace DungeonDeeper
{
    /// <summary>
    /// The main class
    /// </summary>
    internal static class Program
    {
        /// <summary>
        /// The main entry point for the application
        /// </summary>
        private static void Main(string[] args)
        {
            // Run blocks until the game loop exits; the using block then disposes the game.
            using (Deeper game = new Deeper())
            {
                game.Run();
            }
        }
    }
}
