namespace L
{
    /// <summary>
    /// The ribbon group and menu the stair command is shown in (its caption is a hidden string):
    /// one of 042's groups no other part fills.
    /// </summary>
    internal static class Localizer
    {
        public static string EngineeringToolsTab() => App.Commands.ResourceStrings.HintText;
    }
}
