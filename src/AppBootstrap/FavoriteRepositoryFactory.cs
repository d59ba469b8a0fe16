/*
 * Builds a favorites collection for one store file by resolving a chain of components from the
 * given resolver. Each resolved component is passed to the next as a typed constructor argument: a
 * file writer and a file reader, then a store over both, then a favorite source over the store,
 * and finally the collection itself.
 */
using A;
using App.Text;
using Bootstrap;
using Storage;
using FavoriteContracts;
using WELBETOR.RalreRio.Favorites.Domain;
using System;

#nullable enable

namespace AppBootstrap
{
    public static class FavoriteRepositoryFactory
    {
        public static IFavoriteCollection<T> CreateRepository<T>(IResolver bt, string aStoreFileName) where T : class, new()
        {
            // Both checks run before anything is resolved, and a whitespace-only file name is
            // rejected just like null.
            if (bt == null)
                throw new ArgumentNullException(StringPool.GetLazyString0());
            if (string.IsNullOrWhiteSpace(aStoreFileName))
                throw new ArgumentNullException(StringPool.GetLazyString1());
            IFavoriteFileWriter<T> da = bt.ResolveWithParameters<IFavoriteFileWriter<T>>((IArgument[])new TypedConstructorArgument<string>[1]
            {
        new TypedConstructorArgument<string>((object) aStoreFileName)
            });
            IFavoriteFileReader<T> df = bt.ResolveWithParameters<IFavoriteFileReader<T>>((IArgument[])new TypedConstructorArgument<string>[1]
            {
        new TypedConstructorArgument<string>((object) aStoreFileName)
            });
            // The store gets the writer as its list observer and the reader as its item source, so
            // both ends of the store work on the same file name.
            IStore<FavoriteItem<T>> l = bt.ResolveWithParameters<IStore<FavoriteItem<T>>>(new IArgument[2]
            {
        new TypedConstructorArgument<IListObserver<FavoriteItem<T>>>((object) da),
        new TypedConstructorArgument<IItemSource<FavoriteItem<T>>>((object) df)
            });
            IFavoriteSource<T> de = bt.ResolveWithParameters<IFavoriteSource<T>>((IArgument[])new TypedConstructorArgument<IStore<FavoriteItem<T>>>[1]
            {
        new TypedConstructorArgument<IStore<FavoriteItem<T>>>((object) l)
            });
            return bt.ResolveWithParameters<IFavoriteCollection<T>>((IArgument[])new TypedConstructorArgument<IFavoriteSource<T>>[1]
            {
        new TypedConstructorArgument<IFavoriteSource<T>>((object) de)
            });
        }
    }
}
