namespace Dstv
{
    /// <summary>What the export does with a file that is already there: stop, write over it, or write beside it under a new name.</summary>
    public enum OverwriteMode
    {
        Cancel,
        Overwrite,
        KeepBoth,
    }
}
