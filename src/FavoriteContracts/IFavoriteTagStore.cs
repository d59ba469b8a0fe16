/*
 * Reads and writes string tags tied to a SyncRequest; tags read back arrive as an ISet, so they
 * hold no duplicates.
 */
using System.Collections.Generic;
using WELBETOR.RalreRio.Favorites.Domain;

namespace FavoriteContracts
{
    public interface IFavoriteTagStore
    {
        ISet<string> GetTags(SyncRequest request);
        void SetTags(SyncRequest request, IEnumerable<string> tags);
    }
}
