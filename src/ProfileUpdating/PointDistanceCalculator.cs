/*
 * Measures the gap between two coordinates on one axis by placing them as points that differ only
 * on that axis and taking their distance; for x1 = 3 and x2 = 7 DistanceX gives 4, in either
 * order.
 */
namespace ProfileUpdating
{
    internal class PointDistanceCalculator : IDistanceCalculator
    {
        public double DistanceX(double x1, double x2)
        {
            TFlex.Model.Model3D.Geometry.Point3D p1 = new TFlex.Model.Model3D.Geometry.Point3D(x1, 0, 0);
            TFlex.Model.Model3D.Geometry.Point3D p2 = new TFlex.Model.Model3D.Geometry.Point3D(x2, 0, 0);
            return p1.Distance(p2);
        }

        public double DistanceY(double y1, double y2)
        {
            TFlex.Model.Model3D.Geometry.Point3D p1 = new TFlex.Model.Model3D.Geometry.Point3D(0, y1, 0);
            TFlex.Model.Model3D.Geometry.Point3D p2 = new TFlex.Model.Model3D.Geometry.Point3D(0, y2, 0);
            return p1.Distance(p2);
        }
    }
}
