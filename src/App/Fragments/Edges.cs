/*
 * Wraps model edges as editable profile segments, arcs and straight lines, that keep their
 * endpoints, directions and measures and can intersect one another. An ArcEdge is built from a
 * model edge or copied from another ArcEdge. UpdateCurve snaps its endpoints onto its circle and
 * recomputes the interval, midpoint and sweep angle, and the start and end directions are then
 * derived from the center and that midpoint. ArcEdge.Reverse depends on the call order
 * UpdateDCircle, UpdateDirected, UpdateDirections, because each step reads what the step before it
 * wrote. In both segment types, IntersectWith first returns any endpoint shared within 1E-05;
 * otherwise it runs curve intersection and lets GetNearPoint choose one candidate. Smaller helpers
 * follow: a surface/curve intersector, a temporary file copy removed on Dispose, a comparer that
 * tries numeric order before text order, and an id wrapper for a topology reference.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using App.Config;
using App.Controls;
using App.Model.Processing;
using Localization2;
using TFlex.Model.Model3D.Geometry;
using ResourceStrings = Localization2.ResourceStrings;
using BaseCurve = TFlex.Model.Model3D.Geometry.BaseCurve;
using BaseDirection = TFlex.Model.Model3D.Geometry.BaseDirection;
using BaseEdge = TFlex.Model.Model3D.Geometry.BaseEdge;
using BasePlane = TFlex.Model.Model3D.Geometry.BasePlane;
using BasePoint3D = TFlex.Model.Model3D.Geometry.BasePoint3D;
using CircleCurve = TFlex.Model.Model3D.Geometry.CircleCurve;
using Direction = TFlex.Model.Model3D.Geometry.Direction;
using LineCurve = TFlex.Model.Model3D.Geometry.LineCurve;
using Plane = TFlex.Model.Model3D.Geometry.Plane;
using Document = TFlex.Model.Document;
using ModelObject = TFlex.Model.ModelObject;
using TopolReference = TFlex.Model.Model3D.TopolReference;

namespace App.Fragments
{
    /// <summary>
    /// Circular segment whose endpoints, center, radius, sweep, circle, parameter interval,
    /// midpoint and tangent directions must agree with each other; UpdateCurve and UpdateDirections
    /// restore that agreement after points change.
    /// </summary>
    public class ArcEdge : I.CurveSegment
    {
        private BasePoint3D _startPoint;
        private BasePoint3D _endPoint;
        private BasePoint3D _center;
        private BasePoint3D _midPoint;
        /// <summary>
        /// Taken from the circle at construction; UpdateDCircle later resets it to the
        /// center-to-start distance.
        /// </summary>
        private double _radius;
        /// <summary>
        /// Sweep in degrees, derived from the interval span, so an interval from 0 to π/2 gives 90.
        /// </summary>
        private double _angle;
        private CircleCurve _circle;
        /// <summary>
        /// Parameter range of the arc on _circle; its span is converted with ToDegrees to produce
        /// _angle.
        /// </summary>
        private BaseInterval _interval;
        /// <summary>
        /// Holds the ComputeTangentDirection result at the start point, not the radial vector.
        /// </summary>
        private Direction _startNormal;
        private Direction _endNormal;

        public override BasePoint3D StartPoint
        {
            get { return _startPoint; }
            set { _startPoint = value; }
        }

        public override BasePoint3D EndPoint
        {
            get { return _endPoint; }
            set { _endPoint = value; }
        }

        /// <summary>
        /// The setter changes only _center; _circle keeps its old center until UpdateDCircle copies
        /// this value into it.
        /// </summary>
        public BasePoint3D Center
        {
            get { return this._center; }
            set { this._center = value; }
        }

        public BasePoint3D MidPoint
        {
            get { return _midPoint; }
            set { _midPoint = value; }
        }

        public double CircleRad
        {
            get { return _radius; }
        }

        /// <summary>
        /// Setting this changes neither the interval nor the midpoint, and ArcLength reads it
        /// directly.
        /// </summary>
        public double SweepAngle
        {
            get { return _angle; }
            set { _angle = value; }
        }

        public CircleCurve Circle
        {
            get { return _circle; }
        }

        public override Direction StartDirection
        {
            get { return _startNormal; }
        }

        public override Direction EndDirection
        {
            get { return _endNormal; }
        }

        /// <summary>
        /// Builds new point, circle, interval and direction objects from the source, so later edits
        /// to this copy do not move the source's geometry; every field of jp must be non-null.
        /// </summary>
        public ArcEdge(ArcEdge jp)
        {
            _startPoint = new Point3D(jp._startPoint);
            _endPoint = new Point3D(jp._endPoint);
            _center = new Point3D(jp._center);
            _radius = jp._radius;
            _angle = jp._angle;
            _circle = new CircleCurve(jp._circle.Radius, new Point3D(jp._circle.Center), new Direction(jp._circle.Normal), new Direction(jp._circle.SemiAxis));
            _interval = new Interval(jp._interval.Start, jp._interval.End);
            _midPoint = new Point3D(jp._midPoint);
            _startNormal = new Direction((BaseDirection) jp._startNormal);
            _endNormal = new Direction((BaseDirection) jp._endNormal);
            Index = jp.Index;
            IsReversed = jp.IsReversed;
        }

        /// <summary>
        /// Vertex 0 becomes the start and vertex 1 the end, and the edge's Sense is stored as
        /// IsReversed. If the curve is not a CircleCurve, _circle stays null and the center and
        /// radius keep their defaults.
        /// </summary>
        public ArcEdge(BaseEdge edge, int index)
        {
            Index = index;
            IsReversed = edge.Sense;
            _startPoint = edge.Vertices[0].Point;
            _endPoint = edge.Vertices[1].Point;
            BaseCurve curve = edge.Curve;
            // The conditional cast yields null instead of throwing when the curve is of another
            // type.
            _circle = (CircleCurve) (curve is CircleCurve ? curve : (BaseCurve) null);
            if ((object) _circle != null)
            {
                _center = _circle.Center;
                _radius = _circle.Radius;
            }
            _interval = edge.Interval;
            // Initial sweep from the model edge's own interval; UpdateCurve replaces it right
            // after.
            _angle = AngleMath.ToDegrees(_interval.End - _interval.Start);
            // The computed interval is not kept, and any exception from this call is ignored.
            try
            {
                ((BaseCurve) _circle).Interval(_startPoint, _endPoint);
            }
            catch
            {
            }
            // Must run before the direction steps, because it sets _midPoint, which
            // ComputeTangentDirection reads.
            UpdateCurve();
            _startNormal = ComputeTangentDirection(DirectionUtil.Normalize((BaseDirection) (_center - _startPoint)), _startPoint, _endPoint, _midPoint);
            _endNormal = ComputeTangentDirection(DirectionUtil.Normalize((BaseDirection) (_center - _endPoint)), _startPoint, _endPoint, _midPoint);
        }

        /// <summary>
        /// Returns a normalized copy, or null when no direction has been computed yet.
        /// </summary>
        public override Direction StartDirectionOf()
        {
            if (_startNormal == (BaseDirection) null)
                return (Direction) null;
            return DirectionUtil.Normalize((BaseDirection) _startNormal);
        }

        public override Direction EndDirectionOf()
        {
            if (_endNormal == (BaseDirection) null)
                return (Direction) null;
            return DirectionUtil.Normalize((BaseDirection) _endNormal);
        }

        /// <summary>
        /// A null point falls back to the start direction. Any other point uses its radial vector
        /// toward the center, so the point need not lie exactly on the arc.
        /// </summary>
        public override Direction DirectionFromPoint(BasePoint3D p3d)
        {
            if (p3d == (BasePoint3D) null)
                return this.StartDirectionOf();
            return ComputeTangentDirection(DirectionUtil.Normalize((BaseDirection) (_center - p3d)), _startPoint, _endPoint, _midPoint);
        }

        /// <summary>
        /// Projects both endpoints into the circle's plane and pushes them radially to exactly
        /// _radius. It then takes the circle's interval between them, evaluates the middle
        /// parameter for _midPoint, and sets the sweep, so an interval from 0 to π gives mid
        /// parameter π/2 and 180 degrees. Exceptions are swallowed, so fields assigned before a
        /// failing step keep their new values and the rest keep their old ones.
        /// </summary>
        private void UpdateCurve()
        {
            try
            {
                Plane plane = new Plane(_circle.Center, _circle.Normal, _circle.SemiAxis);
                _startPoint = (BasePoint3D) ((BasePlane) plane).PointProjection(_startPoint);
                _endPoint = (BasePoint3D) ((BasePlane) plane).PointProjection(_endPoint);
                double num1 = _circle.Center.Distance(_startPoint);
                // Any nonzero mismatch triggers the rescale: with radius 10 and a start 10.2 from
                // the center, the point moves along the same ray to distance 10.
                if (Math.Abs(_radius - num1) > 0.0)
                    _startPoint = (BasePoint3D) (_circle.Center + (BaseDirection) ((BaseDirection) DirectionUtil.Normalize((BaseDirection) (_startPoint - _circle.Center)) * _radius));
                double num2 = _circle.Center.Distance(_endPoint);
                if (Math.Abs(_radius - num2) > 0.0)
                    _endPoint = (BasePoint3D) (_circle.Center + (BaseDirection) ((BaseDirection) DirectionUtil.Normalize((BaseDirection) (_endPoint - _circle.Center)) * _radius));
                BasePoint3D start = _startPoint;
                BasePoint3D end = _endPoint;
                // When IsReversed is false, the interval is taken from the end point to the start
                // point, which decides which side of the circle the midpoint and sweep describe.
                if (!IsReversed)
                {
                    start = _endPoint;
                    end = _startPoint;
                }
                BaseInterval baseInterval = ((BaseCurve) _circle).Interval(start, end);
                // Despite its name, this holds the parameter halfway along the interval, not an
                // index.
                double index = (baseInterval.Start + baseInterval.End) * 0.5;
                BasePoint3D basePoint3D = (BasePoint3D) ((BaseCurve) _circle).Eval(index);
                _interval = baseInterval;
                _midPoint = basePoint3D;
                _angle = AngleMath.ToDegrees(baseInterval.End - baseInterval.Start);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Moves the circle to _center, projects both endpoints into its plane and sets the radius
        /// to the center-to-start distance. If the end point lies at a different distance, it is
        /// slid onto the circle: a 0.02-long line is built through it along the tangent crossed
        /// with the circle normal, and that line is intersected with this arc. With a start
        /// distance of 5 and an end distance of 5.2, the radius becomes 5 and the end moves to the
        /// intersection GetNearPoint picks near the current end.
        /// </summary>
        public void UpdateDCircle()
        {
            _circle.Center = new Point3D(_center);
            ((BaseCurve) _circle).Update();
            Plane plane = new Plane(_circle.Center, _circle.Normal, _circle.SemiAxis);
            _startPoint = (BasePoint3D) ((BasePlane) plane).PointProjection(_startPoint);
            _endPoint = (BasePoint3D) ((BasePlane) plane).PointProjection(_endPoint);
            double ab = DirectionUtil.Distance(Center, _startPoint);
            double bb = DirectionUtil.Distance(Center, _endPoint);
            double num = ab - bb;
            _radius = ab;
            _circle.Radius = ab;
            ((BaseCurve) _circle).Update();
            // Exact comparison, so any difference at all goes on to the end-point correction.
            if (Math.Abs(num) <= 0.0)
                return;
            Direction direction = DirectionUtil.Normalize((BaseDirection) ((BaseDirection) DirectionFromPoint(EndPoint)).CrossProduct(_circle.Normal));
            LineEdge lineEdge = new LineEdge((BasePoint3D) (EndPoint + (BaseDirection) ((BaseDirection) direction * -0.01)), (BasePoint3D) (EndPoint + (BaseDirection) ((BaseDirection) direction * 0.01)));
            BasePoint3D basePoint3D = this.IntersectWith(lineEdge);
            // With no intersection, the end point stays off the circle.
            if (basePoint3D == (BasePoint3D) null)
                return;
            EndPoint = basePoint3D;
        }

        /// <summary>
        /// Public entry to UpdateCurve, used by Reverse after the circle is refitted.
        /// </summary>
        public void UpdateDirected()
        {
            UpdateCurve();
        }

        /// <summary>
        /// Should run after UpdateCurve so that _midPoint matches the current endpoints.
        /// </summary>
        public void UpdateDirections()
        {
            _startNormal = ComputeTangentDirection(DirectionUtil.Normalize((BaseDirection) (_center - _startPoint)), _startPoint, _endPoint, _midPoint);
            _endNormal = ComputeTangentDirection(DirectionUtil.Normalize((BaseDirection) (_center - _endPoint)), _startPoint, _endPoint, _midPoint);
        }

        /// <summary>
        /// First builds the arc plane's normal from (start − mid) × (start − end), then crosses the
        /// given radial vector with it, giving a unit direction perpendicular to the radius within
        /// the arc's plane. Its sign follows the order start, mid, end, so start, mid and end must
        /// not lie on one line.
        /// </summary>
        public static Direction ComputeTangentDirection(Direction normal, BasePoint3D start, BasePoint3D end, BasePoint3D mid)
        {
            Direction direction = DirectionUtil.Normalize((BaseDirection) ((BaseDirection) DirectionUtil.Normalize((BaseDirection) (start - mid))).CrossProduct((BaseDirection) DirectionUtil.Normalize((BaseDirection) (start - end))));
            return DirectionUtil.Normalize((BaseDirection) ((BaseDirection) normal).CrossProduct((BaseDirection) direction));
        }

        public override BasePoint3D IntersectWith(GeometryEntity profileElement)
        {
            // Endpoints that coincide within 1E-05 end the search early, and the other element's
            // own point is returned.
            if (DirectionUtil.Distance(profileElement.StartPoint, StartPoint) < 1E-05 || DirectionUtil.Distance(profileElement.StartPoint, EndPoint) < 1E-05)
                return profileElement.StartPoint;
            if (DirectionUtil.Distance(profileElement.EndPoint, StartPoint) < 1E-05 || DirectionUtil.Distance(profileElement.EndPoint, EndPoint) < 1E-05)
                return profileElement.EndPoint;
            if (profileElement is LineEdge)
            {
                LineCurve curve = new LineCurve((BaseAxis) new Axis(profileElement.StartPoint, (BaseDirection) profileElement.ComputeNormalizedDirection()));
                // The full circle (0 to 2π) is intersected with an unbounded line.
                // GetNearPoint then picks among the candidates, using _endPoint and this
                // arc's interval.
                IntersectCurveData intersectCurveData = ((BaseCurve) _circle).IntersectCurve(new BaseInterval(0.0, 2.0 * Math.PI), (BaseCurve) curve, new BaseInterval(double.MinValue, double.MaxValue), false, (BaseBox) null, false, (BaseSurface) null);
                if (intersectCurveData != null)
                {
                    var basePoint3DList = new List<BasePoint3D>();
                    foreach (IntersectCurveData.Intersection intersection in intersectCurveData)
                        basePoint3DList.Add(intersection.Coord);
                    return GetNearPoint(basePoint3DList, _endPoint, (BaseCurve) _circle, _interval);
                }
                return (BasePoint3D) null;
            }
            // Both full circles are intersected, then GetNearPoint chooses using this arc's end
            // point and interval.
            if (profileElement is ArcEdge)
            {
                var profileElement1 = profileElement as ArcEdge;
                IntersectCurveData intersectCurveData = ((BaseCurve) _circle).IntersectCurve(new BaseInterval(0.0, 2.0 * Math.PI), (BaseCurve) profileElement1._circle, new BaseInterval(0.0, 2.0 * Math.PI), false, (BaseBox) null, false, (BaseSurface) null);
                if (intersectCurveData != null)
                {
                    var basePoint3DList = new List<BasePoint3D>();
                    foreach (IntersectCurveData.Intersection intersection in intersectCurveData)
                        basePoint3DList.Add(intersection.Coord);
                    return GetNearPoint(basePoint3DList, _endPoint, (BaseCurve) _circle, _interval);
                }
                return (BasePoint3D) null;
            }
            // Element types other than LineEdge and ArcEdge give no intersection.
            return (BasePoint3D) null;
        }

        /// <summary>
        /// Swaps copies of the endpoints and flips IsReversed. UpdateDCircle then refits the
        /// circle, UpdateDirected recomputes the interval and midpoint under the new flag, and
        /// UpdateDirections rebuilds the tangents from that midpoint.
        /// </summary>
        public override void Reverse()
        {
            BasePoint3D basePoint3D = new Point3D(_startPoint);
            _startPoint = new Point3D(_endPoint);
            _endPoint = basePoint3D;
            IsReversed = !IsReversed;
            UpdateDCircle();
            UpdateDirected();
            UpdateDirections();
        }

        /// <summary>
        /// Circumference scaled by the sweep fraction: radius 10 and 90 degrees give 2π·10·90/360 ≈
        /// 15.71.
        /// </summary>
        public override double ArcLength()
        {
            return 2.0 * Math.PI * _radius * _angle / 360.0;
        }

        public override double SweepAngleValue()
        {
            return _angle;
        }

        public override double RadiusValue()
        {
            return _radius;
        }
    }

    /// <summary>
    /// Straight segment; its direction is constant, so every direction query returns the same value
    /// wherever it is asked.
    /// </summary>
    public class LineEdge : I.CurveSegment
    {
        private BasePoint3D _startPoint;
        private BasePoint3D _endPoint;

        public override BasePoint3D StartPoint
        {
            get { return _startPoint; }
            set { _startPoint = value; }
        }

        public override BasePoint3D EndPoint
        {
            get { return _endPoint; }
            set { _endPoint = value; }
        }

        /// <summary>
        /// Returns a fresh unit segment from the origin along +Z on each access, so callers may
        /// change it freely.
        /// </summary>
        public static LineEdge ZeroLine
        {
            get { return new LineEdge((BasePoint3D) new Point3D(0.0, 0.0, 0.0), (BasePoint3D) new Point3D(0.0, 0.0, 1.0)); }
        }

        public override Direction EndDirection
        {
            get { return this.ComputeDirection; }
        }

        public override Direction StartDirection
        {
            get { return this.ComputeDirection; }
        }

        /// <summary>
        /// Copies the endpoints of any entity, but keeps Index only from another LineEdge and uses
        /// -1 otherwise; IsReversed is not set here.
        /// </summary>
        public LineEdge(GeometryEntity edge)
        {
            _startPoint = new Point3D(edge.StartPoint);
            _endPoint = new Point3D(edge.EndPoint);
            if (edge is LineEdge)
            {
                Index = edge.Index;
            }
            else
                Index = -1;
        }

        public LineEdge(LineEdge edge)
        {
            _startPoint = new Point3D(edge.StartPoint);
            _endPoint = new Point3D(edge.EndPoint);
            Index = edge.Index;
            IsReversed = edge.IsReversed;
        }

        /// <summary>
        /// Stores the given point objects as they are, with Index -1 and IsReversed true;
        /// UpdateDCircle and FromDirection use this for temporary lines.
        /// </summary>
        public LineEdge(BasePoint3D p1, BasePoint3D p2)
        {
            _startPoint = p1;
            _endPoint = p2;
            Index = -1;
            IsReversed = true;
        }

        /// <summary>
        /// Vertex 0 and vertex 1 become start and end, and the edge's Sense is stored as
        /// IsReversed.
        /// </summary>
        public LineEdge(BaseEdge edge, int index)
        {
            _startPoint = edge.Vertices[0].Point;
            _endPoint = edge.Vertices[1].Point;
            Index = index;
            IsReversed = edge.Sense;
        }

        public override Direction EndDirectionOf()
        {
            return this.ComputeNormalizedDirection();
        }

        public override Direction StartDirectionOf()
        {
            return this.ComputeNormalizedDirection();
        }

        public override Direction DirectionFromPoint(BasePoint3D p3d)
        {
            return this.ComputeNormalizedDirection();
        }

        /// <summary>
        /// Treats both segments as unbounded lines, so the result may lie outside either segment.
        /// An exact intersection is returned first; otherwise the closest points on each line are
        /// found and the one on this line is returned when the gap is under maxDist, else null.
        /// </summary>
        public BasePoint3D IntersectLineNear(LineEdge le, double maxDist)
        {
            Axis axis = new Axis(StartPoint, (BaseDirection) (StartPoint - EndPoint));
            Axis naxis = new Axis(le.StartPoint, (BaseDirection) (le.EndPoint - le.StartPoint));
            Point3D nearPoint = ((BaseAxis) axis).LineIntersection(naxis);
            if (nearPoint != (BasePoint3D) null)
                return (BasePoint3D) nearPoint;
            nearPoint = ((BaseAxis) axis).LineNearPoints(naxis);
            Point3D point3D = ((BaseAxis) naxis).LineNearPoints(axis);
            if (DirectionUtil.Distance((BasePoint3D) nearPoint, (BasePoint3D) point3D) < maxDist)
                return (BasePoint3D) nearPoint;
            return (BasePoint3D) null;
        }

        /// <summary>
        /// Projects p with t = dot(p − s, e − s) / |e − s|² and returns s + t(e − s); a segment
        /// whose squared length is under 1E-05 returns its start. For s=(0,0,0), e=(10,0,0),
        /// p=(15,3,0), t=1.5 gives (15,0,0), and with ignoreOut t is clamped to 1, giving (10,0,0).
        /// </summary>
        public static BasePoint3D ProjectPointOnLine(LineEdge lpe, BasePoint3D p, bool ignoreOut = false)
        {
            double num1 = 1E-05;
            double num2 = Math.Pow(lpe.ArcLength(), 2.0);
            if (num2 < num1)
                return lpe.StartPoint;
            double num3 = VectorMath.Dot((BaseDirection) (p - lpe.StartPoint), (BaseDirection) (lpe.EndPoint - lpe.StartPoint)) / num2;
            if (ignoreOut)
                num3 = Math.Max(0.0, Math.Min(1.0, num3));
            return (BasePoint3D) (lpe.StartPoint + (BaseDirection) VectorMath.Scale(lpe.EndPoint - lpe.StartPoint, num3));
        }

        /// <summary>
        /// Distance from a to its projection: in the example above, 3 unclamped and √34 ≈ 5.83
        /// clamped.
        /// </summary>
        public static double DistanceToPoint(LineEdge l, BasePoint3D a, bool ignoreOut)
        {
            return ((BaseDirection) (ProjectPointOnLine(l, a, ignoreOut) - a)).Magnitude;
        }

        public static double ClampedDistanceToPoint(LineEdge l, BasePoint3D a)
        {
            return DistanceToPoint(l, a, true);
        }

        /// <summary>
        /// Tests shared endpoints within 1E-05 first, then line against line with the same
        /// tolerance. Against an arc, it intersects the arc's full circle with the unbounded line
        /// through this segment and lets GetNearPoint choose within the parameter range between
        /// this segment's endpoints.
        /// </summary>
        public override BasePoint3D IntersectWith(GeometryEntity profileElement)
        {
            if (DirectionUtil.Distance(profileElement.StartPoint, StartPoint) < 1E-05 || DirectionUtil.Distance(profileElement.StartPoint, EndPoint) < 1E-05)
                return profileElement.StartPoint;
            if (DirectionUtil.Distance(profileElement.EndPoint, StartPoint) < 1E-05 || DirectionUtil.Distance(profileElement.EndPoint, EndPoint) < 1E-05)
                return profileElement.EndPoint;
            if (profileElement is LineEdge)
                return IntersectLineNear(profileElement as LineEdge, 1E-05);
            if (profileElement is ArcEdge)
            {
                var arcEdge = profileElement as ArcEdge;
                LineCurve profileElement1 = new LineCurve((BaseAxis) new Axis(StartPoint, (BaseDirection) ComputeNormalizedDirection()));
                IntersectCurveData intersectCurveData = ((BaseCurve) arcEdge.Circle).IntersectCurve(new BaseInterval(0.0, 2.0 * Math.PI), (BaseCurve) profileElement1, new BaseInterval(double.MinValue, double.MaxValue), false, (BaseBox) null, false, (BaseSurface) null);
                if (intersectCurveData != null)
                {
                    var pointsList = new List<BasePoint3D>();
                    foreach (IntersectCurveData.Intersection intersection in intersectCurveData)
                        pointsList.Add(intersection.Coord);
                    return this.GetNearPoint(pointsList, _endPoint, (BaseCurve) profileElement1, (BaseInterval) new Interval(((BaseCurve) profileElement1).Parameterize(_startPoint), ((BaseCurve) profileElement1).Parameterize(_endPoint)));
                }
                return (BasePoint3D) null;
            }
            return (BasePoint3D) null;
        }

        /// <summary>
        /// Only swaps the endpoints; unlike ArcEdge.Reverse, IsReversed is left unchanged.
        /// </summary>
        public override void Reverse()
        {
            BasePoint3D p1 = StartPoint;
            StartPoint = EndPoint;
            EndPoint = p1;
        }

        /// <summary>
        /// Point (1,0,0), direction (0,1,0) and length 2 give a segment ending at (1,2,0); the
        /// direction is scaled as given, not normalized here.
        /// </summary>
        public static LineEdge FromDirection(BasePoint3D point, Direction direction, double length = 1.0)
        {
            return new LineEdge(point, (BasePoint3D) (point + (BaseDirection) ((BaseDirection) direction * length)));
        }

        /// <summary>
        /// A missing endpoint gives length 0 rather than an exception.
        /// </summary>
        public override double ArcLength()
        {
            if (_startPoint == (BasePoint3D) null || _endPoint == (BasePoint3D) null)
                return 0.0;
            return DirectionUtil.Distance(_startPoint, _endPoint);
        }

        /// <summary>
        /// Lines have no sweep or radius, so both measures report 0.
        /// </summary>
        public override double SweepAngleValue()
        {
            return 0.0;
        }

        public override double RadiusValue()
        {
            return 0.0;
        }
    }

    /// <summary>
    /// Answers point queries against one surface: IntersectCurve returns the coordinates where a
    /// curve meets it, as new Point3D objects, and returns an empty array when there are none.
    /// FindExtremePoint always throws NotSupportedException.
    /// </summary>
    [Obfuscation(Exclude = false)]
    public class SurfaceCurveIntersector : IPointSolver
    {
        private BaseSurface _surface;

        public Point3D[] IntersectCurve(BaseCurve unknown, BaseInterval baseInterval)
        {
            var pointList = new List<Point3D>();
            IntersectCurveSurfaceData intersectCurveSurfaceData = _surface.IntersectCurve(unknown, baseInterval, false, (BaseBox) null);
            if (intersectCurveSurfaceData != null && intersectCurveSurfaceData.Length > 0U)
            {
                for (uint index = 0U; index < intersectCurveSurfaceData.Length; ++index)
                    pointList.Add(new Point3D(intersectCurveSurfaceData[index].Coord));
            }
            return pointList.ToArray();
        }

        public Point3D FindExtremePoint(BaseDirection x, BaseDirection y, BaseDirection z)
        {
            throw new NotSupportedException(ResourceStrings.LookupString4383());
        }

        public SurfaceCurveIntersector(BaseSurface surface)
        {
            this._surface = surface;
        }

        /// <summary>
        /// Returns a FaceProbe only when the reference points to a face, built from the topology of
        /// a newly created reference; any other topology gives null.
        /// </summary>
        public static FaceProbe FromTopolReference(TopolReference a)
        {
            if (a.Topol is BaseFace)
            {
                ModelTopol topol = a.Topol.CreateReference().Topol;
                return new FaceProbe((BaseFace) (topol is BaseFace ? topol : (BaseFace) null));
            }
            return (FaceProbe) null;
        }
    }
}

namespace Dimensioning
{
    /// <summary>
    /// Resolves a file by name, copies it into the temp folder and deletes the copy on Dispose. If
    /// the copy fails, all three paths are reset to the same value they start with.
    /// </summary>
    public class TempFileCopy : IDisposable
    {
        private string _originalName = ResourceStrings.CachedText004();
        private string _sourcePath = ResourceStrings.CachedText004();
        private string _tempPath = ResourceStrings.CachedText004();

        public string OriginalName
        {
            get { return this._originalName; }
        }

        public string SourcePath
        {
            get { return this._sourcePath; }
        }

        public string TempPath
        {
            get { return this._tempPath; }
        }

        /// <summary>
        /// Needs all three strings non-empty and both the source and the copy still on disk.
        /// </summary>
        public bool IsValid
        {
            get
            {
                if (string.IsNullOrEmpty(this._originalName) || string.IsNullOrEmpty(_sourcePath) || string.IsNullOrEmpty(_tempPath))
                    return false;
                return File.Exists(_sourcePath) && File.Exists(_tempPath);
            }
        }

        public TempFileCopy(string name)
        {
            // Exceptions from path lookup or FileInfo occur outside the try, so they leave the
            // constructor.
            _sourcePath = TFlex.Application.FindPathName(name);
            _originalName = name;
            var fileInfo = new FileInfo(_sourcePath);
            // The temp name is a new GUID, a separator and the source file name, so repeated
            // copies of the same file do not collide.
            _tempPath = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString() + ResourceStrings.TempNameSeparator() + fileInfo.Name);
            try
            {
                File.Copy(_sourcePath, _tempPath);
            }
            catch (Exception)
            {
                _originalName = ResourceStrings.CachedText004();
                _sourcePath = ResourceStrings.CachedText004();
                _tempPath = ResourceStrings.CachedText004();
            }
        }

        /// <summary>
        /// Deletes the copy only while IsValid holds, which also requires the source file to still
        /// exist; delete failures are ignored.
        /// </summary>
        public void Dispose()
        {
            if (!IsValid)
                return;
            try
            {
                if (File.Exists(_tempPath))
                    File.Delete(_tempPath);
            }
            catch (Exception)
            {
            }
        }
    }

    /// <summary>
    /// Comparer for untyped values that prefers numeric order and falls back to other orderings in
    /// a fixed sequence.
    /// </summary>
    public class SortOrderComparer : IComparer
    {
        private SortDirection _direction;

        public SortOrderComparer(SortDirection direction)
        {
            _direction = direction;
        }

        /// <summary>
        /// Checks run in order: both double, both int, both text parsable as double, then as int,
        /// both IComparable, null handling, and finally text order. So "10" against "9" compares as
        /// 10 &gt; 9, not as text. With one null, the null sorts first when ascending; Descending
        /// reverses every result.
        /// </summary>
        public int Compare(object x, object y)
        {
            int result;
            double doubleX;
            double doubleY;
            int intX;
            int intY;
            if (x is double && y is double)
                result = ((double) x).CompareTo((double) y);
            else if (x is int && y is int)
                result = ((int) x).CompareTo((int) y);
            else if (x != null && y != null && TryParse(x.ToString(), out doubleX) && TryParse(y.ToString(), out doubleY))
                result = doubleX.CompareTo(doubleY);
            else if (x != null && y != null && TryParse(x.ToString(), out intX) && TryParse(y.ToString(), out intY))
                result = intX.CompareTo(intY);
            else if (x is IComparable && y is IComparable)
                result = ((IComparable) x).CompareTo(y);
            else if (x == null || y == null)
                result = x == null && y == null ? 0 : (x == null ? -1 : 1);
            else
                result = x.ToString().CompareTo(y.ToString());
            if (_direction == SortDirection.Descending)
                result *= -1;
            return result;
        }

        /// <summary>
        /// Parses with the current culture's number format.
        /// </summary>
        private bool TryParse(string text, out double value)
        {
            return double.TryParse(text, out value);
        }

        private bool TryParse(string text, out int value)
        {
            return int.TryParse(text, out value);
        }

        public enum SortDirection
        {
            Ascending = 0,
            Descending = 1,
        }
    }
}

namespace App.Fragments
{
    /// <summary>
    /// Wraps a topology reference as an identified item: the id is its ObjectId cast to uint, or 0
    /// when the reference is null.
    /// </summary>
    [Obfuscation(Exclude = false)]
    public class TopolReferenceItem : IIdentified
    {
        private TopolReference _reference;

        public uint GetId
        {
            get
            {
                if ((object) this._reference != null)
                    return (uint) ((ModelObject) _reference).ObjectId;
                return 0U;
            }
        }

        /// <summary>
        /// The document argument is not used; the wrapped reference itself is returned.
        /// </summary>
        public ModelObject GetObject(Document document)
        {
            return (ModelObject) this._reference;
        }

        public TopolReferenceItem(TopolReference reference)
        {
            this._reference = reference;
        }

        // IIdentified reads the id through a method; it stands here as a property.
        uint IIdentified.GetId() => GetId;
    }
}
