using System;
using WELBETOR.RalreRio.Favorites.Domain;

namespace ParameterDialogs
{
    public abstract class PropertiesPageBase<T> where T : class, new()
    {
        protected abstract void LoadFavorite(FavoriteItem<T> favoriteItem);
    }
}
