using TFlex.Dialogs;
using WELBETOR.RalreRio.Favorites.Domain;

namespace AnchorPlate
{
    /// <summary>
    /// The anchor-plate form's base: 047's properties panel over favourites of payload T (the favourites kept in the
    /// program's store under the form's name, the selected one loaded when the user picks it), under this part's names:
    /// the favourites' host (A), the favourites' form (kT), the loaded favourite (OnFavoriteItemLoaded) and a Dispose that
    /// goes through Dispose(bool).
    /// </summary>
    internal abstract class FavoriteItemDialogBase<T> : K.FavoriteEditorBase<T> where T : class, new()
    {
        protected FavoriteItemDialogBase(Bootstrap.IResolver context, string storeName) : base(context, storeName)
        {
        }

        protected ControlsWindowForm kT => FavoritesForm;

        protected FavoriteItemHost<T> A() => new FavoriteItemHost<T>(CurrentFavoriteItem);

        protected abstract void OnFavoriteItemLoaded(FavoriteItem<T> item);

        protected override void LoadFavorite(FavoriteItem<T> favoriteItem) => OnFavoriteItemLoaded(favoriteItem);

        public new void Dispose() => Dispose(true);

        protected virtual void Dispose(bool disposing) => base.Dispose();
    }
}
