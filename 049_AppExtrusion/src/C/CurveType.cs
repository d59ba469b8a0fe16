namespace C
{
    /// <summary>How a curve meets a plane at a hit (written for the build from its callers: 049's arc bend skips tangent hits).</summary>
    public enum CurveType
    {
        Crossing,
        Tangent
    }
}
