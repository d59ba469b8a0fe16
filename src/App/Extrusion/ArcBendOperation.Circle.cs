using TFlex.Model.Model3D.Geometry;

namespace App.Extrusion
{
    /// <summary>The arc bend's parts ArcBendOperation.cs calls.</summary>
    public partial class ArcBendOperation
    {
        /// <summary>
        /// The circle of the arc's axis (its plane's centre, normal and semi-axis) through the point, or at the arc's mid
        /// radius when none is given; null before the arc is laid out.
        /// </summary>
        private C.CircleCurveHelper BuildArcCircle(BasePoint3D point)
        {
            Plane plane = GetArcPlane();
            if (plane == null)
                return null;
            var circle = new c.CircleCurveWrapper(new CircleCurve(GetMidAngle() * new TFlex.Model.UnitConverter(GetDocument()).Scale, plane.Origin, plane.Normal, plane.XAxis));
            return point == null ? (C.CircleCurveHelper)circle : circle.A(point, false);
        }

        /// <summary>A model point as the point it stands at (the fields keep base points).</summary>
        private static BasePoint3D ToBase(ModelPoint3D point) => point == null ? null : point as BasePoint3D ?? new BasePoint3D(point.X, point.Y, point.Z);
    }
}
