/*
 * Looks a key up in config.ini in the program's start folder by reading the file line by line and
 * tracking the latest [section] header. Section and key names are trimmed and compared without
 * regard to case; the first match wins, and the default comes back when the file is missing or has
 * no such key.
 */
using System;
using System.IO;
using System.Windows.Forms;

namespace LorreNia.Common
{
    /// <summary>Reads the program's INI file, config.ini beside the program.</summary>
    public static class INIhelp
    {
        public static string GetValue(string section, string key, string defaultValue)
        {
            string path = Application.StartupPath + @"\config.ini";
            if (!File.Exists(path)) return defaultValue;
            string current = null;
            foreach (string raw in File.ReadAllLines(path))
            {
                string line = raw.Trim();
                int eq = line.IndexOf('=');
                if (line.StartsWith("[") && line.EndsWith("]"))
                    current = line.Substring(1, line.Length - 2).Trim();
                else if (eq > 0 && Same(current, section) && Same(line.Substring(0, eq).Trim(), key))
                    return line.Substring(eq + 1).Trim();
            }
            return defaultValue;
        }

        private static bool Same(string a, string b)
        {
            return string.Equals(a, b, StringComparison.OrdinalIgnoreCase);
        }
    }
}
