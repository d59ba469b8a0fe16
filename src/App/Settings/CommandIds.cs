namespace App.Settings
{
    /// <summary>
    /// The grating plug-in's command ids (hidden numbers): 042's codes 339 (a grating from picked points, or placed at
    /// an LCS), 340 (the start dialog) and 341 (rotate gratings), which no other part takes.
    /// </summary>
    internal static class CommandIds
    {
        public static readonly int Bze = App.Commands.CommandCodes.Code339;

        public static readonly int BzF = App.Commands.CommandCodes.Code340;

        public static readonly int Bzf = App.Commands.CommandCodes.Code341;
    }
}
