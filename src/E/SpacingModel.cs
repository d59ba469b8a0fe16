using System;
using WELBETOR.RalreRio.Plugins.Beams.Abstractions.Ui.Controls.DistributionSpacingControl;

namespace E
{
    /// <summary>
    /// What a spacing panel edits: the chosen mode, how the
    /// distance is measured, the settings of each mode and two flags. Listeners learn of a change
    /// through DistributionConfigChanged, raised by NotifyDistributionConfigChanged.
    /// </summary>
    public class SpacingModel
    {
        /// <summary>The spacing modes; each has its own section in the panel.</summary>
        public enum ParameterBinding
        {
            RandomWithGap,
            Route,
            SameBetween
        }

        /// <summary>How beams are distributed in the axis section's combo box.</summary>
        public enum DistributionType
        {
            SameBetween = 1,
            Route = 2,
            RandomWithGap = 3
        }

        private DistanceType distanceType;

        public event EventHandler DistributionConfigChanged;

        public ParameterBinding Mode { get; private set; }

        public AxisSpacing AxisSettings { get; } = new AxisSpacing();

        public RadialSpacing RadialSettings { get; } = new RadialSpacing();

        public ValueSpacing ValueSettings { get; } = new ValueSpacing();

        public bool IsFirstAndLastWithGap { get; set; }

        public bool IsOptionEnabled { get; set; }

        public DistanceType GetDistanceType() => distanceType;

        public void SetDistanceType(DistanceType type) => distanceType = type;

        public void SwitchDistanceType(ParameterBinding mode) => Mode = mode;

        public void NotifyDistributionConfigChanged() => DistributionConfigChanged?.Invoke(this, EventArgs.Empty);
    }
}
