// Stand-in of the CAD host's API (see README).
using TFlex.Model.Model3D.Geometry;

namespace TFlex.Model.Model3D
{
    public class PathGeometry
    {
        public PathGeometry(BasePoint3D point)
        {
            Point = point;
        }

        /// <summary>The reference point of the path.</summary>
        public BasePoint3D Point { get; }

        /// <summary>The wire bodies of the path; null when it has none.</summary>
        public ModelBodies Contour { get; set; }
    }
}
