using m;
using M;
using Ninject.Modules;

namespace ProfileImport
{
    [ImportModule]
    internal class Tm3daImportModule : NinjectModule
    {
        public override void Load()
        {
            // Bound as singletons, so the handler and the importer each exist once per kernel.
            Bind<IImportHandler>().To<Tm3daImportHandler>().InSingletonScope();
            Bind<IProfileImporter>().To<ProfileImporter>().InSingletonScope();
        }
    }
}
