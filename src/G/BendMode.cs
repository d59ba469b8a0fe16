namespace G
{
    /// <summary>How the arc bend lays its arc out (049's ArcBendOperation; its icon follows it, 1006, 1007, 1008).</summary>
    public enum BendMode
    {
        CenterRadius,
        TwoPoints,
        ThreePoints
    }
}
