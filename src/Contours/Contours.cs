/*
 * Represents ordered lists of 2D curve segments (contours) and named groups of them (regions), and
 * converts between them and TFlex drawing objects. LoopBuilder collects loose segments and chains
 * them end to end into a Contour2. ContourConverter uses a LoopBuilder for each contour of a TFlex
 * Area, feeding it that contour's outline segments. A Region owns cloned contours whose parent is
 * set to that region. It forwards bounds, translation and outline or construction export to those
 * contours, which in turn call per-segment builders. Exported arrays follow list order: contours
 * in insertion order, segments in chain order.
 */
using a;
using Core;
using Geometry;
using GeometryTools;
using Segment = Geometry.Curve2D;
using SegmentFactory = Geometry.GeometryFactory;
using System;
using System.Collections.Generic;
using System.Linq;
using TFlex.Drawing;
using TFlex.Model.Model3D.Geometry;

namespace Contours
{
    /// <summary>
    /// Read-only view of a segment loop, plus operations that copy, move or export it. Clone
    /// attaches the copy to the given region, or to no region when called without one.
    /// </summary>
    public interface IContour
    {
        Segment[] GetSegments();
        int SegmentCount();
        Rectangle Bounds();
        LoopType Kind();
        IRegion Parent();
        IContour Clone(IRegion parent = null);

        void Translate(double x, double y);

        TFlex.Model.Model2D.Outline[] GetOutlines(TFlex.Model.Document doc, TFlex.Model.Page page = null);
        TFlex.Model.Model2D.Construction[] GetConstructions(TFlex.Model.Document doc, TFlex.Model.Page page = null);
    }

    /// <summary>
    /// Keeps the caller's segment objects as given through the constructor and AddSegment; only
    /// Clone duplicates them.
    /// </summary>
    class Contour2 : IContour
    {
        public Segment[] GetSegments()
        {
            // ToArray returns a new array on each call, so callers can't reorder the stored list,
            // though the segment objects inside are shared.
            return this.segments.ToArray();
        }

        public Rectangle Bounds()
        {
            return this.ComputeBounds();
        }

        public LoopType Kind()
        {
            return this.kind;
        }

        private void SetKind(LoopType kind)
        {
            this.kind = kind;
        }

        public int SegmentCount()
        {
            return segments.Count;
        }

        public IRegion Parent()
        {
            return parent;
        }

        private void SetParent(IRegion parent)
        {
            this.parent = parent;
        }

        private List<Segment> segments = new List<Segment>();

        public Contour2(Segment[] segments, LoopType kind, IRegion parent)
        {
            this.segments.AddRange(segments);
            this.SetKind(kind);
            this.SetParent(parent);
        }

        private Contour2()
        {
        }

        /// <summary>
        /// Seeds the union with the first segment's bounds so the zero rectangle is never merged
        /// in; with no segments the zero rectangle itself is returned.
        /// </summary>
        private Rectangle ComputeBounds()
        {
            Rectangle bounds = new Rectangle(0,0,0,0);
            for (int i = 0; i < this.segments.Count; i++)
            {
                if (i == 0)
                {
                    bounds = this.segments[i].Bounds;
                    continue;
                }
                bounds = bounds.Union(this.segments[i].Bounds);
            }
            return bounds;
        }

        /// <summary>
        /// Deep-copies segments through Segment.Clone and keeps the kind. The parent comes from the
        /// argument, not from this contour, so a plain Clone() yields a parentless copy; Region
        /// uses this to re-parent contours.
        /// </summary>
        public IContour Clone(IRegion parent = null)
        {
            Contour2 copy = new Contour2();
            List<Segment> copies = new List<Segment>();
            for (int i = 0; i < this.segments.Count; i++)
            {
                copies.Add(this.segments[i].Clone());
            }
            copy.segments = copies;
            copy.SetKind(this.Kind());
            copy.SetParent(parent);
            return copy;
        }

        /// <summary>
        /// Hands the same two offsets to every segment's SetRange, changing the segments in place.
        /// </summary>
        public void Translate(double x, double y)
        {
            foreach (Segment segment in this.segments)
            {
                segment.SetRange(x, y);
            }
        }

        /// <summary>
        /// Builds one outline per segment in list order by using a collector object as the
        /// List.ForEach target; the collector carries the document, page and result list, and the
        /// page is passed on to BuildOutline as given, even when null.
        /// </summary>
        public TFlex.Model.Model2D.Outline[] GetOutlines(TFlex.Model.Document doc, TFlex.Model.Page page = null)
        {
            Contour2.OutlineCollector collector = new Contour2.OutlineCollector();
            collector.document = doc;
            collector.page = page;
            collector.outlines = new List<TFlex.Model.Model2D.Outline>();
            this.segments.ForEach(new Action<Segment>(collector.Collect));
            return collector.outlines.ToArray();
        }

