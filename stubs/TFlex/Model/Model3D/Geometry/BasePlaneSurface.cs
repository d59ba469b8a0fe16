// Stand-in of the CAD host's API (see README).

namespace TFlex.Model.Model3D.Geometry
{
    /// <summary>A planar surface.</summary>
    public class BasePlaneSurface : BaseSurface
    {
        public BasePlaneSurface(BasePlane plane)
        {
            Plane = plane;
        }

        public BasePlane Plane { get; }

        /// <summary>Where a line over the interval crosses the plane; other curves are not worked out here, so null.</summary>
        public override IntersectCurveSurfaceData IntersectCurve(BaseCurve curve, BaseInterval interval, bool bounded = true)
        {
            if (!(curve is BaseLineCurve line))
            {
                return null;
            }
            Point3D point = Plane.LineIntersection(line.Line);
            if (point == null)
            {
                return null;
            }
            double t = (point - line.Line.Origin).DotProduct(line.Line.Direction.NormalizedVector());
            if (bounded && (t < interval.Start - 1e-9 || t > interval.End + 1e-9))
            {
                return null;
            }
            IntersectCurveSurfaceData data = new IntersectCurveSurfaceData();
            data.Add(new IntersectCurveSurfaceData.Intersection(point, t, Parameterize2(point)));
            return data;
        }

        /// <summary>The point's coordinates along the plane's X axis and along normal × X, from its origin.</summary>
        public override UV Parameterize2(BasePoint3D point)
        {
            Direction x = Plane.XAxis.NormalizedVector();
            Direction y = Plane.Normal.NormalizedVector().CrossProduct(x);
            Direction r = point - Plane.Origin;
            return new UV(r.DotProduct(x), r.DotProduct(y));
        }

        /// <summary>A plane has the same normal everywhere.</summary>
        public override BaseDirection Normal(UV uv) => Plane.Normal;

        /// <summary>The point at the coordinates along the plane's X axis and along normal × X.</summary>
        public override Point3D Eval(UV uv)
        {
            Direction x = Plane.XAxis.NormalizedVector();
            Direction y = Plane.Normal.NormalizedVector().CrossProduct(x);
            return new Point3D(Plane.Origin.X + x.X * uv.U + y.X * uv.V, Plane.Origin.Y + x.Y * uv.U + y.Y * uv.V, Plane.Origin.Z + x.Z * uv.U + y.Z * uv.V);
        }

        /// <summary>The plane's X axis, the same everywhere.</summary>
        public override Direction PrincipalDirection1(UV uv) => Plane.XAxis.NormalizedVector();

        /// <summary>The plane's Y axis (normal across X), the same everywhere.</summary>
        public override Direction PrincipalDirection2(UV uv) => Plane.Normal.NormalizedVector().CrossProduct(Plane.XAxis.NormalizedVector());
    }
}
