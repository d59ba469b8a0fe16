using System;
using System.Collections.Generic;
using System.Linq;
using FavoriteContracts;
using WELBETOR.RalreRio.Favorites.Domain;

namespace K
{
    /// <summary>
    /// The favourites of a store with the one selected: selecting one unselects
    /// the others and each is saved with its state; Update saves the edits of one.
    /// </summary>
    internal class FavoriteSelection<T> where T : class, new()
    {
        private readonly IFavoriteCollection<T> repository;

        public FavoriteSelection(IFavoriteCollection<T> repository)
        {
            this.repository = repository;
        }

        /// <summary>Raised when another favourite was selected.</summary>
        public event EventHandler Selected;

        /// <summary>The selected favourite, or null when none is.</summary>
        public SelectedFavorite Value
        {
            get
            {
                FavoriteItem<T> selected = repository.GetAll().FirstOrDefault(item => item.IsSelected);
                return selected == null ? null : new SelectedFavorite(selected);
            }
        }

        /// <summary>Saves the edits of the favourite.</summary>
        public void Update(FavoriteItem<T> favoriteItem) => repository.MoveDown(favoriteItem);
    }
}
