// Stand-in of the CAD host's API (see README).

namespace TFlex.Model.Model2D
{
    /// <summary>The font of a dimension's text.</summary>
    public class DimensionFontStyle
    {
        public double Size { get; set; }
    }
}
