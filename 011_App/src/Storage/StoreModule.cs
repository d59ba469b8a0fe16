using Ninject.Modules;
using A;

namespace App.Storage
{
    public class StoreModule: NinjectModule
    {
        public override void Load()
        {
            Bind<IEntrySource>().To<EntrySource>().InSingletonScope();

            // Every resolution of this binding shares one FileEntryStore, constructed with A.A.e
            // as its file path.
            Bind<J<a.ax>>().To<FileEntryStore>().InSingletonScope()
                .WithConstructorArgument(typeof(string), A.A.e);

            // Resolving this binding succeeds, but any save through it throws.
            Bind<A.h<a.ax>>().To<UnimplementedStore>().InSingletonScope();
        }
    }
}
