namespace App.Naming
{
    /// <summary>
    /// Internal contract for reading and writing the SavedPathSettings value.
    /// </summary>
    internal interface IPathProvider
    {
        SavedPathSettings GetItem();
        void SetItem(SavedPathSettings settings);
    
        /// <summary>The saved library settings (its root folder).</summary>
        SavedPathSettings GetLibrary();

        void SaveLibrary(SavedPathSettings settings);
}
}
