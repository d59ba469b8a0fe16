namespace WELBETOR.RalreRio.Favorites.Ui.FavoritesManagement
{
    /// <summary>
    /// The name edited in the rename dialog.
    /// </summary>
    internal class RenameFavoriteItemModel
    {
        public string Name { get; set; }
    }
}
