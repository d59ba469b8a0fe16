// Stand-in of the CAD host's API (see README).
namespace TFlex.Model.Model3D
{
    /// <summary>Kind of view of a projection; the code sets it by number.</summary>
    public enum ProjectionType
    {
        None = 0
    }
}
