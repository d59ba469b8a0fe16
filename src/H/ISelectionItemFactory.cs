namespace H
{
    /// <summary>
    /// Makes a selection list item from a source object; null means no item.
    /// </summary>
    public interface ISelectionItemFactory<TSource, TItem> where TItem : class, ISelectionItem
    {
        TItem Create(TSource value);
    }
}
