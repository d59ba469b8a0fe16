/*
 * Searches a set of model items for closed contours and builds them into a tree of route steps.
 * FindMatch picks a start segment and a side inside a bounding box. BuildPath walks connected
 * segments from there until the chain closes. BuildRoute turns the closed path into a SegmentChain
 * and then repeats the search on a view of that chain to collect nested steps. A ConnectionGraph
 * is the shared state: each segment placed on a path is recorded in it, and every id it holds is
 * skipped by later searches, so repeated calls move on to unused items. MergeOverlaps is a
 * separate pass that splits segments where another segment's endpoint lies on them.
 */
using ac;
using System;
using System.Collections.Generic;
using System.Linq;

using Geometry;
using Geometry2;
using BoundingBox = Geometry.BoundingBox;

namespace Core
{
    public class RouteFinder : Geometry.CurveSet
    {
        #region - Поля -

        /// <summary>
        /// Set from ac.Formatter.R() by every constructor and passed as the source argument of each
        /// Log call.
        /// </summary>
        private readonly string logSource;

        /// <summary>
        /// The box FindMatchAt searches when no explicit bounds are given. The parameterless
        /// constructor never sets it, so it keeps the default BoundingBox value there.
        /// </summary>
        public BoundingBox Count
        {
            get;
            private set;
        }

        #endregion

        #region - Конструкторы -

        public RouteFinder()
        {
            logSource = ac.Formatter.R();
        }

        /// <summary>
        /// Uses the caller's box as the default search area instead of computing one from the
        /// items.
        /// </summary>
        public RouteFinder(IEnumerable<IModelItem> items, BoundingBox bounds)
            : base(items)
        {
            Count = bounds;
            logSource = ac.Formatter.R();
        }

        /// <summary>
        /// Derives the default search area from the bounds of all given items. TotalBounds runs
        /// after the base constructor has filled the set.
        /// </summary>
        public RouteFinder(IEnumerable<IModelItem> items)
            : base(items)
        {
            Count = this.TotalBounds();
            logSource = ac.Formatter.R();
        }

        #endregion

        #region - Методы -

        /// <summary>
        /// Returns a new, empty graph, so a search started with it excludes nothing. The finder's
        /// own items are not consulted.
        /// </summary>
        public ConnectionGraph Snapshot()
        {
            return new ConnectionGraph();
        }

        /// <summary>
        /// FindStart narrows the box to the items the graph has not used yet. When none remain it
        /// yields null, and FindMatchAt falls back to Count.
        /// </summary>
        public Intersection3 FindMatch(ConnectionGraph graph, MessageContext context = null)
        {
            var start = FindStart(graph);
            return FindMatchAt(graph, start, context);
        }

