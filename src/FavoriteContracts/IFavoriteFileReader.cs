using Storage;
using WELBETOR.RalreRio.Favorites.Domain;

namespace FavoriteContracts
{
    /// <summary>
    /// The reader of one favourites file: the store's source of its first items.
    /// </summary>
    internal interface IFavoriteFileReader<T> : IItemSource<FavoriteItem<T>>
    {
    }
}
