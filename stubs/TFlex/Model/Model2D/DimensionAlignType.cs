// Stand-in of the CAD host's API (see README).

namespace TFlex.Model.Model2D
{
    /// <summary>How a dimension between two nodes is aligned: square to the line from the first node, or along the two nodes.</summary>
    public enum DimensionAlignType
    {
        NormalToFirstNode,
        NormalToTwoNode,
    }
}
