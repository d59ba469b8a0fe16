namespace AnchorPlate
{
    /// <summary>
    /// A size as a saved preset keeps it: a number the favourites store writes and reads back. The anchor-plate
    /// payloads create it from a number and read and write its Value.
    /// </summary>
    public class ParameterReference
    {
        public ParameterReference()
        {
        }

        public ParameterReference(double value)
        {
            Value = value;
        }

        public double Value { get; set; }
    }
}
