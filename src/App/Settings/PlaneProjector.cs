using TFlex.Model.Model3D.Geometry;

namespace App.Settings
{
    /// <summary>A point's coordinates in a plane (its X axis and the normal's turn of it): 032's PlaneProjector, without scale.</summary>
    internal class PlaneProjector : Geometry2.PlaneProjector
    {
        public PlaneProjector(BasePlane plane) : base(plane)
        {
        }

        public TFlex.Drawing.Point A(ModelPoint3D point) => ProjectPoint(new BasePoint3D(point.X, point.Y, point.Z));
    }
}
