using Bootstrap;
using d;
using TFlex.Dialogs;
using WELBETOR.RalreRio.Favorites.Domain;

namespace M
{
    /// <summary>
    /// The stairs preset editor's panel base: 040's FavoriteEditorBase (the presets kept in the
    /// favourites store under the panel's name, the favourites list as the panel's first form) under 009's names:
    /// GetFavoritesManager() the presets with the one selected, FavoriteForm the list's form, LoadFavorite the preset
    /// the user chose.
    /// </summary>
    internal abstract class ConfiguratorBasePropertiesWindow<T> : ParameterDialogs.FavoriteEditorBase<T> where T : class, new()
    {
        private readonly FavoriteEditorContext<T> context;

        protected ConfiguratorBasePropertiesWindow(IResolver resolver, string storeName)
            : base(resolver, storeName)
        {
            context = new FavoriteEditorContext<T>(Session);
        }

        public FavoriteEditorContext<T> GetFavoritesManager() => context;

        protected ControlsWindowForm FavoriteForm => lY;

        protected sealed override void A(FavoriteItem<T> item) => LoadFavorite(item);

        protected abstract void LoadFavorite(FavoriteItem<T> favoriteItem);
    }
}
