using System;
using System.Collections.Generic;
using TFlex.Model.Model3D.Geometry;

namespace C
{
    /// <summary>
    /// A helper curve, a line or a circle, that the bends measure along (049's
    /// bend keeps a segment's trimmed and original curve as these and measures parameters on them; the arc bend finds
    /// where its circle meets planes, projects points onto it and makes coaxial circles through points). A circle's
    /// parameter is its angle from the semi-axis about the normal (radians); a line's the distance from its origin.
    /// </summary>
    public class CircleCurveHelper
    {
        private readonly BaseCurve curve;

        public CircleCurveHelper(BaseCurve curve)
        {
            this.curve = curve;
        }

        private BaseCircleCurve Circle => curve as BaseCircleCurve;

        public HelperCurveKind GetKind() => curve is BaseCircleCurve ? HelperCurveKind.Arc : HelperCurveKind.Line;

        public Point3D Evaluate(double parameter) => curve.Eval(parameter);

        /// <summary>The parameter of the curve's point nearest the given one.</summary>
        public double GetParameter(BasePoint3D point)
        {
            if (Circle != null)
            {
                Direction radial = point - Circle.Center;
                return Math.Atan2(radial.DotProduct(Circle.YDirection), radial.DotProduct(Circle.XDirection));
            }
            var line = (BaseLineCurve)curve;
            return (point - line.Line.Origin).DotProduct(line.Line.Direction.NormalizedVector());
        }

        /// <summary>The plane the circle lies in; null for a line.</summary>
        public BasePlane GetPlane() => Circle == null ? null : new Plane(Circle.Center, Circle.Normal, Circle.XDirection);

        /// <summary>The circle's angle of the point (radians).</summary>
        public double a(BasePoint3D point) => GetParameter(point);

        /// <summary>The curve's tangent at the point.</summary>
        public BaseDirection a(Point3D point) => curve.Tangent(GetParameter(point)).NormalizedVector();

        /// <summary>The tangent line of the curve at the point.</summary>
        public Axis A(Point3D point) => new Axis(curve.Eval(GetParameter(point)), a(point));

        /// <summary>The curve's point nearest the given one.</summary>
        public BasePoint3D A(BasePoint3D point) => curve.Eval(GetParameter(point));

        /// <summary>
        /// The circle about the same axis through the point (in the plane through the point when the flag is false, in
        /// the circle's own plane when it is true).
        /// </summary>
        public CircleCurveHelper A(BasePoint3D point, bool inOwnPlane)
        {
            BaseCircleCurve circle = Circle;
            if (circle == null)
                return new CircleCurveHelper(curve);
            Direction normal = circle.Normal.NormalizedVector();
            double height = (point - circle.Center).DotProduct(normal);
            Point3D center = inOwnPlane ? new Point3D(circle.Center) : new Point3D(circle.Center) + normal * height;
            Direction radial = (point - center) - normal * (inOwnPlane ? height : 0.0);
            return new CircleCurveHelper(new CircleCurve(radial.Length, center, normal, circle.XDirection));
        }

        /// <summary>Where the circle meets the plane: two crossing hits, one tangent hit, or none.</summary>
        public IEnumerable<CurveHit> A(BasePlane plane)
        {
            var hits = new List<CurveHit>();
            BaseCircleCurve circle = Circle;
            if (circle == null)
                return hits;
            Direction n = plane.Normal.NormalizedVector();
            // points C + r cos t X + r sin t Y on the plane: r (cos t X.n + sin t Y.n) = (O - C).n
            double a = circle.Radius * circle.XDirection.DotProduct(n), b = circle.Radius * circle.YDirection.DotProduct(n);
            double c = (plane.Origin - circle.Center).DotProduct(n);
            double amplitude = Math.Sqrt(a * a + b * b);
            if (amplitude < 1e-12 || Math.Abs(c) > amplitude + 1e-12)
                return hits;
            double phase = Math.Atan2(b, a);
            double spread = Math.Acos(Math.Max(-1.0, Math.Min(1.0, c / amplitude)));
            bool tangent = spread < 1e-9;
            foreach (double t in tangent ? new[] { phase } : new[] { phase + spread, phase - spread })
                hits.Add(new CurveHit(circle.Eval(t), circle.Tangent(t), circle.Normal, circle.Tangent(t), tangent ? CurveType.Tangent : CurveType.Crossing));
            return hits;
        }

        /// <summary>The circle's normal.</summary>
        public Direction GetNormal() => Circle?.Normal;

        /// <summary>The circle's radius.</summary>
        public double GetRadius() => Circle?.Radius ?? 0.0;

        /// <summary>The circle's centre.</summary>
        public Point3D C() => Circle?.Center;

        /// <summary>The circle's semi-axis (where its angle is 0).</summary>
        public Direction GetXDirection() => Circle?.XDirection;
    }
}
