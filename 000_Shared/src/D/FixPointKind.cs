namespace D
{
    /// <summary>
    /// Point of a beam's section that is fixed on the placement line (written for the build from its callers in 036 and
    /// 038; the favourites' default is the centre).
    /// </summary>
    public enum FixPointKind
    {
        Center,
        RIGHT,
    }
}
