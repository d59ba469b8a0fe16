namespace App.ReportEngine
{
    /// <summary>
    /// The documentation plug-in's command ids among 042's command codes (the host sends them to the one plug-in):
    /// the bill of materials and the cut-stock optimisation.
    /// </summary>
    internal static class CommandIds
    {
        internal static readonly int BldBom = App.Commands.CommandCodes.Code344;
        internal static readonly int Cb = App.Commands.CommandCodes.Code345;
    }
}
