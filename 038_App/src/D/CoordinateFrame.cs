using TFlex.Model.Model3D.Geometry;

namespace D
{
    /// <summary>
    /// An axis: a point and a direction: its point (C), its unit
    /// direction (c, GetVector), the point at a distance along it (A(double)), a point's foot on it (A(point)) and a
    /// point's signed distance along it from its origin (a).
    /// </summary>
    public class CoordinateFrame
    {
        private readonly Point3D origin;
        private readonly Direction direction;

        public CoordinateFrame(BasePoint3D origin, BaseDirection direction)
        {
            this.origin = new Point3D(origin);
            this.direction = new Direction(direction).NormalizedVector();
        }

        public Point3D C() => origin;

        public Direction c() => direction;

        public Direction GetVector() => direction;

        public Point3D A(double distance) => origin + direction * distance;

        public double a(BasePoint3D point) => (new Point3D(point) - origin) * direction;

        public Point3D A(ModelPoint3D point) => A(a(new BasePoint3D(point.X, point.Y, point.Z)));
    }
}
