namespace App.Controls
{
    /// <summary>
    /// Holds the handler type of a folding panel's mode change:
    /// BaseContainer.AddModeChanged takes it; the panels' handlers take no arguments.
    /// </summary>
    public static class IPanelLayout
    {
        /// <summary>Raised after a folding panel has been opened or folded.</summary>
        public delegate void ScaleBarHandler();
    }
}
