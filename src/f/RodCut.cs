using G;
using TFlex.Model.Model3D.Geometry;

namespace f
{
    /// <summary>
    /// A cut of a rod: against a plane at one of its ends (with the point where the rod meets it), or
    /// against a face, leaving the given distance (gap) to it.
    /// </summary>
    public class RodCut
    {
        public RodCut(BasePlane plane, RodEnd end, double distance, BasePoint3D point)
        {
            Plane = plane;
            End = end;
            Distance = distance;
            Point = point;
        }

        public RodCut(BaseFace face, bool flag, double distance)
        {
            Face = face;
            Flag = flag;
            Distance = distance;
        }

        public BasePlane Plane { get; }

        public BaseFace Face { get; }

        public RodEnd End { get; }

        public BasePoint3D Point { get; }

        public bool Flag { get; }

        public double Distance { get; set; }
    }
}
