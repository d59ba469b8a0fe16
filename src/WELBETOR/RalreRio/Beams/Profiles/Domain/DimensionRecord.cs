namespace WELBETOR.RalreRio.Beams.Profiles.Domain
{
    /// <summary>
    /// A numeric column of a standard-parts record: its value (af).
    /// </summary>
    public class DimensionRecord
    {
        public DimensionRecord(double value)
        {
            af = value;
        }

        public double af { get; set; }
    }
}
