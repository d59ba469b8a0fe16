using System;
using System.Collections.Generic;
using System.Linq;
using FavoriteContracts;
using WELBETOR.RalreRio.Favorites.Domain;
using WELBETOR.RalreRio.Favorites.Domain.Abstractions;

namespace ParameterDialogs
{
    /// <summary>
    /// The favourites of a store with the one selected, as the bolt favourites window reads and writes them (047's
    /// FavoriteSelection is the same over its own names): b() the selected one (its
    /// b() the favourite), A(item) saves the edits of one, Select(item) selects one (the one kept as last values, the
    /// others losing the mark) and raises Selected.
    /// </summary>
    public class FavoriteEditSession<T> where T : class, new()
    {
        private readonly IFavoriteCollection<T> repository;

        public FavoriteEditSession(IFavoriteCollection<T> repository)
        {
            this.repository = repository;
        }

        public event EventHandler Selected;

        public SelectedNode b()
        {
            FavoriteItem<T> selected = this.repository.GetAll().FirstOrDefault(item => item.IsSelected);
            return selected == null ? null : new SelectedNode(selected);
        }

        public void A(FavoriteItem<T> item) => this.repository.MoveDown(item);

        /// <summary>The selected favourite of the store.</summary>
        public class SelectedNode
        {
            private readonly IFavoriteItem item;

            public SelectedNode(IFavoriteItem item)
            {
                this.item = item;
            }

            public IFavoriteItem b() => this.item;
        }
    }
}
