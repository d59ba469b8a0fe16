namespace BoltLayouts
{
    /// <summary>
    /// The arrangement of the bolts of an array that decides which sides can be chosen. The editor's Linear is A, the
    /// value it starts with either way (its parameterless constructor leaves the default); the arrangement by the
    /// rolled sections' standard lays its scale fields out otherwise.
    /// </summary>
    public enum ArrangementKind
    {
        A,
        B,
        C,
        Linear = A,
        BytTypeSP_GOST_8791_8796_10607
    }
}
