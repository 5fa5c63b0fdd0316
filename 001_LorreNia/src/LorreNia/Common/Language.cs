using System.Collections.Generic;
using System.IO;

namespace LorreNia.Common
{
    /// <summary>
    /// The texts of the user interface in one language. The files under language\ are UTF-8 lines:
    /// saveLanguage.txt holds the saved language's name; config.txt "file=name" for each language;
    /// each language's file "key=text".
    /// </summary>
    public class Language
    {
        /// <summary>[i, 0]: the language's file name without .txt; [i, 1]: its name.</summary>
        public string[,] languageType = new string[12, 2];
        private readonly Dictionary<string, string> texts = new Dictionary<string, string>();

        public string readSaveLanguage(string path)
        {
            return File.ReadAllText(path).Trim();
        }

        public void readLanguageType(string path)
        {
            int i = 0;
            foreach (var pair in ReadPairs(path))
            {
                if (i == languageType.GetLength(0)) break;
                languageType[i, 0] = pair.Key;
                languageType[i, 1] = pair.Value;
                i++;
            }
        }

        public void selectLanguage(string path)
        {
            texts.Clear();
            foreach (var pair in ReadPairs(path)) texts[pair.Key] = pair.Value;
        }

        /// <summary>The text of the key in the selected language, else the key itself.</summary>
        public string look(string key)
        {
            return texts.TryGetValue(key, out string text) ? text : key;
        }

        private static IEnumerable<KeyValuePair<string, string>> ReadPairs(string path)
        {
            foreach (string line in File.ReadAllLines(path))
            {
                int eq = line.IndexOf('=');
                if (eq > 0) yield return new KeyValuePair<string, string>(line.Substring(0, eq).Trim(), line.Substring(eq + 1).Trim());
            }
        }
    }
}
