namespace G
{
    /// <summary>The geometry GeometryHelper builds for a profile part; G() gives its sizes (CutStockOptimizer reads the width from it).</summary>
    public class GeometryInfo : J.BaseGeometry
    {
        public J.SectionDimensions G() => Dimensions;
    }
}
