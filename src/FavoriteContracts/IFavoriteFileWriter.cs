using Storage;
using WELBETOR.RalreRio.Favorites.Domain;

namespace FavoriteContracts
{
    /// <summary>
    /// The writer of one favourites file: the store's observer that saves the list on every change.
    /// </summary>
    internal interface IFavoriteFileWriter<T> : IListObserver<FavoriteItem<T>>
    {
    }
}