        /// <summary>
        /// Tries four searches in a fixed order and stops at the first one that yields a segment:
        /// horizontal edges clipped to the box, then vertical edges, then items from
        /// FilterNonCurves, and last a crossing search with its fallbacks. Every stage skips ids
        /// the graph already holds. The result carries the found segment, which may be null, and
        /// its side, which is None when no rule assigns one.
        /// </summary>
        public Intersection3 FindMatchAt(ConnectionGraph graph, Nullable<BoundingBox> bounds, MessageContext context = null)
        {
            var box = Count;
            if (bounds.HasValue)
            {
                box = bounds.Value;
            }
            var items = new Geometry.CurveSet(this);
            IModelItem found = null;
            var side = BindOptions.None;
            {
                // Holds origins, link targets and terminals; an item whose id appears here is
                // never returned by any stage.
                var excluded = graph.GetAllIds();
                // With an empty set no stage runs, and the result has a null segment.
                if (base.Count() > 0)
                {
                    var horizontal = items.ClipHorizontalEdges(box)
                        .Where(item => !excluded.Contains(item.Identifier()));
                    if (horizontal.Count() > 0)
                    {
                        found = horizontal.ElementAt(0);
                        // Side rule on the top edge: a segment from (0,10) to (5,10) in a box with
                        // MaxY 10 gives 0 <= 5, so Forward. The same segment on the bottom edge
                        // uses >= and gives Backward. A segment on neither edge is still returned,
                        // with side None.
                        if (Math.Abs(found.Origin().Y - box.MaxY) <= RouteTolerance.Tolerance)
                        {
                            side = found.Origin().X <= found.Anchor().X ? BindOptions.Forward : BindOptions.Backward;
                        }
                        else if (Math.Abs(found.Origin().Y - box.MinY) <= RouteTolerance.Tolerance)
                        {
                            side = found.Origin().X >= found.Anchor().X ? BindOptions.Forward : BindOptions.Backward;
                        }
                    }
                    if (found == null)
                    {
                        var vertical = items.ClipVerticalEdges(box)
                            .Where(item => !excluded.Contains(item.Identifier()));
                        if (vertical.Count() > 0)
                        {
                            found = vertical.ElementAt(0);
                            // The left edge gives Forward when the origin's Y is not greater than
                            // the anchor's Y; the right edge gives Forward when it is not smaller.
                            // So the two vertical edges use opposite directions, like the two
                            // horizontal ones.
                            if (Math.Abs(found.Origin().X - box.MinX) <= RouteTolerance.Tolerance)
                            {
                                side = found.Origin().Y <= found.Anchor().Y ? BindOptions.Forward : BindOptions.Backward;
                            }
                            else if (Math.Abs(found.Origin().X - box.MaxX) <= RouteTolerance.Tolerance)
                            {
                                side = found.Origin().Y >= found.Anchor().Y ? BindOptions.Forward : BindOptions.Backward;
                            }
                        }
                    }
                    if (found == null)
                    {
                        // Third stage takes the first non-excluded item that FilterNonCurves
                        // returns for the box. Its side stays None.
                        var curves = items.FilterNonCurves(box, false)
                            .Where(item => !excluded.Contains(item.Identifier()));
                        if (curves.Count() > 0)
                        {
                            found = curves.ElementAt(0);
                        }
                        if (found == null)
                        {
                            // The last stage works on all items not in the graph, independent of
                            // the clipping done above.
                            var remaining = new Geometry.CurveSet(
                                this.Where(
                                    item => !excluded.Contains(item.Identifier())
                                )
                            );
                            var crossing = remaining.FindCrossing(box);
                            // A crossing that has a side settles the result directly.
                            if (crossing.Side() != BindOptions.None)
                            {
                                found = crossing.Segment();
                                side = crossing.Side();
                            }
                            // Fallbacks when the crossing gave no side. First, a lone remaining
                            // item that ReachesLimit is taken. Otherwise, the crossing's own
                            // segment is taken if it reaches the limit. Both get side None.
                            if (found == null
                                && remaining.Count() == 1
                                && MathHelper.ReachesLimit(remaining[0]))
                            {
                                found = remaining[0];
                                side = BindOptions.None;
                            }
                            else if (crossing.Side() == BindOptions.None
                                && crossing.Segment() != null
                                && MathHelper.ReachesLimit(crossing.Segment()))
                            {
                                found = crossing.Segment();
                                side = BindOptions.None;
                            }
                            else if (crossing.Side() == BindOptions.None)
                            {
                                // Scans the candidates from TakeUntilCrossing and takes the first
                                // whose endpoints lie on two adjacent box edges. Segments whose
                                // ends sit on the same edge or on opposite edges get no side and
                                // are skipped.
                                foreach (var candidate in remaining.TakeUntilCrossing(box))
                                {
                                    var startEdge = box.GetEdge(candidate.Origin());
                                    var endEdge = box.GetEdge(candidate.Anchor());
                                    var candidateSide = BindOptions.None;
                                    // The table follows one cycle: Top, Left, Bottom, Right, back
                                    // to Top. An endpoint pair that steps along this cycle gets
                                    // Forward; one that steps against it gets Backward. For
                                    // example, starting on Right and ending on Top gives Forward,
                                    // while starting on Top and ending on Right gives Backward.
                                    switch (startEdge)
                                    {
                                        case Edge.Top:
                                            {
                                                switch (endEdge)
                                                {
                                                    case Edge.Top:
                                                        break;
                                                    case Edge.Bottom:
                                                        break;
                                                    case Edge.Right:
                                                        {
                                                            candidateSide = BindOptions.Backward;
                                                            break;
                                                        }
                                                    case Edge.Left:
                                                        {
                                                            candidateSide = BindOptions.Forward;
                                                            break;
                                                        }
                                                }
                                                break;
                                            }
                                        case Edge.Bottom:
                                            {
                                                switch (endEdge)
                                                {
                                                    case Edge.Top:
                                                        break;
                                                    case Edge.Bottom:
                                                        break;
                                                    case Edge.Right:
                                                        {
                                                            candidateSide = BindOptions.Forward;
                                                            break;
                                                        }
                                                    case Edge.Left:
                                                        {
                                                            candidateSide = BindOptions.Backward;
                                                            break;
                                                        }
                                                }
                                                break;
                                            }
                                        case Edge.Right:
                                            {
                                                switch (endEdge)
                                                {
                                                    case Edge.Top:
                                                        {
                                                            candidateSide = BindOptions.Forward;
                                                            break;
                                                        }
                                                    case Edge.Bottom:
                                                        {
                                                            candidateSide = BindOptions.Backward;
                                                            break;
                                                        }
                                                    case Edge.Right:
                                                        break;
                                                    case Edge.Left:
                                                        break;
                                                }
                                                break;
                                            }
                                        case Edge.Left:
                                            {
                                                switch (endEdge)
                                                {
                                                    case Edge.Top:
                                                        {
                                                            candidateSide = BindOptions.Backward;
                                                            break;
                                                        }
                                                    case Edge.Bottom:
                                                        {
                                                            candidateSide = BindOptions.Forward;
                                                            break;
                                                        }
                                                    case Edge.Right:
                                                        break;
                                                    case Edge.Left:
                                                        break;
                                                }
                                                break;
                                            }
                                    }
                                    if (candidateSide != BindOptions.None)
                                    {
                                        found = candidate;
                                        side = candidateSide;
                                        // Only the first matching candidate is logged and used;
                                        // the break ends the scan.
                                        context?.Log(new Intersection3(found, side), "Для вектора с координатами определённой стороны обнаружена другая содержащая По 2 координаты коллинеарная сторона", DiagnosticKind.El, 145, logSource);
                                        break;
                                    }
                                }
                            }
                        }
                    }
                }
            }
            {
                // Logged and returned even when every stage failed, so callers must check
                // Segment() for null.
                var result = new Intersection3(found, side);
                context?.Log(result, "Возвращаемое значение", DiagnosticKind.Info, 156, logSource);
                return result;
            }
        }

