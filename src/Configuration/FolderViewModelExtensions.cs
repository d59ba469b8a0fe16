namespace Configuration
{
    /// <summary>
    /// The configuration window's refresh of its folder tree after it changed the tree's folders:
    /// the tree's view model runs a blank search, which shows the whole tree again.
    /// </summary>
    internal static class FolderViewModelExtensions
    {
        public static void Refresh(this global::Localization.FolderViewModel context)
        {
            context.Search(string.Empty);
        }
    }
}
