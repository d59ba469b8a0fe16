/*
 * Registers Ninject bindings: one shared MaterialLibraryTree, a new MaterialTree per ITreeModel
 * request.
 */
using Ninject.Modules;

namespace WELBETOR.RalreRio.Core
{
    public class MaterialsModule : NinjectModule
    {
        public override void Load()
        {
            Bind<INodeSource>().To<MaterialLibraryTree>().InSingletonScope();
            Bind<ITreeModel>().To<MaterialTree>().InTransientScope();
        }
    }
}
