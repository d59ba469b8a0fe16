/*
 * Serves as an abstract base for dialog panels tied to a favorite editor context. Derived classes
 * build the control, register change handlers and apply edits. This base keeps the shared context
 * and writes an edited collection back into the current favorite item. GetControl hands out
 * whatever CreateControl returns.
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

namespace App.Bindings
{
    public abstract class FavoriteControlBase
        : PanelBase, IControlPanel
    {
        #region Fields

        /// <summary>
        /// Shared with derived panels. It is assigned once in the constructor and never replaced.
        /// </summary>
        protected readonly FavoriteEditorContext<StraightStairsFavoriteItemPayload> favoriteSource;

        #endregion

        protected FavoriteControlBase(FavoriteEditorContext<StraightStairsFavoriteItemPayload> source)
        {
            favoriteSource = source;
        }

        #region Abstract members

        public abstract BaseControl CreateControl();

        public abstract void AddChangedHandler(EventHandler<ChangeEventArgs> handler);

        public abstract void RemoveChangedHandler(EventHandler<ChangeEventArgs> handler);

        public abstract void Apply();

        /// <summary>The same save for the model a flight belongs to (as a flight's Owner gives it).</summary>
        protected void SaveToFavorite(global::Stairs.Favorites.StraightStairs collection) => SaveToFavorite(collection as FavoriteCollection);

        /// <summary>The panel's control, as a dialog control (PanelBase/IControlPanel): the one it creates.</summary>
        public BaseControl GetControl() => CreateControl();

        #endregion

        /// <summary>
        /// Writes only when the item reached through the two b() calls is a FavoriteItem with a
        /// straight-stairs payload; otherwise nothing happens. The payload's A takes the collection
        /// first, and only then is the item handed back to the context's A.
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
