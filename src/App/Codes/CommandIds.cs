namespace App.Codes
{
    /// <summary>
    /// The id of the fill command (a hidden number): 042's code 338, which no other part takes.
    /// </summary>
    internal static class CommandIds
    {
        public static readonly int BZT = App.Commands.CommandCodes.Code338;
    }
}
