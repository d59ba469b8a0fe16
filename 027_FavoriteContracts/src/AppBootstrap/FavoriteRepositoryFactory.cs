using A;
using App.Text;
using c;
using FavoriteContracts;
using WELBETOR.RalreRio.Favorites.Domain;
using System;

#nullable enable

namespace AppBootstrap
{
    public static class FavoriteRepositoryFactory
    {
        /// <summary>
        /// Builds the chain reader/writer, then a combinator over both, then the source, then the
        /// collection, each resolved from bt with the previous object as its argument. All levels
        /// share one store file name.
        /// </summary>
        public static IFavoriteCollection<T> CreateRepository<T>(StorageContext bt, string aStoreFileName) where T : class, new()
        {
            // An empty or whitespace file name is rejected too, since every level is bound to that
            // file.
            if (bt == null)
                throw new ArgumentNullException(StringPool.GetLazyString0());
            if (string.IsNullOrWhiteSpace(aStoreFileName))
                throw new ArgumentNullException(StringPool.GetLazyString1());
            dD<T> da = bt.A<dD<T>>((cp[])new cR<string>[1]
            {
        new cR<string>((object) aStoreFileName)
            });
            dF<T> df = bt.A<dF<T>>((cp[])new cR<string>[1]
            {
        new cR<string>((object) aStoreFileName)
            });
            L<FavoriteItem<T>> l = bt.A<L<FavoriteItem<T>>>(new cp[2]
            {
        new cR<h<FavoriteItem<T>>>((object) da),
        new cR<J<FavoriteItem<T>>>((object) df)
            });
            IFavoriteSource<T> de = bt.A<IFavoriteSource<T>>((cp[])new cR<L<FavoriteItem<T>>>[1]
            {
        new cR<L<FavoriteItem<T>>>((object) l)
            });
            return bt.A<IFavoriteCollection<T>>((cp[])new cR<IFavoriteSource<T>>[1]
            {
        new cR<IFavoriteSource<T>>((object) de)
            });
        }
    }
}
