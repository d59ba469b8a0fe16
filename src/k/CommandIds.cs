namespace k
{
    /// <summary>
    /// The stair plug-in's command ids (hidden): two of 042's command codes no
    /// other part uses, beside the 337-348 block the plug-in's own RegisterCommands numbers from.
    /// </summary>
    internal static class CommandIds
    {
        public static readonly int MeshTread = App.Commands.CommandCodes.Code346;

        public static readonly int MeshStair = App.Commands.CommandCodes.Code347;
    }
}
