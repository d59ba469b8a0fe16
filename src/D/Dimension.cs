namespace D
{
    /// <summary>
    /// A length kept in a favourite preset (millimetres): 006's railing and 057's stair payloads make it
    /// from a number and read or set its Value.
    /// </summary>
    public class Dimension
    {
        public Dimension()
        {
        }

        public Dimension(double value)
        {
            Value = value;
        }

        public double Value { get; set; }

        /// <summary>The length as a parameter (038's straight beam takes its favourite's length so).</summary>
        public static explicit operator TFlex.Model.Parameter(Dimension dimension) => new TFlex.Model.Parameter(dimension?.Value ?? 0.0);
    }
}
