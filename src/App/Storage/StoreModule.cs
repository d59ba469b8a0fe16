using Ninject.Modules;
using Storage;

namespace App.Storage
{
    public class StoreModule: NinjectModule
    {
        public override void Load()
        {
            Bind<IEntrySource>().To<EntrySource>().InSingletonScope();

            // Every resolution of this binding shares one FileEntryStore, constructed with A.AppPaths.e
            // as its file path.
            Bind<IItemSource<a.StairCatalogEntry>>().To<FileEntryStore>().InSingletonScope()
                .WithConstructorArgument(typeof(string), A.AppPaths.e);

            // Resolving this binding succeeds, but any save through it throws.
            Bind<IListObserver<a.StairCatalogEntry>>().To<UnimplementedStore>().InSingletonScope();
        }
    }
}
