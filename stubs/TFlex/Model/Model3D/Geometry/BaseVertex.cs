// Stand-in of the CAD host's API (see README).

namespace TFlex.Model.Model3D.Geometry
{
    /// <summary>A topological vertex with its point.</summary>
    public class BaseVertex : ModelTopol
    {
        public BasePoint3D Point { get; set; }
    }
}
