/*
 * A settings contract that pairs readers for descriptive text, section dimensions, beam type and
 * an untyped payload with string setters and a Reset. Version reads as an int while SetVersion
 * takes a string.
 */
namespace ProfilePlugin
{
    using System;
    using Status;

    public interface IPluginSettings
    {
        int Version();
        string Title();
        void SetVersion(String value);
        string Description();
        void SetTitle(String value);
        string Author();
        void SetDescription(String value);
        SectionDimensions Dimensions();
        global::a.BeamType BeamType();
        string Comment();
        Object Payload();
        void Reset();
    }
}
