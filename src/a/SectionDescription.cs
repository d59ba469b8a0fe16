namespace a
{
    /// <summary>
    /// The catalogue texts of a steel section and its shape.
    /// </summary>
    public class SectionDescription
    {
        public SectionDescription(string abbreviation, string name, string standard, SectionShape type)
        {
            Abbreviation = abbreviation;
            Name = name;
            Standard = standard;
            Type = type;
        }

        public string Abbreviation { get; }

        public string Name { get; }

        public string Standard { get; }

        public SectionShape Type { get; }
    }
}