        public TFlex.Model.Model2D.Construction[] GetConstructions(TFlex.Model.Document doc, TFlex.Model.Page page = null)
        {
            Contour2.ConstructionCollector collector = new Contour2.ConstructionCollector();
            collector.document = doc;
            collector.page = page;
            collector.constructions = new List<TFlex.Model.Model2D.Construction>();
            this.segments.ForEach(new Action<Segment>(collector.Collect));
            return collector.constructions.ToArray();
        }

        private LoopType kind;

        private IRegion parent;

        public void AddSegment(Segment segment)
        {
            this.segments.Add(segment);
        }

        /// <summary>
        /// Delegate target for ForEach; all three fields must be set before Collect runs, as
        /// GetOutlines does, or Collect fails on a null list.
        /// </summary>
        private sealed class OutlineCollector
        {
            public OutlineCollector()
            {
            }

            public List<TFlex.Model.Model2D.Outline> outlines;

            public TFlex.Model.Document document;

            public TFlex.Model.Page page;

            internal void Collect(Segment segment)
            {
                this.outlines.Add(segment.BuildOutline(this.document, this.page));
            }
        }

        /// <summary>
        /// Same pattern as OutlineCollector, calling BuildConstruction for each segment.
        /// </summary>
        private sealed class ConstructionCollector
        {
            public ConstructionCollector()
            {
            }

            public List<TFlex.Model.Model2D.Construction> constructions;

            public TFlex.Model.Document document;

            public TFlex.Model.Page page;

            internal void Collect(Segment segment)
            {
                this.constructions.Add(segment.BuildConstruction(this.document, this.page));
            }
        }
    }

    public interface IRegion
    {
        string Name();
        void SetName(string value);
        IContour[] GetContours();
        int ContourCount();
        Rectangle Bounds();

        void Translate(double x, double y);

        IRegion Clone();

        TFlex.Model.Model2D.Outline[] GetOutlines(TFlex.Model.Document doc, TFlex.Model.Page page);

        TFlex.Model.Model2D.Construction[] GetConstructions(TFlex.Model.Document doc, TFlex.Model.Page page);
    }

    /// <summary>
    /// Owns its contours: every contour passed to the constructor or AddContour is cloned with this
    /// region as parent, so later changes to the caller's contour don't reach the region.
    /// </summary>
    class Region : IRegion
    {
        private string name;

        public IContour[] GetContours()
        {
            return contours.ToArray();
        }

        public int ContourCount()
        {
            return contours.Count;
        }

        public Rectangle Bounds()
        {
            return this.ComputeBounds();
        }

        public string Name()
        {
            return name;
        }

        public void SetName(string value)
        {
            this.name = value;
        }

        /// <summary>
        /// Same seeding rule as Contour2: the first contour's bounds start the union, and an empty
        /// region yields the zero rectangle.
        /// </summary>
        private Rectangle ComputeBounds()
        {
            Rectangle bounds = new Rectangle(0, 0, 0, 0);
            for (int i = 0; i < this.contours.Count; i++)
            {
                if (i == 0)
                {
                    bounds = this.contours[i].Bounds();
                    continue;
                }
                bounds = bounds.Union(this.contours[i].Bounds());
            }
            return bounds;
        }

        /// <summary>
        /// Creates the copy first so each cloned contour can take it as parent. The list is
        /// assigned directly, which avoids the second clone that AddContour would make.
        /// </summary>
        public IRegion Clone()
        {
            var copy = new Region();
            var list = new List<IContour>();
            for (var i = 0; i < this.contours.Count; i++)
            {
                list.Add(this.contours[i].Clone(copy));
            }
            copy.contours = list;
            return copy;
        }

        /// <summary>
        /// Concatenates each contour's outlines in contour order, giving one flat array of every
        /// segment's outline.
        /// </summary>
        public TFlex.Model.Model2D.Outline[] GetOutlines(TFlex.Model.Document doc, TFlex.Model.Page page)
        {
            Region.RegionOutlineCollector collector = new Region.RegionOutlineCollector();
            collector.document = doc;
            collector.page = page;
            collector.outlines = new List<TFlex.Model.Model2D.Outline>();
            this.contours.ForEach(new Action<IContour>(collector.Collect));
            return collector.outlines.ToArray();
        }

        public TFlex.Model.Model2D.Construction[] GetConstructions(TFlex.Model.Document doc, TFlex.Model.Page page)
        {
            Region.RegionConstructionCollector collector = new Region.RegionConstructionCollector();
            collector.document = doc;
            collector.page = page;
            collector.constructions = new List<TFlex.Model.Model2D.Construction>();
            this.contours.ForEach(new Action<IContour>(collector.Collect));
            return collector.constructions.ToArray();
        }

