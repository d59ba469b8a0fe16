/*
 * Wraps a TFlex polyline as a CurveGeometry whose parameter runs from 0 to 1 over the vertex count
 * rather than over arc length. The constructor and SetRange cache the summed segment length, which
 * Measure scales by an interval's parameter width. PointAt, DistanceTo and BuildOutline map
 * between parameters and vertex indices by multiplying or dividing by the point count, while
 * BuildConstruction, Copy and ToPoints carry every vertex over unchanged.
 */
using Geometry;
using System.Collections.Generic;
using TFlex.Model;
using TFlex.Model.Model2D;
using TFlex.Model.Model3D.Geometry;

namespace Core
{
    internal class SplineData : CurveGeometry
    {
        private TFlex.Drawing.Polyline _initialPoints;
        /// <summary>
        /// Sum of segment lengths, recomputed whenever the constructor or SetRange sets the points.
        /// </summary>
        private double _length;

        public CurveKind Kind => CurveKind.Polyline;

        public SplineData(TFlex.Drawing.Polyline points)
        {
            _initialPoints = points;

            CalculateSplineLength();
        }

        /// <summary>
        /// With fewer than two vertices the loop does not run and the length is 0. Example: (0,0),
        /// (3,4), (3,10) gives 5 + 6 = 11.
        /// </summary>
        private void CalculateSplineLength()
        {
            int cnt = _initialPoints.get_PointCount(0);
            double length = 0;

            for(int i = 0; i < cnt -1; i++)
            {
                int j = i + 1;
                if (j < cnt)
                {
                    Point2D point1 = new Point2D(_initialPoints.get_X(i), _initialPoints.get_Y(i));
                    Point2D point2 = new Point2D(_initialPoints.get_X(j), _initialPoints.get_Y(j));

                    length += point1.DistanceTo(point2);
                }
            }

            _length = length;
        }

        /// <summary>
        /// Adds every vertex in order; the page is set only when one is passed.
        /// </summary>
        public Construction BuildConstruction(
            Document doc,
            Page page = null)
        {
            SplineConstruction splineConstruction =
                new SplineConstruction(doc);

            int cnt = _initialPoints.get_PointCount(0);

            List<Point2D> points = new List<Point2D>();

            for (int i = 0; i < cnt; ++i)
            {
                points.Add(new Point2D(_initialPoints.get_X(i), _initialPoints.get_Y(i)));
            }

            points.ForEach(p => splineConstruction.AddPoint(p, 1));

            if(page != null)
            {
                splineConstruction.Page = page;
            }

            return splineConstruction;
        }

        /// <summary>
        /// Both bounds are scaled by the vertex count and truncated, and vertices from the start
        /// index up to, but not including, the end index are taken. Example: 10 vertices and 0.2 to
        /// 0.5 give vertices 2, 3 and 4. Out-of-range or reversed indices still produce an outline,
        /// with no points.
        /// </summary>
        public Outline BuildOutline(BaseInterval alongSplineLengthInterval, Document doc, Page page = null)
        {
            int pointsCount = _initialPoints.get_PointCount(0);

            List<Point2D> points = new List<Point2D>();

            int startPointIndex = (int)(pointsCount * alongSplineLengthInterval.Start);
            int endPointIndex = (int)(pointsCount * alongSplineLengthInterval.End);

            if (startPointIndex <= pointsCount &&
                endPointIndex <= pointsCount &&
                startPointIndex >= 0 &&
                endPointIndex >= 0 &&
                startPointIndex <= endPointIndex)
            {
                for(int i = startPointIndex; i < endPointIndex; i++)
                {
                    points.Add(new Point2D(_initialPoints.get_X(i), _initialPoints.get_Y(i)));
                }
            }

            List<TFlex.Drawing.Point> polylinePoints = new List<TFlex.Drawing.Point>();

            points.ForEach(p => polylinePoints.Add(p));

            PolylineGeometry geometry = new PolylineGeometry(polylinePoints);
            PolylineOutline outline = new PolylineOutline(doc, geometry);

            if(page != null)
            {
                outline.Page = page;
            }

            return outline;
        }

        /// <summary>
        /// The position pCount * t picks a vertex when it is a whole number, otherwise the midpoint
        /// of its two neighbours. Example: with 5 vertices, t = 0.5 gives 2.5, the midpoint of
        /// vertices 2 and 3; t = 0.9 and t = 1 fall past the last index and return the last vertex.
        /// A t outside 0 to 1 returns (0, 0).
        /// </summary>
        public Point2D PointAt(double t)
        {
            Point2D point = new Point2D();

            if (t >= 0 && t <= 1)
            {
                int pCount = this._initialPoints.get_PointCount(0);

                double paramPt = pCount * t;

                if (paramPt % 1 == 0 && paramPt >= 0 && paramPt < pCount)
                {
                    point = new Point2D(this._initialPoints.get_X((int)paramPt),
                                        this._initialPoints.get_Y((int)paramPt));
                }
                else
                {
                    int paramPt1 = (int)paramPt;
                    int paramPt2 = (int)(paramPt + 1);

                    if (paramPt1 >= 0 && paramPt1 < pCount && paramPt2 >= 0 && paramPt2 < pCount)
                    {
                        Point2D pt1 = new Point2D(this._initialPoints.get_X(paramPt1), this._initialPoints.get_Y(paramPt1));
                        Point2D pt2 = new Point2D(this._initialPoints.get_X(paramPt2), this._initialPoints.get_Y(paramPt2));

                        return pt1 + (pt2 - pt1) / 2;
                    }
                    else
                    {
                        point = new Point2D(this._initialPoints.get_X(pCount - 1),
                                            this._initialPoints.get_Y(pCount - 1));
                    }

                }
            }

            return point;
        }

