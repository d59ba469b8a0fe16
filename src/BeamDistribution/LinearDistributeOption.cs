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
        private DistanceSettings.DistanceMethod type;

        /// <summary>Raised when the distance method changes.</summary>
        public event System.EventHandler TypeChanged;

        /// <summary>Raised when a distance setting of a method was edited.</summary>
        public event System.EventHandler DistanceChanged;

        public DistanceSettings.DistanceMethod Type
        {
            get => type;
            set
            {
                if (type == value)
                    return;
                type = value;
                TypeChanged?.Invoke(this, System.EventArgs.Empty);
            }
        }

        /// <summary>Whether the line the row is laid along closes on itself, so its end is its start.</summary>
        public bool IsClosed { get; private set; }

        public void A(System.EventHandler handler) => TypeChanged += handler;

        public void B(System.EventHandler handler) => DistanceChanged += handler;

        public void A(bool closed) => IsClosed = closed;

        /// <summary>Tells the listeners that a distance setting was edited.</summary>
        public void NotifyDistanceChanged() => DistanceChanged?.Invoke(this, System.EventArgs.Empty);

        public bool ProjectDistances { get; set; }

        public bool DistributeToEnds { get; set; }

        public DistanceType BeamDistributeDistanceOption { get; set; }

        public Structures.BasePointsInfo VariableDistributeDistance { get; } = new Structures.BasePointsInfo();

        public Structures.Points FixedDistributeDistance { get; } = new Structures.Points();

        public Structures.LinearMeasurements BeamCountDistributeDistance { get; } = new Structures.LinearMeasurements();
    }
}