        /// <summary>
        /// Moves every contour in place by the same offsets, using a translator object as the
        /// ForEach target.
        /// </summary>
        public void Translate(double x, double y)
        {
            Region.RegionTranslator translator = new Region.RegionTranslator();
            translator.offsetX = x;
            translator.offsetY = y;
            this.contours.ForEach(new Action<IContour>(translator.Apply));
        }

        private List<IContour> contours = new List<IContour>();
        /// <summary>
        /// Iterating with foreach makes a null array throw NullReferenceException.
        /// </summary>
        public Region(IContour[] contours)
        {
            foreach (var value in contours)
            {
                IContour copy = value.Clone(this);
                this.contours.Add(copy);
            }
        }

        public Region()
        {
        }

        public void AddContour(IContour contour)
        {
            IContour copy = contour.Clone(this);
            this.contours.Add(copy);
        }

        private sealed class RegionOutlineCollector
        {
            public RegionOutlineCollector()
            {
            }
            public List<TFlex.Model.Model2D.Outline> outlines;
            public TFlex.Model.Document document;
            public TFlex.Model.Page page;
            internal void Collect(IContour contour)
            {
                this.outlines.AddRange(contour.GetOutlines(this.document, this.page));
            }
        }

        private sealed class RegionConstructionCollector
        {
            public RegionConstructionCollector()
            {
            }
            public List<TFlex.Model.Model2D.Construction> constructions;
            public TFlex.Model.Document document;
            public TFlex.Model.Page page;
            internal void Collect(IContour contour)
            {
                this.constructions.AddRange(contour.GetConstructions(this.document, this.page));
            }
        }

        private sealed class RegionTranslator
        {
            public RegionTranslator()
            {
            }

            public double offsetX;

            public double offsetY;

            internal void Apply(IContour contour)
            {
                contour.Translate(this.offsetX, this.offsetY);
            }
        }
    }

    /// <summary>
    /// Accumulates loose segments and turns them into a contour of the LoopType fixed at
    /// construction.
    /// </summary>
    public interface ILoopBuilder
    {
        LoopType Kind();
        int SegmentCount();
        Segment this[int index] { get; }
        void AddSegment(Segment segment);
        void Clear();
        IContour BuildContour(bool closed, IRegion parent = null);
    }

    class LoopBuilder : ILoopBuilder
    {
        private LoopType kind;

        public LoopType Kind()
        {
            return kind;
        }

        public void SetKind(LoopType kind)
        {
            this.kind = kind;
        }

        private List<Segment> segments = new List<Segment>();

        public LoopBuilder(LoopType kind)
        {
            this.SetKind(kind);
        }

        public void AddSegment(Segment segment)
        {
            segments.Add(segment);
        }

        public Segment this[int index]
        {
            get { return this.segments[index]; }
        }

        public int SegmentCount()
        {
            return this.segments.Count;
        }

