namespace WELBETOR.RalreRio.Beams.Profiles.Domain
{
    /// <summary>
    /// A named value of a standard-parts record: its name and its value (aK).
    /// </summary>
    public class ValueRecord
    {
        public ValueRecord(string name, object value)
        {
            Name = name;
            aK = value;
        }

        public string Name { get; set; }

        public object aK { get; set; }
    }
}
