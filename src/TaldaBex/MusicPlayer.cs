/*
 * Loads three songs into a static array and plays one by index on repeat, showing its title
 * through the on-screen help message. InitializeMusic must run first, and songNumber must be 0 to
 * 2 to match both title arrays.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Media;

namespace TaldaBex
{
    public class MusicPlayer
    {
        public static Song[] gameMusic = new Song [3];
        public static float volume;
        public static string [] sTitleName1 = new string [] {"Jordan Vale : Fruit", "Jordan Vale ", "Sam Porter"};
        public static string [] sTitleName2 = new string [] {"of the Loon", "Stepped-on", "Doomed" };

        public static void InitializeMusic()
        {
            gameMusic[0] = Deeper.content.Load<Song>("music/135 Fruit of the Loon");
            gameMusic[1] = Deeper.content.Load<Song>("music/Stepped-on");
            gameMusic[2] = Deeper.content.Load<Song>("music/Doomed");
            


            // Player volume is half the music option value.
            MediaPlayer.Volume = Deeper.option.opt_musicVolume * .5f;

        }

        public static void StartTheMusic(int songNumber)
        {

            // The title appears even when music volume is zero; only playback is skipped.
            HUD.OnScreenHelp.StartHelpMessage(sTitleName1[songNumber], sTitleName2[songNumber], '&', true, true);

            if (Deeper.option.opt_musicVolume > 0f)
            {

                MediaPlayer.Play(gameMusic[songNumber]);
            }

            MediaPlayer.IsRepeating = true;
        }
    }
}
