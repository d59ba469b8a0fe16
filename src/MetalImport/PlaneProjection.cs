using TFlex.Model.Model3D.Geometry;

namespace MetalImport
{
    /// <summary>
    /// Projects model points (metres) onto a plane and gives their coordinates along the plane's X axis and its Y axis
    /// (normal × X) in the plane's units: the unit factor is their size in metres (0.001, millimetres, unless set).
    /// </summary>
    internal class PlaneProjection
    {
        private readonly BasePlane plane;
        private double unitFactor = 0.001;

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
            var offset = new Direction(point.X - plane.Origin.X, point.Y - plane.Origin.Y, point.Z - plane.Origin.Z);
            return new TFlex.Drawing.Point(offset * x / unitFactor, offset * y / unitFactor);
        }
    }
}
