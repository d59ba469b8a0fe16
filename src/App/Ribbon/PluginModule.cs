using WELBETOR.RalreRio.Plugins.Beams.Abstractions;
using Ninject.Modules;
using BeamsPluginModuleAttribute = App.Selection.CommandMarkerAttribute;
using IBeamsPlugin = App.Commands.IDocumentHost;

namespace App.Ribbon
{
    [BeamsPluginModule]
    class PluginModule : NinjectModule
    {
        public override void Load()
        {
            // Singleton scope gives every IBeamsPlugin request the same RibbonPlugin instance.
            Bind<IBeamsPlugin>().To<RibbonPlugin>().InSingletonScope();
            // The placement command resolves its profile query by this name, with the model it measures.
            Bind<BendedMetalFavorites.ModelQuery>().ToSelf().Named(global::Resources.StringTable.Resource12());
        }
    }
}
