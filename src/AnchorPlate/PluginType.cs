namespace AnchorPlate
{
    /// <summary>What a plug-in class of this part is (ExportAttribute): a command.</summary>
    public enum PluginType
    {
        Command
    }
}
