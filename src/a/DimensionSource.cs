namespace a
{
    /// <summary>
    /// The sizes of a grating step (StairsParameterExtensions.ApplyDimensionParameters
    /// sets a flight's step width, depth, height and screw distances from them).
    /// </summary>
    public class DimensionSource
    {
        public double Width { get; set; }

        public double Depth { get; set; }

        public double Height { get; set; }

        public double ScrewDistance { get; set; }
    }
}
