// Stand-in of the CAD host's API (see README).

namespace TFlex.Model.Model2D
{
    /// <summary>Whether a dimension shows the measured value or a value given to it.</summary>
    public enum DimensionValueType
    {
        Measured,
        Actual,
    }
}
