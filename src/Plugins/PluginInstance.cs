using App.Commands;
using TFlex;

namespace Plugins
{
    public class PluginInstance : MainPlugin
    {
        /// <summary>
        /// All behaviour comes from MainPlugin, and the factory is passed through unchanged.
        /// </summary>
        public PluginInstance(PluginFactory factory) : base(factory)
        {
        }
    }
}
