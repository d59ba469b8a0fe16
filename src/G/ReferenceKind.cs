namespace G
{
    /// <summary>
    /// The parameters of a profile extrusion that can be set or referenced (049's
    /// ProfileExtrusionOperation maps each onto its reference code).
    /// </summary>
    public enum ReferenceKind
    {
        Name,
        UpperTilt,
        UpperTwist,
        LowerTilt,
        LowerTwist,
        Point,
        PrimaryDirection,
        SecondaryDirection,
        Lcs,
        Thickness,
        UpperOffset,
        LowerOffset,
        Profile
    }
}
