using WELBETOR.RalreRio.Favorites.Domain.Abstractions;

namespace App.Fragments
{
    /// <summary>The favourite a selection holds (GetTag), as 038's straight-beam favourites editor reads it.</summary>
    internal static class SelectedFavoriteExtensions
    {
        public static IFavoriteItem GetTag(this K.SelectedFavorite selected) => selected.ValueSource;
    }
}
