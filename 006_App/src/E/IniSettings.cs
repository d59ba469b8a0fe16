using System;
using System.Collections.Generic;
using System.IO;

namespace E
{
    /// <summary>
    /// Sectioned settings as text: lines "[section]" open a section, lines "entry=value" set an entry
    /// in it; blank lines and lines starting with ';' are skipped. Read by 006's SettingsProvider.
    /// </summary>
    internal class IniSettings
    {
        private string path;

        private readonly Dictionary<string, Dictionary<string, string>> sections = new Dictionary<string, Dictionary<string, string>>(StringComparer.OrdinalIgnoreCase);

        public static IniSettings Load(string path)
        {
            var result = new IniSettings { path = path };
            if (!File.Exists(path))
                return result;
            Dictionary<string, string> current = null;
            foreach (string raw in File.ReadAllLines(path))
            {
                string line = raw.Trim();
                if (line.Length == 0 || line.StartsWith(";"))
                    continue;
                if (line.StartsWith("[") && line.EndsWith("]"))
                {
                    string name = line.Substring(1, line.Length - 2).Trim();
                    if (!result.sections.TryGetValue(name, out current))
                        result.sections[name] = current = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
                    continue;
                }
                int equals = line.IndexOf('=');
                if (current == null || equals <= 0)
                    continue;
                current[line.Substring(0, equals).Trim()] = line.Substring(equals + 1).Trim();
            }
            return result;
        }

        /// <summary>
        /// The entry's text; empty when the section or the entry is missing (the railing builder lower-cases the answer as
        /// it is, its other readers take an empty one as not set).
        /// </summary>
        public string a(string section, string entry)
        {
            return sections.TryGetValue(section, out var values) && values.TryGetValue(entry, out var value) ? value : string.Empty;
        }

        /// <summary>The same, as 006's label resolver reads it.</summary>
        public string GetValue(string section, string entry) => a(section, entry);

        /// <summary>Sets the entry and writes the settings back to their file.</summary>
        public void AddSetting(string section, string entry, string value)
        {
            if (!sections.TryGetValue(section, out var values))
                sections[section] = values = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            values[entry] = value;
            var lines = new List<string>();
            foreach (var pair in sections)
            {
                lines.Add("[" + pair.Key + "]");
                foreach (var item in pair.Value)
                    lines.Add(item.Key + "=" + item.Value);
            }
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            File.WriteAllLines(path, lines);
        }
    
        /// <summary>The entries of a section (a copy), or null when the file has no such section.</summary>
        public Dictionary<string, string> GetSection(string section)
        {
            return sections.TryGetValue(section, out var values) ? new Dictionary<string, string>(values, StringComparer.OrdinalIgnoreCase) : null;
        }
}
}
