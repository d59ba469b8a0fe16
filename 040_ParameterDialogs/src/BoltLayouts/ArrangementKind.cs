namespace BoltLayouts
{
    /// <summary>
    /// The arrangement of the bolts of an array that decides which sides can be chosen.
    /// </summary>
    public enum ArrangementKind
    {
        A,
        B,
        C
    }
}
