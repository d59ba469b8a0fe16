namespace Gui
{
    /// <summary>
    /// What f.OperationFinder finds for a picked operation: nothing (None), or the part it is or belongs to (Object; the
    /// edit command names the same Success).
    /// </summary>
    public enum OperationResult
    {
        None,
        Object,
        Success = Object,
    }
}