        /// <summary>
        /// Looks for the next segment joined to current among the items the graph has not claimed,
        /// passing the same true flag that BuildPath uses.
        /// </summary>
        public Intersection3 ResolveNext(Intersection3 current, ConnectionGraph graph)
        {
            return GetCandidates(graph)
                .FindNextConnected(current, true);
        }

        /// <summary>
        /// Builds a new set from this finder's items minus all ids in the graph. The id list is
        /// read once, so ids the graph gains later do not affect the returned set.
        /// </summary>
        public Geometry.CurveSet GetCandidates(ConnectionGraph graph)
        {
            var excluded = graph.GetAllIds();
            return new Geometry.CurveSet(
                this.Where(item =>
                    !excluded
                        .Contains(item.Identifier())
                )
            );
        }

        /// <summary>
        /// Walks from start along connected segments, appends each one to a LinkChain, and returns
        /// the chain only if it closes; otherwise it returns null. Every appended id is added to
        /// graph.Origins and stays there even when the path is discarded, so later searches on the
        /// same graph skip those segments.
        /// </summary>
        public LinkChain BuildPath(Intersection3 start, ConnectionGraph graph, MessageContext context)
        {
            var path = new LinkChain();
            var candidates = GetCandidates(graph);
            if (start.Segment() != null)
            {
                var current = start;
                while (current.Segment() != null && current.Side() != BindOptions.None)
                {
                    // Flipping and then testing for Backward makes reversed true exactly when the
                    // incoming side was Forward. Forward becomes Backward, so reversed is true;
                    // Backward becomes Forward, so reversed is false.
                    current.Side(current.Side() != BindOptions.Forward ? BindOptions.Forward : BindOptions.Backward);
                    var reversed = current.Side() == BindOptions.Backward;
                    var details = new Dictionary<string, object>();
                    details.Add("Сторона", current);
                    details.Add("Обратное направление", reversed);
                    context?.Log(details, "Сторона контура", DiagnosticKind.Info, 185, logSource);
                    path.AppendElement(current.Segment(), true, reversed);
                    graph.Origins
                        .Add(
                            current
                                .Segment()
                                .Identifier()
                        );
                    // Removing the segment from the local candidates keeps FindNextConnected from
                    // returning it again during this walk.
                    candidates.RemoveById(
                        current
                            .Segment()
                            .Identifier()
                    );
                    // The loop stops when no connected segment is found or when the found one has
                    // side None.
                    current = candidates.FindNextConnected(current, true);
                    // When the next segment hits the path's boundary, it is appended without
                    // flipping and the walk ends. Here reversed is taken directly from Forward,
                    // which gives the same result as the flip does inside the loop.
                    if (current.Segment() != null
                        && MathHelper.HitsBoundary(current, path)
                    )
                    {
                        reversed = current.Side() == BindOptions.Forward;
                        path.AppendElement(current.Segment(), true, reversed);
                        graph.Origins
                            .Add(
                                current
                                    .Segment()
                                    .Identifier()
                            );
                        candidates.RemoveById(
                            current
                                .Segment()
                                .Identifier()
                        );
                        details = new Dictionary<string, object>();
                        details.Add("Сторона", current);
                        details.Add("Обратное направление", reversed);
                        context?.Log(details, "Сторона контура в зв. 2", DiagnosticKind.Info, 203, logSource);
                        break;
                    }
                }
            }
            else
            {
                path = null;
            }
            // An open chain is dropped here, so callers get either null or a path that IsClosed
            // accepts.
            if (path != null
                && !MathHelper.IsClosed(path)
            )
            {
                path = null;
            }
            return path;
        }

