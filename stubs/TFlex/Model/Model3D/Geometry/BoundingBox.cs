// Stand-in of the CAD host's API (see README).
namespace TFlex.Model.Model3D.Geometry
{
    public class BoundingBox
    {
        public BoundingBox(Point3D minimum, Point3D maximum)
        {
            Minimum = minimum;
            Maximum = maximum;
        }

        public Point3D Minimum { get; }

        public Point3D Maximum { get; }
    }
}
