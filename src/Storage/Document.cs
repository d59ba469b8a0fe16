/*
 * Holds a named document of text entries, indexed samples and typed attributes, plus mode, version
 * and title. Key lookups return the last match, and Clone makes new lists that share their element
 * objects.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Storage
{
    public enum Mode
    {
        Default,
        Read,
        Write,
        Exclusive
    }

    /// <summary>
    /// Numbering starts at 1, so an ItemKind never assigned reads as 0, which matches no named
    /// member.
    /// </summary>
    public enum Kind
    {
        Text = 1,
        Number = 2,
        Flag = 3,
        Date = 4
    }

    public class NamedValue
    {
        public string Key;
        public object Payload;
        public Kind ItemKind;
    }

    public class TextEntry
    {
        public string Key;
        public string Value;
    }

    public class Sample
    {
        public int Index;
        public double Value;
    }

    public class Document
    {
        public List<TextEntry> Entries;
        public List<Sample> Samples;
        public List<NamedValue> Attributes;
        public string Name;
        public Mode CurrentMode;
        public int Version;
        public string Title;

        public Document()
        {
            this.Entries = new List<TextEntry>();
            this.Samples = new List<Sample>();
            this.Attributes = new List<NamedValue>();
        }

        public Document Clone()
        {
            var copy = new Document
            {
                Entries = new List<TextEntry>(),
                Samples = new List<Sample>(),
                Attributes = new List<NamedValue>(),
                Title = Title,
                Name = Name,
                CurrentMode = CurrentMode,
                Version = Version
            };
            // Only the lists are new: each copied entry, sample and attribute is the same object
            // as in the source, so editing one changes both documents.
            copy.Entries.AddRange(this.Entries.ToArray());
            copy.Samples.AddRange(this.Samples.ToArray());
            copy.Attributes.AddRange(this.Attributes.ToArray());
            return copy;
        }

        public string GetValue(string key)
        {
            string result = null;
            // The loop never stops at a match, so with duplicate keys the last entry wins; with no
            // match or an empty list the result is null.
            foreach (var entry in this.Entries)
            {
                if (entry.Key == key)
                {
                    result = entry.Value;
                }
            }
            return result;
        }

        public NamedValue FindAttribute(string key)
        {
            NamedValue found = null;
            // The same scan as GetValue: the last attribute with this key, or null.
            foreach (var attribute in this.Attributes)
            {
                if (attribute.Key == key)
                {
                    found = attribute;
                }
            }
            return found;
        }
    }
}
