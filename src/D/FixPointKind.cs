namespace D
{
    /// <summary>
    /// Point of a beam's section that is fixed on the placement line (in 036 and 038; the favourites' default is the
    /// centre).
    /// </summary>
    public enum FixPointKind
    {
        Center,
        RIGHT,
    }
}
