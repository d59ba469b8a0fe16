using TFlex.Model;

namespace App.ExternalImport
{
    /// <summary>
    /// The style of a label as the converter reads it from an imported label fragment
    /// (FragmentProcessor fills it): name, sizes, offsets, switches, texts, lines and margins.
    /// </summary>
    internal class LabelStyle
    {
        /// <summary>
        /// Name and the two expressions stay null until the reader sets them.
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// Every parameter starts at zero and has no setter, so the style is filled by changing
        /// these objects in place rather than replacing them.
        /// </summary>
        public Parameter Height { get; } = new Parameter(0.0);
        public Parameter Width { get; } = new Parameter(0.0);
        public Parameter Depth { get; } = new Parameter(0.0);
        public Parameter Angle { get; } = new Parameter(0.0);
        public Parameter OffsetX { get; } = new Parameter(0.0);
        public Parameter OffsetY { get; } = new Parameter(0.0);
        public Parameter OffsetZ { get; } = new Parameter(0.0);
        public Parameter Spacing { get; } = new Parameter(0.0);
        public Parameter LineWidth { get; } = new Parameter(0.0);
        public Parameter LineLength { get; } = new Parameter(0.0);
        /// <summary>
        /// LineStyle is the only parameter whose object can be replaced.
        /// </summary>
        public Parameter LineStyle { get; set; } = new Parameter(0.0);
        public Parameter TextHeight { get; } = new Parameter(0.0);
        public Parameter TextWidth { get; } = new Parameter(0.0);
        public Parameter TextAngle { get; } = new Parameter(0.0);
        public Parameter Margin { get; } = new Parameter(0.0);
        public Parameter Padding { get; } = new Parameter(0.0);
        public Parameter Gap { get; } = new Parameter(0.0);

        public bool IsVisible { get; set; }
        public bool IsLocked { get; set; }
        public bool IsHighlighted { get; set; }
        public bool ShowBorder { get; set; }
        public bool ShowLeader { get; set; }

        public LabelAlignment Alignment { get; set; }

        /// <summary>The number of decimals the label's number is written with.</summary>
        public int Format { get; set; }

        public string HeightExpression { get; set; }
        public string WidthExpression { get; set; }

        /// <summary>
        /// Header, Footer and Flags are created with the style and cannot be replaced, so callers
        /// change their contents.
        /// </summary>
        public LabelTextPair Header { get; } = new LabelTextPair();
        public LabelTextPair Footer { get; } = new LabelTextPair();

        public LabelFlags Flags { get; } = new LabelFlags();
    }
}
