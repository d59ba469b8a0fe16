namespace App.Ribbon
{
    /// <summary>
    /// The ribbon group and menu of the bent beam (hidden): 042's group TooltipText, the beams' group
    /// where 047's linear array of beams and 051's split rods stand.
    /// </summary>
    internal static class Strings
    {
        public static string PluginGroup => App.Commands.ResourceStrings.TooltipText;
    }
}
