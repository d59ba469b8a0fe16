using TFlex.Model;

namespace cu
{
    /// <summary>
    /// One item of a layout table (read by the item grid panel): where it stands (first, intermediate, last),
    /// whether it may be chosen, whether its size is
    /// fixed or a range (minimum to maximum), and its quality.
    /// </summary>
    public class LayoutItem
    {
        public NodeKind Kind { get; set; }

        public bool IsSelectable { get; set; }

        public ValueKind ValueKind { get; set; }

        public QualityLevel Quality { get; set; }

        public Parameter Minimum { get; set; } = new Parameter(0.0);

        public Parameter Maximum { get; set; } = new Parameter(0.0);
    }
}
