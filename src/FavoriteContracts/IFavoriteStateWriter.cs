/*
 * Selects, unselects or deletes favorites, with each call identified only by a SyncRequest.
 */
using WELBETOR.RalreRio.Favorites.Domain;

namespace FavoriteContracts
{
    public interface IFavoriteStateWriter
    {
        void Select(SyncRequest request);
        void Unselect(SyncRequest request);
        void Delete(SyncRequest request);
    }
}
