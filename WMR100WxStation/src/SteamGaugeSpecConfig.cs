/*
 * Reads the gauge configuration text file into fourteen SteamGaugeSpecFiles slots, indexed by
 * SteamGaugeKind value, each holding the option lines listed under its kind. NextSpecLine supplies
 * the meaningful lines, skipping blanks and # comments and flagging NEXT and END markers.
 * ParseSteamGaugeConfig reads a "kind,count" header and then that many option lines for each
 * group. On success, slots 12 and 13 are named for the almanac entries and carry no options.
 * SpecFilesExist parses SteamGauges.txt and checks that every listed subdirectory and spec file is
 * present.
 */
using System;
using System.IO;


namespace WMR100WxStation
{
    // Utility class to attempt parsing of the steam gauges configuration file
    public class SteamGaugeSpecConfig
    {
        /// <summary>
        /// Returns the next line that is neither blank nor a comment, trimmed, or null at the end
        /// of the stream. A NEXT or END line, matched without regard to case, sets its flag and is
        /// returned as the line itself.
        /// </summary>
        private static string NextSpecLine (StreamReader sr, out bool next, out bool ended)
        {
            string s = null;
            next = ended = false;

            while ((s = sr.ReadLine ()) != null)
            {
                s = s.Trim ();
                if (s.Length < 1)
                {
                    continue;
                }
                if (s.StartsWith ("#"))
                {
                    continue;
                }
                if (String.Compare (s, "END", StringComparison.InvariantCultureIgnoreCase) == 0)
                {
                    ended = true;
                    break;
                }
                if (String.Compare (s, "NEXT", StringComparison.InvariantCultureIgnoreCase) == 0)
                {
                    next = true;
                    break;
                }
                break;
            }
            return s;
        }

        /// <summary>
        /// Returns null if the file name is empty, if a given working directory or the file is
        /// missing, or if any header or option line is malformed. Example: a header naming a kind
        /// with count 2, followed by "Brass,brass,spec.txt,glass" and "Plain,plain,spec.txt", gives
        /// that kind's slot two options, the first with one optional layer "glass".
        /// </summary>
        public static SteamGaugeSpecFiles[] ParseSteamGaugeConfig (string WorkingDir, string ConfigFilename)
        {
            if (ConfigFilename == null || ConfigFilename.Length < 1)
            {
                return null;
            }
            string WorkDir = ".";
            if (WorkingDir != null && WorkingDir.Length > 0)
            {
                if (!Directory.Exists (WorkingDir))
                {
                    return null;
                }
                WorkDir = WorkingDir;
            }

            // Paths are joined with a backslash, and an empty WorkingDir means the current
            // directory.
            if (!WorkDir.EndsWith ("\\"))
            {
                WorkDir += "\\";
            }
            string GaugesSpec = WorkDir + ConfigFilename;
            if (!File.Exists (GaugesSpec))
            {
                return null;
            }

            StreamReader sr = new StreamReader (GaugesSpec);
            SteamGaugeSpecFiles[] SpecFiles = new SteamGaugeSpecFiles[14];
            int i = 0;
            for (; i < SpecFiles.Length; i++)
            {
                SpecFiles[i] = new SteamGaugeSpecFiles ();
            }
            bool Success = true;
            char[] cs = new char[] { ',' };
            string l;
            string[] Parts;
            bool next, ended;
            SteamGaugeKind Ki;
            int j, k, m, n;
            i = 0;
            next = ended = false;
            while ((l = NextSpecLine (sr, out next, out ended)) != null)
            {
                if (ended)
                {
                    break;
                }
                // NEXT lines between groups only separate them and are skipped.
                if (next)
                {
                    continue;
                }
                Parts = l.Split (cs);
                if (Parts == null || Parts.Length != 2)
                {
                    Success = false;
                    break;
                }
                // The kind name is matched case-sensitively against SteamGaugeKind, and its
                // numeric value picks the slot; Enum.TryParse also accepts numeric text, which the
                // range check below bounds to the 14 slots.
                Success = Enum.TryParse<SteamGaugeKind> (Parts[0], out Ki);
                if (!Success)
                {
                    break;
                }
                i = (int)Ki;
                if (i < 0 || i >= SpecFiles.Length)
                {
                    Success = false;
                    break;
                }
                Success = Int32.TryParse (Parts[1], out k);
                // Counts outside 0 to 99 end parsing.
                if (!Success || k < 0 || k > 99)
                {
                    break;
                }
                // A later header for the same kind replaces that slot's options.
                SpecFiles[i].Options = new SteamGaugeSpecFileOption[k];
                for (j = 0; j < k; j++)
                {
                    l = NextSpecLine (sr, out next, out ended);
                    // A NEXT or END line, or the end of the file, inside a group of option lines
                    // fails the whole parse.
                    if (next || ended || l == null)
                    {
                        Success = false;
                        break;
                    }
                    Parts = l.Split (cs);
                    if (Parts.Length < 3)
                    {
                        Success = false;
                        break;
                    }
                    // Fields after the third are optional layer names; with none, OptLayers is not
                    // set.
                    m = Parts.Length - 3;
                    if (m > 0)
                    {
                        SpecFiles[i].Options[j].OptLayers = new string[m];
                    }
                    SpecFiles[i].Options[j].Name = Parts[0];
                    SpecFiles[i].Options[j].Subdir = Parts[1];
                    SpecFiles[i].Options[j].SpecFile = Parts[2];
                    for (n = 0; n < m; n++)
                    {
                        SpecFiles[i].Options[j].OptLayers[n] = Parts[n + 3];
                    }
                }
                SpecFiles[i].Name = Ki.ToString ();
                if (!Success)
                {
                    break;
                }
            }
            sr.Close ();
            if (Success)
            {
                // Locally generated misc second hands
                i = 12;
                // These two slots are overwritten whatever the file listed for them.
                SpecFiles[i].Name = "Almanac";
                SpecFiles[i].Options = null;
                i = 13;
                SpecFiles[i].Name = "Advanced Almanac";
                SpecFiles[i].Options = null;
            }
            if (!Success)
            {
                return null;
            }
            return SpecFiles;
        }


        // Utility function to check whether all spec files exist
        public static bool SpecFilesExist (string WorkingDir)
        {
            string WorkDir = ".";
            if (WorkingDir != null && WorkingDir.Length > 0)
            {
                if (!Directory.Exists (WorkingDir))
                {
                    return false;
                }
                WorkDir = WorkingDir;
            }

            if (!WorkDir.EndsWith ("\\"))
            {
                WorkDir += "\\";
            }

            bool Exist = true;
            // First parse the config file and get all directories ...
            SteamGaugeSpecFiles[] SpecFiles = ParseSteamGaugeConfig (WorkingDir, "SteamGauges.txt");
            if (SpecFiles == null)
            {
                return false;
            }
            // Stops at the first missing directory or file; slots without options, such as the
            // almanac ones, are skipped.
            for (int i = 0; Exist && i < SpecFiles.Length; i++)
            {
                if (SpecFiles[i].Options == null)
                {
                    continue;
                }
                for (int j = 0; j < SpecFiles[i].Options.Length; j++)
                {
                    string sd = WorkDir + SpecFiles[i].Options[j].Subdir;
                    if (!Directory.Exists (sd))
                    {
                        Exist = false;
                        break;
                    }
                    string sf = sd + "\\" + SpecFiles[i].Options[j].SpecFile;
                    if (!File.Exists (sf))
                    {
                        Exist = false;
                        break;
                    }
                }
            }
            return Exist;
        }


    }
}
