using App.Commands;

namespace App.Options
{
    /// <summary>
    /// The spiral stairs' command ids (hidden in the code): two unused codes of 042's CommandCodes. BzH places a new
    /// spiral stair, Bzh edits a placed one.
    /// </summary>
    internal static class CommandIds
    {
        public static readonly int BzH = CommandCodes.Code340;
        public static readonly int Bzh = CommandCodes.Code341;
    }
}
