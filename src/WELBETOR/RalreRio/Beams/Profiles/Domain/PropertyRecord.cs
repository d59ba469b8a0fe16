namespace WELBETOR.RalreRio.Beams.Profiles.Domain
{
    /// <summary>
    /// A named text property of a standard-parts record: its name (al) and its text (aM).
    /// </summary>
    public class PropertyRecord
    {
        public PropertyRecord(string name, string value)
        {
            al = name;
            aM = value;
        }

        public string al { get; set; }

        public string aM { get; set; }
    }
}
