namespace C
{
    /// <summary>How a curve meets a plane at a hit (049's arc bend skips tangent hits).</summary>
    public enum CurveType
    {
        Crossing,
        Tangent
    }
}
