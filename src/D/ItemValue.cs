using a;

namespace D
{
    /// <summary>
    /// A catalogue element as 013's pickers show it (the tabs make it as EditorValue): its catalogue entry
    /// (GetEntry) and its name (GetParameter), with the text format it is shown by.
    /// </summary>
    public class ItemValue
    {
        private readonly SectionRecord entry;
        private readonly string name;
        private readonly object owner;
        private readonly string format;

        public ItemValue(SectionRecord entry, string name, object owner, string format)
        {
            this.entry = entry;
            this.name = name;
            this.owner = owner;
            this.format = format;
        }

        public SectionRecord GetEntry() => entry;

        public string GetParameter() => name;
    }
}
