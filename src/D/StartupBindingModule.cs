using App.Commands;
using App.Selection;
using Ninject.Modules;

namespace D
{
    /// <summary>
    /// The start's own bindings that no module makes, as MainPlugin and the start-up tasks resolve them: the access
    /// guard, the task sources, the selection filter registry,
    /// the configuration provider and the plug-in file installer.
    /// </summary>
    public class StartupBindingModule : NinjectModule
    {
        public override void Load()
        {
            Bind<DW>().ToSelf().InSingletonScope();
            Bind(typeof(IActionSource<>)).To(typeof(ServiceHandle<>));
            Bind<IEntityRepository>().To<FilterRegistry>().InSingletonScope();
            Bind<H.ConfigProviderBase>().To<SettingsStore>().InSingletonScope();
            Bind<IActivatable>().To<PluginFileInstaller>().InSingletonScope();
        }
    }
}
