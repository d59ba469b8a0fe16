/*
 * Chains Segment objects kept in an int-keyed dictionary, tagged with a ContourKind and carrying a
 * bounding rectangle built from the segments' own bounds. AssignIntervals gives each segment a
 * span of the contour-wide range 0 to 1 in proportion to its length. Draw, SampleAt and
 * CreateOutlines run it first when that has not happened yet. CreateOutlines walks the segments in
 * dictionary order, handing each segment's node to the next and closing onto the first segment's
 * node when the ends meet. Build turns the linear segments into a SegmentChain of 3D curve spans.
 */
using GeometryTools;
using System;
using System.Collections.Generic;
using System.Linq;
using Shapes;

namespace Geometry2
{
    public class Contour
    {
        public enum ContourKind
        {
            Plain,
            Tagged,
            Empty,
            Hollow
        }
        private Contour.ContourKind kind;
        public virtual Contour.ContourKind Kind()
        {
            return this.kind;
        }
        public virtual void Kind(Contour.ContourKind value)
        {
            this.kind = value;
        }

        /// <summary>
        /// Defaults to 0.001. CircleSegment.Build multiplies its radius by this value, while the
        /// closure test in CreateOutlines uses its own fixed 0.000001 instead.
        /// </summary>
        private double tolerance = 0.001;

        public double Tolerance()
        {
            return this.tolerance;
        }
        public void Tolerance(double value)
        {
            this.tolerance = value;
        }

        private Dictionary<int, Segment> segments;

        /// <summary>
        /// Returns the live dictionary, not a copy, so edits through it change this contour; bounds
        /// are not recomputed and spans already assigned stay as they were.
        /// </summary>
        public Dictionary<int, Segment> Segments()
        {
            return this.segments;
        }

        private TFlex.Drawing.Rectangle bounds;
        public virtual TFlex.Drawing.Rectangle Bounds()
        {
            return this.bounds;
        }

        public virtual TFlex.Drawing.Point[] GetPoints()
        {
            List<TFlex.Drawing.Point> points = new List<TFlex.Drawing.Point>();
            foreach (KeyValuePair<int, Segment> current in this.segments)
            {
                TFlex.Drawing.Point[] segmentPoints = current.Value.GetPoints();
                points.AddRange(segmentPoints);
            }
            return points.ToArray();
        }

