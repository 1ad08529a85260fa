using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;

namespace AdvancedPDFEditor
{
    // Reads and writes an INI file: [section] lines and key=value lines below them.
    // Used for the language files (cResourceManager), the update and offer INI (cUpdator, Notifier) and ActInfo.ini.
    public class cIniFile
    {
        public string path;

        public cIniFile(string INIPath)
        {
            path = INIPath;
        }

        private List<string> ReadAllLines()
        {
            if (!File.Exists(path))
            {
                return new List<string>();
            }
            return File.ReadAllLines(path, Encoding.UTF8).ToList();
        }

        private static string SectionName(string line)
        {
            string text = line.Trim();
            if (text.StartsWith("[") && text.EndsWith("]"))
            {
                return text.Substring(1, text.Length - 2).Trim();
            }
            return null;
        }

        public string[] GetSectionNames()
        {
            return ReadAllLines().Select(SectionName).Where(x => x != null).Distinct(StringComparer.OrdinalIgnoreCase).ToArray();
        }

        // Key/value pairs of one section, in file order (a key may come twice).
        public List<KeyValuePair<string, string>> ReadSection(string Section)
        {
            List<KeyValuePair<string, string>> list = new List<KeyValuePair<string, string>>();
            bool inSection = false;
            foreach (string line in ReadAllLines())
            {
                string section = SectionName(line);
                if (section != null)
                {
                    inSection = string.Equals(section, Section, StringComparison.OrdinalIgnoreCase);
                    continue;
                }
                string text = line.Trim();
                if (!inSection || text.Length == 0 || text.StartsWith(";"))
                {
                    continue;
                }
                int num = text.IndexOf('=');
                if (num > 0)
                {
                    list.Add(new KeyValuePair<string, string>(text.Substring(0, num).Trim(), Unquote(text.Substring(num + 1).Trim())));
                }
            }
            return list;
        }

        private static string Unquote(string value)
        {
            if (value.Length >= 2 && value.StartsWith("\"") && value.EndsWith("\""))
            {
                return value.Substring(1, value.Length - 2);
            }
            return value;
        }

        public string IniReadValue(string Section, string Key)
        {
            foreach (KeyValuePair<string, string> item in ReadSection(Section))
            {
                if (string.Equals(item.Key, Key, StringComparison.OrdinalIgnoreCase))
                {
                    return item.Value;
                }
            }
            return string.Empty;
        }

        public void Write(string Section, string Key, string Value)
        {
            List<string> lines = ReadAllLines();
            int sectionLine = -1;
            int lastLine = -1;
            for (int i = 0; i < lines.Count; i++)
            {
                string section = SectionName(lines[i]);
                if (section != null)
                {
                    if (sectionLine >= 0)
                    {
                        break;
                    }
                    if (string.Equals(section, Section, StringComparison.OrdinalIgnoreCase))
                    {
                        sectionLine = i;
                        lastLine = i;
                    }
                    continue;
                }
                if (sectionLine < 0)
                {
                    continue;
                }
                string text = lines[i].Trim();
                if (text.Length > 0)
                {
                    lastLine = i;
                }
                int num = text.IndexOf('=');
                if (num > 0 && string.Equals(text.Substring(0, num).Trim(), Key, StringComparison.OrdinalIgnoreCase))
                {
                    lines[i] = Key + "=" + Value;
                    File.WriteAllLines(path, lines, Encoding.UTF8);
                    return;
                }
            }
            if (sectionLine < 0)
            {
                lines.Add("[" + Section + "]");
                lastLine = lines.Count - 1;
            }
            lines.Insert(lastLine + 1, Key + "=" + Value);
            File.WriteAllLines(path, lines, Encoding.UTF8);
        }
    }
}
