using System;
using System.IO;

namespace SPEOffice_Addin
{
    /// <summary>Reads one value of an INI file ([section] lines, then key = value lines).</summary>
    public static class IniReader
    {
        /// <summary>
        /// Section and key names match without regard to case; the value is trimmed. Returns defaultValue when
        /// the file, the section or the key is missing.
        /// </summary>
        public static string ReadValue(string section, string key, string path, string defaultValue)
        {
            if (!File.Exists(path))
                return defaultValue;

            bool inSection = false;
            foreach (string raw in File.ReadAllLines(path))
            {
                string line = raw.Trim();
                if (line.Length == 0 || line.StartsWith(";"))
                    continue;

                if (line.StartsWith("[") && line.EndsWith("]"))
                {
                    inSection = string.Equals(line.Substring(1, line.Length - 2).Trim(), section, StringComparison.OrdinalIgnoreCase);
                    continue;
                }

                int eq = line.IndexOf('=');
                if (inSection && eq > 0 && string.Equals(line.Substring(0, eq).Trim(), key, StringComparison.OrdinalIgnoreCase))
                    return line.Substring(eq + 1).Trim();
            }
            return defaultValue;
        }
    }
}
