using TFlex.Model.Model3D.Geometry;
using TFlex.Model.Model3D;

namespace Geometry

{
    public static class GeometryExtensions
    {

        /// <summary>
        /// Projects the given direction onto the plane and returns the normalized vector from the plane origin to that projection
        /// </summary>
        public static Direction PlaneProjectedDirection(this Plane Plane, Direction InitialDirection)
        {
            // The projection is taken of the point at the tip of the vector placed at the plane origin.
            var p = new Point3D(Plane.Origin.X + InitialDirection.X, Plane.Origin.Y + InitialDirection.Y,
                Plane.Origin.Z + InitialDirection.Z);
            return (Plane.PointProjection(p) - Plane.Origin).NormalizedVector();
        }


        public static double SignedDistanceToAxis(this BaseAxis axis, BasePoint3D point)
        {
            var projectionPoint = axis.PointProjection(point);
            // Dividing by the direction's magnitude gives the position in units of the axis
            // direction; for a direction of length 2, a projection 6 units from the origin gives
            // 3.
            var myPosition = axis.Origin.Distance(projectionPoint) / axis.Direction.Magnitude;
            var dirFromOrginToProjection = projectionPoint - axis.Origin;
            // A negative dot product means the projection lies behind the origin, so the position
            // is negated.
            if(axis.Direction*dirFromOrginToProjection < 0)
                myPosition *= -1;
            return myPosition;
        }

        public static Point3D BoxCenter(this BaseBox box)
        {
            // A box whose minimum and maximum coincide returns null, so callers must handle a
            // missing centre.
            Point3D result = null;
            var minPoint = box.Minimum;
            var dir = box.Maximum - minPoint;
            if (dir.Magnitude > 0)
                result = minPoint + (dir / 2);
            return result;
        }

        public static Box TransformBoxToLcs(this BaseBox box, LCS lcs)
        {
            // Each corner is carried separately from local to global coordinates, so a rotated
            // frame can leave the two corners out of min/max order.
            var pt1 = new Point3D(lcs.Geometry.Origin) + lcs.Geometry.DirectionX * box.Minimum.X +
                      lcs.Geometry.DirectionY * box.Minimum.Y + lcs.Geometry.DirectionZ * box.Minimum.Z;
            var pt2 = new Point3D(lcs.Geometry.Origin);
            pt2 += lcs.Geometry.DirectionX * box.Maximum.X;
            pt2 += lcs.Geometry.DirectionY * box.Maximum.Y;
            pt2 += lcs.Geometry.DirectionZ * box.Maximum.Z;
            return new Box(pt1, pt2);

        }

    }
}
