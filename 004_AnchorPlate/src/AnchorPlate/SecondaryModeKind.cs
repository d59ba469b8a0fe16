namespace AnchorPlate
{
    /// <summary>
    /// How the holes are inserted (the hole-shapes combo's value). Written for the build from its callers.
    /// </summary>
    public enum SecondaryModeKind
    {
        RadiusAndCount = 0
    }
}
