// Stand-in of the CAD host's API (see README).

namespace TFlex.Model.Model2D
{
    /// <summary>Which extension lines a dimension draws.</summary>
    public enum DimensionLines
    {
        Both,
        JustOneSide,
    }
}
