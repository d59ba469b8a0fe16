using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;

namespace E
{
    /// <summary>
    /// Sectioned settings as text: lines "[section]" open a section, lines "entry=value" set an entry
    /// in it; blank lines and lines starting with ';' are skipped. An entry may stand in a section more
    /// than once (one line a value, as the custom posts are kept). Read by 006's SettingsProvider.
    /// </summary>
    internal class IniSettings
    {
        private string path;

        private readonly Dictionary<string, List<KeyValuePair<string, string>>> sections = new Dictionary<string, List<KeyValuePair<string, string>>>(StringComparer.OrdinalIgnoreCase);

        public static IniSettings Load(string path)
        {
            var result = new IniSettings { path = path };
            if (!File.Exists(path))
                return result;
            List<KeyValuePair<string, string>> current = null;
            foreach (string raw in File.ReadAllLines(path))
            {
                string line = raw.Trim();
                if (line.Length == 0 || line.StartsWith(";"))
                    continue;
                if (line.StartsWith("[") && line.EndsWith("]"))
                {
                    current = result.Entries(line.Substring(1, line.Length - 2).Trim());
                    continue;
                }
                int equals = line.IndexOf('=');
                if (current == null || equals <= 0)
                    continue;
                current.Add(new KeyValuePair<string, string>(line.Substring(0, equals).Trim(), line.Substring(equals + 1).Trim()));
            }
            return result;
        }

        private List<KeyValuePair<string, string>> Entries(string section)
        {
            if (!sections.TryGetValue(section, out var values))
                sections[section] = values = new List<KeyValuePair<string, string>>();
            return values;
        }

        /// <summary>
        /// The entry's text (its last value); empty when the section or the entry is missing (the railing builder
        /// lower-cases the answer as it is, its other readers take an empty one as not set).
        /// </summary>
        public string a(string section, string entry)
        {
            return sections.TryGetValue(section, out var values) ? values.LastOrDefault(pair => string.Equals(pair.Key, entry, StringComparison.OrdinalIgnoreCase)).Value ?? string.Empty : string.Empty;
        }

        /// <summary>The same, as 006's label resolver reads it.</summary>
        public string GetValue(string section, string entry) => a(section, entry);

        /// <summary>Sets the entry (its one value) and writes the settings back to their file.</summary>
        public void AddSetting(string section, string entry, string value)
        {
            Entries(section).RemoveAll(pair => string.Equals(pair.Key, entry, StringComparison.OrdinalIgnoreCase));
            AddValue(section, entry, value);
        }

        /// <summary>Adds a value to the entry, keeping the values it has, and writes the settings back to their file.</summary>
        public void AddValue(string section, string entry, string value)
        {
            Entries(section).Add(new KeyValuePair<string, string>(entry, value));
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

        /// <summary>
        /// The entries of a section (a copy, each value of an entry given more than once kept under its own copy of the
        /// entry's name), or null when the file has no such section.
        /// </summary>
        public Dictionary<string, string> GetSection(string section)
        {
            if (!sections.TryGetValue(section, out var values))
                return null;
            var copy = new Dictionary<string, string>(EachEntry.Instance);
            foreach (var pair in values)
                copy.Add(new string(pair.Key.ToCharArray()), pair.Value);
            return copy;
        }

        /// <summary>Tells a section's entries apart by the entry itself, so that an entry given more than once is there each time.</summary>
        private sealed class EachEntry : IEqualityComparer<string>
        {
            public static readonly EachEntry Instance = new EachEntry();

            public bool Equals(string x, string y) => ReferenceEquals(x, y);

            public int GetHashCode(string text) => RuntimeHelpers.GetHashCode(text);
        }
    }
}
