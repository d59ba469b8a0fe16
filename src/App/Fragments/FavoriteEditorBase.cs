using WELBETOR.RalreRio.Favorites.Domain;

namespace App.Fragments
{
    /// <summary>
    /// 047's properties panel over favourites of payload T (the favourites kept in the program's store under the
    /// panel's name, the selected one loaded when the user picks it) under the names 038's straight-beam favourites
    /// editor calls: the favourites' host (GetFavoriteHost), the favourite
    /// applied (ApplyFavoriteItem) and a Dispose that goes through Dispose(bool).
    /// </summary>
    internal abstract class FavoriteEditorBase<T> : K.FavoriteEditorBase<T> where T : class, new()
    {
        protected FavoriteEditorBase(Bootstrap.IResolver context, string storeName) : base(context, storeName)
        {
        }

        protected FavoriteHost<T> GetFavoriteHost() => new FavoriteHost<T>(CurrentFavoriteItem);

        protected abstract void ApplyFavoriteItem(FavoriteItem<T> favoriteItem);

        protected override void LoadFavorite(FavoriteItem<T> favoriteItem) => ApplyFavoriteItem(favoriteItem);

        public new void Dispose() => Dispose(true);

        protected virtual void Dispose(bool disposing) => base.Dispose();
    }
}
