/*
 * Describes a disposable editing session over favorites whose entries are exposed as an
 * ObservableCollection of view models, so bound UI is notified of additions and removals.
 */
using System;
using System.Collections.ObjectModel;

namespace FavoriteContracts
{
    public interface IFavoriteSession : IDisposable
    {
        void SetName(string name);
        void Commit();
        void Add(WELBETOR.RalreRio.Favorites.Domain.Abstractions.IFavoriteItem item);
        void Clear();
        void Flush();
        /// <summary>
        /// The parameter defaults to null, so Show can be called with no argument.
        /// </summary>
        void Show(WELBETOR.RalreRio.Favorites.Ui.FavoriteItemViewModel item = null);
        void Remove(WELBETOR.RalreRio.Favorites.Ui.FavoriteItemViewModel item);
        void Refresh();
        ObservableCollection<WELBETOR.RalreRio.Favorites.Ui.FavoriteItemViewModel> Items { get; }
    }
}
