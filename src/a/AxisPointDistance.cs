using TFlex.Model.Model3D.Geometry;

namespace a
{
    /// <summary>
    /// Measures along an axis: how far the foot of a point lies
    /// from the axis origin, and the centre of a box.
    /// </summary>
    public static class AxisPointDistance
    {
        /// <summary>The signed distance from the axis origin to the point's foot on the axis, along its direction.</summary>
        public static double Compute(BaseAxis axis, BasePoint3D point)
        {
            return (point - axis.Origin).DotProduct(axis.Direction.NormalizedVector());
        }

        /// <summary>The middle of the box.</summary>
        public static Point3D Center(BaseBox box)
        {
            return new Point3D((box.Minimum.X + box.Maximum.X) / 2.0, (box.Minimum.Y + box.Maximum.Y) / 2.0, (box.Minimum.Z + box.Maximum.Z) / 2.0);
        }
    }
}
