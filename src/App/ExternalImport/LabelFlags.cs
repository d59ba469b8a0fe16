using TFlex.Model;

namespace App.ExternalImport
{
    /// <summary>The flag of a label (its sizes and offsets, its switches), read from the label or a fragment it is attached to.</summary>
    internal class LabelFlags
    {
        public Parameter Length { get; set; } = new Parameter(0.0);

        public Parameter Width { get; set; } = new Parameter(0.0);

        public Parameter Height { get; set; } = new Parameter(0.0);

        public Parameter OffsetX { get; set; } = new Parameter(0.0);

        public Parameter OffsetY { get; set; } = new Parameter(0.0);

        public Parameter OffsetZ { get; set; } = new Parameter(0.0);

        public ToggleState Enabled { get; set; }

        public ToggleState Shown { get; set; }

        public ToggleState Mirrored { get; set; }

        public ToggleState Flipped { get; set; }

        public ToggleState Locked { get; set; }
    }
}
