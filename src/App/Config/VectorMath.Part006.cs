using TFlex.Model.Model3D.Geometry;

namespace App.Config
{
    /// <summary>
    /// The vector helpers 006's railing geometry calls under its own names on 056's VectorMath (the same static
    /// helper): A/Normalize(direction) the unit direction, A(point, point) the distance between two points.
    /// </summary>
    public static partial class VectorMath
    {
        public static Direction A(BaseDirection direction) => Normalize(direction);

        public static Direction Normalize(BaseDirection direction)
        {
            double length = direction.Length;
            if (length < 1e-12)
                return new Direction(direction);
            return new Direction(direction.X / length, direction.Y / length, direction.Z / length);
        }

        public static double A(BasePoint3D first, BasePoint3D second) => Distance(first, second);

        /// <summary>The distance between two model points (the railing's node points are the host's model points).</summary>
        public static double A(ModelPoint3D first, ModelPoint3D second) => Distance(AsBasePoint(first), AsBasePoint(second));

        /// <summary>
        /// A model point as the point with the arithmetic of points (copied when it is not one already).
        /// </summary>
        public static BasePoint3D AsBasePoint(ModelPoint3D point) => point == null ? null : point as BasePoint3D ?? new BasePoint3D(point.X, point.Y, point.Z);
    }
}
