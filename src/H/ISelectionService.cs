namespace H
{
    /// <summary>
    /// Named lists of selectable items shared by the plug-in's commands (ElementRegistry implements it).
    /// </summary>
    public interface ISelectionService
    {
        void SetElements<TSource, TItem>(string row, TSource[] what, ISelectionItemFactory<TSource, TItem> pattern) where TItem : class, ISelectionItem;
        void AddElement(string row, ISelectionItem item);
        void RemoveElement(string row, ISelectionItem target);
        T[] GetElements<T>(string row) where T : class, ISelectionItem;
        int CountOf<T>(string row) where T : class, ISelectionItem;
    }
}
