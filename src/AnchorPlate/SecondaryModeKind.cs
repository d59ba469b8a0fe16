namespace AnchorPlate
{
    /// <summary>
    /// How the holes are inserted (the hole-shapes combo's value).
    /// </summary>
    public enum SecondaryModeKind
    {
        RadiusAndCount = 0
    }
}
