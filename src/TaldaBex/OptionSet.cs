/*
 * Loads game options from a fixed text file, one value per line, in the order the constructor
 * reads them. It then turns the difficulty name into starting hit points and strength.
 */
using System;
using System.IO;
using System.Globalization;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;

namespace TaldaBex
{
    public class OptionSet
    {
        public int opt_Hits;
        public int opt_Strength;
        public string opt_dificulty;
        public string opt_heroName;
        public bool opt_showEnemyHealth;
        public string opt_skin;
        public float opt_soundVolume;
        public float opt_musicVolume;
        public bool opt_trainingMode;
        public bool opt_demo_outoftime;
        public float opt_demo_totaltime;
        /// <summary>
        /// The field initializer sets this to 1 before the constructor body runs.
        /// </summary>
        public int opt_position = 1;

        public OptionSet()
        {
            string optionFilePath = string.Format("Content/Options/BK_Options.DAT");
            int lineCount = 0;
            using (StreamReader sr = new StreamReader(optionFilePath))
            {
                bool endOfStream = false;
                while (!endOfStream)
                {
                    string line = sr.ReadLine();
                    // The null that marks end of file still goes through the switch once. In a
                    // nine-line file it reaches case 10 and is ignored. In a shorter file it lands
                    // on the next expected field, and the parse methods reject a null.
                    if (line == null)
                    {
                        endOfStream = true;
                    }
                    lineCount++;
                    switch (lineCount)
                    {
                        case 1: opt_dificulty = line; break;
                        case 2: opt_heroName = line; break;
                        case 3: opt_showEnemyHealth = Boolean.Parse(line); break;
                        case 4: opt_skin = line; break;
                        case 5: opt_soundVolume = float.Parse(line, CultureInfo.InvariantCulture); break;
                        case 6: opt_musicVolume = float.Parse(line, CultureInfo.InvariantCulture); break;
                        case 7: opt_trainingMode = Boolean.Parse(line); break;
                        case 8: opt_demo_outoftime = Boolean.Parse(line); break;
                        case 9: opt_demo_totaltime = float.Parse(line); break;         
                    }
                }
                sr.Close();
                
                //Difficulty
                switch (opt_dificulty)
                {
                    case "Easy": opt_Hits = 25; opt_Strength = 15; break;
                    case "Normal": opt_Hits = 18; opt_Strength = 14; break;
                    case "Hard": opt_Hits = 15; opt_Strength = 12; break;

                }
            }
        }
    }
}
