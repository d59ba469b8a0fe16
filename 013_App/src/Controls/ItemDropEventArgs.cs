using System;
using a;

namespace K
{
    /// <summary>A catalogue element dropped on one of 013's pickers: A() its catalogue entry, a() its name.</summary>
    public class ItemDropEventArgs : EventArgs
    {
        private readonly SectionRecord entry;
        private readonly string name;

        public ItemDropEventArgs(SectionRecord entry, string name)
        {
            this.entry = entry;
            this.name = name;
        }

        public SectionRecord A() => entry;

        public string a() => name;
    }
}
