using System;
using WELBETOR.RalreRio.Favorites.Domain;

namespace ParameterDialogs
{
    /// <summary>
    /// The railing command's properties page over favourites of payload T: 040's FavoriteEditorBase (a command's
    /// properties panel whose favourites are kept in the program's favourites store under the page's name; choosing one
    /// has the page load it) over the services the command is built with (the railing command hands its
    /// c.ApplicationContext); PrototypesStateManager the favourites with the one selected, LoadFavorite the favourite
    /// the user chose.
    /// </summary>
    public abstract class PropertiesPageBase<T> : FavoriteEditorBase<T> where T : class, new()
    {
        protected PropertiesPageBase(c.ApplicationContext services, string storeName)
            : base(services.Resolver, storeName)
        {
            PrototypesStateManager = new FavoriteHolder<T>(Session);
        }

        protected FavoriteHolder<T> PrototypesStateManager { get; }

        /// <summary>The page's favourites form (the base's lY, as 009's FavoriteForm names it), the first form it shows.</summary>
        protected TFlex.Dialogs.ControlsWindowForm GeneralInfoWindowForm => lY;

        protected sealed override void A(FavoriteItem<T> item) => LoadFavorite(item);

        protected abstract void LoadFavorite(FavoriteItem<T> favoriteItem);
    }
}
