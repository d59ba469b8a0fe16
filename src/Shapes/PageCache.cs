/*
 * Treats a plane as a local 2D coordinate system and converts points, directions, axes and curves
 * between model space and that system. The base Plane supplies Origin, Normal, XAxis and
 * projection, and the constructor stores a second in-plane axis, Normal × XAxis normalized, which
 * every 2D/3D mapping reads. ConvertPoint takes 3D to local 2D by projecting and then taking dot
 * products with both axes, and ToPoint3D goes back as Origin + x·XAxis + y·second axis. The
 * ToSketchCurve overloads divide by a scale and the ToModelCurve overloads multiply by it, so one
 * scale works both ways. Curves with no exact counterpart are sampled with CurveSampler and refit
 * as polylines or splines, and axis–plane intersections can be filtered by two optional ranges.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using TFlex.Model.Model3D.Geometry;

using Geometry;
using Core;
using a;
using GeometryTools;

namespace Shapes
{
    /// <summary>
    /// Local coordinate system of a plane.
    /// </summary>
    public class PageCache : Plane, ICurveConverter, ILocalPlane, CurvePairBase
    {
        /// <summary>
        /// Holds the second in-plane axis, not the plane normal. The constructor sets it once as a
        /// unit vector, and ToPoint3D, ToDirection, ConvertPoint and ProjectAxisWithRanges read it
        /// through Direction().
        /// </summary>
        BaseDirection normal;
        /// <summary xml:lang="en">
        /// Second in-plane axis of the system.
        /// </summary>
        public BaseDirection Direction() { return normal; }
        /// <summary xml:lang="en">
        /// Second in-plane axis of the system.
        /// </summary>
        void Direction(BaseDirection value) { normal = value; }
        /// <summary xml:lang="en">
        /// Creates local coordinate system.
        /// </summary>
        public PageCache(BasePlane plane)
            : base(plane) 
        {
            // Normal × XAxis is perpendicular to both. With Normal (0,0,1) and XAxis (1,0,0) it
            // gives (0,1,0), so XAxis × Direction() equals Normal and the frame is right-handed.
            Direction(((BaseDirection)base.Normal.CrossProduct(base.XAxis)).NormalizedVector());
        }
        /// <summary xml:lang="en">
        /// Returns local coordinate system created on 3 points.
        /// </summary>
        public static PageCache CreateFromThreePoints( BasePoint3D point0, BasePoint3D point1, BasePoint3D point2)
        {
            PageCache result = null;
            // Both direction vectors are normalized, so their dot product is the cosine of the
            // angle between them.
            Direction xaxis = (Direction)((BaseDirection)(point1 - point0)).NormalizedVector();
            Direction v0 = (Direction)((BaseDirection)(point2 - point0)).NormalizedVector();
            // Collinearity test rounded to two decimals: a cosine of 0.996 rounds to 1.00 and the
            // points count as collinear, while 0.99 lets construction go ahead.
            if (System.Math.Abs(System.Math.Round((BaseDirection)xaxis * (BaseDirection)v0, 2)) != 1)
            {
                // The cross product is perpendicular to both in-plane vectors. It is passed to
                // Plane together with xaxis, and point0 becomes the origin.
                Direction yaxis = (Direction)((BaseDirection)xaxis).CrossProduct(v0);
                result = new PageCache(new Plane(point0, yaxis, xaxis));
            }
            // Null when the three points are collinear at the rounding above, so callers must
            // check the result.
            return result;
        }
        /// <summary>
        /// Returns default sampler of control points.
        /// </summary>
        CurveSampler ControlPointSimpleDataDefaultCreate()
        {
            // Configures the instance returned by GetInstance with step 0.01 in Tolerance mode for
            // splines, circles and ellipses, and returns that same instance.
            CurveSampler sd = CurveSampler.GetInstance();
            sd.SetSplineStep(0.01);
            sd.SetCircleStep(0.01);
            sd.SetEllipseStep(0.01);
            sd.SetCircleStepMode(SplineSettings.Tolerance);
            sd.SetSplineStepMode(SplineSettings.Tolerance);
            sd.SetEllipseStepMode(SplineSettings.Tolerance);
            return sd;
        }
        /// <summary>
        /// Creates a spline through the points.
        /// </summary>
        SplineCurve CreateSplineControl1(BasePoint3D[] points)
        {
            // Both ends use a constant second derivative and knots are off. Each point is added
            // with the value 0d, so the spline is fixed only by the point order.
            SplinewiseData sd = new SplinewiseData();
            sd.Begin = SplinewiseData.EndType.ConstSecondDerivative;
            sd.End = SplinewiseData.EndType.ConstSecondDerivative;
            sd.Knots = false;
            foreach (BasePoint3D p in points)
            {
                sd.Points.Add(new SplinewiseData.Positions.Position(p, 0d));
            }
            return new SplineCurve(sd);
        }
        /// <summary xml:lang="en">
        /// Returns points in local coords system.
        /// </summary>
        public Point3D[] ToPoints( BasePoint3D[] points, BaseDirection direction = null)
        {
            // Output has the same length and order as the input. Each point goes through ToPoint
            // with the same optional direction.
            List<Point3D> pts = new List<Point3D>();
            foreach (BasePoint3D p in points)
            {
                pts.Add(ToPoint(p, direction));
            }
            return pts.ToArray();
        }
        /// <summary>
        /// Точка в ЛС
        /// </summary>
        [Obsolete]
        public Point3D ToPoint( BasePoint3D point, BaseDirection direction = null)
        {
            // Returns a 3D point on the plane, not local 2D coordinates. The default is the
            // orthogonal projection.
            Point3D L_Point = base.PointProjection(point);
            // A direction is used only when |Normal·direction|, rounded to 5 places, exceeds
            // Tolerances.GestreckteStrecke. A direction lying almost in the plane would meet it
            // far away or never, so the orthogonal projection is kept instead.
            if ((direction != null) && ( System.Math.Round(System.Math.Abs((BaseDirection)base.Normal.NormalizedVector() * (BaseDirection)direction.NormalizedVector()), 5) > Tolerances.GestreckteStrecke)) 
            {
                Axis T_Axis = new Axis(point, direction.NormalizedVector());
                // Casts along the given direction by intersecting the axis through the point with
                // the plane.
                L_Point = base.LineIntersection(T_Axis);
            }
            return L_Point;
        }
        /// <summary xml:lang="en">
        /// Projects a curve onto the plane.
        /// </summary>
        public CurveRange CreateCurve( BaseCurve curve, BaseInterval interval, BaseDirection direction = null)
        {
            CurveRange c = new CurveRange();
            if (curve is LineCurve) //линейная кривая
            {
                // After taking the absolute value, l is in [0,1]. l equal to 1 means the line runs
                // along the normal, and both ends would project to one point.
                double l = System.Math.Round(System.Math.Abs((curve as LineCurve).Line.Direction * Normal), 5);
                // When the line is parallel to the normal, nothing is assigned and c is returned
                // as constructed.
                if (l < 1 && l >= 0) // Если кривая не параллельна нормали ЛСК
                {
                    BasePoint3D p0 = curve.Eval(interval.Start);
                    BasePoint3D p1 = curve.Eval(interval.End);
                    Point3D pu0 = ToPoint(p0, direction);
                    Point3D pu1 = ToPoint(p1, direction);
                    // Rebuilds the projected line from pu0 with the unit direction toward pu1. Its
                    // parameter is then the distance from pu0.
                    LineCurve lc = new LineCurve(
                        new Axis(
                            new Point3D(pu0),
                            ((Direction)((Point3D)pu1 - (Point3D)pu0)).NormalizedVector()                            
                            )
                        );
                    c.Curve = lc;
                    // Interval runs from 0 to the projected length. For example, pu0 (0,0,0) and
                    // pu1 (3,4,0) give [0,5].
                    c.Interval = new Interval(0, pu0.Distance(pu1));
                }
            }
            else
            { 
                curve.Length( interval);
                // Any non-line curve is sampled with the default sampler. Each sample is projected
                // with the same optional direction, and a spline is fitted through the results.
                Point3D[] pts = ControlPointSimpleDataDefaultCreate().SampleCurve( curve, interval);
                List<BasePoint3D> pump = new List<BasePoint3D>();
                foreach (Point3D p in pts)
                {
                    pump.Add(ToPoint(p, direction));
                }
                SplineCurve sc = CreateSplineControl1(pump.ToArray());
                c.Curve = sc as BaseCurve;
                // The fitted spline is addressed over the parameter range (0,1), whatever the
                // source interval was.
                c.Interval = new Interval(0d, 1d);
            }
            return c;
        }
        /// <summary xml:lang="en">
        /// Rotates vector by angle.
        /// </summary>
        public Vector2D ScaleParameter( Vector2D p, double angle)
        {
            Vector2D result = new Vector2D(0, 0);
            // Standard counterclockwise rotation with the angle in radians. Rotating (1,0) by π/2
            // gives about (0,1).
            double c = System.Math.Cos(angle), s = System.Math.Sin(angle);
            result.X = p.X * c - p.Y * s;
            result.Y = p.X * s + p.Y * c;
            return result;
        }
        /// <summary xml:lang="en">
        /// Создает направление в ЛС на основе координат.
        /// </summary>
        public Direction ToDirection( Vector2D c)
        {
            // Weights the two plane axes by the local components. The result is not normalized, so
            // its length follows the input vector.
            Direction xdir = ((Direction)(XAxis * c.X));
            Direction ydir = ((Direction)(Direction() * c.Y));
            Direction result = (Direction)(xdir + ydir);
            return result;
        }
        /// <summary xml:lang="en">
        /// Creates an axis from a local axis.
        /// </summary>
        public AxisFrame ToPlacement( Axis2D axis)
        {
            // Combines ToPoint3D for the origin with ToDirection for the direction. The frame's
            // direction therefore keeps the 2D vector's length.
            Point3D origin = ToPoint3D(axis.Origin);
            Direction direction = ToDirection(axis.Direction);
            return new AxisFrame(origin, direction);
        }
        /// <summary xml:lang="en">
        /// Creates a point in LCS.
        /// </summary>
        public Point3D ToPoint3D( Point2D c)
        {
            // Inverse of ConvertPoint for points on the plane. With Origin (0,0,0), XAxis (1,0,0)
            // and the second axis (0,1,0), local (3,4) maps to (3,4,0).
            Point3D result = (Point3D)(((Point3D)(Origin + ((Direction)(XAxis * c.X)))) + Direction() * c.Y);
            return result;
        }
        /// <summary>
        /// Shorthand for ToPoint3D with separate coordinates.
        /// </summary>
        public Point3D ToPointXY( double x, double y)
        {
            return ToPoint3D(new Point2D(x, y));
        }
        /// <summary xml:lang="en">
        /// Projects a point in LCS.
        /// </summary>
        public Point2D ConvertPoint( BasePoint3D p, bool round = true)
        {
            // n is the in-plane offset from Origin. Any component along the normal is removed by
            // the projection first.
            Direction n = (Point3D)PointProjection(p) - Origin;
            // A point projecting onto Origin maps to (0,0) without normalizing a zero vector.
            if (((BaseDirection)n).Magnitude != 0)
            {
                double dcos = XAxis.NormalizedVector() * ((Direction)n.NormalizedVector());
                double dsin = Direction().NormalizedVector() * ((Direction)n.NormalizedVector());
                // The cosine times the length equals the component of n along XAxis. For a point
                // (3,4,7) in the frame above, n = (3,4,0), |n| = 5, and the cosine 0.6 and sine
                // 0.8 give (3,4).
                double A = dcos * ((BaseDirection)n).Magnitude;
                double a = dsin * ((BaseDirection)n).Magnitude;
                // Rounding to 5 places is the default, so coordinates such as 2.9999999 become 3.
                if (round)
                {
                    A = System.Math.Round(A, 5);
                    a = System.Math.Round(a, 5);
                }
                return new Point2D(A, a);
            }
            return new Point2D(0.0, 0.0);
        }
        public double GetAngle(BaseDirection v0)
        {
            // Gets a unit local vector, so its components are the cosine and sine against the
            // local x axis.
            Vector2D p = this.ToLocalVector(v0).Normalized();
            double cos = new Vector2D(1, 0) * p;
            double sin = new Vector2D(0, 1) * p;
            double res_arccos = AngleExtensions.ToDegrees(System.Math.Acos(cos));
            // Acos only covers 0 to 180, so a negative sine selects the complement. Local (0,-1)
            // gives acos 90, then 360 − 90 = 270, and the result lies in [0, 360].
            if (sin < 0)
            {
                res_arccos = 360 - res_arccos;
            }

            return res_arccos;
        }
        public Vector2D ToLocalVector( BaseDirection v)
        {
            // Treats v as an offset from Origin so ConvertPoint can reuse the point projection.
            // Any normal component is dropped.
            Point3D p1 = Origin + v;
            Point2D ccp1 = this.ConvertPoint( p1);
            // Normalized, so the input's magnitude is lost and only its in-plane direction
            // remains. The coordinates were already rounded to 5 places by ConvertPoint.
            Vector2D ccp = new Vector2D(ccp1.X, ccp1.Y).Normalized();
            return ccp;
        }
        /// <summary xml:lang="en">
        /// Projects points in LCS.
        /// </summary>
        public Point2D[] ConvertPoints( BasePoint3D[] p)
        {
            List<Point2D> l = new List<Point2D>();
            foreach (BasePoint3D pp in p)
            {
                // Each point is converted with rounding on. The output keeps the input order.
                l.Add(ConvertPoint(pp, true));
            }
            return l.ToArray();
        }
        /// <summary xml:lang="en">
        /// Projects an axis in LCS.
        /// </summary>
        public Axis2D ToLocalAxis( Axis d)
        {
            // The origin is projected as a point and the direction as a unit local vector.
            Point2D a = ConvertPoint(d.Origin);
            Vector2D b = ToLocalVector( d.Direction);
            return new Axis2D(a, b);
        }
        #region Curve projection
        /// <summary xml:lang="en">
        /// Returns 2D curve of 3D curve in LCS.
        /// </summary>
        public Curve2D SampleCurve( BaseCurve g, BaseInterval interval, TFlex.Model.UnitConverter converter, Vector2D? ms = null)
        {
            // Wraps the curve and interval so ToSketchCurveFromSegment can dispatch on the curve's
            // type. Lines, and circles and ellipses lying in the plane, come back as exact 2D
            // curves, while everything else is sampled.
            CurveRange ci = new CurveRange();
            ci.Curve = g;
            ci.Interval = interval;
            if (converter != null)
            {
                // converter.Scale divides the 3D sizes. Without a converter the scale is 1 and
                // sizes pass through unchanged.
                return ToSketchCurveFromSegment(ci, converter.Scale);
            }
            else
            {
                return ToSketchCurveFromSegment( ci, 1);
            }
        }
        /// <summary xml:lang="en">
        /// Returns 3D curve of 2D curve in LCS.
        /// </summary>
        public CurveRange ToCurve(Curve2D def, TFlex.Model.UnitConverter converter)
        {
            CurveRange ccurve = new CurveRange();
            if (def.Owner.Kind() == CurveKind.Line)
            {
                Point2D segStart = def.Start;
                Point2D segEnd = def.End;
                if (converter != null)
                {
                    segStart.X = segStart.X * converter.Scale;
                    segStart.Y = segStart.Y * converter.Scale;
                    segEnd.X = segEnd.X * converter.Scale;
                    segEnd.Y = segEnd.Y * converter.Scale;
                }
                Point3D sp = ToPoint3D(segStart);
                Point3D ep = (ToPoint3D(segEnd));
                ccurve.Curve = (BaseCurve)new LineCurve(new Axis( sp, ((Direction)((Point3D)ep - (Point3D)sp)).NormalizedVector()));
                ccurve.Interval = new Interval( 0.0, ((BasePoint3D)ep).Distance((BasePoint3D)sp));
            }
            // Samples the 2D curve with the shared sampler, leaving its step settings as they are.
            // Each sample is scaled by converter.Scale when a converter is given, then mapped into
            // 3D.
            CurveSampler sampler = CurveSampler.GetInstance();
            Point2D[] dd = def.Sample(sampler);
            if (converter != null)
            {
                for (int i = 0; i < dd.Length; i++)
                {
                    dd[i].X = dd[i].X * converter.Scale;
                    dd[i].Y = dd[i].Y * converter.Scale;
                }
            }
            List<BasePoint3D> cps = new List<BasePoint3D>();
            foreach (Point2D d in dd)
            {
                cps.Add(ToPoint3D(d));
            }
            // A spline through the mapped samples, over the parameter range (0,1), is what the
            // method returns.
            SplineCurve sc = CreateSplineControl1(cps.ToArray());
            ccurve.Curve = sc;
            ccurve.Interval = new Interval(0d, 1d);
            return ccurve;
        }
        /// <summary xml:lang="en">
        /// Returns 3D curve of 2D curve in LCS (scaled if it is required).
        /// </summary>
        public CurveRange ToModelCurveScaled( Curve2D def, double scale = 1)
        {
            CurveRange ccurve = null;
            // Dispatches on the owner's curve kind first and only then on the runtime type.
            // Returns null when no branch matches.
            if (def.Owner.Kind() == CurveKind.Line)
            {
                ccurve = ToModelCurve( def as TrimmedLine, scale);
            }
            else if (def.Owner.Kind() == CurveKind.Circle)
            {
                ccurve = ToModelCurve( def as Core.ArcCurve, scale);
            }
            else if (def.Owner.Kind() == CurveKind.Ellipse)
            {
                ccurve = ToModelCurve( def as BoundedCurve, scale);
            }
            else if (def is PolylineEdge)
            {
                ccurve = ToModelCurve( def as PolylineEdge, scale);
            }
            return ccurve;
        }
        public Curve2D ToSketchCurveFromAxis( AxisFrame axis, double scale = 1)
        {
            // Turns the frame into a curve over its own domain and projects it like any other
            // segment.
            return ToSketchCurveFromSegment(new CurveRange(axis.ToCurve(), axis.Domain), scale);
        }
        public Curve2D ToSketchCurveFromSegment( CurveRange c, double scale = 1)
        {
            Curve2D result = null;
            // Dispatches on the runtime type of the 3D curve. Any other type returns null.
            if (c.Curve is LineCurve)
            {
                result = ToSketchCurve( c.Curve as LineCurve, c.Interval, scale);
            }
            else if (c.Curve is CircleCurve)
            {
                result = ToSketchCurve( c.Curve as CircleCurve, c.Interval, scale);
            }
            else if (c.Curve is EllipseCurve)
            {
                result = ToSketchCurve( c.Curve as EllipseCurve, c.Interval, scale);
            }
            else if (c.Curve is SplineCurve)
            {
                result = ToSketchCurve( c.Curve as SplineCurve, c.Interval, scale);
            }
            return result;
        }
        Curve2D ToSketchCurve( LineCurve line, BaseInterval i, double scale = 1)
        {
            Point2D p0c = this.ConvertPoint( ((BaseCurve)line).Eval(i.Start), true);
            Point2D p1c = this.ConvertPoint( ((BaseCurve)line).Eval(i.End), true);
            // Dividing by scale maps model lengths to sketch lengths. With scale 2, a 10-unit line
            // becomes 5 units, and ToModelCurve multiplies it back to 10.
            p0c *= 1d / scale;
            p1c *= 1d / scale;
            // Starts at the first endpoint with a unit direction and runs over [0, length], so the
            // parameter equals the distance along the line.
            return new TrimmedLine(p0c, (p1c - p0c).Normalized(), new Interval(0d, (p1c - p0c).Length));
        }
        Curve2D ToSketchCurve( CircleCurve c, BaseInterval i, double scale = 1)
        {
            // Exact arc only when the circle's normal is parallel or antiparallel to the plane
            // normal within Tolerances.GestreckteStrecke. A tilted circle does not project to a
            // circle.
            if (System.Math.Abs(1 - System.Math.Abs((BaseDirection)c.Normal.NormalizedVector() * (BaseDirection)base.Normal.NormalizedVector())) <= Tolerances.GestreckteStrecke) //плоская кривая
            {
                double a = ((BaseDirection)(c.Normal.NormalizedVector()) * (BaseDirection)(base.Normal.NormalizedVector()));
                Point2D m = this.ConvertPoint( c.Center, true) * (1d / scale);
                Point3D p0 = ((BaseCurve)c).Eval(i.Start); Point3D p1 = ((BaseCurve)c).Eval(i.End);
                Point2D p0c = this.ConvertPoint( p0, true); Point2D p1c = this.ConvertPoint( p1, true);
                p0c = p0c * (1d / scale); p1c = p1c * (1d / scale);
                // Both the radius and the centre are divided by scale, so the arc stays consistent
                // with the scaled endpoints.
                CircleCurve2 cp = new CircleCurve2( m, c.Radius * 1d / scale);

                double A2 = cp.AngleOf( p0c);
                double B2 = cp.AngleOf( p1c);

                Interval ci = new Interval( A2, B2);
                // A negative dot product means the circle's normal points against the plane
                // normal. Its direction appears reversed in local coordinates, so the endpoint
                // angles are swapped.
                if (a < 0)
                {
                    ci = new Interval( B2, A2);
                }
                return new Core.ArcCurve( cp, ci);
            }
            // Tilted circles are sampled at step 0.01 in Tolerance mode, and the projected, scaled
            // samples become a polyline.
            CurveSampler sampler = CurveSampler.GetInstance();
            sampler.SetCircleStep(0.01);
            sampler.SetCircleStepMode(SplineSettings.Tolerance);
            Point3D[] pts = sampler.SampleCurve(c, i);
            List<Point2D> pnts = new List<Point2D>();
            foreach (Point3D p in pts)
            {
                Point2D pc = this.ConvertPoint( p, true);
                pc = pc * (1d / scale);
                pnts.Add(pc);
            }
            return new PolylineEdge(pnts.ToArray());
        }
        Curve2D ToSketchCurve( EllipseCurve c, BaseInterval i, double scale)
        {
            // Same planarity test as for circles. Only an ellipse parallel to the plane is rebuilt
            // exactly.
            if (System.Math.Abs(1 - System.Math.Abs((BaseDirection)c.Normal.NormalizedVector() * (BaseDirection)base.Normal.NormalizedVector())) <= Tolerances.GestreckteStrecke) //плоская кривая
            {
                double a = ((BaseDirection)(c.Normal.NormalizedVector()) * (BaseDirection)(base.Normal.NormalizedVector()));
                Point2D center = this.ConvertPoint( c.Center, true);
                Point2D axisPoint = this.ConvertPoint( new Point3D(c.SemiAxis.X, c.SemiAxis.Y, c.SemiAxis.Z), true);
                Vector2D majorAxis = new Vector2D(axisPoint.X * c.MajorRadius, axisPoint.Y * c.MajorRadius);
                Point2D m = center * (1d / scale);
                majorAxis *= 1d / scale;
                Point3D p0 = ((BaseCurve)c).Eval(i.Start); Point3D p1 = ((BaseCurve)c).Eval(i.End);
                Point2D p0c = this.ConvertPoint( p0, true); Point2D p1c = this.ConvertPoint( p1, true);
                p0c = p0c * (1d / scale); p1c = p1c * (1d / scale);
                // The last argument is the minor-to-major radius ratio, which scaling does not
                // change.
                EllipseCurve2 ep = new EllipseCurve2( m, majorAxis, c.MinorRadius / c.MajorRadius);

                double A2 = ep.AngleOf( p0c);
                double B2 = ep.AngleOf( p1c);

                Interval ci = new Interval( A2, B2);
                // Swaps the angle order when the ellipse normal opposes the plane normal, as in
                // the circle case.
                if (a < 0)
                {
                    ci = new Interval( B2, A2);
                }
                return new BoundedCurve( ep, ci);
            }
            // Tilted ellipses are sampled at step 0.01 in Tolerance mode and returned as a
            // polyline.
            CurveSampler sampler = CurveSampler.GetInstance();
            sampler.SetEllipseStep(0.01);
            sampler.SetEllipseStepMode(SplineSettings.Tolerance);
            Point3D[] pts = sampler.SampleCurve(c, i);
            List<Point2D> pnts = new List<Point2D>();
            foreach (Point3D p in pts)
            {
                Point2D pc = this.ConvertPoint( p, true);
                pc = pc * (1d / scale);
                pnts.Add(pc);
            }
            return new PolylineEdge(pnts.ToArray());
        }
        Curve2D ToSketchCurve( SplineCurve c, BaseInterval i, double scale)
        {
            // Splines are always sampled, at step 0.01 in Tolerance mode. Each projected point is
            // divided by scale, and the result is a polyline, never an exact curve.
            CurveSampler sampler = CurveSampler.GetInstance();
            sampler.SetSplineStep(0.01);
            sampler.SetSplineStepMode(SplineSettings.Tolerance);
            Point3D[] pts = sampler.SampleCurve(c, i);
            List<Point2D> pnts = new List<Point2D>();
            foreach (Point3D p in pts)
            {
                Point2D pc = this.ConvertPoint( p, true);
                pc = pc * (1d / scale);
                pnts.Add(pc);
            }
            return new PolylineEdge(pnts.ToArray());
        }
        CurveRange ToModelCurve( TrimmedLine cs, double scale = 1)
        {
            CurveRange r = new CurveRange();
            Point2D a = cs.Start;
            Point2D c = cs.End;

            // Multiplying by scale undoes the division done when the sketch line was produced.
            a.X = a.X * scale;
            a.Y = a.Y * scale;

            c.X = c.X * scale;
            c.Y = c.Y * scale;

            Point3D sp = ToPoint3D(a);
            Point3D ep = (ToPoint3D(c));
            LineCurve l = new LineCurve(new Axis(sp, ((Direction)((Point3D)ep - (Point3D)sp)).NormalizedVector()));
            r.Curve = l;
            // Interval is [0, 3D distance], matching the unit-direction parameterization used in
            // ToSketchCurve.
            r.Interval = new Interval(0.0, ((BasePoint3D)ep).Distance((BasePoint3D)sp));
            return r;
        }
        CurveRange ToModelCurve( Core.ArcCurve cs, double scale = 1)
        {
            CurveRange r = new CurveRange();
            CircleCurve2 C2Ag = cs.Owner as CircleCurve2;
            Point2D CenteMetaC = new Point2D(C2Ag.Center.X * scale, C2Ag.Center.Y * scale);
            Point3D center = ToPoint3D(CenteMetaC);
            // The circle takes this plane's Normal and XAxis as its orientation, and the radius is
            // multiplied by scale.
            CircleCurve curve = new CircleCurve(C2Ag.Radius * scale, center, new Direction(Normal), new Direction(XAxis));
            r.Curve = curve;
            // The angular domain is copied unscaled, because scaling changes lengths and not
            // angles.
            r.Interval = cs.Domain;
            return r;
        }
        CurveRange ToModelCurve( BoundedCurve cs, double scale = 1)
        {
            CurveRange r = new CurveRange();
            EllipseCurve2 C2Ag = cs.Owner as EllipseCurve2;
            Point2D CenteMetaC = new Point2D(C2Ag.Center.X * scale, C2Ag.Center.Y * scale);
            Point3D center = ToPoint3D(CenteMetaC);
            Point2D CerdinalUkazM = new Point2D( C2Ag.MajorAxis.X, C2Ag.MajorAxis.Y);
            Point3D CardinalUkazP = ToPoint3D(CerdinalUkazM);
            Direction cardinalDir = ((Direction)new Direction(CardinalUkazP.X, CardinalUkazP.Y, CardinalUkazP.Z)).NormalizedVector();
            // The major radius is the length of the 2D major-axis vector multiplied by scale.
            double rad = C2Ag.MajorAxis.Length * scale;
            EllipseCurve curve = new EllipseCurve(C2Ag.MinorRadius * scale, rad, center, new Direction(Normal), cardinalDir);
            r.Curve = curve;
            // The domain is copied unchanged, as for arcs.
            r.Interval = cs.Domain;
            return r;
        }
        CurveRange ToModelCurve( PolylineEdge cs, double scale = 1)
        {
            CurveRange r = new CurveRange();
            // Reads the polyline's points, scales each one and lifts it into 3D. The spline fitted
            // through them is addressed over (0,1).
            Point2D[] dd = (cs.Curve as SplineData).ToPoints();
            List<Point3D> cps = new List<Point3D>();
            foreach (Point2D d in dd)
            {
                Point2D CerdinalUkazM = new Point2D(d.X * scale, d.Y * scale);
                cps.Add(ToPoint3D( CerdinalUkazM));
            }
            BasePoint3D[] tt = cps.ToArray();
            SplineCurve curve = CreateSplineControl1(tt);
            r.Curve = (BaseCurve)curve;
            r.Interval = new Interval(0d, 1d);
            return r;
        }
        #endregion

        public IntersectionSet ProjectAxisWithRanges( AxisFrame d, BaseInterval d1 = null, BaseInterval d2 = null)
        {
            List<Core.IntersectionPoint> points = new List<Core.IntersectionPoint>();
            // IntersectionPoint.IntersectPlane returns the candidate intersections. A null range
            // skips its filter.
            foreach (Core.IntersectionPoint point in Core.IntersectionPoint.IntersectPlane(d, this))
            {
                bool inside = true;
                if (d1 != null)
                {
                    // Measures each intersection with AngleOf on a frame along the second in-plane
                    // axis, rounded to 5 places. The result must fall inside d1, with both ends
                    // included.
                    double position = System.Math.Round(new AxisFrame(Origin, Direction()).AngleOf(point.Location), 5);
                    inside = (position >= d1.Start && position <= d1.End) & inside;
                }
                if (d2 != null)
                {
                    // The same check, against d2, on a frame along XAxis. A point is kept only
                    // when every given range accepts it.
                    double position = System.Math.Round(new AxisFrame(Origin, XAxis).AngleOf(point.Location), 5);
                    inside = (position >= d2.Start && position <= d2.End) & inside;
                }
                if (inside)
                {
                    points.Add(point);
                }
            }
            return new IntersectionSet(points, d);
        }

        /// <summary>
        /// This interface's Resolve applies no range filter.
        /// </summary>
        IntersectionSet CurvePairBase.Resolve(AxisFrame frame) => ProjectAxis(frame);
        /// <summary>
        /// This overload forwards both ranges, so first filters along the second axis and second
        /// along XAxis.
        /// </summary>
        IntersectionSet ILocalPlane.Resolve(AxisFrame frame, BaseInterval first, BaseInterval second) => ProjectAxisWithRanges(frame, first, second);
        public IntersectionSet ProjectAxis( AxisFrame d)
        {
            // Same as ProjectAxisWithRanges with both filters off, so every intersection is kept.
            return ProjectAxisWithRanges(d, null, null);
        }
    }
}
