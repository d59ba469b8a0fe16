using WELBETOR.RalreRio.Favorites.Domain;
using WELBETOR.RalreRio.Favorites.Domain.Abstractions;

namespace AnchorPlate
{
    /// <summary>
    /// The favourites of the anchor-plate form as its base hands them out (047's FavoriteSelection): the selected one
    /// (b, whose b is the favourite) and saving a favourite the form changed (A).
    /// </summary>
    internal class FavoriteItemHost<T> where T : class, new()
    {
        private readonly K.FavoriteSelection<T> selection;

        public FavoriteItemHost(K.FavoriteSelection<T> selection)
        {
            this.selection = selection;
        }

        public K.SelectedFavorite b() => selection.Value;

        public void A(FavoriteItem<T> favoriteItem) => selection.Update(favoriteItem);
    }

    /// <summary>The favourite a selection holds (b).</summary>
    internal static class SelectedFavoriteExtensions
    {
        public static IFavoriteItem b(this K.SelectedFavorite selected) => selected.ValueSource;
    }
}
