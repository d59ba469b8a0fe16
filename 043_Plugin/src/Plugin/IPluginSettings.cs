namespace Plugin
{
    using System;
    using A;

    /// <summary>
    /// Settings contract: metadata getters and setters, dimensions, beam type and an untyped
    /// payload.
    /// </summary>
    public interface IPluginSettings
    {
        int Version();
        string Title();
        void SetVersion(String value);
        string Description();
        void SetTitle(String value);
        string Author();
        void SetDescription(String value);
        ProfileDimensions Dimensions();
        global::a.BeamType BeamType();
        string Comment();
        Object Payload();
        void Reset();
    }
}
