namespace AnchorPlate
{
    /// <summary>
    /// A column's share of a table's width (0.2 is a fifth).
    /// </summary>
    public class Ratio
    {
        public Ratio(double value)
        {
            Value = value;
        }

        public double Value { get; }
    }
}
