using M;
using m;
using Ninject.Modules;

namespace BeamDistribution {
    /// <summary>
    /// Registers the plugin as a singleton, so every request for Mp gets the same
    /// View3DCommandPlugin instance and the state it holds.
    /// </summary>
    [mc]
    internal class PluginBindingModule : NinjectModule {

        public override void Load() {
            Bind<Mp>().To<View3DCommandPlugin>().InSingletonScope();
        }
    }
}
