using Gui;

namespace App.Fragments
{
    /// <summary>
    /// A weld joint between two nodes of a post, as the bend builder keeps it in the post's settings
    /// (BendLineBuilder.UpdateJointName): its dimension options, scale, label (built from the two node names), size
    /// (above 1e-05 the longer label) and thickness (reset to the post's default when the label is kept).
    /// </summary>
    public class PostJoint
    {
        public BendConstants.DimensionOptions Options { get; set; }

        public double Scale { get; set; } = 1;

        public string Label { get; set; }

        public double Size { get; set; }

        public double Thickness { get; set; }
    }
}
