/*
 * Models an ellipse from a center, a major-axis vector and a minor-to-major ratio, from which
 * MinorRadius is derived. PointAt and AngleOf convert between points and the eccentric-angle
 * parameter. BuildOutline samples PointAt at the ends of a partial span. BuildConstruction places
 * nodes at both major vertices. BuildOutline either makes a whole EllipseOutline or lays a
 * ConstructionOutline over a regenerated construction. Containment and snapping are handed to
 * ConicSolver with this ellipse.
 */
using System;

using TFlex.Model;
using TFlex.Model.Model2D;
using TFlex.Model.Model3D.Geometry;
using Geometry;

namespace Core
{
    public class EllipseCurve2 : CurveGeometry
    {
        /// <summary>
        /// Both its direction and its length matter. The length is the major radius, measured from
        /// Center, so Center ± MajorAxis are the two major vertices.
        /// </summary>
        private Vector2D v_MajorAxis;

        public Vector2D MajorAxis
        {
            get
            {
                return v_MajorAxis;
            }
            set
            {
                v_MajorAxis = value;
            }
        }

        private Point2D v_Center;

        public Point2D Center
        {
            get
            {
                return v_Center;
            }
            set
            {
                v_Center = value;
            }
        }

        private double v_Ratio;

        public double Ratio
        {
            get
            {
                return v_Ratio;
            }
            set
            {
                v_Ratio = value;
            }
        }

        /// <summary>
        /// Derived on every read, so it follows changes to MajorAxis or Ratio: a major length of 4
        /// and a ratio of 0.5 give 2.
        /// </summary>
        public double MinorRadius
        {
            get
            {
                return MajorAxis.Length * Ratio;
            }
        }

        public CurveKind Kind
        {
            get
            {
                return CurveKind.Ellipse;
            }
        }

        public EllipseCurve2(Point2D center, Vector2D majorAxis, double ratio)
        {
            MajorAxis = majorAxis;
            Center = center;
            Ratio = ratio;
        }

        /// <summary>
        /// The nodes sit at both ends of the major diameter, and the construction takes the minor
        /// radius alongside them.
        /// </summary>
        public Construction BuildConstruction(Document document, Page page = null)
        {
            var construction = new EllipseConstruction(document);
            var fnode1 = new FreeNode(document, Center.X - MajorAxis.X, Center.Y - MajorAxis.Y);
            var fnode2 = new FreeNode(document, Center.X + MajorAxis.X, Center.Y + MajorAxis.Y);
            construction.SetTwoNodesAndRadius(fnode1, fnode2, MinorRadius);
            if (page != null)
            {
                fnode1.Page = page;
                fnode2.Page = page;
                construction.Page = page;
            }
            return construction;
        }

        /// <summary>
        /// A null, periodic or nearly 2π span gives a whole EllipseOutline from the center node and
        /// the vertex node at Center + MajorAxis. Other spans give an outline between the start and
        /// end nodes over a freshly built ellipse construction.
        /// </summary>
        public Outline BuildOutline(BaseInterval param, Document document, Page page = null)
        {
            if (param == null || ((param is ParameterRange) && ((param as ParameterRange).IsPeriodical == true)) ||
                (Math.Abs(param.End - param.Start - (2 * Math.PI)) <= 1.0e-5))
            {
                Point2D p = Center;
                var fnode = new FreeNode(document, p.X, p.Y);
                Point2D p1 = new Point2D(p.X + MajorAxis.X, p.Y + MajorAxis.Y);
                var fnode1 = new FreeNode(document, p1.X, p1.Y);
                double radius = MinorRadius;
                var geometry = new EllipseOutline(document, fnode, fnode1, radius);
                if (page != null)
                {
                    geometry.Page = page;
                    fnode.Page = page;
                    fnode1.Page = page;
                }
                return geometry;
            }
            else
            {
                Point2D p1 = PointAt(param.Start);
                Point2D p2 = PointAt(param.End);
                Point2D p3 = PointAt(param.Start + ((param.End - param.Start) / 2));
                var fnode1 = new FreeNode(document, p1.X, p1.Y);
                var fnode2 = new FreeNode(document, p2.X, p2.Y);
                var fnode3 = new FreeNode(document, p3.X, p3.Y);
                Point2D p4 = Center;
                var fnode4 = new FreeNode(document, p4.X, p4.Y);
                // The construction gets the same page and is regenerated before the
                // ConstructionOutline is created over it.
                var construction = BuildConstruction(document, page);
                construction.Regenerate(false);
                var geometry = new ConstructionOutline(document, fnode1, fnode2, construction);
                if (page != null)
                {
                    geometry.Page = page;
                    fnode1.Page = page;
                    fnode2.Page = page;
                    fnode3.Page = page;
                    fnode4.Page = page;
                }
                return geometry;

            }
        }

