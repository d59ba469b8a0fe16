using States;

namespace Attachments
{
    /// <summary>
    /// The hole of one section of a bolted connection: bore type, machining, whether it is made, and its diameter.
    /// </summary>
    public class HoleEntry
    {
        private ReferenceMode boreType;
        private OffsetMode machining;
        private bool enabled = true;
        private double diameter;

        public ReferenceMode GetBoreType() => boreType;

        public void SetBoreType(ReferenceMode value) => boreType = value;

        public OffsetMode GetMachining() => machining;

        public void SetMachining(OffsetMode value) => machining = value;

        public bool IsEnabled() => enabled;

        public void SetEnabled(bool value) => enabled = value;

        public double GetDiameter() => diameter;

        public void SetDiameter(double value) => diameter = value;
    }
}
