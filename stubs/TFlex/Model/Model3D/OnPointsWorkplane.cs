// Stand-in of the CAD host's API (see README).
using TFlex.Model.Model3D.Geometry;

namespace TFlex.Model.Model3D
{
    /// <summary>
    /// A workplane through three points: its X axis runs from the first point to the second, its normal is X × (third - first),
    /// and its origin is Location (the first point when no location is set).
    /// </summary>
    public class OnPointsWorkplane : Workplane
    {
        public OnPointsWorkplane(Document document) : base(document)
        {
        }

        public ModelPoint3D FirstPointOnWorkplane { get; set; }

        public ModelPoint3D SecondPointOnWorkplane { get; set; }

        public ModelPoint3D ThirdPointOnWorkplane { get; set; }

        public ModelPoint3D Location { get; set; }

        public override WorkplaneGeometry Geometry
        {
            get
            {
                var first = new Point3D(FirstPointOnWorkplane.X, FirstPointOnWorkplane.Y, FirstPointOnWorkplane.Z);
                var second = new Point3D(SecondPointOnWorkplane.X, SecondPointOnWorkplane.Y, SecondPointOnWorkplane.Z);
                var third = new Point3D(ThirdPointOnWorkplane.X, ThirdPointOnWorkplane.Y, ThirdPointOnWorkplane.Z);
                ModelPoint3D location = Location ?? FirstPointOnWorkplane;
                Direction x = (second - first).NormalizedVector();
                Direction normal = x.CrossProduct(third - first).NormalizedVector();
                Direction y = normal.CrossProduct(x).NormalizedVector();
                return new WorkplaneGeometry(new Plane(new Point3D(location.X, location.Y, location.Z), x, y, normal));
            }
        }
    }
}
