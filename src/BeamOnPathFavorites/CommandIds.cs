namespace BeamOnPathFavorites
{
    /// <summary>
    /// The beams-on-path command ids (hidden): 042's codes 13 (beams on a path, in the ribbon), 14
    /// (on the selected paths, context menu) and 15 (on profile models, context menu), which no other part takes.
    /// </summary>
    internal static class CommandIds
    {
        public static readonly int BeamsOnPath = App.Commands.CommandCodes.Code13;

        public static readonly int BeamsOnSelectedPaths = App.Commands.CommandCodes.Code14;

        public static readonly int BeamsOnProfileModels = App.Commands.CommandCodes.Code15;
    }
}
