using WELBETOR.RalreRio.Favorites.Domain;
using WELBETOR.RalreRio.Favorites.Domain.Abstractions;

namespace App.Fragments
{
    /// <summary>
    /// The favourites of 038's straight-beam editor as its base hands them out (047's FavoriteSelection): the selected
    /// one (GetSelectedItem, whose GetTag is the favourite) and saving a favourite the editor changed (SaveItem).
    /// </summary>
    internal class FavoriteHost<T> where T : class, new()
    {
        private readonly K.FavoriteSelection<T> selection;

        public FavoriteHost(K.FavoriteSelection<T> selection)
        {
            this.selection = selection;
        }

        public K.SelectedFavorite GetSelectedItem() => selection.Value;

        public void SaveItem(FavoriteItem<T> favoriteItem) => selection.Update(favoriteItem);
    }
}