        /// <summary>
        /// Adds cos t times the full major vector and sin t times the minor radius along the unit
        /// perpendicular. With MajorAxis (4,0) and ratio 0.5, t = 0 gives Center + (4,0) and t = π
        /// gives Center − (4,0).
        /// </summary>
        public Point2D PointAt(double param)
        {
            Point2D p = Center + MajorAxis * Math.Cos(param);
            Vector2D vMinor = MajorAxis.Perpendicular();
            return p + vMinor.Normalized() * MinorRadius * Math.Sin(param);
        }

        /// <summary>
        /// Turns the point's polar angle θ from the major axis into the parameter via atan(tan θ /
        /// Ratio) and takes its absolute value. It then places the result by quadrant, using the
        /// signs of cos θ and sin θ rounded to 2 decimals. For ratio 0.5 and θ = 135°, tan θ = −1,
        /// |atan(−2)| = 1.107, and the second-quadrant branch returns π − 1.107 ≈ 2.034, whose
        /// PointAt lies back at 135°.
        /// </summary>
        public double AngleOf(Point2D point)
        {
            Vector2D vMinor = MajorAxis.Perpendicular().Normalized();
            double cosPoint = (point - Center).Normalized() * MajorAxis.Normalized();
            double sinPoint = (point - Center).Normalized() * vMinor;
            double parameter = Math.Abs(ParametricAngle(Math.Acos(cosPoint)));
            double sinOne = Math.Round(sinPoint, 2);
            double cosOne = Math.Round(cosPoint, 2);
            if ((cosOne < 0) && (sinOne >= 0))
            {
                parameter = Math.PI - parameter;
            }
            else if ((cosOne < 0) && (sinOne < 0))
            {
                parameter = Math.PI + parameter;
            }
            else if ((cosOne >= 0) && (sinOne < 0))
            {
                parameter = (2 * Math.PI) - parameter;
            }
            return parameter;
        }

        /// <summary>
        /// Computes chord / (2·sin(Δ/2)) · Δ in the ellipse's own axes. For a circle the first
        /// factor is exactly the radius, giving R·Δ. A span of about 2π has a zero chord and a zero
        /// sine, so it is split at the middle into two half-turn chords, each divided by 2·sin(π/2)
        /// = 2.
        /// </summary>
        public double ArcLength(BaseInterval interval)
        {
            ParameterRange param = new ParameterRange(interval);
            double xS = MajorAxis.Length * Math.Cos(param.Start);
            double yS = MinorRadius * Math.Sin(param.Start);
            double xE = MajorAxis.Length * Math.Cos(param.End);
            double yE = MinorRadius * Math.Sin(param.End);
            if (Math.Abs(param.End - param.Start - (2 * Math.PI)) <= 1.0e-5)
            {
                double mid = param.Start + ((param.End - param.Start) / 2);
                double xM = MajorAxis.Length * Math.Cos(mid);
                double yM = MinorRadius * Math.Sin(mid);
                double a1 = Math.Sqrt(Math.Pow(xM - xS, 2) + Math.Pow(yM - yS, 2));
                double a2 = Math.Sqrt(Math.Pow(xE - xM, 2) + Math.Pow(yE - yM, 2));
                double bHalf = 2 * Math.Sin((mid - param.Start) / 2);
                return ((a1 + a2) / bHalf) * (mid - param.Start);
            }
            double a = Math.Sqrt(Math.Pow(xE - xS, 2) + Math.Pow(yE - yS, 2));
            double b = 2 * Math.Sin((param.End - param.Start) / 2);
            return (a / b) * (param.End - param.Start);
        }

        /// <summary>
        /// Uses tan t = tan θ / Ratio. Atan keeps the result within (−π/2, π/2), and AngleOf then
        /// places it by quadrant.
        /// </summary>
        private double ParametricAngle(double angle)
        {
            return Math.Atan(1 / Ratio * Math.Tan(angle));
        }

        /// <summary>
        /// Only the center moves; MajorAxis is relative to it, so the shape and orientation stay
        /// put.
        /// </summary>
        public void Move(double deltaX, double deltaY)
        {
            Center = new Point2D(Center.X + deltaX, Center.Y + deltaY);
        }

        public CurveGeometry Clone()
        {
            return new EllipseCurve2(Center, MajorAxis, Ratio);
        }

        /// <summary>
        /// The on-curve test is done by ConicSolver with a tolerance of 0.0001.
        /// </summary>
        public bool Contains(Point2D point)
        {
            return ConicSolver.Contains(point, this, 0.0001);
        }

        public Point2D Snap(Point2D point)
        {
            return ConicSolver.NearestPoint(point, this);
        }

        CurveKind CurveGeometry.Kind() => Kind;
        /// <summary>
        /// DistanceTo returns the parameter from AngleOf rather than a length.
        /// </summary>
        double CurveGeometry.DistanceTo(Point2D point) => AngleOf(point);
        double CurveGeometry.Measure(BaseInterval interval) => ArcLength(interval);
        void CurveGeometry.SetRange(double deltaX, double deltaY) => Move(deltaX, deltaY);
        Point2D CurveGeometry.Project(Point2D point) => Snap(point);
        CurveGeometry CurveGeometry.Copy() => Clone();
    }
}
