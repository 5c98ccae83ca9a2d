// Stand-in for the Unity engine (not rebuilt): PlayerPrefs kept in PlayerPrefs.txt in the working
// directory, one key=value a line, read at first use and written at each set.
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
    public class PlayerPrefs
    {
        const string FileName = "PlayerPrefs.txt";
        static Dictionary<string, string> values;

        static Dictionary<string, string> Values
        {
            get
            {
                if (values == null)
                {
                    values = new Dictionary<string, string>();
                    if (File.Exists(FileName))
                    {
                        foreach (string line in File.ReadAllLines(FileName))
                        {
                            int cut = line.IndexOf('=');
                            values[line.Substring(0, cut)] = line.Substring(cut + 1);
                        }
                    }
                }
                return values;
            }
        }

        public static int GetInt(string key, int defaultValue)
        {
            string value;
            // A key set by SetString is parsed here, throwing on non-numeric text; Unity's GetInt
            // gives the default for a string key.
            return Values.TryGetValue(key, out value) ? int.Parse(value) : defaultValue;
        }

        public static string GetString(string key, string defaultValue)
        {
            string value;
            return Values.TryGetValue(key, out value) ? value : defaultValue;
        }

        public static void SetInt(string key, int value)
        {
            SetString(key, value.ToString());
        }

        public static void SetString(string key, string value)
        {
            Values[key] = value;
            List<string> lines = new List<string>();
            foreach (KeyValuePair<string, string> pair in values)
            {
                lines.Add(pair.Key + "=" + pair.Value);
            }
            // Unity holds changes until PlayerPrefs.Save or quit.
            File.WriteAllLines(FileName, lines);
        }

        public static void DeleteAll()
        {
            values = new Dictionary<string, string>();
            File.Delete(FileName);
        }
    }
}
