namespace App.Extrusion
{
    /// <summary>The kinds of fastener a hole pattern places (049's HolePatternOperation writes the clamped length for bolts and screws, the hole depth for anchors and studs).</summary>
    public enum ConnectorKind
    {
        Bolt,
        Screw,
        Anchor,
        Stud
    }
}
