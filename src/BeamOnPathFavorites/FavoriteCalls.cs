using ParameterDialogs;
using WELBETOR.RalreRio.Favorites.Domain;
using WELBETOR.RalreRio.Favorites.Domain.Abstractions;

namespace BeamOnPathFavorites
{
    /// <summary>
    /// The names by which the beams-on-path editor reads and writes its favourites:
    /// 040's FavoriteEditorBase and its FavoriteEditSession hold them under one-letter names: the holder is the
    /// session, its selected node b(), the node's item b(), UpdateItem saves an item's edits (A).
    /// </summary>
    internal static class FavoriteCalls
    {
        public static FavoriteEditSession<T> GetHolder<T>(this FavoriteEditorBase<T> editor) where T : class, new() => editor.Session;

        public static FavoriteEditSession<T>.SelectedNode GetSelected<T>(this FavoriteEditSession<T> session) where T : class, new() => session.b();

        public static IFavoriteItem GetItem<T>(this FavoriteEditSession<T>.SelectedNode node) where T : class, new() => node.b();

        public static void UpdateItem<T>(this FavoriteEditSession<T> session, FavoriteItem<T> item) where T : class, new() => session.A(item);
    }
}
