// Stand-in of the CAD host's API (see README).
namespace TFlex.Model.Model3D.Geometry
{
    /// <summary>A plane: its origin, its two unit axes and its unit normal.</summary>
    public class Plane
    {
        public Plane(Point3D origin, Direction xDirection, Direction yDirection, Direction normal)
        {
            Origin = origin;
            XDirection = xDirection;
            YDirection = yDirection;
            Normal = normal;
        }

        public Point3D Origin { get; }

        public Direction XDirection { get; }

        public Direction YDirection { get; }

        public Direction Normal { get; }
    }
}
