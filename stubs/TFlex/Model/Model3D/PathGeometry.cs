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

        /// <summary>The path's contours, each a chain of edges.</summary>
        public ModelContour[] Contour { get; set; } = new ModelContour[0];
    }
}
