/*
 * Frame2D is a 2D coordinate frame made of an origin and two axis lines, converting points between
 * its local coordinates and world coordinates. Segment is the abstract piece that Contour chains
 * together. Each segment reports its ends, its length and its span of the contour's 0 to 1
 * parameter, draws itself and builds outlines while passing nodes along. It also turns itself into
 * a 3D CurveSpan. SegmentChain gathers those spans with the contour's kind and is what
 * Contour.Build returns.
 */
using GeometryTools;
using System;
using System.Collections.Generic;
using System.Linq;
using Shapes;

namespace Geometry2
{
    public struct Frame2D
    {
        public Line2D AxisX()
        {
            return this.axisX;
        }
        public Line2D AxisY()
        {
            return this.axisY;
        }
        /// <summary>
        /// Both axes start at origin; the Y axis follows the perpendicular of direction, and both
        /// directions are normalized.
        /// </summary>
        public Frame2D(TFlex.Drawing.Point origin, Vector2D direction)
        {
            this.origin = origin;
            this.axisX = new Line2D(this.origin, direction.Normalized());
            this.axisY = new Line2D(this.origin, direction.Perpendicular().Normalized());
        }
        public Frame2D(TFlex.Drawing.Point origin, Vector2D directionX, Vector2D directionY)
        {
            this.origin = origin;
            this.axisX = new Line2D(this.origin, directionX.Normalized());
            this.axisY = new Line2D(this.origin, directionY.Normalized());
        }
        /// <summary>
        /// Origin is where the two lines meet; their directions are kept as given, without
        /// normalizing.
        /// </summary>
        public Frame2D(Line2D lineX, Line2D lineY)
        {
            TFlex.Drawing.Point point = Line2D.Intersect(lineX, lineY);
            this.origin = point;
            this.axisX = new Line2D(this.origin, lineX.Direction);
            this.axisY = new Line2D(this.origin, lineY.Direction);
        }
        /// <summary>
        /// Keeps the origin and rebuilds each axis against the line through origin along direction.
        /// The axis tip, origin plus its direction, is projected onto that line. When the tip lies
        /// farther than Core.Tolerances.fstna from it, the new axis runs from origin to the point
        /// at twice that distance along the line from the tip toward its projection. Otherwise the
        /// old axis is kept.
        /// </summary>
        public Frame2D Normalize(Vector2D direction)
        {
            Frame2D result = default(Frame2D);
            Line2D line = new Line2D(this.origin, direction);
            TFlex.Drawing.Point point = this.axisX.Origin + this.axisX.Direction;
            TFlex.Drawing.Point point2 = this.axisY.Origin + this.axisY.Direction;
            TFlex.Drawing.Point pt = line.ProjectPoint(point);
            TFlex.Drawing.Point pt2 = line.ProjectPoint(point2);
            Line2D x = new Line2D(point, Vector2D.Difference(pt, point));
            Line2D y = new Line2D(point2, Vector2D.Difference(pt2, point2));
            double distanceX = GeometryMath.DistanceTo(point, pt);
            double distanceY = GeometryMath.DistanceTo(point2, pt2);
            result.origin = this.origin;
            if (Math.Abs(distanceX) > Core.Tolerances.fstna)
            {
                TFlex.Drawing.Point pt3 = x.PointAt(2.0 * distanceX);
                result.axisX = new Line2D(result.origin, Vector2D.Difference(pt3, result.origin));
            }
            else
            {
                result.axisX = this.axisX;
            }
            if (Math.Abs(distanceY) > Core.Tolerances.fstna)
            {
                TFlex.Drawing.Point pt4 = y.PointAt(2.0 * distanceY);
                result.axisY = new Line2D(result.origin, Vector2D.Difference(pt4, result.origin));
            }
            else
            {
                result.axisY = this.axisY;
            }
            return result;
        }
        /// <summary>
        /// Example: origin (10, 0), X direction (0, 1), Y direction (-1, 0) and local (2, 3) give
        /// (10, 0) + (0, 2) + (-3, 0) = (7, 2).
        /// </summary>
        public TFlex.Drawing.Point ToWorld(TFlex.Drawing.Point point)
        {
            return this.origin + this.axisX.Direction * point.X + this.axisY.Direction * point.Y;
        }
        /// <summary>
        /// Each coordinate's size is the distance from origin to the point's projection on that
        /// axis, and its sign comes from the dot product with the normalized axis direction. For
        /// the frame above, (7, 2) projects to (10, 2) and (7, 0), distances 2 and 3, both dots
        /// positive, giving (2, 3) back.
        /// </summary>
        public TFlex.Drawing.Point ToLocal(TFlex.Drawing.Point point)
        {
            TFlex.Drawing.Point onAxisX = this.axisX.ProjectPoint(point);
            TFlex.Drawing.Point onAxisY = this.axisY.ProjectPoint(point);
            Vector2D spatialVector = Vector2D.Difference(point, this.origin);
            double dotX = Vector2D.Dot(this.axisX.Direction.Normalized(), spatialVector);
            double dotY = Vector2D.Dot(this.axisY.Direction.Normalized(), spatialVector);
            double x = GeometryMath.DistanceTo(this.origin, onAxisX);
            double y = GeometryMath.DistanceTo(this.origin, onAxisY);
            if (dotX < 0.0)
            {
                x *= -1.0;
            }
            if (dotY < 0.0)
            {
                y *= -1.0;
            }
            return new TFlex.Drawing.Point(x, y);
        }
        public Frame2D Clone()
        {
            Frame2D result = default(Frame2D);
            TFlex.Drawing.Point point = new TFlex.Drawing.Point(this.origin.X, this.origin.Y);
            result.axisX = this.AxisX().Copy();
            result.axisY = this.AxisY().Copy();
            result.origin = point;
            return result;
        }
        private TFlex.Drawing.Point origin;
        private Line2D axisX;
        private Line2D axisY;
    }
    public abstract class Segment
    {
        /// <summary>
        /// Pairs a 3D curve with the parameter interval it is used over; CircleSegment.Build uses 0
        /// to 2π for a full turn.
        /// </summary>
        public struct CurveSpan
        {
            private TFlex.Model.Model3D.Geometry.Curve curve;
            private TFlex.Model.Model3D.Geometry.BaseInterval interval;

