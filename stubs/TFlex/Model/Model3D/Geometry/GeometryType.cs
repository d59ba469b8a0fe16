// Stand-in of the CAD host's API (see README).
namespace TFlex.Model.Model3D.Geometry
{
    /// <summary>The kind of geometry of a topology element; None for an object type with no geometry.</summary>
    public enum GeometryType
    {
        None = -1,
        Edge
    }
}
