using System.Collections.Generic;
using WELBETOR.RalreRio.Favorites.Domain;

namespace FavoriteContracts
{
    /// <summary>
    /// The persisted list of one favourites store: read it all, write it all, empty it.
    /// </summary>
    public interface IFavoriteSource<T>
    {
        IEnumerable<FavoriteItem<T>> Load();

        void Save(IEnumerable<FavoriteItem<T>> items);

        void Clear();
    }
}
