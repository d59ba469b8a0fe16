// Stand-in of the CAD host's API (see README).
using TFlex.Model.Model3D.Geometry;

namespace TFlex.Model.Model3D
{
    public class WorkplaneGeometry
    {
        public WorkplaneGeometry(Plane plane)
        {
            Plane = plane;
        }

        public Plane Plane { get; }

        /// <summary>The normal of the workplane.</summary>
        public Direction Direction => Plane.Normal;
    }
}
