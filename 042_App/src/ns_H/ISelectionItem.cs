namespace H
{
    /// <summary>
    /// One item of a selection list; items with the same id replace each other (written for the build from its callers).
    /// </summary>
    public interface ISelectionItem
    {
        string GetId();
    }
}
