/*
 * Registers the favorites components with Ninject. The generic interfaces are bound as open
 * generics, so a request for any item type T resolves to the matching implementation closed over
 * the same T. The factory in this assembly depends on these bindings when it resolves readers,
 * writers, sources and collections. Loaders, savers and the three non-generic services are
 * singletons; the other bindings use Ninject's default transient scope.
 */
using FavoriteContracts;
using Ninject.Modules;
using Ninject.Syntax;

namespace AppBootstrap
{
    public class FavoritesNinjectModule : NinjectModule
    {
        public override void Load()
        {
            ((IBindingToSyntax<object>)this.Bind(typeof(IFavoriteFileReader<>))).To(typeof(FavoriteItemJsonReader<>));
            ((IBindingToSyntax<object>)this.Bind(typeof(IFavoriteFileWriter<>))).To(typeof(FavoriteItemJsonWriter<>));
            ((IBindingToSyntax<object>)this.Bind(typeof(IFavoriteSource<>))).To(typeof(FavoriteItemStore<>));
            ((IBindingToSyntax<object>)this.Bind(typeof(IFavoriteCollection<>))).To(typeof(FavoriteRepository<>));
            ((IBindingToSyntax<object>)this.Bind(typeof(FavoritesViewModel<>))).To(typeof(FavoritesViewModel<>));
            ((IBindingInSyntax<object>)((IBindingToSyntax<object>)this.Bind(typeof(IFavoriteLoader<>))).To(typeof(FavoriteReader<>))).InSingletonScope();
            ((IBindingInSyntax<object>)((IBindingToSyntax<object>)this.Bind(typeof(IFavoriteSaver<>))).To(typeof(FavoriteWriter<>))).InSingletonScope();
            ((IBindingInSyntax<LocalFavoriteStore>)((IBindingToSyntax<IFavoriteStateWriter>)this.Bind<IFavoriteStateWriter>()).To<LocalFavoriteStore>()).InSingletonScope();
            ((IBindingInSyntax<FavoriteNameFile>)((IBindingToSyntax<IFavoriteTagStore>)this.Bind<IFavoriteTagStore>()).To<FavoriteNameFile>()).InSingletonScope();
            ((IBindingInSyntax<FavoriteSynchronizer>)((IBindingToSyntax<IFavoriteMatcher>)this.Bind<IFavoriteMatcher>()).To<FavoriteSynchronizer>()).InSingletonScope();
        }
    }
}
