using TFlex.Model.Model3D.Geometry;

namespace MetalImport
{
    /// <summary>
    /// Projects 3D points onto a plane and gives their coordinates along the plane's X axis and its Y axis (normal × X).
    /// The unit factor scales a point into the plane's units first (1000 for a point in metres on a plane in millimetres).
    /// </summary>
    internal class PlaneProjection
    {
        private readonly BasePlane plane;
        private double unitFactor = 1;

        public PlaneProjection(BasePlane plane)
        {
            this.plane = plane;
        }

        public BaseDirection Normal { get; set; }

        public void SetUnitFactor(double factor)
        {
            unitFactor = factor;
        }

        public TFlex.Drawing.Point Project(Point3D point)
        {
            BaseDirection x = plane.XAxis.NormalizedVector();
            BaseDirection y = plane.Normal.CrossProduct(x).NormalizedVector();
            var offset = new Direction(point.X * unitFactor - plane.Origin.X, point.Y * unitFactor - plane.Origin.Y, point.Z * unitFactor - plane.Origin.Z);
            return new TFlex.Drawing.Point(offset * x, offset * y);
        }
    }
}
