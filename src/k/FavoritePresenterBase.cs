using WELBETOR.RalreRio.Favorites.Domain;

namespace k
{
    /// <summary>The grating preset editor's base: 040's FavoriteEditorBase (the favourites store under the editor's name, its selected preset), a chosen preset reported as OnFavoriteItemChanged.</summary>
    public abstract class FavoritePresenterBase<T> : ParameterDialogs.FavoriteEditorBase<T> where T : class, new()
    {
        protected FavoritePresenterBase(Bootstrap.IResolver resolver, string storeName) : base(resolver, storeName)
        {
        }

        protected override void A(FavoriteItem<T> item) => OnFavoriteItemChanged(item);

        protected abstract void OnFavoriteItemChanged(FavoriteItem<T> item);
    }
}
