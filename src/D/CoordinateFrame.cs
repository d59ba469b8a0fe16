using TFlex.Model.Model3D.Geometry;

namespace D
{
    /// <summary>
    /// An axis: a point and a direction: its point (GetOrigin), its unit
    /// direction (c, GetVector), the point at a distance along it (GetPointAt), a point's foot on it (ProjectPoint) and a
    /// point's signed distance along it from its origin (GetDistanceAlong).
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

        public Point3D GetOrigin() => origin;

        public Direction c() => direction;

        public Direction GetVector() => direction;

        public Point3D GetPointAt(double distance) => origin + direction * distance;

        public double GetDistanceAlong(BasePoint3D point) => (new Point3D(point) - origin) * direction;

        public Point3D ProjectPoint(ModelPoint3D point) => GetPointAt(GetDistanceAlong(new BasePoint3D(point.X, point.Y, point.Z)));
    }
}
