/*
 * Builds hidden-line contour sets, sectioned projection sets and a text report of profile
 * dimensions for four drawing views of a placed feature. UpdateViews fills contour caches from
 * hidden projections when those caches are empty. BuildReport and BuildCompactReport refresh view
 * data and call CollectOutlines to fill the per-view edge lists. They then walk the four views in
 * a fixed order, formatting entries through FormatEntry. Later views depend on earlier ones: the
 * Right2 block drops line entries equivalent to entries kept for the front view, and the Bottom3
 * block drops those equivalent to the top view's, via IsDuplicateEntry and MatchesKindFilter.
 */
namespace Fragments;

using System;
using System.Collections.Generic;
using System.Linq;
using App.Config;
using App.Controls;
using DimensionKind = App.Placement.DimensionKind;
using ResourceStrings = Localization2.ResourceStrings;
using App.Dialogs;
using App.Geometry.Contracts;
using App.Model.Processing;
using App.Placement;
using Localization2;
using TFlex.Model.Model3D.Geometry;

public partial class ProjectionBuilder : IXmlWriter
{
    /// <summary>
    /// Builds each of the four hidden contour sets only while it is still null and its source
    /// projection exists. A second call after all four are built therefore does no geometry work,
    /// and a set stays null until its projection appears. The pairings are fixed as written: for
    /// example, rightHiddenSet comes from frontHiddenProjection and isometricHiddenSet from
    /// rightHiddenProjection.
    /// </summary>
    private void UpdateViews()
    {
        bool updated = false;
        DateTime started = DateTime.Now;
        if (rightHiddenSet == null && frontHiddenProjection != null)
        {
            rightHiddenSet = BuildContour(GetOutlines(frontHiddenProjection));
            updated = true;
        }
        if (rightHiddenSetAlt == null && topHiddenProjection != null)
        {
            rightHiddenSetAlt = BuildContour(GetOutlines(topHiddenProjection));
            updated = true;
        }
        if (isometricHiddenSet == null && rightHiddenProjection != null)
        {
            isometricHiddenSet = BuildContour(GetOutlines(rightHiddenProjection));
            updated = true;
        }
        if (isometricHiddenSetAlt == null && isometricHiddenProjection != null)
        {
            isometricHiddenSetAlt = BuildContour(GetOutlines(isometricHiddenProjection));
            updated = true;
        }
        // Stepped before the early return, so the status bar advances once per call even when no
        // set was rebuilt.
        TFlex.Application.ActiveMainWindow.StatusBar.StepProgress();
        DateTime finished = DateTime.Now;
        // If no set was built in this call there is nothing worth timing, so no log line is
        // written.
        if (!updated)
        {
            return;
        }
        LogTiming(unitsInfo, ResourceStrings.LookupString4249(), started, finished);
    }
    /// <summary>
    /// Returns null when there is no placer or no source operation. Otherwise it builds a workplane
    /// and two planes parallel to it, offset along its normal. It creates three projections and
    /// sections the top operation with the near plane, packing everything into a ProjectionTuple.
    /// </summary>
    private ProjectionTuple BuildProjectionSet(FeaturePlacer placer, IGeometryNode node, DimensionContext context, string name, DimensionKind kind) {
        if (placer == null || placer.SourceOperation == null)
        {
            return null;
        }
        TFlex.Model.Model3D.Workplane workplane = BuildWorkplane(Document, placer, node, context);
        // Offsets from ComputeOffset are multiplied by the factor GetUnitToMeter returns for
        // sourceDocument. For example, an offset of 25 with a factor of 0.001 becomes 0.025 along
        // the normal.
        double scale = global::a.UnitScale.GetUnitToMeter(sourceDocument);
        // The final boolean is the only difference between the two ComputeOffset calls; true gives
        // the near offset and false the far one.
        double nearOffset = ComputeOffset(placer, context, kind, true) * scale;
        double farOffset = ComputeOffset(placer, context, kind, false) * scale;
        // The origin is copied coordinate by coordinate into a fresh Point3D, so later arithmetic
        // builds new points instead of working on the workplane's own geometry object.
        TFlex.Model.Model3D.Geometry.Point3D origin = new(workplane.Geometry.Plane.Origin.X, workplane.Geometry.Plane.Origin.Y, workplane.Geometry.Plane.Origin.Z);
        TFlex.Model.Model3D.Geometry.BaseDirection normal = new TFlex.Model.Model3D.Geometry.Direction(workplane.Geometry.Plane.Normal);
        TFlex.Model.Model3D.Geometry.BaseDirection xAxis = new TFlex.Model.Model3D.Geometry.Direction(workplane.Geometry.Plane.XAxis);
        // Each point is the origin moved along the normal by its offset. For example, origin
        // (0,0,0), normal (0,0,1) and a near offset of 0.025 give (0,0,0.025). Both planes reuse
        // the workplane's normal and x axis, so they stay parallel to it.
        TFlex.Model.Model3D.Geometry.BasePoint3D nearPoint = origin + VectorExtensions.ScaleDirection(normal, nearOffset);
        TFlex.Model.Model3D.Geometry.Point3D farPoint = origin + VectorExtensions.ScaleDirection(normal, farOffset);
        TFlex.Model.Model3D.Geometry.Plane nearPlane = new TFlex.Model.Model3D.Geometry.Plane(nearPoint, normal, xAxis);
        TFlex.Model.Model3D.Geometry.Plane farPlane = new TFlex.Model.Model3D.Geometry.Plane(farPoint, normal, xAxis);
        // The visible and hidden projections are taken from TopOperation, and the body projection
        // from SourceOperation itself. All three share the workplane, name, context and kind, and
        // differ only in the three boolean flags passed.
        TFlex.Model.Model3D.Projection visible = CreateProjection(Document, placer.SourceOperation.TopOperation, placer, node, workplane, name, context, kind, false, false, true);
        TFlex.Model.Model3D.Projection body = CreateProjection(Document, placer.SourceOperation, placer, node, workplane, name, context, kind, true, false, true);
        TFlex.Model.Model3D.Projection hidden = CreateProjection(Document, placer.SourceOperation.TopOperation, placer, node, workplane, name, context, kind, true, true, true);
        // The aligned plane has its origin at zero and, for some contexts, a reversed x axis. It
        // serves as the target frame for the section curves below.
        TFlex.Model.Model3D.Geometry.BasePlane alignedPlane = CreateAlignedPlane(nearPlane, context);
        CreateAlignedPlane(farPlane, context);
        // Section curves come from cutting TopOperation with the near plane, expressed against the
        // aligned plane.
        global::System.Collections.Generic.IList<global::Geometry.Curve2D> curves = VectorMath.SectionCurves(placer.SourceOperation.TopOperation, nearPlane, alignedPlane);
        global::System.Collections.Generic.IList<global::Geometry.Curve2D> extraCurves = new global::System.Collections.Generic.List<global::Geometry.Curve2D>();
        return new ProjectionTuple(visible, body, hidden, curves, extraCurves);
    }
    /// <summary>
    /// Writes nothing when writer is null. Otherwise it appends the elapsed TimeSpan's default text
    /// to the caption. For example, 1.5 seconds appends 00:00:01.5000000.
    /// </summary>
    private void LogTiming(LogWriter writer, string caption, DateTime started, DateTime finished) {
        writer?.Write(caption + (finished - started).ToString());
    }
    /// <summary>
    /// Returns a plane at the global origin that keeps the given plane's normal. For the six
    /// contexts listed, its x axis is negated; any other context keeps the plane's own x axis.
    /// </summary>
    private TFlex.Model.Model3D.Geometry.BasePlane CreateAlignedPlane(TFlex.Model.Model3D.Geometry.Plane plane, DimensionContext context) {
        TFlex.Model.Model3D.Geometry.BasePoint3D origin = new TFlex.Model.Model3D.Geometry.Point3D(0.0, 0.0, 0.0);
        TFlex.Model.Model3D.Geometry.BaseDirection normal = plane.Normal;
        TFlex.Model.Model3D.Geometry.BaseDirection xAxis = plane.XAxis;
        // Each listed case scales the x axis by -1. For example, an x axis of (1,0,0) under Front
        // becomes (-1,0,0). Contexts not listed fall through with the values set above.
        switch (context)
        {
            case DimensionContext.Front:
                normal = plane.Normal;
                xAxis = VectorExtensions.ScaleDirection(plane.XAxis, -1.0);
                break;
            case DimensionContext.Right2:
                normal = plane.Normal;
                xAxis = VectorExtensions.ScaleDirection(plane.XAxis, -1.0);
                break;
            case DimensionContext.Back:
                normal = plane.Normal;
                xAxis = VectorExtensions.ScaleDirection(plane.XAxis, -1.0);
                break;
            case DimensionContext.Bottom2:
                normal = plane.Normal;
                xAxis = VectorExtensions.ScaleDirection(plane.XAxis, -1.0);
                break;
            case DimensionContext.Left2:
                normal = plane.Normal;
                xAxis = VectorExtensions.ScaleDirection(plane.XAxis, -1.0);
                break;
            case DimensionContext.Bottom3:
                normal = plane.Normal;
                xAxis = VectorExtensions.ScaleDirection(plane.XAxis, -1.0);
                break;
        }
        // The origin is always (0,0,0) regardless of where the input plane sits, so only the
        // orientation of the input plane carries over.
        return new TFlex.Model.Model3D.Geometry.Plane(origin, normal, xAxis);
    }
    /// <summary>
    /// Fills up to four pairs of edge lists, one pair per enabled projection, with outline-and-row
    /// pairs that BuildReport and BuildCompactReport later pass to their dimension builders. Timing
    /// is logged only when at least one list ended up non-empty.
    /// </summary>
    private void CollectOutlines(TFlex.Model.Document document) {
        bool found = false;
        bool visible = true;
        DateTime started = DateTime.Now;
        // A new BoreholeStructure replaces the previous one on every call, and every GetRows call
        // below reads rows from it.
        reportFormatter = new BoreholeStructure(document);
        DateTime finished;
        // Each block runs only when its projection exists and its include flag is set. The
        // pairings are fixed as written: FrontProjection with includeFront, RightProjection with
        // includeTop, TopProjection with includeRight, and BottomProjection with includeIsometric.
        if (FrontProjection != null && includeFront)
        {
            // Recreating both lists drops entries from an earlier call. A block that does not run
            // leaves its lists exactly as an earlier call set them.
            FrontEdgeFilters = new global::System.Collections.Generic.List<OutlinePair>();
            TopEdgeFilters = new global::System.Collections.Generic.List<OutlinePair>();
            foreach (var row in reportFormatter.GetRows(FrontProjection))
            {
                var filtered = new global::System.Collections.Generic.List<TFlex.Model.Model2D.Outline>();
                // When a cached outline list exists, only the outlines FilterOutlines selects for
                // this row's values are paired with the row.
                if (frontOutlines != null)
                {
                    filtered = FilterOutlines(frontOutlines, row.Values, FrontProjection).ToList();
                }
                // If no cache exists or the filter selects nothing, the row's own 2D objects are
                // used instead.
                if (filtered != null && filtered.Count > 0)
                {
                    foreach (var outline in filtered)
                    {
                        FrontEdgeFilters.Add(new OutlinePair(row.Values, outline));
                    }
                }
                else
                {
                    foreach (TFlex.Model.Model2D.Outline outline in row.Objects2D)
                    {
                        // Null entries among the row's 2D objects are skipped, so no pair ever
                        // holds a null outline.
                        if (outline != null)
                        {
                            if (visible)
                            {
                                FrontEdgeFilters.Add(new OutlinePair(row.Values, outline));
                            }
                            else
                            {
                                TopEdgeFilters.Add(new OutlinePair(row.Values, outline));
                            }
                        }
                    }
                }
            }
            // Marks success if either list of this block received at least one pair.
            if (FrontEdgeFilters != null && FrontEdgeFilters.Count > 0 || TopEdgeFilters != null && TopEdgeFilters.Count > 0)
            {
                found = true;
            }
        }
        // Same steps as the front block, but this block reads frontOutlinesAlt as its cache and
        // fills FrontEdgeBuffer and TopEdgeBuffer.
        if (RightProjection != null && includeTop)
        {
            FrontEdgeBuffer = new global::System.Collections.Generic.List<OutlinePair>();
            TopEdgeBuffer = new global::System.Collections.Generic.List<OutlinePair>();
            foreach (var row in reportFormatter.GetRows(RightProjection))
            {
                var filtered = new global::System.Collections.Generic.List<TFlex.Model.Model2D.Outline>();
                if (frontOutlinesAlt != null)
                {
                    filtered = FilterOutlines(frontOutlinesAlt, row.Values, RightProjection).ToList();
                }
                if (filtered != null && filtered.Count > 0)
                {
                    foreach (var outline in filtered)
                    {
                        FrontEdgeBuffer.Add(new OutlinePair(row.Values, outline));
                    }
                }
                else
                {
                    foreach (TFlex.Model.Model2D.Outline outline in row.Objects2D)
                    {
                        if (outline != null)
                        {
                            if (visible)
                            {
                                FrontEdgeBuffer.Add(new OutlinePair(row.Values, outline));
                            }
                            else
                            {
                                TopEdgeBuffer.Add(new OutlinePair(row.Values, outline));
                            }
                        }
                    }
                }
            }
            if (FrontEdgeBuffer != null && FrontEdgeBuffer.Count > 0 || TopEdgeBuffer != null && TopEdgeBuffer.Count > 0)
            {
                found = true;
            }
        }
        // Same steps again, with topOutlines as the cache, filling RightEdgeFilters and
        // BottomEdgeFilters.
        if (TopProjection != null && includeRight)
        {
            RightEdgeFilters = new global::System.Collections.Generic.List<OutlinePair>();
            BottomEdgeFilters = new global::System.Collections.Generic.List<OutlinePair>();
            foreach (var row in reportFormatter.GetRows(TopProjection))
            {
                var filtered = new global::System.Collections.Generic.List<TFlex.Model.Model2D.Outline>();
                if (topOutlines != null)
                {
                    filtered = FilterOutlines(topOutlines, row.Values, TopProjection).ToList();
                }
                if (filtered != null && filtered.Count > 0)
                {
                    foreach (var outline in filtered)
                    {
                        RightEdgeFilters.Add(new OutlinePair(row.Values, outline));
                    }
                }
                else
                {
                    foreach (TFlex.Model.Model2D.Outline outline in row.Objects2D)
                    {
                        if (outline != null)
                        {
                            if (visible)
                            {
                                RightEdgeFilters.Add(new OutlinePair(row.Values, outline));
                            }
                            else
                            {
                                BottomEdgeFilters.Add(new OutlinePair(row.Values, outline));
                            }
                        }
                    }
                }
            }
            if (RightEdgeFilters != null && RightEdgeFilters.Count > 0 || BottomEdgeFilters != null && BottomEdgeFilters.Count > 0)
            {
                found = true;
            }
        }
        // The last block uses topOutlinesAlt and fills RightEdgeBuffer and BottomEdgeBuffer.
        if (BottomProjection != null && includeIsometric)
        {
            RightEdgeBuffer = new global::System.Collections.Generic.List<OutlinePair>();
            BottomEdgeBuffer = new global::System.Collections.Generic.List<OutlinePair>();
            foreach (var row in reportFormatter.GetRows(BottomProjection))
            {
                var filtered = new global::System.Collections.Generic.List<TFlex.Model.Model2D.Outline>();
                if (topOutlinesAlt != null)
                {
                    filtered = FilterOutlines(topOutlinesAlt, row.Values, BottomProjection).ToList();
                }
                if (filtered != null && filtered.Count > 0)
                {
                    foreach (var outline in filtered)
                    {
                        RightEdgeBuffer.Add(new OutlinePair(row.Values, outline));
                    }
                }
                else
                {
                    foreach (TFlex.Model.Model2D.Outline outline in row.Objects2D)
                    {
                        if (outline != null)
                        {
                            if (visible)
                            {
                                RightEdgeBuffer.Add(new OutlinePair(row.Values, outline));
                            }
                            else
                            {
                                BottomEdgeBuffer.Add(new OutlinePair(row.Values, outline));
                            }
                        }
                    }
                }
            }
            if (RightEdgeBuffer != null && RightEdgeBuffer.Count > 0 || BottomEdgeBuffer != null && BottomEdgeBuffer.Count > 0)
            {
                found = true;
            }
        }
        finished = DateTime.Now;
        // When every block was skipped or produced only empty lists, the method returns without
        // logging.
        if (!found)
        {
            return;
        }
        LogTiming(unitsInfo, ResourceStrings.LookupString4250(), started, finished);
    }
    /// <summary>
    /// Wraps the outlines in a PageOutlineSet, selects those within the projection for the given
    /// dimensions with a null third argument, and materializes the result as a new list.
    /// </summary>
    private global::System.Collections.Generic.IList<TFlex.Model.Model2D.Outline> FilterOutlines(global::System.Collections.Generic.IList<TFlex.Model.Model2D.Outline> outlines, IShapeDimensions dimensions, TFlex.Model.Model3D.Projection projection) {
        return new PageOutlineSet(outlines).SelectWithinProjection(dimensions, projection, null).ToList();
    }
    /// <summary>
    /// Returns the resource string CachedText004 when any input is missing. Otherwise the report
    /// starts from that same string and each view block appends formatted entries to it. The blocks
    /// run in order: front, right, top, then bottom.
    /// </summary>
    private string BuildReport(FeaturePlacer placer, IGeometryNode node)
    {
        if (placer == null || placer.SourceOperation == null || node == null)
        {
            return ResourceStrings.CachedText004();
        }
        string report = ResourceStrings.CachedText004();
        // These two lists are what later blocks compare against. Clearing them stops a previous
        // call's results from marking this call's entries as duplicates.
        FrontResultLines = TopResultLines = null;
        // The order matters: view data and caches are refreshed first, then CollectOutlines fills
        // the edge lists that BuildOutlineDimensions reads below.
        RefreshViewData(placer, node);
        RefreshCaches();
        CollectOutlines(Document);
        // A view block runs only when its projection field is set and its view collection yields
        // at least one element through B().
        if (frontProjection != null && FrontViews != null && FrontViews.B().Count() > 0)
        {
            var nodes = CollectRootNodes(FrontViews).ToList();
            var simple = new global::System.Collections.Generic.List<global::Geometry.ContourItem>();
            var nested = new global::System.Collections.Generic.List<global::Geometry.ContourItem>();
            // Splits the root nodes into two lists by child count. Items in the first list go
            // through the segment pipeline, and items in the second go through
            // BuildOutlineDimensions.
            SplitByChildCount(nodes, simple, nested);
            foreach (var item in simple)
            {
                // Segments become segment dimensions, which for the front view are offset by the
                // line style before BuildContour, and then written with FormatEntries. The right
                // and top blocks skip the offset step.
                var entries = BuildContour(OffsetElements(BuildSegmentDimensions(BuildSegments(item.C(), FrontSide, FrontLineStyle, ResourceStrings.aHV(), true), FrontSide, FrontLineStyle, ResourceStrings.aHV(), true).ToList(), FrontLineStyle).ToList()).ToList();
                report += FormatEntries(entries, DimensionContext.Front, ResourceStrings.CachedText004(), ResourceStrings.LookupString4251());
            }
            // The front block writes its nested-section header as soon as any nested item exists,
            // even if no entry is enabled.
            if (nested.Count > 0)
            {
                FrontResultLines = new global::System.Collections.Generic.List<ProfileSpec>();
                report = report + ResourceStrings.LookupString4252() + LineEnd;
                foreach (var item in nested)
                {
                    // Front nested items are measured against FrontEdgeFilters and TopEdgeFilters
                    // as CollectOutlines left them.
                    var dimensions = BuildOutlineDimensions(item, FrontSide, FrontLineStyle, FrontEdgeFilters, TopEdgeFilters).ToList();
                    // Every dimension is kept in FrontResultLines, enabled or not. This is the
                    // list the Right2 block checks for duplicates, but only enabled entries are
                    // written to the report.
                    FrontResultLines.AddRange(dimensions);
                    foreach (var entry in dimensions)
                    {
                        if (entry != null && entry.ContourData != null && entry.ContourData.IsEnabled)
                        {
                            // Enabled front entries are offset by the front line style before
                            // formatting, matching the front view's segment path above.
                            var shifted = OffsetElement(entry, FrontLineStyle);
                            report += FormatEntry(shifted, DimensionContext.Front);
                        }
                    }
                }
            }
        }
        // The right block is gated by topProjection and reads RightViews. Its nested items use
        // FrontEdgeBuffer and TopEdgeBuffer.
        if (topProjection != null && RightViews != null && RightViews.B().Count() > 0)
        {
            var nodes = CollectRootNodes(RightViews).ToList();
            var simple = new global::System.Collections.Generic.List<global::Geometry.ContourItem>();
            var nested = new global::System.Collections.Generic.List<global::Geometry.ContourItem>();
            SplitByChildCount(nodes, simple, nested);
            foreach (var item in simple)
            {
                var entries = BuildContour(BuildSegmentDimensions(BuildSegments(item.C(), RightSide, RightLineStyle, ResourceStrings.aHV(), true), RightSide, RightLineStyle, ResourceStrings.aHV(), true).ToList()).ToList();
                report += FormatEntries(entries, DimensionContext.Right2, ResourceStrings.CachedText004(), ResourceStrings.LookupString4251());
            }
            if (nested.Count > 0)
            {
                RightResultLines = new global::System.Collections.Generic.List<ProfileSpec>();
                // The header is written lazily, only before the first entry that survives the
                // duplicate check. If every entry is a duplicate, the block adds no header and no
                // lines.
                bool headerWritten = false;
                foreach (var item in nested)
                {
                    var dimensions = BuildOutlineDimensions(item, RightSide, RightLineStyle, FrontEdgeBuffer, TopEdgeBuffer).ToList();
                    RightResultLines.AddRange(dimensions);
                    foreach (var entry in dimensions)
                    {
                        if (entry != null && entry.ContourData != null && entry.ContourData.IsEnabled)
                        {
                            var candidate = entry;
                            // Right2 entries are compared against FrontResultLines, so the front
                            // block must run first. If the front view had no nested items, that
                            // list is null, and no entry counts as a duplicate.
                            if (!IsDuplicateEntry(candidate, FrontResultLines, EdgeIndex, DimensionContext.Right2))
                            {
                                if (!headerWritten)
                                {
                                    report = report + ResourceStrings.LookupString4252() + LineEnd;
                                    headerWritten = true;
                                }
                                report += FormatEntry(candidate, DimensionContext.Right2);
                            }
                        }
                    }
                }
            }
        }
        // The top block is gated by rightProjection and reads TopViews. It runs no duplicate
        // check, but its TopResultLines become the comparison list for the bottom block.
        if (rightProjection != null && TopViews != null && TopViews.B().Count() > 0)
        {
            var nodes = CollectRootNodes(TopViews).ToList();
            var simple = new global::System.Collections.Generic.List<global::Geometry.ContourItem>();
            var nested = new global::System.Collections.Generic.List<global::Geometry.ContourItem>();
            SplitByChildCount(nodes, simple, nested);
            foreach (var item in simple)
            {
                var entries = BuildContour(BuildSegmentDimensions(BuildSegments(item.C(), TopSide, TopLineStyle, ResourceStrings.aHV(), true), TopSide, TopLineStyle, ResourceStrings.aHV(), true).ToList()).ToList();
                report += FormatEntries(entries, DimensionContext.Left2, ResourceStrings.CachedText004(), ResourceStrings.LookupString4251());
            }
            if (nested.Count > 0)
            {
                TopResultLines = new global::System.Collections.Generic.List<ProfileSpec>();
                report = report + ResourceStrings.LookupString4252() + LineEnd;
                foreach (var item in nested)
                {
                    var dimensions = BuildOutlineDimensions(item, TopSide, TopLineStyle, RightEdgeFilters, BottomEdgeFilters).ToList();
                    TopResultLines.AddRange(dimensions);
                    foreach (var entry in dimensions)
                    {
                        if (entry != null && entry.ContourData != null && entry.ContourData.IsEnabled)
                        {
                            var candidate = entry;
                            report += FormatEntry(candidate, DimensionContext.Left2);
                        }
                    }
                }
            }
        }
        // The bottom block is gated by isometricProjection and reads BottomViews. Like the front
        // block, it offsets entries by its line style.
        if (isometricProjection != null && BottomViews != null && BottomViews.B().Count() > 0)
        {
            var nodes = CollectRootNodes(BottomViews).ToList();
            var simple = new global::System.Collections.Generic.List<global::Geometry.ContourItem>();
            var nested = new global::System.Collections.Generic.List<global::Geometry.ContourItem>();
            SplitByChildCount(nodes, simple, nested);
            foreach (var item in simple)
            {
                var entries = BuildContour(OffsetElements(BuildSegmentDimensions(BuildSegments(item.C(), BottomSide, BottomLineStyle, ResourceStrings.aHV(), true), BottomSide, BottomLineStyle, ResourceStrings.aHV(), true).ToList(), BottomLineStyle).ToList()).ToList();
                report += FormatEntries(entries, DimensionContext.Bottom3, ResourceStrings.CachedText004(), ResourceStrings.LookupString4251());
            }
            if (nested.Count > 0)
            {
                BottomResultLines = new global::System.Collections.Generic.List<ProfileSpec>();
                bool headerWritten = false;
                foreach (var item in nested)
                {
                    var dimensions = BuildOutlineDimensions(item, BottomSide, BottomLineStyle, RightEdgeBuffer, BottomEdgeBuffer).ToList();
                    BottomResultLines.AddRange(dimensions);
                    foreach (var entry in dimensions)
                    {
                        if (entry != null && entry.ContourData != null && entry.ContourData.IsEnabled)
                        {
                            var shifted = OffsetElement(entry, BottomLineStyle);
                            // The offset entry, not the raw one, is compared against
                            // TopResultLines, so equivalence is judged after the shift.
                            if (!IsDuplicateEntry(shifted, TopResultLines, EdgeIndex, DimensionContext.Bottom3))
                            {
                                if (!headerWritten)
                                {
                                    report = report + ResourceStrings.LookupString4252() + LineEnd;
                                    headerWritten = true;
                                }
                                report += FormatEntry(shifted, DimensionContext.Bottom3);
                            }
                        }
                    }
                }
            }
        }
        return report;
    }
    /// <summary>
    /// Follows the same order, gating, duplicate checks and header rules as BuildReport. The
    /// difference is in each view's nested part: BuildCircleDimensions is called once per view with
    /// only the first edge list. The nested items themselves only decide whether that call happens.
    /// </summary>
    private string BuildCompactReport(FeaturePlacer placer, IGeometryNode node)
    {
        if (placer == null || placer.SourceOperation == null || node == null)
        {
            return ResourceStrings.CachedText004();
        }
        string report = ResourceStrings.CachedText004();
        FrontResultLines = TopResultLines = null;
        RefreshViewData(placer, node);
        RefreshCaches();
        CollectOutlines(Document);
        if (frontProjection != null && FrontViews != null && FrontViews.B().Count() > 0)
        {
            var nodes = CollectRootNodes(FrontViews).ToList();
            var simple = new global::System.Collections.Generic.List<global::Geometry.ContourItem>();
            var nested = new global::System.Collections.Generic.List<global::Geometry.ContourItem>();
            SplitByChildCount(nodes, simple, nested);
            foreach (var item in simple)
            {
                var entries = BuildContour(OffsetElements(BuildSegmentDimensions(BuildSegments(item.C(), FrontSide, FrontLineStyle, ResourceStrings.aHV(), true), FrontSide, FrontLineStyle, ResourceStrings.aHV(), true).ToList(), FrontLineStyle).ToList()).ToList();
                report += FormatEntries(entries, DimensionContext.Front, ResourceStrings.CachedText004(), ResourceStrings.LookupString4251());
            }
            if (nested.Count > 0)
            {
                FrontResultLines = new global::System.Collections.Generic.List<ProfileSpec>();
                report = report + ResourceStrings.LookupString4252() + LineEnd;
                // The nested list serves only as a gate here; none of its items is passed on.
                var circles = BuildCircleDimensions(FrontSide, FrontLineStyle, FrontEdgeFilters).ToList();
                FrontResultLines.AddRange(circles);
                foreach (var entry in circles)
                {
                    if (entry != null && entry.ContourData != null && entry.ContourData.IsEnabled)
                    {
                        var shifted = OffsetElement(entry, FrontLineStyle);
                        report += FormatEntry(shifted, DimensionContext.Front);
                    }
                }
            }
        }
        if (topProjection != null && RightViews != null && RightViews.B().Count() > 0)
        {
            var nodes = CollectRootNodes(RightViews).ToList();
            var simple = new global::System.Collections.Generic.List<global::Geometry.ContourItem>();
            var nested = new global::System.Collections.Generic.List<global::Geometry.ContourItem>();
            SplitByChildCount(nodes, simple, nested);
            foreach (var item in simple)
            {
                var entries = BuildContour(BuildSegmentDimensions(BuildSegments(item.C(), RightSide, RightLineStyle, ResourceStrings.aHV(), true), RightSide, RightLineStyle, ResourceStrings.aHV(), true).ToList()).ToList();
                report += FormatEntries(entries, DimensionContext.Right2, ResourceStrings.CachedText004(), ResourceStrings.LookupString4251());
            }
            if (nested.Count > 0)
            {
                RightResultLines = new global::System.Collections.Generic.List<ProfileSpec>();
                bool headerWritten = false;
                // Uses FrontEdgeBuffer, so this view's circles come from the pairs CollectOutlines
                // built for RightProjection.
                var circles = BuildCircleDimensions(RightSide, RightLineStyle, FrontEdgeBuffer).ToList();
                RightResultLines.AddRange(circles);
                foreach (var entry in circles)
                {
                    if (entry != null && entry.ContourData != null && entry.ContourData.IsEnabled)
                    {
                        var candidate = entry;
                        // As in the full report, Right2 entries are checked against
                        // FrontResultLines and skipped when an equivalent front entry exists.
                        if (!IsDuplicateEntry(candidate, FrontResultLines, EdgeIndex, DimensionContext.Right2))
                        {
                            if (!headerWritten)
                            {
                                report = report + ResourceStrings.LookupString4252() + LineEnd;
                                headerWritten = true;
                            }
                            report += FormatEntry(candidate, DimensionContext.Right2);
                        }
                    }
                }
            }
        }
        if (rightProjection != null && TopViews != null && TopViews.B().Count() > 0)
        {
            var nodes = CollectRootNodes(TopViews).ToList();
            var simple = new global::System.Collections.Generic.List<global::Geometry.ContourItem>();
            var nested = new global::System.Collections.Generic.List<global::Geometry.ContourItem>();
            SplitByChildCount(nodes, simple, nested);
            foreach (var item in simple)
            {
                var entries = BuildContour(BuildSegmentDimensions(BuildSegments(item.C(), TopSide, TopLineStyle, ResourceStrings.aHV(), true), TopSide, TopLineStyle, ResourceStrings.aHV(), true).ToList()).ToList();
                report += FormatEntries(entries, DimensionContext.Left2, ResourceStrings.CachedText004(), ResourceStrings.LookupString4251());
            }
            if (nested.Count > 0)
            {
                TopResultLines = new global::System.Collections.Generic.List<ProfileSpec>();
                report = report + ResourceStrings.LookupString4252() + LineEnd;
                // Top circles use RightEdgeFilters and are written without a duplicate check. They
                // fill TopResultLines for the bottom block's comparison.
                var circles = BuildCircleDimensions(TopSide, TopLineStyle, RightEdgeFilters).ToList();
                TopResultLines.AddRange(circles);
                foreach (var entry in circles)
                {
                    if (entry != null && entry.ContourData != null && entry.ContourData.IsEnabled)
                    {
                        var candidate = entry;
                        report += FormatEntry(candidate, DimensionContext.Left2);
                    }
                }
            }
        }
        if (isometricProjection != null && BottomViews != null && BottomViews.B().Count() > 0)
        {
            var nodes = CollectRootNodes(BottomViews).ToList();
            var simple = new global::System.Collections.Generic.List<global::Geometry.ContourItem>();
            var nested = new global::System.Collections.Generic.List<global::Geometry.ContourItem>();
            SplitByChildCount(nodes, simple, nested);
            foreach (var item in simple)
            {
                var entries = BuildContour(OffsetElements(BuildSegmentDimensions(BuildSegments(item.C(), BottomSide, BottomLineStyle, ResourceStrings.aHV(), true), BottomSide, BottomLineStyle, ResourceStrings.aHV(), true).ToList(), BottomLineStyle).ToList()).ToList();
                report += FormatEntries(entries, DimensionContext.Bottom3, ResourceStrings.CachedText004(), ResourceStrings.LookupString4251());
            }
            if (nested.Count > 0)
            {
                BottomResultLines = new global::System.Collections.Generic.List<ProfileSpec>();
                bool headerWritten = false;
                // Bottom circles use RightEdgeBuffer and are offset before the duplicate check
                // against TopResultLines.
                var circles = BuildCircleDimensions(BottomSide, BottomLineStyle, RightEdgeBuffer).ToList();
                BottomResultLines.AddRange(circles);
                foreach (var entry in circles)
                {
                    if (entry != null && entry.ContourData != null && entry.ContourData.IsEnabled)
                    {
                        var shifted = OffsetElement(entry, BottomLineStyle);
                        if (!IsDuplicateEntry(shifted, TopResultLines, EdgeIndex, DimensionContext.Bottom3))
                        {
                            if (!headerWritten)
                            {
                                report = report + ResourceStrings.LookupString4252() + LineEnd;
                                headerWritten = true;
                            }
                            report += FormatEntry(shifted, DimensionContext.Bottom3);
                        }
                    }
                }
            }
        }
        return report;
    }
    /// <summary>
    /// Reports whether entry matches any item already kept for an earlier view. It only ever
    /// returns true for line-shaped entries whose kind passes MatchesKindFilter for the context.
    /// </summary>
    private bool IsDuplicateEntry(ProfileSpec entry, global::System.Collections.Generic.List<ProfileSpec> existing, DimensionKind kind, DimensionContext context) {
        // Returns false when there is no entry, no comparison list, an empty list, or a shape
        // other than Line. Callers have already checked that ContourData is not null.
        if (entry == null || existing == null || existing.Count == 0 || entry.ContourData.ProfileShape != EntityKind.Line)
        {
            return false;
        }
        // Even with matching lines, the search runs only when the kind filter applies. For
        // example, an Angle kind under Right2 applies, while any kind under Front does not, so
        // Front entries never count as duplicates.
        bool applies = MatchesKindFilter(kind, context);
        bool found = false;
        if (applies)
        {
            foreach (var other in existing)
            {
                // The search is linear and stops at the first entry IsEquivalentTo accepts.
                if (entry.IsEquivalentTo(other))
                {
                    found = true;
                    break;
                }
            }
        }
        return found;
    }
    /// <summary>
    /// Returns true only for Right2 and Bottom3 contexts with a listed kind; every other context
    /// returns false.
    /// </summary>
    private bool MatchesKindFilter(DimensionKind kind, DimensionContext context) {
        bool matches = false;
        switch (context)
        {
            // Right2 accepts three kinds: SquareTube, Angle and ProfileT.
            case DimensionContext.Right2:
                if (kind == DimensionKind.SquareTube || kind == DimensionKind.Angle || kind == DimensionKind.ProfileT)
                {
                    matches = true;
                }
                break;
            // Bottom3 accepts the Right2 kinds plus Channel, ProfileC and the enum's zero value.
            case DimensionContext.Bottom3:
                if (kind == DimensionKind.SquareTube || kind == default(DimensionKind) || kind == DimensionKind.Channel || kind == DimensionKind.Angle || kind == DimensionKind.ProfileC || kind == DimensionKind.ProfileT)
                {
                    matches = true;
                }
                break;
        }
        return matches;
    }
    /// <summary>
    /// Formats one report line. The column layout depends on the entry's shape, and shapes other
    /// than Line, Arc, Circle and Spline add nothing to the starting text.
    /// </summary>
    private string FormatEntry(ProfileSpec entry, DimensionContext context)
    {
        string text = ResourceStrings.CachedText004();
        string kindName = NameBuilder.ResolveKindName(context, false);
        // The side label is used only for Line rows. It defaults to abO(), switching to kq() for
        // Forward or nD() for Any.
        string sideLabel = ResourceStrings.abO();
        if (entry.ContourData.MaterialKind == EntrySide.Forward)
        {
            sideLabel = ResourceStrings.kq();
        }
        else if (entry.ContourData.MaterialKind == EntrySide.Any)
        {
            sideLabel = ResourceStrings.nD();
        }
        // Every column width is a field width plus padWidth plus one, and padWidth, cast to int,
        // also serves as the digit count. For example, numberWidth 8 with padWidth 3 gives a
        // 12-wide number column and 3 digits.
        var digits = (int)padWidth;
        var numberColumn = numberWidth + padWidth + 1;
        var valueColumn = decimalWidth + padWidth + 1;
        var marginColumn = marginWidth + padWidth + 1;
        var gapColumn = gapWidth + padWidth + 1;

        // Builds the shared line start: prefix, kind name, the X position, the category, a
        // separator, then the Y position.
        string Head()
        {
            // When the category is empty or null, ValueSeparator stands in for the missing
            // category. Otherwise the resource string CachedText004 follows the category.
            string separator = string.IsNullOrEmpty(entry.Category) ? ValueSeparator : ResourceStrings.CachedText004();
            return LinePrefix + kindName + ValueSeparator
                + FormatNumber(entry.Position.X, numberColumn, digits)
                + entry.Category + separator
                + FormatNumber(entry.Position.Y, numberColumn, digits);
        }

        var data = entry.ContourData;
        // Line rows write the side label, then the length and a literal zero in the value column.
        if (data.ProfileShape == EntityKind.Line)
        {
            text += Head() + sideLabel
                + FormatNumber(data.Length, valueColumn, digits) + ValueSeparator
                + FormatNumber(0.0, valueColumn, digits) + LineEnd;
        }
        else if (data.ProfileShape == EntityKind.Arc)
        {
            // Arc rows use pu() instead of the side label and write length and width.
            text += Head() + ResourceStrings.pu() + ResourceStrings.CachedText004()
                + FormatNumber(data.Length, valueColumn, digits) + ValueSeparator
                + FormatNumber(data.Width, valueColumn, digits) + LineEnd;
        }
        else if (data.ProfileShape == EntityKind.Circle)
        {
            // Circle rows write length and width, then two zeros in margin columns, then the
            // height in the gap column.
            text += Head() + ResourceStrings.pu() + ResourceStrings.CachedText004()
                + FormatNumber(data.Length, valueColumn, digits) + ValueSeparator
                + FormatNumber(data.Width, valueColumn, digits) + ValueSeparator
                + FormatNumber(0.0, marginColumn, digits) + ValueSeparator
                + FormatNumber(0.0, marginColumn, digits) + ValueSeparator
                + FormatNumber(data.Height, gapColumn, digits) + LineEnd;
        }
        else if (data.ProfileShape == EntityKind.Spline)
        {
            // Spline rows use a plain separator after the head and fill all five numeric columns
            // from the contour data.
            text += Head() + ValueSeparator
                + FormatNumber(data.Length, valueColumn, digits) + ValueSeparator
                + FormatNumber(data.Width, valueColumn, digits) + ValueSeparator
                + FormatNumber(data.Depth, marginColumn, digits) + ValueSeparator
                + FormatNumber(data.Margin, marginColumn, digits) + ValueSeparator
                + FormatNumber(data.Height, gapColumn, digits) + LineEnd;
        }
        // For any other shape, text still holds only its starting resource string.
        return text;
    }
}
