namespace App.Naming
{
    /// <summary>
    /// Internal contract for reading and writing the SavedPathSettings value.
    /// </summary>
    internal interface IPathProvider
    {
        SavedPathSettings GetItem();
        void SetItem(SavedPathSettings settings);
    }
}
