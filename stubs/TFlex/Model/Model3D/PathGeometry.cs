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

        /// <summary>The wire bodies of the path's edges; null when it has none.</summary>
        public ModelBodies Wire { get; set; }

        /// <summary>The path's curve when it is one curve (a line, a circle, a spline); null otherwise.</summary>
        public ModelCurve Curve { get; set; }

        /// <summary>The axis of a straight path (or of its curve); null otherwise.</summary>
        public Axis Axis { get; set; }

        /// <summary>The direction of a straight path; null for a curved one.</summary>
        public ModelDirection LineDirection { get; set; }
    }
}
