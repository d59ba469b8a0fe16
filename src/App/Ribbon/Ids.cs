namespace App.Ribbon
{
    /// <summary>
    /// The bent beam's command id (hidden): 042's code 22, which no other part takes.
    /// </summary>
    internal static class Ids
    {
        public static readonly int BendedBeam = App.Commands.CommandCodes.Code22;
    }
}
