/*
 * Registers the anchor-plate plug-in with Ninject as the implementation of the menu-extender
 * interface.
 */
namespace AnchorPlate
{
    using M;
    using PluginModuleAttribute = App.Selection.CommandMarkerAttribute;
    using IMenuExtender = App.Commands.IDocumentHost;
    using Ninject.Modules;

    /// <summary>
    /// Модуль регистрации зависимостей.
    /// </summary>
    [PluginModule]
    internal class ConnectorPluginModule : NinjectModule
    {
        /// <inheritdoc/>
        public override void Load()
        {
            // Singleton scope keeps one instance, so the parts and holes a popup collects reach
            // the later command call.
            this.Bind<IMenuExtender>().To<ConnectorPlugin>().InSingletonScope();
        }
    }
}
