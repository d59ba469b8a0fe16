using System;
using AppBootstrap;
using TFlex.Command;
using TFlex.Dialogs;
using WELBETOR.RalreRio.Favorites.Domain;

namespace K
{
    /// <summary>
    /// A command's properties panel over favourites of payload T: the
    /// favourites are kept in the program's favourites store under the panel's name; the selected one is the current
    /// favourite, which the panel reads when it opens and writes back when the user edits; choosing another favourite
    /// has the panel load it. Its first form is the favourites list.
    /// </summary>
    internal abstract class FavoriteEditorBase<T> : PropertiesWindow where T : class, new()
    {
        protected FavoriteEditorBase(Bootstrap.IResolver resolver, string storeName)
        {
            CurrentFavoriteItem = new FavoriteSelection<T>(FavoriteRepositoryFactory.CreateRepository<T>(resolver, storeName));
            CurrentFavoriteItem.Selected += OnFavoriteSelected;
            FavoritesForm = new ControlsWindowForm(storeName);
        }

        /// <summary>The favourites of the panel and the one selected.</summary>
        public FavoriteSelection<T> CurrentFavoriteItem { get; }

        /// <summary>The form of the favourites list.</summary>
        protected ControlsWindowForm FavoritesForm { get; }

        /// <summary>Shows the favourite the user chose.</summary>
        protected abstract void LoadFavorite(FavoriteItem<T> favoriteItem);

        private void OnFavoriteSelected(object sender, EventArgs e)
        {
            if (CurrentFavoriteItem.Value?.ValueSource is FavoriteItem<T> favoriteItem)
                LoadFavorite(favoriteItem);
        }
    }
}
