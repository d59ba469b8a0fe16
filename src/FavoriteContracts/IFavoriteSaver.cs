/*
 * Writes a sequence of typed favorite items, with the SyncRequest giving the context of the save.
 */
using System.Collections.Generic;
using WELBETOR.RalreRio.Favorites.Domain;

namespace FavoriteContracts
{
    public interface IFavoriteSaver<T> where T : class, new()
    {
        void Save(SyncRequest request, IEnumerable<FavoriteItem<T>> items);
    }
}
