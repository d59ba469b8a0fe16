namespace H
{
    /// <summary>
    /// One item of a selection list; items with the same id replace each other.
    /// </summary>
    public interface ISelectionItem
    {
        string GetId();
    }
}
