using App.Commands;

namespace App.Options
{
    /// <summary>
    /// The spiral stairs' command ids (hidden): two codes of 042's CommandCodes that no other part takes
    /// (342, 343). BzH places a new spiral stair, Bzh edits a placed one.
    /// </summary>
    internal static class CommandIds
    {
        public static readonly int BzH = CommandCodes.Code342;
        public static readonly int Bzh = CommandCodes.Code343;
    }
}
