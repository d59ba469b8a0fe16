using System;

namespace AnchorPlate
{
    /// <summary>Marks a plug-in class of this part with what it is (PluginType).</summary>
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ExportAttribute : Attribute
    {
        public ExportAttribute(PluginType type)
        {
            Type = type;
        }

        public PluginType Type { get; }
    }
}
