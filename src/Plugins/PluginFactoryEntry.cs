using Strings;
using App.Commands;
using System;
using TFlex;

namespace Plugins
{
    public class PluginFactoryEntry : ModulePluginFactory
    {
        /// <summary>
        /// The Guid constructor throws FormatException if the stored text is not in a valid GUID
        /// format.
        /// </summary>
        public PluginFactoryEntry() : base(new Guid(StringTable.GetGuid()), StringTable.GetPluginName())
        {
        }

        public override Plugin CreateInstance()
        {
            // Each call creates a separate instance bound to this factory.
            return new PluginInstance(this);
        }

        /// <summary>
        /// The loader returned here is what runs when the registry is built.
        /// </summary>
        protected override IRunnable CreateRegistry()
        {
            return new PluginLoader();
        }
    }
}
