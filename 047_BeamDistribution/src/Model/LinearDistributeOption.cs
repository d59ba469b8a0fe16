using I;
using WELBETOR.RalreRio.Plugins.Beams.Abstractions.Ui.Controls.DistributionSpacingControl;

namespace BeamDistribution
{
    /// <summary>
    /// Distance settings of a linear beam row: the chosen method, how distances are measured, and
    /// the settings of each method (all kept, so switching methods shows the last values).
    /// </summary>
    public class LinearDistributeOption
    {
        public DistanceSettings.DistanceMethod Type { get; set; }

        public bool ProjectDistances { get; set; }

        public bool DistributeToEnds { get; set; }

        public DistanceType BeamDistributeDistanceOption { get; set; }

        public Structures.BasePointsInfo VariableDistributeDistance { get; } = new Structures.BasePointsInfo();

        public Structures.Points FixedDistributeDistance { get; } = new Structures.Points();

        public Structures.LinearMeasurements BeamCountDistributeDistance { get; } = new Structures.LinearMeasurements();
    }
}