        /// <summary>
        /// Returns a parameter, not a distance: the nearest vertex's index divided by the vertex
        /// count, which is the scale PointAt uses. Example: nearest vertex 3 of 10 gives 0.3; on a
        /// tie the earlier vertex is kept.
        /// </summary>
        public double DistanceTo(Point2D point)
        {
            int pointsCount = _initialPoints.get_PointCount(0);

            double minDist = double.MaxValue;
            int index = -1;

            for (int i = 0; i < pointsCount; i++)
            {
                Point2D p = new Point2D(_initialPoints.get_X(i), _initialPoints.get_Y(i));

                double localDist = p.DistanceTo(point);

                if (localDist < minDist)
                {
                    minDist = localDist;
                    index = i;
                }
            }

            return (double)index / (double)pointsCount;
        }

        /// <summary>
        /// Example: a cached length of 20 and an interval of 0.25 to 0.75 give 10. Bounds outside 0
        /// to 1, or a Start not below End, give 0.
        /// </summary>
        public double Measure(BaseInterval interval)
        {
            if (interval.Start >= 0 && interval.Start <= 1 &&
                interval.End >= 0 && interval.End <= 1 &&
                interval.Start < interval.End)
            {
                double paramLength = interval.End - interval.Start;

                return _length * paramLength;
            }

            return 0;
        }

        /// <summary>
        /// Translates every vertex into a new polyline, then recomputes the cached length.
        /// </summary>
        public void SetRange(double dx, double dy)
        {
            TFlex.Drawing.Polyline polyline = new TFlex.Drawing.Polyline();
            int pointCount = _initialPoints.get_PointCount(0);

            for (int i = 0; i < pointCount; i++)
            {
                polyline.Add(_initialPoints.get_X(i) + dx, _initialPoints.get_Y(i) + dy);
            }

            _initialPoints = polyline;
            CalculateSplineLength();
        }

        /// <summary>
        /// The result wraps its own polyline, so a later SetRange on it leaves this instance's
        /// vertices in place.
        /// </summary>
        public CurveGeometry Copy()
        {
            TFlex.Drawing.Polyline polyline = new TFlex.Drawing.Polyline();
            int pointCount = _initialPoints.get_PointCount(0);

            for (int i = 0; i < pointCount; i++)
            {
                polyline.Add(_initialPoints.get_X(i), _initialPoints.get_Y(i));
            }

            _initialPoints = polyline;
            return new SplineData(polyline);
        }

        /// <summary>
        /// A point is on the curve when, for some segment, the cosine between the segment and the
        /// direction from its start to the point is within step of 1, and the point is no farther
        /// from that start than the segment is long. The first matching segment ends the search.
        /// </summary>
        public bool Contains(Point2D point)
        {
            bool isIn = false;

            double step = 0.0001;

            int cnt = _initialPoints.get_PointCount(0);

            for (int i = 0; i < cnt - 1; i++)
            {
                int j = i + 1;

                Point2D p1 = new Point2D(_initialPoints.get_X(i), _initialPoints.get_Y(i));
                Vector2D dir0 = new Point2D(_initialPoints.get_X(j), _initialPoints.get_Y(j)) - p1;
                Vector2D dir1 = point - p1;

                double projection = dir0.Normalized() * dir1.Normalized();

                if(1 - projection <= step &&
                    dir0.Length >= dir1.Length)
                {
                    isIn = true;
                    break;
                }
            }

            return isIn;
        }

        /// <summary>
        /// Picks the segment whose start vertex is nearest, then projects onto the infinite line
        /// through it, so the result may lie beyond that segment. The last vertex is never a start
        /// candidate.
        /// </summary>
        public Point2D Project(Point2D point)
        {
            int cnt = _initialPoints.get_PointCount(0);

            Point2D p1 = default;
            Point2D p2 = default;
            double minDist = double.MaxValue;

            // Перебираем все сегменты, чтобы найти точку
            // ближайшую к данной
            for (int i = 0; i < cnt - 1; i++)
            {
                int j = i + 1;

                Point2D pp1 = new Point2D(_initialPoints.get_X(i), _initialPoints.get_Y(i));

                double dist = pp1.DistanceTo(point);
                if(dist < minDist)
                {
                    minDist = dist;
                    p1 = pp1;
                    p2 = new Point2D(_initialPoints.get_X(j), _initialPoints.get_Y(j));
                }
            }

            Axis2D line = new Axis2D(p1, (p2 - p1).Normalized());

            return line.Project(point);
        }

        /// <summary>
        /// Returns a new array, so changing it leaves the polyline untouched.
        /// </summary>
        internal Point2D[] ToPoints()
        {
            List<Point2D> points = new List<Point2D>();
            int pointCount = _initialPoints.get_PointCount(0);

            for (int i = 0; i < pointCount; i++)
            {
                points.Add(new Point2D(_initialPoints.get_X(i), _initialPoints.get_Y(i)));
            }

            return points.ToArray();
        }

        CurveKind CurveGeometry.Kind() => Kind;
    }
}
