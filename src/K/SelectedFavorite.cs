using WELBETOR.RalreRio.Favorites.Domain.Abstractions;

namespace K
{
    /// <summary>The favourite selected in a favourites list.</summary>
    internal class SelectedFavorite
    {
        public SelectedFavorite(IFavoriteItem valueSource)
        {
            ValueSource = valueSource;
        }

        public IFavoriteItem ValueSource { get; }
    }
}
