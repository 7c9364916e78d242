using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace ScanManage.Utils
{
    /// <summary>
    /// Windows-style ini file: [section] lines followed by key=value lines. Section and key names
    /// match without regard to case, as the profile API does.
    /// </summary>
    public class INIHelper
    {
        /// <summary>
        /// Returns the value of key in section, or "" when the file, section or key is missing.
        /// </summary>
        public static string Read(string section, string key, string path)
        {
            if (!File.Exists(path))
            {
                return "";
            }
            string current = null;
            foreach (string raw in File.ReadAllLines(path, Encoding.Default))
            {
                string line = raw.Trim();
                if (line.StartsWith("[") && line.EndsWith("]"))
                {
                    current = line.Substring(1, line.Length - 2).Trim();
                }
                else if (current != null && current.Equals(section, StringComparison.OrdinalIgnoreCase))
                {
                    int pos = line.IndexOf('=');
                    if (pos > 0 && line.Substring(0, pos).Trim().Equals(key, StringComparison.OrdinalIgnoreCase))
                    {
                        return line.Substring(pos + 1).Trim();
                    }
                }
            }
            return "";
        }

        /// <summary>
        /// Sets key in section, adding the section or the key when missing and the file when absent.
        /// </summary>
        public static void Write(string section, string key, string value, string path)
        {
            List<string> lines = File.Exists(path) ? new List<string>(File.ReadAllLines(path, Encoding.Default)) : new List<string>();
            string current = null;
            int sectionEnd = -1;
            for (int i = 0; i < lines.Count; i++)
            {
                string line = lines[i].Trim();
                if (line.StartsWith("[") && line.EndsWith("]"))
                {
                    current = line.Substring(1, line.Length - 2).Trim();
                    if (current.Equals(section, StringComparison.OrdinalIgnoreCase))
                    {
                        sectionEnd = i + 1;
                    }
                }
                else if (current != null && current.Equals(section, StringComparison.OrdinalIgnoreCase))
                {
                    int pos = line.IndexOf('=');
                    if (pos > 0 && line.Substring(0, pos).Trim().Equals(key, StringComparison.OrdinalIgnoreCase))
                    {
                        lines[i] = key + "=" + value;
                        File.WriteAllLines(path, lines, Encoding.Default);
                        return;
                    }
                    if (line.Length > 0)
                    {
                        sectionEnd = i + 1;
                    }
                }
            }
            if (sectionEnd < 0)
            {
                lines.Add("[" + section + "]");
                sectionEnd = lines.Count;
            }
            lines.Insert(sectionEnd, key + "=" + value);
            File.WriteAllLines(path, lines, Encoding.Default);
        }
    }
}
