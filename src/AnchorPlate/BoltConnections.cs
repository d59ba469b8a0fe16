namespace AnchorPlate
{
    /// <summary>
    /// The ribbon group the anchor plate's button goes into: one of the groups
    /// 042's plug-in builds, the one no other part fills (LabelText).
    /// </summary>
    internal static class BoltConnections
    {
        public static string TabName() => App.Commands.ResourceStrings.LabelText;
    }
}
