using WELBETOR.RalreRio.Plugins.Beams.Abstractions;
using Ninject.Modules;

namespace App.Ribbon
{
    [BeamsPluginModule]
    class PluginModule : NinjectModule
    {
        public override void Load()
        {
            // Singleton scope gives every IBeamsPlugin request the same RibbonPlugin instance.
            Bind<IBeamsPlugin>().To<RibbonPlugin>().InSingletonScope();
        }
    }
}
