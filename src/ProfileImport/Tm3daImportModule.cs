/*
 * Registers the import handler, the profile importer and the rod type resolver as singletons, so
 * each is shared as a single instance.
 */
using Ninject.Modules;

namespace ProfileImport
{
    [App.Selection.CommandMarkerAttribute]
    internal class Tm3daImportModule : NinjectModule
    {
        public override void Load()
        {
            Bind<App.Commands.IDocumentHost>().To<Tm3daImportHandler>().InSingletonScope();
            Bind<IProfileImporter>().To<ProfileImporter>().InSingletonScope();
            Bind<IRodTypeResolver>().To<RodTypeResolver>().InSingletonScope();
        }
    }
}
