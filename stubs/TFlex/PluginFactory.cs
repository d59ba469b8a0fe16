// Stand-in of the CAD host's API (see README).
using System;

namespace TFlex
{
    public abstract class PluginFactory
    {
        public abstract Guid ID { get; }
        public abstract string Name { get; }
        public abstract Plugin CreateInstance();
    }
}