        /// <summary>
        /// Starts with an empty segment dictionary and leaves bounds at its default rectangle;
        /// CircleSegment uses this and keeps its geometry elsewhere.
        /// </summary>
        protected Contour(Contour.ContourKind clockType)
        {
            this.kind = clockType;
            this.segments = new Dictionary<int, Segment>();
        }
        /// <summary>
        /// Stores the given dictionary itself rather than a copy and sets bounds to the union of
        /// every segment's Bounds(); each of the four steps keeps the running extreme unless the
        /// segment's edge lies further out. Example: segment bounds left, bottom, right, top (0, 0,
        /// 2, 1) and (1, -1, 3, 0.5) give min X 0, min Y -1, max X 3, max Y 1. With no segments the
        /// extremes stay at double.MaxValue and double.MinValue.
        /// </summary>
        internal Contour(Contour.ContourKind clockType, Dictionary<int, Segment> allCurves)
        {
            this.kind = clockType;
            this.segments = allCurves;
            double minX = double.MaxValue;
            double minY = double.MaxValue;
            double maxX = double.MinValue;
            double maxY = double.MinValue;
            foreach (KeyValuePair<int, Segment> current in this.segments)
            {
                double left = minX;
                TFlex.Drawing.Rectangle rectangle = current.Value.Bounds();
                double newLeft;
                if (left <= rectangle.Left)
                {
                    newLeft = minX;
                }
                else
                {
                    rectangle = current.Value.Bounds();
                    newLeft = rectangle.Left;
                }
                minX = newLeft;
                double bottom = minY;
                rectangle = current.Value.Bounds();
                double newBottom;
                if (bottom <= rectangle.Bottom)
                {
                    newBottom = minY;
                }
                else
                {
                    rectangle = current.Value.Bounds();
                    newBottom = rectangle.Bottom;
                }
                minY = newBottom;
                double right = maxX;
                rectangle = current.Value.Bounds();
                double newRight;
                if (right >= rectangle.Right)
                {
                    newRight = maxX;
                }
                else
                {
                    rectangle = current.Value.Bounds();
                    newRight = rectangle.Right;
                }
                maxX = newRight;
                double top = maxY;
                rectangle = current.Value.Bounds();
                double newTop;
                if (top >= rectangle.Top)
                {
                    newTop = maxY;
                }
                else
                {
                    rectangle = current.Value.Bounds();
                    newTop = rectangle.Top;
                }
                maxY = newTop;
            }
            this.bounds = new TFlex.Drawing.Rectangle(minX, minY, maxX, maxY);
        }
        /// <summary>
        /// Spans are assigned first so segments can rely on them while building outlines. An empty
        /// contour throws ArgumentOutOfRangeException at the closure test, because it indexes the
        /// last element of the list.
        /// </summary>
        public virtual TFlex.Model.Model2D.Outline[] CreateOutlines(TFlex.Model.Document document, TFlex.Model.Page page)
        {
            if (!this.intervalsAssigned)
            {
                this.AssignIntervals();
            }
            List<TFlex.Model.Model2D.Outline> outlines = new List<TFlex.Model.Model2D.Outline>();
            List<Segment> ordered = new List<Segment>();
            foreach (KeyValuePair<int, Segment> current in this.segments)
            {
                ordered.Add(current.Value);
            }
            // The contour counts as closed when the far end of the last segment lies within
            // 0.000001 of the first segment's Start. A reversed last segment has its far end at
            // Start, otherwise at End; the first segment's Reversed flag is not consulted.
            double closeTolerance = 0.000001;
            bool closed = false;
            if (ordered[ordered.Count - 1].Reversed() && GeometryMath.DistanceTo(ordered[0].Start(), ordered[ordered.Count - 1].Start()) < closeTolerance)
            {
                closed = true;
            }
            else
            {
                if (!ordered[ordered.Count - 1].Reversed() && GeometryMath.DistanceTo(ordered[0].Start(), ordered[ordered.Count - 1].End()) < closeTolerance)
                {
                    closed = true;
                }
            }
            // The first out node of each call becomes the start node of the next segment,
            // beginning with null. The first segment's second out node is kept in source and given
            // to the last segment as its closing node when the contour is closed. With one segment
            // the i == 0 branch always wins, so no closing node is passed.
            TFlex.Model.Model2D.Node source = null;
            TFlex.Model.Model2D.Node point;
            TFlex.Model.Model2D.Node node = point = null;
            for (int i = 0; i < ordered.Count; i++)
            {
                TFlex.Model.Model2D.Outline outline = null;
                if (i == 0)
                {
                    outline = ordered[i].CreateOutline(document, page, point, out point, out source);
                }
                else
                {
                    if (i == ordered.Count - 1 && closed)
                    {
                        outline = ordered[i].CreateOutline(document, page, point, out point, out node, source);
                    }
                    else
                    {
                        outline = ordered[i].CreateOutline(document, page, point, out point, out node);
                    }
                }
                outlines.Add(outline);
            }
            return outlines.ToArray();
        }
        /// <summary>
        /// Same steps as the overload above, with frame passed on to every segment's CreateOutline
        /// call.
        /// </summary>
        public virtual TFlex.Model.Model2D.Outline[] CreateOutlines(TFlex.Model.Document document, TFlex.Model.Page page, Frame2D frame)
        {
            if (!this.intervalsAssigned)
            {
                this.AssignIntervals();
            }
            List<TFlex.Model.Model2D.Outline> outlines = new List<TFlex.Model.Model2D.Outline>();
            List<Segment> ordered = new List<Segment>();
            foreach (KeyValuePair<int, Segment> current in this.segments)
            {
                ordered.Add(current.Value);
            }
            double closeTolerance = 0.000001;
            bool closed = false;
            if (ordered[ordered.Count - 1].Reversed() && GeometryMath.DistanceTo(ordered[0].Start(), ordered[ordered.Count - 1].Start()) < closeTolerance)
            {
                closed = true;
            }
            else
            {
                if (!ordered[ordered.Count - 1].Reversed() && GeometryMath.DistanceTo(ordered[0].Start(), ordered[ordered.Count - 1].End()) < closeTolerance)
                {
                    closed = true;
                }
            }
            TFlex.Model.Model2D.Node node;
            TFlex.Model.Model2D.Node endNode;
            TFlex.Model.Model2D.Node source = node = (endNode = null);
            for (int i = 0; i < ordered.Count; i++)
            {
                TFlex.Model.Model2D.Outline outline = null;
                if (i == 0)
                {
                    outline = ordered[i].CreateOutline(document, page, node, frame, out node, out source);
                }
                else
                {
                    if (i == ordered.Count - 1 && closed)
                    {
                        outline = ordered[i].CreateOutline(document, page, node, frame, out node, out endNode, source);
                    }
                    else
                    {
                        outline = ordered[i].CreateOutline(document, page, node, frame, out node, out endNode);
                    }
                }
                outlines.Add(outline);
            }
            return outlines.ToArray();
        }
        /// <summary>
        /// interval is a sub-range of the contour-wide 0 to 1 parameter; null draws every segment
        /// whole. Spans are assigned before the Empty check, so an Empty contour still gets them.
        /// </summary>
        public virtual void Draw(TFlex.Drawing.Graphics graphics, TFlex.Model.Model3D.Geometry.BaseInterval interval = null)
        {
            if (!this.intervalsAssigned)
            {
                this.AssignIntervals();
            }
            if (this.kind == Contour.ContourKind.Empty)
            {
                return;
            }
            foreach (Segment current in this.segments.Values)
            {
                if (interval != null)
                {
                    // Each span is matched against interval: wholly inside draws whole; starting
                    // before and ending inside clips to interval.Start..span end; starting inside
                    // and ending after clips to span start..interval.End; covering both ends clips
                    // to interval itself; anything else is skipped. Example: spans [0, 0.4] and
                    // [0.4, 1] with interval [0.2, 0.6] draw [0.2, 0.4] and [0.4, 0.6]. A span
                    // ending exactly at interval.Start matches no case.
                    if (current.Span().Start >= interval.Start && current.Span().End <= interval.End)
                    {
                        current.Draw(graphics, null);
                    }
                    else
                    {
                        if (current.Span().Start < interval.End && current.Span().Start < interval.Start && current.Span().End > interval.Start && current.Span().End <= interval.End)
                        {
                            current.Draw(graphics, new TFlex.Model.Model3D.Geometry.BaseInterval(interval.Start, current.Span().End));
                        }
                        else
                        {
                            if (current.Span().Start >= interval.Start && current.Span().Start < interval.End && current.Span().End > interval.End && current.Span().End > interval.Start)
                            {
                                current.Draw(graphics, new TFlex.Model.Model3D.Geometry.BaseInterval(current.Span().Start, interval.End));
                            }
                            else
                            {
                                if (current.Span().Start < interval.Start && current.Span().Start < interval.End && current.Span().End > interval.End && current.Span().End > interval.Start)
                                {
                                    current.Draw(graphics, new TFlex.Model.Model3D.Geometry.BaseInterval(interval.Start, interval.End));
                                }
                            }
                        }
                    }
                }
                else
                {
                    current.Draw(graphics, null);
                }
            }
        }
        /// <summary>
        /// Only segments whose IsLinear() is true are converted through their own Build, so the
        /// chain may hold fewer spans than the contour has segments; it carries this contour's
        /// kind.
        /// </summary>
        public virtual Segment.SegmentChain Build(PlaneProjector projector)
        {
            List<Segment.CurveSpan> list = new List<Segment.CurveSpan>();
            foreach (KeyValuePair<int, Segment> current in this.segments)
            {
                if (current.Value.IsLinear())
                {
                    Segment.CurveSpan item = current.Value.Build(projector);
                    list.Add(item);
                }
            }
            return new Segment.SegmentChain(list.ToArray(), this.kind);
        }
        /// <summary>
        /// Re-keys the cloned segments 0, 1, 2 and so on in enumeration order and goes through the
        /// internal constructor, so bounds are recomputed from the copies. Tolerance returns to
        /// 0.001, and spans are reassigned on first use because intervalsAssigned starts false.
        /// </summary>
        public virtual Contour Clone()
        {
            Dictionary<int, Segment> dictionary = new Dictionary<int, Segment>();
            foreach (KeyValuePair<int, Segment> current in this.segments)
            {
                Segment value = current.Value.Clone();
                dictionary.Add(dictionary.Count, value);
            }
            return new Contour(this.kind, dictionary);
        }