        /// <summary>
        /// Builds one route step. It finds a start with FindMatch, turns it into a closed path or a
        /// single-segment path, and gathers the items that belong to it. When recursive is true, it
        /// repeats on a view of the chain and attaches the nested steps as children. Returns null
        /// when no start segment is found or when the path does not form a loop.
        /// </summary>
        public RouteStep BuildRoute(ConnectionGraph graph, bool recursive = true, MessageContext context = null)
        {
            SegmentChain chain = new SegmentChain();
            Nullable<Intersection3> match = FindMatch(graph);
            if (match.HasValue
                && match.Value.Segment() != null
            )
            {
                // A segment that ReachesLimit is handled on its own in the else branch; any other
                // segment must grow into a closed loop.
                if (!MathHelper.ReachesLimit(match.Value.Segment()))
                {
                    // This flip and the one at the start of BuildPath cancel out, so the first
                    // append uses the side FindMatch chose. A None side becomes Forward here,
                    // which lets BuildPath's loop start, since that loop stops on None. Trace:
                    // Forward turns Backward here and Forward again in BuildPath, so reversed is
                    // false; None turns Forward here and Backward there, so reversed is true.
                    var side = match.Value.Side() != BindOptions.Forward ? BindOptions.Forward : BindOptions.Backward;
                    match = new Intersection3(match.Value.Segment(), side);
                    context?.Log(match.Value.Segment(), "Сторона контура", DiagnosticKind.Info, 228, logSource);
                    var path = BuildPath(match.Value, graph, context);
                    if (path != null
                        && SegmentNode.IsLoop(path)
                    )
                    {
                        // The chain keeps the path as its start and the regrouped path as its end;
                        // both are logged.
                        chain.StartPath(path);
                        chain.EndPath(path.Regroup());
                        var details = new Dictionary<string, LinkChain>();
                        details.Add(ac.Formatter.V(), path);
                        details.Add(ac.Formatter.v(), chain.EndPath());
                        context?.Log(details, "Входная сторона", DiagnosticKind.Info, 239, logSource);
                        {
                            // First adds each item of this finder that has a link in the path,
                            // then each item that Classify rates EW or Ev.
                            IEnumerable<IModelItem> members =
                                this
                                    .Where(member =>
                                        path
                                            .FindLink(node =>
                                                node.Identifier == member.Identifier
                                            ) != null
                                    );
                            chain.AddElements(members);
                            foreach (var item in this)
                            {
                                var status = chain.Classify(item);
                                if (status == ReachStatus.EW
                                    || status == ReachStatus.Ev
                                )
                                {
                                    chain.AddElement(item);
                                }
                            }
                        }
                    }
                    else
                    {
                        chain = null;
                    }
                }
                else
                {
                    // A limit-reaching segment becomes a one-element path appended as reversed.
                    // Its id is recorded in Origins here, because BuildPath is not used on this
                    // branch.
                    var path = new LinkChain();
                    path.AppendElement(match.Value.Segment(), true, true);
                    chain.StartPath(path);
                    chain.EndPath(path.Regroup());
                    var details = new Dictionary<string, LinkChain>();
                    details.Add(ac.Formatter.V(), path);
                    details.Add(ac.Formatter.v(), chain.EndPath());
                    context?.Log(details, "Входная точка", DiagnosticKind.Info, 266, logSource);
                    chain.AddElement(match.Value.Segment());
                    graph.Origins
                        .Add(
                            match
                                .Value
                                .Segment()
                                .Identifier()
                        );
                    {
                        foreach (var item in this)
                        {
                            var status = chain.Classify(item);
                            if (status == ReachStatus.EW
                                || status == ReachStatus.Ev
                            )
                            {
                                chain.AddElement(item);
                            }
                        }
                    }
                }
            }
            else
            {
                chain = null;
            }
            // Nested steps are searched only when a chain was built and recursive is set.
            if (chain != null
                & recursive
            )
            {
                // Nested searches get a new graph from view.Snapshot, so the caller's graph object
                // is not passed to them. view.AddConnected prepares that graph before the first
                // nested search.
                var view = chain.CreateView();
                graph = view.Snapshot();
                view.AddConnected(graph);
                RouteStep step;
                // Repeats until BuildRoute returns null. After each step, the step's entities that
                // are not already origins are linked from this chain's id, which puts them into
                // the graph's GetAllIds.
                do
                {
                    var childContext = context?.CreateChild();
                    step = view.BuildRoute(graph, true, childContext);
                    if (step != null)
                    {
                        chain.AddChild(step);
                        context?.Log(step, "L2", DiagnosticKind.Info, 298, logSource);
                        foreach (var element in step.Entities())
                        {
                            if (!graph.Origins.Contains(element.Identifier()))
                            {
                                graph.AddLink(
                                    chain.ChainId(),
                                    element.Identifier()
                                );
                            }
                        }
                    }
                } while (step != null);
            }
            return chain;
        }

