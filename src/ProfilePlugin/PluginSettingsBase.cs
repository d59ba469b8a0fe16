/*
 * An abstract base for IPluginSettings in which every member is abstract except Reset. Subclasses
 * must supply all readers and setters, and they may leave Reset as the default that does nothing.
 */
namespace ProfilePlugin
{
    using System;
    using Status;

    public abstract class PluginSettingsBase : IPluginSettings
    {
        public abstract int Version();
        public abstract string Title();
        public abstract void SetVersion(String value);
        public abstract string Description();
        public abstract void SetTitle(String value);
        public abstract string Author();
        public abstract void SetDescription(String value);
        public abstract SectionDimensions Dimensions();
        public abstract global::a.BeamType BeamType();
        public abstract string Comment();
        public abstract Object Payload();
        public virtual void Reset() { }
    }
}
