/*
 * Gives plug-ins access to the container that ModulePluginFactory builds, and exposes static
 * ServiceRegistry lookups through the filter-factory interface.
 */
using TFlex;

namespace App.Commands
{
    public abstract class ContainerPlugin : TFlex.Plugin
    {
        protected readonly Bootstrap.IResolver container;

        protected ContainerPlugin(PluginFactory a) : base(a)
        {
            // Null when the plug-in was created by any other factory type.
            container = (a as ModulePluginFactory)?.pluginContainer;
        }
    }

    internal class ProviderAdapter : H.IFilterFactory
    {
        public H.ISelectionService Settings
        {
            get { return ServiceRegistry.GetSelectionService(); }
            // Assignments are ignored; each get reads ServiceRegistry again.
            set { }
        }

        public H.ConfigProviderBase Options
        {
            get { return ServiceRegistry.GetPickService(); }
            set { }
        }

        public H.IRecognizerService Profile
        {
            get { return ServiceRegistry.GetRecognizerService(); }
            set { }
        }
    }
}
