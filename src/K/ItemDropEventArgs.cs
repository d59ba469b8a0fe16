using System;
using a;

namespace K
{
    /// <summary>A catalogue element dropped on one of 013's pickers: GetEntry() its catalogue entry, GetName() its name.</summary>
    public class ItemDropEventArgs : EventArgs
    {
        private readonly SectionRecord entry;
        private readonly string name;

        public ItemDropEventArgs(SectionRecord entry, string name)
        {
            this.entry = entry;
            this.name = name;
        }

        public SectionRecord GetEntry() => entry;

        public string GetName() => name;
    }
}
