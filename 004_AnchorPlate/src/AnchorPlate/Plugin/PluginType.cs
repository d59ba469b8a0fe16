namespace AnchorPlate
{
    /// <summary>What a plug-in class of this part is (ExportAttribute): a command. Written for the build from its caller.</summary>
    public enum PluginType
    {
        Command
    }
}
