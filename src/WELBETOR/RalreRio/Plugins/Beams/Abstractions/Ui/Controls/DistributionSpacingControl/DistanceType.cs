namespace WELBETOR.RalreRio.Plugins.Beams.Abstractions.Ui.Controls.DistributionSpacingControl
{
    /// <summary>
    /// How the spacing between distributed beams is measured: between the beams (the default) or
    /// between their axes.
    /// </summary>
    public enum DistanceType
    {
        BetweenBeamsDistance,
        BetweenAxesBeamsDistance
    }
}