        private bool intervalsAssigned;
        /// <summary>
        /// Returns false only when segments is null. Otherwise sums all lengths, then gives each
        /// segment the span from the running start to start plus its length over the total.
        /// Example: lengths 1 and 3 give spans [0, 0.25] and [0.25, 1].
        /// </summary>
        public virtual bool AssignIntervals()
        {
            double totalLength = 0.0;
            if (this.segments != null)
            {
                foreach (Segment current in this.segments.Values)
                {
                    totalLength += current.Length();
                }
                double scale = 1.0 / totalLength;
                double start = 0.0;
                foreach (Segment current2 in this.segments.Values)
                {
                    double share = current2.Length() * scale;
                    double end = start + share;
                    TFlex.Model.Model3D.Geometry.BaseInterval interval = new TFlex.Model.Model3D.Geometry.BaseInterval(start, end);
                    current2.Span(interval);
                    start = end;
                }
                this.intervalsAssigned = true;
                return true;
            }
            return false;
        }
        /// <summary>
        /// Segments whose span starts after parameter are skipped, those ending before it add their
        /// full length to a running total, and the one containing it is sampled with the same
        /// contour-wide parameter, its Parameter shifted by that total. Example: lengths 1 and 3 at
        /// 0.5 add 1, then return the second segment's sample with Parameter 1 plus its own. On a
        /// shared span boundary the later segment overwrites the result; a parameter in no span
        /// returns the fresh SnapPoint.
        /// </summary>
        public virtual SnapPoint SampleAt(double parameter)
        {
            if (!this.intervalsAssigned)
            {
                this.AssignIntervals();
            }
            SnapPoint snap = new SnapPoint();
            double length = 0.0;
            foreach (Segment current in this.segments.Values)
            {
                if (current.Span().Start <= parameter)
                {
                    if (parameter <= current.Span().End)
                    {
                        snap = current.SampleTangent(parameter);
                        snap.Parameter = length += snap.Parameter;
                    }
                    else
                    {
                        length += current.Length();
                    }
                }
            }
            return snap;
        }

    }
}
