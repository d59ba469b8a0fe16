namespace a
{
    /// <summary>
    /// The description of a catalogue item: designation, name, standard and kind (022's
    /// SectionDescription with the named element kind in place of its numbered code).
    /// </summary>
    public class ItemDescription
    {
        public ItemDescription(string abbreviation, string name, string standard, ElementKind type)
        {
            Abbreviation = abbreviation;
            Name = name;
            Standard = standard;
            Type = type;
        }

        public string Abbreviation { get; set; }

        public string Name { get; set; }

        public string Standard { get; set; }

        public ElementKind Type { get; set; }
    }
}
