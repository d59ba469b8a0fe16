using System.Collections.Generic;

namespace Configuration
{
    /// <summary>
    /// Option lists and a changed flag. Every list starts empty, so callers can add to it without a
    /// null check. Dirty starts false until something marks a change.
    /// </summary>
    public class ConnectorOptions
    {
        public List<string> Names { get; set; }

        public List<string> Codes { get; set; }

        public List<string> Tags { get; set; }

        public List<string> Items { get; set; }

        public List<string> Labels { get; set; }

        public List<string> Errors { get; set; }

        public bool Dirty { get; set; }

        public static ConnectorOptions Default;
        internal ConnectorOptions()
        {
            Dirty = false;
            Names = new List<string>();
            Codes = new List<string>();
            Tags = new List<string>();
            Items = new List<string>();
            Labels = new List<string>();
            Errors = new List<string>();
        }
    }
}
