using M;
using TFlex;

namespace Plugins
{
    public class PluginInstance : MF
    {
        public PluginInstance(PluginFactory factory) : base(factory)
        {
        }
    }
}
