using Strings;
using M;
using System;
using TFlex;

namespace Plugins
{
    public class PluginFactoryEntry : Mf
    {
        public PluginFactoryEntry() : base(new Guid(StringTable.GetGuid()), StringTable.GetPluginName())
        {
        }

        public override Plugin CreateInstance()
        {
            return new PluginInstance(this);
        }

        protected override MT CreatePluginLoader()
        {
            return new PluginLoader();
        }
    }
}
