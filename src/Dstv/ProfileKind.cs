namespace Dstv
{
    /// <summary>The kind of a part the export writes from its body alone: none, or a solid of its own shape.</summary>
    public enum ProfileKind
    {
        None,
        Solid,
    }
}
