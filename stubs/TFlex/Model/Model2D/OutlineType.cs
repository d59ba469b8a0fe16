// Stand-in of the CAD host's API (see README).

namespace TFlex.Model.Model2D
{
    /// <summary>The kind of an outline (segment, arc, spline ...); the plug-in uses it by number.</summary>
    public enum OutlineType
    {
    }
}
