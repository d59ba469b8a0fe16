namespace Dstv
{
    /// <summary>How reading a plate's contour went: none found, read, or failed.</summary>
    public enum ExportStatus
    {
        None,
        Ok,
        Failed,
    }
}
