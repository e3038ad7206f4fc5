/*
 * Reads one value from an INI-style text file by scanning it top to bottom, remembering the latest
 * [section] header and returning the trimmed value of the first matching key inside the requested
 * section, or the given default when none matches.
 */
using System;
using System.IO;

namespace Update_Software_v1
{
    /// <summary>
    /// 讀取INI設定檔 ([section] / key=value)
    /// </summary>
    public class Config
    {
        /// <summary>
        /// Section and key comparisons ignore case. Lines before any header belong to the section
        /// "", so they match only when sectionName is "".
        /// </summary>
        public static string ContentReader(string sectionName, string key, string defaultValue, string filePath)
        {
            string section = "";
            foreach (string line in File.ReadAllLines(filePath))
            {
                string text = line.Trim();
                if (text.StartsWith("[") && text.EndsWith("]"))
                {
                    // For "[ CALVERIO ]", the text between the brackets is trimmed, so the section
                    // becomes "CALVERIO".
                    section = text.Substring(1, text.Length - 2).Trim();
                }
                else if (text.Contains("=") && string.Equals(section, sectionName, StringComparison.OrdinalIgnoreCase))
                {
                    string[] pair = text.Split(new char[] { '=' }, 2);
                    if (string.Equals(pair[0].Trim(), key, StringComparison.OrdinalIgnoreCase))
                        return pair[1].Trim();
                }
            }
            // Only reached when no line in the section matched. A later duplicate of the key is
            // never seen, because the first match returns.
            return defaultValue;
        }
    }
}