            public TFlex.Model.Model3D.Geometry.Curve Curve()
            {
                return this.curve;
            }
            public TFlex.Model.Model3D.Geometry.BaseInterval Interval()
            {
                return this.interval;
            }
            internal CurveSpan(TFlex.Model.Model3D.Geometry.Curve curve, TFlex.Model.Model3D.Geometry.BaseInterval interval)
            {
                this.curve = curve;
                this.interval = interval;
            }
        }
        /// <summary>
        /// The constructor copies the given array into its own list and Spans() returns a new array
        /// each time, so neither side shares the list; a default value has no list at all.
        /// </summary>
        public struct SegmentChain
        {
            private Contour.ContourKind kind;
            private List<Segment.CurveSpan> spans;

            public Segment.CurveSpan[] Spans()
            {
                return this.spans.ToArray();
            }
            public Contour.ContourKind Kind()
            {
                return this.kind;
            }
            public SegmentChain(Segment.CurveSpan[] spans, Contour.ContourKind kind)
            {
                this.spans = new List<Segment.CurveSpan>(spans);
                this.kind = kind;
            }
            public void ForEach(Action<Segment.CurveSpan> action)
            {
                this.spans.ForEach(delegate (Segment.CurveSpan span)
                {
                    action(span);
                });
            }
        }
       
        public abstract TFlex.Drawing.Point Start();
        public abstract void Start(TFlex.Drawing.Point point);
        public abstract TFlex.Drawing.Point End();
        public abstract void End(TFlex.Drawing.Point point);
        public abstract double Length();
        /// <summary>
        /// Holds the segment's share of the contour's 0 to 1 parameter, set by
        /// Contour.AssignIntervals and read by Contour.Draw and Contour.SampleAt.
        /// </summary>
        public abstract TFlex.Model.Model3D.Geometry.BaseInterval Span();
        public abstract void Span(TFlex.Model.Model3D.Geometry.BaseInterval interval);
        public abstract ViewMode Type();
        public abstract bool IsDegenerate();
        public abstract void Visible(bool visible);
        /// <summary>
        /// As Contour.CreateOutlines uses it: startNode is the previous call's first out node, null
        /// for the first segment; the first segment's secondNode returns as closingNode for the
        /// last segment of a closed contour.
        /// </summary>
        public abstract TFlex.Model.Model2D.Outline CreateOutline(TFlex.Model.Document document, TFlex.Model.Page page, TFlex.Model.Model2D.Node startNode, out TFlex.Model.Model2D.Node firstNode, out TFlex.Model.Model2D.Node secondNode, TFlex.Model.Model2D.Node closingNode = null);
        public abstract TFlex.Model.Model2D.Outline CreateOutline(TFlex.Model.Document document, TFlex.Model.Page page, TFlex.Model.Model2D.Node startNode, Frame2D frame, out TFlex.Model.Model2D.Node firstNode, out TFlex.Model.Model2D.Node secondNode, TFlex.Model.Model2D.Node closingNode = null);
        /// <summary>
        /// A null interval draws the whole segment; otherwise Contour.Draw passes a sub-range in
        /// contour-wide parameter terms.
        /// </summary>
        public abstract void Draw(TFlex.Drawing.Graphics graphics, TFlex.Model.Model3D.Geometry.BaseInterval interval = null);
        /// <summary>
        /// Contour.Build calls this only for segments whose IsLinear() is true.
        /// </summary>
        public abstract Segment.CurveSpan Build(PlaneProjector projector);
        public abstract Segment Clone();
        public abstract TFlex.Drawing.Point[] GetPoints();
        public abstract bool IsLinear();
        public abstract SnapPoint SampleAt(double parameter);
        /// <summary>
        /// Contour.SampleAt passes the contour-wide parameter unchanged and shifts the returned
        /// Parameter by the lengths of earlier segments.
        /// </summary>
        public abstract SnapPoint SampleTangent(double parameter);
        /// <summary>
        /// Contour.CreateOutlines reads this to take Start instead of End as the far end of the
        /// last segment when testing closure.
        /// </summary>
        public bool Reversed()
        {
            return this.reversed;
        }
        public void Reversed(bool value)
        {
            this.reversed = value;
        }
        public double Weight()
        {
            return this.weight;
        }
        public void Weight(double value)
        {
            this.weight = value;
        }

        /// <summary>
        /// Returns the default rectangle unless overridden, and Contour's internal constructor
        /// folds this into its bounds union.
        /// </summary>
        public virtual TFlex.Drawing.Rectangle Bounds()
        {
            return default(TFlex.Drawing.Rectangle);
        }

        private bool reversed;
        private double weight = 0.001;
        
        protected Segment()
        {
        }
    }
}
