namespace C
{
    /// <summary>What a helper curve is (049's bend measures extensions along lines as lengths, along arcs as angles).</summary>
    public enum HelperCurveKind
    {
        Line,
        Arc
    }
}
