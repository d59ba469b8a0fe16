using App.Commands;
using App.Selection;
using Ninject.Modules;

namespace BeamDistribution {
    /// <summary>
    /// Registers the plugin as a singleton, so every request for IDocumentHost gets the same
    /// View3DCommandPlugin instance and the state it holds.
    /// </summary>
    [CommandMarker]
    internal class PluginBindingModule : NinjectModule {

        public override void Load() {
            Bind<IDocumentHost>().To<View3DCommandPlugin>().InSingletonScope();
        }
    }
}