        /// <summary>
        /// Chains the pending segments end to end into one loop, starting from the first pending
        /// segment. Each pass takes the first remaining segment whose start or end lies within
        /// Tolerances.GestreckteStrecke of the current chain end. Consumed segments are removed from this builder
        /// even when no contour is returned, so leftovers stay pending for a later call.
        /// </summary>
        public IContour BuildContour(bool closed, IRegion parent = null)
        {
            // chain holds segments in joining order. The contour starts empty and is filled only
            // if the chain ends up closed.
            List<Segment> chain = new List<Segment>();
            var contour = new Contour2(chain.ToArray(), this.Kind(), parent);
            bool searching = true;
            // start is the seed's start and stays fixed; end is the chain's current free endpoint,
            // which the next segment must meet.
            var end = default(Point2D);
            var start = default(Point2D);
            // Appended segments are never reversed, so forward records which endpoint of the last
            // one is free: true when it joined at its start, false when it joined at its end.
            bool forward = false;
            bool found = false;
            // Example with exactly matching endpoints and a positive tolerance: A (0,0)->(10,0), B
            // (10,10)->(10,0), C (0,10)->(10,10). A seeds with end (10,0); B joins by its end, so
            // end becomes (10,10) and forward is false. C joins by its end, so end becomes (0,10).
            while (searching)
            {
                found = false;
                // Each pass scans from index 0 and takes the first match, so a tie between
                // candidates goes to the earlier pending segment.
                for (int i = 0; i < segments.Count; i++)
                {
                    // The first pass seeds the chain with segments[0]; if nothing is pending,
                    // nothing is added.
                    if (chain.Count == 0)
                    {
                        start = segments[i].Start;
                        chain.Add(segments[i]);
                        end = segments[i].End;
                        forward = true;
                        segments.RemoveAt(i);
                        found = true;
                        break;
                    }
                    Segment segment = segments[i];
                    double dist_P1 = segment.Start.DistanceTo(end);
                    double dist_P2 = segment.End.DistanceTo(end);
                    // A segment joins by whichever endpoint is nearer the chain end, and only if
                    // that distance is under the tolerance. If the nearer start is too far, the
                    // farther end can't qualify either.
                    if (dist_P1 < dist_P2)
                    {
                        if (!(dist_P1 < Tolerances.GestreckteStrecke))
                        {
                            continue;
                        }
                        chain.Add(segments[i]);
                        end = segments[i].End;
                        segments.RemoveAt(i);
                        forward = true;
                        found = true;
                        break;
                    }
                    // Joined at its end, so its start becomes the new free end. If both endpoints
                    // are equally far, neither branch matches; a segment whose start and end both
                    // sit at the chain end is skipped.
                    if (dist_P2 < dist_P1 && dist_P2 < Tolerances.GestreckteStrecke)
                    {
                        chain.Add(segments[i]);
                        end = segments[i].Start;
                        segments.RemoveAt(i);
                        forward = false;
                        found = true;
                        break;
                    }
                }
                // Stops when nothing is pending or a full scan found no joinable segment;
                // unmatched segments stay in the list.
                if (segments.Count == 0)
                {
                    searching = false;
                }
                if (!found)
                {
                    searching = false;
                }
            }

            bool isClosed = false;
            // Enumerable.Last throws InvalidOperationException on an empty chain, so at least one
            // segment must be pending before this call.
            Segment last = chain.Last();

            // Runs at most once and acts as a breakable block, so a single-segment chain is never
            // seen as closed here. The endpoint tested (End if forward, else Start) is the same
            // free end tracked above.
            while (chain.Count > 1)
            {
                if (forward)
                {
                    if (last.End.DistanceTo(start) >= Tolerances.GestreckteStrecke)
                    {
                        break;
                    }
                }
                else if (last.Start.DistanceTo(start) >= Tolerances.GestreckteStrecke)
                {
                    break;
                }
                isClosed = true;
                break;
            }

            // When closing is requested, a straight line from the free end back to start is
            // appended. The A, B, C chain gets (0,10)->(0,0); a lone segment (0,0)->(10,0) gets
            // (10,0)->(0,0).
            if (!isClosed & closed)
            {
                Segment closing = SegmentFactory.LineFromPoints(forward ? last.End : last.Start, start);
                chain.Add(closing);
                isClosed = true;
            }
            if (isClosed)
            {
                for (int j = 0; j < chain.Count; j++)
                {
                    contour.AddSegment(chain[j]);
                }
                // Clear drops every segment still pending, including ones that never joined the
                // chain, so the builder is empty after a contour is returned.
                this.Clear();
            }
            else
            {
                // Open chain with closed false: the chained segments have already been removed
                // from the builder and are not restored.
                contour = null;
            }
            return contour;
        }

        public void Clear()
        {
            this.segments.Clear();
        }
    }

    /// <summary>
    /// Entry points that build loop builders, contours from TFlex areas, and regions.
    /// </summary>
    public static class ContourConverter
    {
        public static ILoopBuilder CreateLoopBuilder(LoopType type)
        {
            return new LoopBuilder(type);
        }

        /// <summary>
        /// Builds one Outer contour per area contour, in area order; only OutlineContourSegment
        /// entries are converted and others are ignored. Passing closed=true closes an open chain
        /// with a straight line, and BuildContour's Clear then discards segments that couldn't be
        /// chained. A contour with no outline segments makes BuildContour throw.
        /// </summary>
        public static IContour[] ConvertArea(TFlex.Model.Model2D.Area area)
        {
            List<IContour> list = new List<IContour>();
            for (int i = 0; i < area.ContourCount; i++)
            {
                // A fresh builder for each contour keeps segments of different contours from
                // mixing.
                ILoopBuilder builder = ContourConverter.CreateLoopBuilder(LoopType.Outer);
                TFlex.Model.Model2D.Contour contour = area.GetContour(i);
                for (int j = 0; j < contour.SegmentCount; j++)
                {
                    TFlex.Model.Model2D.OutlineContourSegment outlineContourSegment = contour.GetSegment(j) as TFlex.Model.Model2D.OutlineContourSegment;
                    if (outlineContourSegment != null)
                    {
                        TFlex.Model.Model2D.Outline outline = outlineContourSegment.Outline;
                        builder.AddSegment(SegmentFactory.CurveFromOutline(outline));
                    }
                }
                IContour result = builder.BuildContour(true, null);
                if (result != null)
                {
                    list.Add(result);
                }
            }
            return list.ToArray();
        }

        /// <summary>
        /// The region clones each contour with itself as parent, so the input contours stay
        /// unchanged and keep their own parent.
        /// </summary>
        public static IRegion CreateRegion(IContour[] contours)
        {
            return new Region(contours);
        }
    }
}
