using System.Collections.Generic;

namespace AnchorPlate
{
    /// <summary>
    /// The plug-in's saved state as the anchor-plate plug-in reads it: the
    /// plug-ins' settings (042's settings store from the plug-in's container) and the section of one plug-in in them
    /// (null when it has none).
    /// </summary>
    public class StateStorage
    {
        private readonly H.ConfigProviderBase settings;

        private StateStorage(H.ConfigProviderBase settings)
        {
            this.settings = settings;
        }

        public static StateStorage Create() => new StateStorage(Bootstrap.KernelResolver.Create().Resolve<H.ConfigProviderBase>());

        public StateStorage Plugins() => this;

        public Dictionary<string, string> ForPluginState(string pluginName) => settings?.GetSection(pluginName);
    }
}
