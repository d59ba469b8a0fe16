/*
 * Computes where axis frames meet each other or a plane, and returns each meeting as an
 * IntersectionPoint with a location, curve kinds, a contact role and up to three axis frames.
 * Frames are told apart by CurveKind2: Circle frames are treated as circles and YuPoint frames as
 * straight lines. IntersectAxes and IntersectPlane choose a path by frame kind. Circle–line and
 * plane–circle cases work through a plane built from the circle and may end in
 * IntersectCoplanarLine. Circle–circle and line–line cases hand both curves to IntersectCurve.
 * Results come from the private constructor and are filled field by field, so which frames are set
 * depends on the path that built them.
 */
using System;
using System.Collections.Generic;
using Shapes;
using TFlex.Model.Model3D.Geometry;

namespace Core
{
    public class IntersectionPoint
    {
        public Point3D Location => location;
        public CurveKind2 PrimaryKind { get => primaryKind; private set => primaryKind = value; }
        public CurveKind2 SecondaryKind { get => secondaryKind; private set => secondaryKind = value; }
        public PointRole ContactKind { get => contactKind; private set => contactKind = value; }
        public AxisFrame ThirdAxis { get => thirdAxis; private set => thirdAxis = value; }
        public AxisFrame FirstAxis { get => firstAxis; private set => firstAxis = value; }
        public AxisFrame SecondAxis { get => secondAxis; private set => secondAxis = value; }
        public double Offset => offset;
        /// <summary>
        /// Each Invert method keeps the center and negates the normal, storing a newly built
        /// AxisFrame rather than changing the existing one.
        /// </summary>
        public void InvertThirdAxis()
        {
            ThirdAxis = new AxisFrame(ThirdAxis.Center, ThirdAxis.Normal * -1);
        }
        public void InvertSecondAxis()
        {
            SecondAxis = new AxisFrame(SecondAxis.Center, SecondAxis.Normal * -1);
        }
        public void InvertFirstAxis()
        {
            FirstAxis = new AxisFrame(FirstAxis.Center, FirstAxis.Normal * -1);
        }
        /// <summary>
        /// Used by the static builders below, which then assign location, kinds and frames
        /// directly.
        /// </summary>
        private IntersectionPoint()
        {
        }
        /// <summary>
        /// Copies the point and centers all three frames on that copy, with FirstAxis along axis,
        /// SecondAxis along zAxis and ThirdAxis along xAxis. Kinds and ContactKind keep their
        /// default values.
        /// </summary>
        public IntersectionPoint(BasePoint3D point, BaseDirection axis, BaseDirection zAxis, BaseDirection xAxis)
        {
            location = new Point3D(point);
            FirstAxis = new AxisFrame(location, axis);
            SecondAxis = new AxisFrame(location, zAxis);
            ThirdAxis = new AxisFrame(location, xAxis);
        }
        /// <summary>
        /// Gives a Point3D newly built from the location rather than the stored one, and converts a
        /// null IntersectionPoint to null.
        /// </summary>
        public static implicit operator BasePoint3D(IntersectionPoint p) => p != null ? new Point3D(p.location) : null;
        private Point3D location = null;
        private AxisFrame firstFrame = null;
        private AxisFrame secondFrame = null;
        private double offset = 0;
        private CurveKind2 primaryKind;
        private CurveKind2 secondaryKind;
        private PointRole contactKind;
        private AxisFrame thirdAxis;
        private AxisFrame firstAxis;
        private AxisFrame secondAxis;
        /// <summary>
        /// Needs FirstAxis and SecondAxis to be set. Points from the public constructor and from
        /// the plane paths have them, but points from the circle–line paths do not.
        /// </summary>
        public Plane ToPlane()
        {
            return new Plane(Location, FirstAxis.Normal, SecondAxis.Normal);
        }
        /// <summary>
        /// A line-first, circle-second pair is swapped by recursion, so only the circle-first form
        /// is handled. Any other pair of kinds returns an empty array.
        /// </summary>
        public static IntersectionPoint[] IntersectAxes(AxisFrame first, AxisFrame second)
        {
            var _result = new List<IntersectionPoint>();
            if (first.Kind == CurveKind2.Circle && second.Kind == CurveKind2.YuPoint)
            {
                _result.AddRange(IntersectCircleLine((CircleAxis)first, second));
            }
            else if (first.Kind == CurveKind2.YuPoint && second.Kind == CurveKind2.Circle)
            {
                return IntersectAxes(second, first);
            }
            else if (first.Kind == CurveKind2.Circle && second.Kind == CurveKind2.Circle)
            {
                var _thisC = first.ToCurve();
                var _targetC = second.ToCurve();
                // Both circles are searched over the parameter range 0 to 2π. At each hit,
                // ThirdAxis comes from the first circle's AxisThrough and SecondAxis follows its
                // DirectionAt. FirstAxis is SecondAxis crossed with ThirdAxis, so the frame
                // depends only on the first circle.
                var _intersection = _thisC.IntersectCurve(new Interval(0, 2 * Math.PI), _targetC, new Interval(0, 2 * Math.PI), false, null, false, null);
                if (_intersection != null)
                {
                    foreach (IntersectCurveData.Intersection intersection in _intersection)
                    {
                        var _result1 = new IntersectionPoint();
                        _result1.location = new Point3D(intersection.Coord);
                        _result1.firstFrame = first;
                        _result1.secondFrame = second;
                        _result1.ThirdAxis = new AxisFrame(first.AxisThrough(new Point3D(intersection.Coord)));
                        _result1.SecondAxis = new AxisFrame(new AxisFrame(intersection.Coord, first.DirectionAt(new Point3D(intersection.Coord))));
                        _result1.FirstAxis = new AxisFrame(new AxisFrame(intersection.Coord, _result1.SecondAxis.Normal.CrossProduct(_result1.ThirdAxis.Normal)));
                        _result.Add(_result1);
                    }
                }
            }
            else if (first.Kind == CurveKind2.YuPoint && second.Kind == CurveKind2.YuPoint)
            {
                var _1st = first.ToCurve();
                var _2nd = second.ToCurve();
                // Each line is searched over parameters −1000 to 1000. FirstAxis uses MakeOrtho of
                // the first line's direction and ThirdAxis uses that direction itself. SecondAxis
                // is FirstAxis crossed with that direction.
                var _intersection = _1st.IntersectCurve(new Interval(-1000, 1000), _2nd, new Interval(-1000, 1000), false, null, false, null);
                if (_intersection != null)
                {
                    foreach (IntersectCurveData.Intersection intersection in _intersection)
                    {
                        var _result1 = new IntersectionPoint();
                        _result1.location = new Point3D(intersection.Coord);
                        _result1.firstFrame = first;
                        _result1.secondFrame = second;
                        _result1.FirstAxis = new AxisFrame(new Axis(intersection.Coord, first.Normal.MakeOrtho()));
                        _result1.ThirdAxis = new AxisFrame(new AxisFrame(intersection.Coord, first.Normal));
                        _result1.SecondAxis = new AxisFrame(new Axis(intersection.Coord, _result1.FirstAxis.Normal.CrossProduct(first.Normal)));
                        _result.Add(_result1);
                    }
                }
            }
            return _result.ToArray();
        }
        public static IntersectionPoint[] IntersectPlane(AxisFrame frame, BasePlane plane)
        {
            var _result = new List<IntersectionPoint>();
            if (frame.Kind == CurveKind2.Circle)
            {
                _result.AddRange(IntersectPlaneCircle(plane, (CircleAxis)frame));
            }
            else if (frame.Kind == CurveKind2.YuPoint)
            {
                // A line frame meets the plane at no more than one point. If LineIntersection
                // returns one, FirstAxis follows the plane normal, SecondAxis follows the plane's
                // X axis and ThirdAxis comes from the line through that point.
                var axis = new Axis(frame.Center, frame.Normal);
                var _result1 = plane.LineIntersection(axis);
                if (_result1 != null)
                {
                    var _point = new IntersectionPoint();
                    _point.location = _result1;
                    _point.PrimaryKind = CurveKind2.GU;
                    _point.firstFrame = frame;
                    _point.ContactKind = PointRole.Gx;
                    _point.FirstAxis = new AxisFrame(_result1, plane.Normal);
                    _point.SecondAxis = new AxisFrame(_result1, plane.XAxis);
                    _point.ThirdAxis = new AxisFrame(frame.AxisThrough(_result1));
                    _result.Add(_point);
                }
            }
            return _result.ToArray();
        }
        /// <summary>
        /// Crosses the line with the circle's plane first and compares the crossing's distance from
        /// the center with the radius, using a tolerance of 0.00001. A crossing strictly inside the
        /// circle adds no point.
        /// </summary>
        private static IntersectionPoint[] IntersectCircleLine(CircleAxis circle, AxisFrame line)
        {
            var _result = new List<IntersectionPoint>();
            var _p = new Plane(circle.Center, circle.Normal, circle.SemiAxis);
            var _p1 = _p.LineIntersection(new Axis(line.Center, line.Normal));
            if (_p1 != null)
            {
                var vc = _p1 - circle.Center;
                var _l = vc.Magnitude;
                // If the crossing lies beyond the radius, the nearest circle point in that
                // direction is returned as Gx. Example: center at the origin, radius 2, crossing
                // at (5,0,0): the length 5 exceeds 2.00001, so (2,0,0) is returned.
                if (_l > circle.Radius + 0.00001)
                {
                    var _p2 = circle.Center + vc.NormalizedVector() * circle.Radius;
                    var _point = new IntersectionPoint();
                    _point.firstFrame = circle;
                    _point.secondFrame = line;
                    _point.PrimaryKind = CurveKind2.Circle;
                    _point.SecondaryKind = CurveKind2.GU;
                    _point.location = _p2;
                    _point.ContactKind = PointRole.Gx;
                    _result.Add(_point);
                }
                else if (Math.Abs(_l - circle.Radius) < 0.00001)
                {
                    var _point = new IntersectionPoint();
                    _point.firstFrame = circle;
                    _point.secondFrame = line;
                    _point.PrimaryKind = CurveKind2.Circle;
                    _point.SecondaryKind = CurveKind2.GU;
                    _point.location = _p1;
                    _point.ContactKind = PointRole.GX;
                    _result.Add(_point);
                }
            }
            else
            {
                // When there is no crossing, the line is handled only if its center lies on the
                // circle's plane within 0.00001.
                if (_p.PointProjection(line.Center).Distance(line.Center) < 0.00001)
                {
                    var _points = IntersectCoplanarLine(circle, line);
                    _result.AddRange(_points);
                }
            }
            return _result.ToArray();
        }
        /// <summary>
        /// Works from the point of the line closest to the circle's center. A distance above the
        /// radius gives one Gx point on the circle facing the line. A distance within 0.00001 of
        /// the radius gives that closest point as GX. A smaller distance gives two GY points.
        /// </summary>
        private static IntersectionPoint[] IntersectCoplanarLine(CircleAxis circle, AxisFrame line)
        {
            var _result = new List<IntersectionPoint>();
            var _p = line.ClosestPoint(circle.Center);
            var _l = circle.Center.Distance(_p);
            if (_l > circle.Radius)
            {
                var _vc1 = _p - circle.Center;
                _vc1 = _vc1.NormalizedVector();
                var _point = new IntersectionPoint();
                _point.firstFrame = circle;
                _point.secondFrame = line;
                _point.PrimaryKind = CurveKind2.Circle;
                _point.SecondaryKind = CurveKind2.GU;
                _point.location = circle.Center + _vc1 * circle.Radius;
                _point.ContactKind = PointRole.Gx;
                _result.Add(_point);
            }
            else if (Math.Abs(_l - circle.Radius) < 0.00001)
            {
                var _point = new IntersectionPoint();
                _point.firstFrame = circle;
                _point.secondFrame = line;
                _point.PrimaryKind = CurveKind2.Circle;
                _point.SecondaryKind = CurveKind2.GU;
                _point.location = _p;
                _point.ContactKind = PointRole.GX;
                _result.Add(_point);
            }
            else
            {
                // Half-chord length: cos(asin(l/r))·r equals √(r² − l²). Example: r = 5 and l = 3
                // give 4, so the two points lie 4 units either side of the closest point along the
                // line.
                var _r = Math.Cos(Math.Asin(_l / circle.Radius)) * circle.Radius;
                var _ray = new AxisFrame(_p, line.Normal);
                var _p1 = _ray.PointAt(_r);
                var _p2 = _ray.PointAt(0 - _r);
                var _point = new IntersectionPoint();
                _point.firstFrame = circle;
                _point.secondFrame = line;
                _point.PrimaryKind = CurveKind2.Circle;
                _point.SecondaryKind = CurveKind2.GU;
                _point.location = _p1;
                _point.ContactKind = PointRole.GY;
                var _point2 = new IntersectionPoint();
                _point2.firstFrame = circle;
                _point2.secondFrame = line;
                _point2.PrimaryKind = CurveKind2.Circle;
                _point2.SecondaryKind = CurveKind2.GU;
                _point2.location = _p2;
                _point2.ContactKind = PointRole.GY;
                _result.Add(_point);
                _result.Add(_point2);
            }
            return _result.ToArray();
        }
        /// <summary>
        /// Cuts the circle's plane with the given plane to get a line, then solves that line as
        /// coplanar with the circle. Each point then gets its frames from the circle and the plane.
        /// If PlaneIntersection returns null, the result is empty.
        /// </summary>
        private static IntersectionPoint[] IntersectPlaneCircle(BasePlane plane, CircleAxis circle)
        {
            var _result = new List<IntersectionPoint>();
            var _p = new Plane(circle.Center, circle.Normal, circle.SemiAxis);
            var _l = plane.PlaneIntersection(_p);
            if (_l != null)
            {
                _result.AddRange(IntersectCoplanarLine(circle, new AxisFrame(_l)));
                foreach (var _cj in _result)
                {
                    circle.AngleOf(_cj.Location);
                    _cj.ThirdAxis = new AxisFrame(((AxisFrame)circle).AxisThrough(_cj.Location));
                    _cj.FirstAxis = new AxisFrame(_cj.Location, plane.Normal);
                    _cj.SecondAxis = new AxisFrame(_cj.Location, plane.XAxis);
                }
            }
            return _result.ToArray();
        }
    }
}
