using TFlex.Model.Model3D.Geometry;

namespace MetalImport
{
    /// <summary>
    /// Projects 3D points onto a plane and gives their coordinates along the plane's axes. The unit factor scales a point
    /// into the plane's units first (1000 for a point in metres on a plane in millimetres).
    /// </summary>
    internal class PlaneProjection
    {
        private readonly Plane plane;
        private double unitFactor = 1;

        public PlaneProjection(Plane plane)
        {
            this.plane = plane;
        }

        public Direction Normal { get; set; }

        public void SetUnitFactor(double factor)
        {
            unitFactor = factor;
        }

        public TFlex.Drawing.Point Project(Point3D point)
        {
            double dx = point.X * unitFactor - plane.Origin.X;
            double dy = point.Y * unitFactor - plane.Origin.Y;
            double dz = point.Z * unitFactor - plane.Origin.Z;
            return new TFlex.Drawing.Point(
                dx * plane.XDirection.X + dy * plane.XDirection.Y + dz * plane.XDirection.Z,
                dx * plane.YDirection.X + dy * plane.YDirection.Y + dz * plane.YDirection.Z);
        }
    }
}
