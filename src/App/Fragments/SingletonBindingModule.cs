/*
 * Ninject module that binds IModelBuilder to FragmentAssembler when a kernel loads it.
 */
using Ninject;
using Ninject.Modules;
using App.Fragments.Bolted;

namespace App.Fragments {

    public class SingletonBindingModule : NinjectModule {
        public override void Load() {
            // Singleton scope means every resolution from one kernel shares one assembler
            // instance.
            Bind<IModelBuilder>().To<FragmentAssembler>().InSingletonScope();
        }
    }
}