        /// <summary>
        /// Records the id of each item from CollectDeadEnds in graph.Terminals, skipping ids
        /// already present, so GetAllIds excludes them from later searches.
        /// </summary>
        public void AddConnected(ConnectionGraph graph)
        {
            foreach (var item in CollectDeadEnds())
            {
                if (!graph.Terminals
                        .Contains(item.Identifier())
                )
                {
                    graph.Terminals
                        .Add(item.Identifier());
                }
            }
        }

        /// <summary>
        /// Returns the bounds of the items not yet in the graph, or null when every item is
        /// excluded. Origins ends up in the list twice, because GetAllIds includes it too; the
        /// duplicates do not change the filter.
        /// </summary>
        public Nullable<BoundingBox> FindStart(ConnectionGraph graph)
        {
            var excluded = new List<Guid>();
            excluded.AddRange(graph.Origins);
            excluded.AddRange(graph.GetAllIds());
            var remaining = new Geometry.CurveSet(
                this
                    .Where(item =>
                        !excluded.Contains(item.Identifier())
                    )
            );
            if (remaining.Count() > 0)
            {
                return remaining.TotalBounds();
            }
            return null;
        }

        // Объединить коллинеарные стороны
        public void MergeOverlaps(MessageContext context = null)
        {
            // For each item whose endpoint lies strictly inside another segment, splits that other
            // segment at the endpoint and replaces it with the pieces. The index is then reset, so
            // the scan restarts from the first item over the changed set.
            for (int index = 0; index < base.Count(); index++)
            {
                var item = this[index];
                var neighbor = FindCollinear(item);
                if (neighbor.HasValue)
                {
                    // Forward from FindCollinear means the item's origin lies on the neighbor and
                    // Backward means its anchor does, so that point is where the neighbor is
                    // split.
                    var point = neighbor.Value.Side() == BindOptions.Forward
                        ? item.Origin()
                        : item.Anchor();
                    var parts = 
                        neighbor.Value.Segment()
                            .GetNeighbors(point);
                    // The split is applied only when there are at least two pieces and each has a
                    // Weight above tolerance, which rejects near-zero slivers.
                    if (parts != null
                        && parts.Length > 1
                    )
                    {
                        if (
                            parts
                                .
                                All(part =>
                                    part != null
                                    && part.Weight() > RouteTolerance.Tolerance
                                )
                        )
                        {
                            ReplaceById(
                                neighbor.Value.Segment().Identifier(),
                                parts
                            );
                            // Set to -1 so that the loop's increment restarts the scan at 0.
                            index = -1;
                            context?.Log(parts, "Отрезок дочистки", DiagnosticKind.Info, 348, logSource);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Finds the first other segment for which IsVisible accepts the item's origin, then its
        /// anchor, while that point lies more than tolerance away from both of the segment's ends.
        /// Forward marks the origin case, Backward the anchor case, and null means no such segment.
        /// Example: an origin at (5,0) on a segment from (0,0) to (10,0) is 5 from each end, so it
        /// matches when the tolerance is below 5. At (0,0) it is 0 from the start, so it does not
        /// match.
        /// </summary>
        private Nullable<Intersection3> FindCollinear(IModelItem item)
        {
            Nullable<Intersection3> result;
            result = null;
            foreach (var other in this)
            {
                if (other != item)
                {
                    if (other.IsVisible(item.Origin()))
                    {
                        var fromOrigin = other.Origin().DistanceTo(item.Origin());
                        var fromAnchor = other.Anchor().DistanceTo(item.Origin());
                        if (fromOrigin > RouteTolerance.Tolerance && fromAnchor > RouteTolerance.Tolerance)
                        {
                            result = new Intersection3(other, BindOptions.Forward);
                            return result;
                        }
                    }
                    if (other.IsVisible(item.Anchor()))
                    {
                        var fromOrigin = other.Origin().DistanceTo(item.Anchor());
                        var fromAnchor = other.Anchor().DistanceTo(item.Anchor());
                        if (fromOrigin > RouteTolerance.Tolerance && fromAnchor > RouteTolerance.Tolerance)
                        {
                            result = new Intersection3(other, BindOptions.Backward);
                            return result;
                        }
                    }
                }
            }
            return result;
        }

        #endregion
    }
}
