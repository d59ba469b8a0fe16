using System;

namespace BeamOnPathFavorites
{
    /// <summary>The input set (the section variant) chosen for the beams on a path.</summary>
    public class ValidationArgs : EventArgs
    {
        public ValidationArgs(string section)
        {
            Section = section;
        }

        public string Section { get; }

        public string Value() => Section;
    }
}
