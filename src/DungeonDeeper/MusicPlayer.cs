/*
 * Loads the game's music tracks once into static Song fields and plays one of them on a loop
 * through MediaPlayer. InitializeMusic must run after Deeper.content is available and before
 * StartTheMusic, which maps a number to a track, stores it in title and starts playback.
 */
using Microsoft.Xna.Framework.Media;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;

namespace DungeonDeeper
{
    public class MusicPlayer
    {
        public static Song gameMusic1;
        public static Song gameMusic2;
        public static Song gameMusic3;
        public static Song gameMusic4;
        public static Song gameMusic5;
        public static Song gameMusic6;
        public static Song gameMusic7;
        public static Song gameMusic8;
        public static Song gameMusic9;
        public static Song introMusic;
        /// <summary>
        /// Holds the last selected track; StartTheMusic plays whatever it holds.
        /// </summary>
        public static Song title;

        public static void InitializeMusic()
        {
            gameMusic1 = Deeper.content.Load<Song>(@"music\125 Stuff");
            gameMusic2 = Deeper.content.Load<Song>(@"music\12.5.10ralbezo bounce");
            gameMusic3 = Deeper.content.Load<Song>(@"music\125 Electro Meek L3 24");
            gameMusic4 = Deeper.content.Load<Song>(@"music\JAK");
            gameMusic5 = Deeper.content.Load<Song>(@"music\90 Jungle Jim Meek L3 24");
            gameMusic6 = Deeper.content.Load<Song>(@"music\nation building");
            gameMusic7 = Deeper.content.Load<Song>(@"music\OOC 16 TG 3");
            gameMusic8 = Deeper.content.Load<Song>(@"music\130 Puka Meek L3 24");
            gameMusic9 = Deeper.content.Load<Song>(@"music\Dungeons");
            introMusic = Deeper.content.Load<Song>(@"music\intro");


        }

        /// <summary>
        /// Numbers 1 to 9 pick the game tracks and 10 the intro. Any other number leaves title
        /// unchanged, so the previous track restarts, or title is still null if none was chosen
        /// yet. Volume and looping are set after playback starts and apply to the current song.
        /// </summary>
        public static void StartTheMusic(int songNumber, float volume)
        {
            switch (songNumber)
            {
                case 1: title = gameMusic1;
                    break;
                case 2: title = gameMusic2;
                    break;
                case 3: title = gameMusic3;
                    break;
                case 4: title = gameMusic4;
                    break;
                case 5: title = gameMusic5;
                    break;
                case 6: title = gameMusic6;
                    break;
                case 7: title = gameMusic7;
                    break;
                case 8: title = gameMusic8;
                    break;
                case 9: title = gameMusic9;
                    break;
                case 10: title = introMusic;
                    break;
            }
            MediaPlayer.Play(title);
            MediaPlayer.Volume = volume;
            MediaPlayer.IsRepeating = true;
        }
    }
}
