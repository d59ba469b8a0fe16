namespace AnchorPlate
{
    /// <summary>
    /// The ribbon group the anchor plate's button goes into (written for the build from its callers): one of the groups
    /// 042's plug-in builds, the one no other part fills (LabelText): no file names which of 042's captions is the bolt
    /// connections' group.
    /// </summary>
    internal static class BoltConnections
    {
        public static string TabName() => App.Commands.ResourceStrings.LabelText;
    }
}
