/*
 * Loads settings from a fixed options file when an OptionSet is built, assigning each line to a
 * field by its position, then derives starting hit and strength values from the difficulty text.
 * Results are kept only in public fields, and nothing here writes the file back.
 */
using System;
using System.IO;
using Microsoft.Xna.Framework;
using System.Globalization;


namespace DungeonDeeper
{
    class OptionSet
    {
        public int opt_Hits;
        public int opt_Strength;
        /// <summary>
        /// Not read from the file, so it stays 1 unless a caller changes it.
        /// </summary>
        public int opt_position = 1;
        public string opt_dificulty;
        public string opt_heroName;
        public bool opt_showEnemyHealth;
        public bool opt_expansion;
        public string opt_skin;
        public bool opt_achieve1;
        public bool opt_achieve2;
        public bool opt_achieve3;
        public bool opt_achieve4;
        public bool opt_achieve5;
        public bool opt_achieve6;
        public bool opt_achieve7;
        public bool opt_achieve8;
        public float opt_soundVolume;
        public float opt_musicVolume;
        public bool opt_trainingMode;
        public bool opt_continuousPlay;
        public bool opt_playasNatare;
        public bool opt_demo_outoftime;
        public float opt_demo_totaltime;

        public OptionSet()
        {
            // The relative path resolves against the process's working directory; if the file
            // cannot be opened, the StreamReader constructor throws and construction fails.
            string path = string.Format(@"Content/Options/Options.DAT");

            int counter =0;
            using (StreamReader f = new StreamReader(path))  
            {
                bool flag = false;
                // Runs until ReadLine returns null, but that null still goes through the switch:
                // on the difficulty, name or skin line it is simply stored, and on any other case
                // up to 20 Parse throws ArgumentNullException.
                while (!flag)
                {
                    string current_line = f.ReadLine();
                    if (current_line == null) flag = true;
                    // Incremented before the switch, so the first line maps to case 1; lines after
                    // the twentieth are read and ignored.
                    counter++;
                    switch(counter)
                    {
                        case 1: opt_dificulty = current_line; break;
                        case 2: opt_heroName = current_line; break;
                        // bool.Parse accepts True or False in any letter case and with surrounding
                        // spaces; any other text throws FormatException.
                        case 3: opt_showEnemyHealth = bool.Parse(current_line); break;
                        case 4: opt_expansion = bool.Parse(current_line); break;
                        case 5: opt_skin = current_line; break;
                        case 6: opt_achieve1 = bool.Parse(current_line); break;
                        case 7: opt_achieve2 = bool.Parse(current_line); break;
                        case 8: opt_achieve3 = bool.Parse(current_line); break;
                        case 9: opt_achieve4 = bool.Parse(current_line); break;
                        case 10: opt_achieve5 = bool.Parse(current_line); break;
                        case 11: opt_achieve6 = bool.Parse(current_line); break;
                        case 12: opt_achieve7 = bool.Parse(current_line); break;
                        case 13: opt_achieve8 = bool.Parse(current_line); break;
                        // The invariant format reads 0.5 as one half on every locale.
                        case 14: opt_soundVolume = Single.Parse(current_line, CultureInfo.InvariantCulture.NumberFormat); break;
                        case 15: opt_musicVolume = Single.Parse(current_line, CultureInfo.InvariantCulture.NumberFormat); break;
                        case 16: opt_trainingMode = bool.Parse(current_line); break;
                        case 17: opt_continuousPlay = bool.Parse(current_line); break;
                        case 18: opt_playasNatare = bool.Parse(current_line); break;
                        case 19: opt_demo_outoftime = bool.Parse(current_line); break;
                        // Unlike the volumes, this parse uses the current culture's number format.
                        case 20: opt_demo_totaltime = float.Parse(current_line); break;
                    }
                }
                f.Close();

                // The match is exact and case-sensitive: Normal gives 18 hits and 14 strength, and
                // any other text, including null, leaves both at 0.
                switch (opt_dificulty)
                {
                    case "Easy":  opt_Hits = 25; opt_Strength = 15; break;
                    case "Normal": opt_Hits = 18; opt_Strength = 14; break;
                    case "Hard" : opt_Hits = 15; opt_Strength = 12; break;
                }
            }
        }
    }
}
