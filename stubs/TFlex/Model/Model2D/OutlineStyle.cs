// Stand-in of the CAD host's API (see README).

namespace TFlex.Model.Model2D
{
    /// <summary>The line style of an outline.</summary>
    public enum OutlineStyle
    {
        Normal,
        Curve,
    }
}
