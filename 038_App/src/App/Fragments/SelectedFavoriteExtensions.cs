using WELBETOR.RalreRio.Favorites.Domain.Abstractions;

namespace App.Fragments
{
    /// <summary>The favourite a selection holds (GetTag). Written for the build from its caller, 038's straight-beam favourites editor.</summary>
    internal static class SelectedFavoriteExtensions
    {
        public static IFavoriteItem GetTag(this K.SelectedFavorite selected) => selected.ValueSource;
    }
}
