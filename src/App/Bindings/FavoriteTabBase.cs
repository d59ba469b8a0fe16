/*
 * Gives refreshable dialog tabs a shared favorite editor context and the same save step as the
 * panel and row bases. When the context yields a straight-stairs favorite item, its payload takes
 * the edited collection and the item is handed back. Derived tabs supply handler registration and
 * Refresh.
 */
using System;
using A;
using L;
using a;
using d;
using WELBETOR.RalreRio.Favorites.Domain;
using WELBETOR.RalreRio.Favorites.Domain.Abstractions;
using WELBETOR.RalreRio.Stairs.Favorites;
using TFlex.Dialogs;
using aD = a.RefreshableTab;

namespace App.Bindings
{
    internal abstract class FavoriteTabBase
        : Tab, aD
    {
        #region Fields

        protected readonly FavoriteEditorContext<StraightStairsFavoriteItemPayload> favoriteSource;

        #endregion

        #region Abstract members

        public abstract void AddChangedHandler(EventHandler<ChangeEventArgs> handler);

        public abstract void RemoveChangedHandler(EventHandler<ChangeEventArgs> handler);

        public abstract void Refresh();

        #endregion

        protected FavoriteTabBase(FavoriteEditorContext<StraightStairsFavoriteItemPayload> source)
        {
            favoriteSource = source;
        }

        /// <summary>
        /// Does nothing when no matching favorite item is found.
        /// </summary>
        protected void SaveToFavorite(FavoriteCollection collection)
        {
            var favoriteItem =
                favoriteSource.b()?.b() as FavoriteItem<StraightStairsFavoriteItemPayload>;

            if(favoriteItem != null)
            {
                favoriteItem.Payload.A(collection);
                favoriteSource?.A((IFavoriteItem)favoriteItem);
            }
        }
    }
}
