/*
 * Writes the projected outlines of a placed feature as XML, in four passes: front, right, top,
 * then bottom. A pass is skipped when its projection or view collection is null or has no items.
 * In each pass the root contour items are split into two lists. Single items go through segment,
 * dimension and contour building and are written as an outline group. Compound items have their
 * dimension specs written inside one wrapper element per view, and those specs are also kept in a
 * per-view result list, so the right and bottom passes can skip entries already found in the front
 * and top lists.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Xml;
using App.Dialogs;
using App.Placement;
using Geometry;
using Localization2;

namespace Fragments
{
    public partial class ProjectionBuilder
    {
        /// <summary>
        /// Returns without writing anything when placer, its source operation or node is null. The
        /// passes run in a fixed order because the right pass reads FrontResultLines and the bottom
        /// pass reads TopResultLines, and each of those lists is filled by an earlier pass.
        /// </summary>
        private void WriteProjectionViews(XmlWriter writer, FeaturePlacer placer, IGeometryNode node)
        {
            if (placer == null || placer.SourceOperation == null || node == null)
                return;

            // Both lists are cleared before any pass. A front or top view with no compound items
            // therefore leaves its list null for this call, and the later duplicate check receives
            // null rather than a list left from an earlier call.
            FrontResultLines = TopResultLines = null;
            // These three calls run before any projection, view collection, side, line style or
            // filter property is read below.
            RefreshViewData(placer, node);
            RefreshCaches();
            CollectOutlines(Document);

            if (FrontProjection != null && FrontViews != null && FrontViews.GetItems().Count() > 0)
            {
                // The roots are materialized once with ToList. SplitByChildCount then distributes
                // them into the two lists passed to it: items in singleNodes become outline
                // groups, and items in compoundNodes become dimension entries under one wrapper.
                List<ContourItem> roots = CollectRootNodes(FrontViews).ToList();
                var singleNodes = new List<ContourItem>();
                var compoundNodes = new List<ContourItem>();
                SplitByChildCount(roots, singleNodes, compoundNodes);

                foreach (ContourItem item in singleNodes)
                {
                    // Front single items take the full chain: profile, segments, segment
                    // dimensions, offset by the front line style, contour entries, and then one
                    // outline group written in the Front context.
                    var segments = BuildSegments(item.GetProfile(), FrontSide, FrontLineStyle, ResourceStrings.SegmentLabel(), true);
                    List<ProfileSpec> dimensions = BuildSegmentDimensions(segments, FrontSide, FrontLineStyle, ResourceStrings.SegmentLabel(), true).ToList();
                    List<ProfileSpec> shifted = OffsetElements(dimensions, FrontLineStyle).ToList();
                    List<ProfileSpec> entries = BuildContour(shifted).ToList();
                    WriteOutlineGroup(writer, entries, DimensionContext.Front, ResourceStrings.LookupString4289(), ResourceStrings.GroupLabel(), true, true);
                }

                // With no compound items, no wrapper element is written and FrontResultLines stays
                // null. The kind attribute on the wrapper comes from NameBuilder for the Front
                // context.
                if (compoundNodes.Count > 0)
                {
                    FrontResultLines = new List<ProfileSpec>();
                    string kindName = NameBuilder.ResolveKindName(DimensionContext.Front, true);
                    writer.WriteStartElement(ResourceStrings.LookupString4295());
                    writer.WriteAttributeString(ResourceStrings.LookupString4286(), kindName);
                    foreach (ContourItem item in compoundNodes)
                    {
                        List<ProfileSpec> specs = BuildOutlineDimensions(item, FrontSide, FrontLineStyle, FrontEdgeFilters, TopEdgeFilters).ToList();
                        // The list receives each spec before it is offset, so FrontResultLines
                        // holds unshifted specs while the written entities are shifted.
                        FrontResultLines.AddRange(specs);
                        foreach (ProfileSpec spec in specs)
                        {
                            // Each spec is offset on its own with the front line style before it
                            // is written, which matches the offset given to the front single
                            // items.
                            ProfileSpec shiftedSpec = OffsetElement(spec, FrontLineStyle);
                            WriteEntity(writer, shiftedSpec, DimensionContext.Front);
                        }
                    }
                    writer.WriteEndElement();
                }
            }

            if (RightProjection != null && RightViews != null && RightViews.GetItems().Count() > 0)
            {
                // The right pass mirrors the front pass, except that its single items go from
                // dimensions straight to BuildContour with no offset step.
                List<ContourItem> roots = CollectRootNodes(RightViews).ToList();
                var singleNodes = new List<ContourItem>();
                var compoundNodes = new List<ContourItem>();
                SplitByChildCount(roots, singleNodes, compoundNodes);

                foreach (ContourItem item in singleNodes)
                {
                    var segments = BuildSegments(item.GetProfile(), RightSide, RightLineStyle, ResourceStrings.SegmentLabel(), true);
                    List<ProfileSpec> dimensions = BuildSegmentDimensions(segments, RightSide, RightLineStyle, ResourceStrings.SegmentLabel(), true).ToList();
                    List<ProfileSpec> entries = BuildContour(dimensions).ToList();
                    WriteOutlineGroup(writer, entries, DimensionContext.Right2, ResourceStrings.LookupString4289(), ResourceStrings.GroupLabel(), true, true);
                }

                if (compoundNodes.Count > 0)
                {
                    RightResultLines = new List<ProfileSpec>();
                    string kindName = NameBuilder.ResolveKindName(DimensionContext.Right2, true);
                    writer.WriteStartElement(ResourceStrings.LookupString4295());
                    writer.WriteAttributeString(ResourceStrings.LookupString4286(), kindName);
                    foreach (ContourItem item in compoundNodes)
                    {
                        // This call passes FrontEdgeBuffer and TopEdgeBuffer as its last two
                        // arguments, where the front pass passes FrontEdgeFilters and
                        // TopEdgeFilters.
                        List<ProfileSpec> specs = BuildOutlineDimensions(item, RightSide, RightLineStyle, FrontEdgeBuffer, TopEdgeBuffer).ToList();
                        // Every spec is recorded, including those skipped below as duplicates.
                        // Right specs are neither offset nor shifted before the check or the
                        // write.
                        RightResultLines.AddRange(specs);
                        foreach (ProfileSpec spec in specs)
                        {
                            // An entry already present in FrontResultLines is not written again
                            // here. FrontResultLines is null when the front view had no compound
                            // nodes.
                            if (!IsDuplicateEntry(spec, FrontResultLines, EdgeIndex, DimensionContext.Right2))
                                WriteEntity(writer, spec, DimensionContext.Right2);
                        }
                    }
                    writer.WriteEndElement();
                }
            }

            // The top pass writes in the Left2 context. It applies no offset and no duplicate
            // check, and its compound specs fill TopResultLines for the bottom pass.
            if (TopProjection != null && TopViews != null && TopViews.GetItems().Count() > 0)
            {
                List<ContourItem> roots = CollectRootNodes(TopViews).ToList();
                var singleNodes = new List<ContourItem>();
                var compoundNodes = new List<ContourItem>();
                SplitByChildCount(roots, singleNodes, compoundNodes);

                foreach (ContourItem item in singleNodes)
                {
                    var segments = BuildSegments(item.GetProfile(), TopSide, TopLineStyle, ResourceStrings.SegmentLabel(), true);
                    List<ProfileSpec> dimensions = BuildSegmentDimensions(segments, TopSide, TopLineStyle, ResourceStrings.SegmentLabel(), true).ToList();
                    List<ProfileSpec> entries = BuildContour(dimensions).ToList();
                    WriteOutlineGroup(writer, entries, DimensionContext.Left2, ResourceStrings.LookupString4289(), ResourceStrings.GroupLabel(), true, true);
                }

                if (compoundNodes.Count > 0)
                {
                    TopResultLines = new List<ProfileSpec>();
                    string kindName = NameBuilder.ResolveKindName(DimensionContext.Left2, true);
                    writer.WriteStartElement(ResourceStrings.LookupString4295());
                    writer.WriteAttributeString(ResourceStrings.LookupString4286(), kindName);
                    foreach (ContourItem item in compoundNodes)
                    {
                        List<ProfileSpec> specs = BuildOutlineDimensions(item, TopSide, TopLineStyle, RightEdgeFilters, BottomEdgeFilters).ToList();
                        TopResultLines.AddRange(specs);
                        foreach (ProfileSpec spec in specs)
                            WriteEntity(writer, spec, DimensionContext.Left2);
                    }
                    writer.WriteEndElement();
                }
            }

            // The bottom pass comes last, so early returns here end the method once there is
            // nothing more to write.
            if (BottomProjection == null || BottomViews == null || BottomViews.GetItems().Count() <= 0)
                return;

            List<ContourItem> bottomRoots = CollectRootNodes(BottomViews).ToList();
            var bottomSingleNodes = new List<ContourItem>();
            var bottomCompoundNodes = new List<ContourItem>();
            SplitByChildCount(bottomRoots, bottomSingleNodes, bottomCompoundNodes);

            foreach (ContourItem item in bottomSingleNodes)
            {
                var segments = BuildSegments(item.GetProfile(), BottomSide, BottomLineStyle, ResourceStrings.SegmentLabel(), true);
                List<ProfileSpec> dimensions = BuildSegmentDimensions(segments, BottomSide, BottomLineStyle, ResourceStrings.SegmentLabel(), true).ToList();
                // Bottom single items are offset with the bottom line style before BuildContour,
                // in the same way front single items are.
                List<ProfileSpec> shifted = OffsetElements(dimensions, BottomLineStyle).ToList();
                List<ProfileSpec> entries = BuildContour(shifted).ToList();
                WriteOutlineGroup(writer, entries, DimensionContext.Bottom3, ResourceStrings.LookupString4289(), ResourceStrings.GroupLabel(), true, true);
            }

            // With no compound items, no wrapper element is written and BottomResultLines keeps
            // whatever value it held before.
            if (bottomCompoundNodes.Count <= 0)
                return;

            BottomResultLines = new List<ProfileSpec>();
            string bottomKindName = NameBuilder.ResolveKindName(DimensionContext.Bottom3, true);
            writer.WriteStartElement(ResourceStrings.LookupString4295());
            writer.WriteAttributeString(ResourceStrings.LookupString4286(), bottomKindName);
            foreach (ContourItem item in bottomCompoundNodes)
            {
                List<ProfileSpec> specs = BuildOutlineDimensions(item, BottomSide, BottomLineStyle, RightEdgeBuffer, BottomEdgeBuffer).ToList();
                // BottomResultLines receives the unshifted spec. The duplicate check below,
                // however, tests the shifted spec against TopResultLines, whose top specs were
                // never offset.
                BottomResultLines.AddRange(specs);
                foreach (ProfileSpec spec in specs)
                {
                    // The offset here uses the bottom line style, as for the bottom single nodes.
                    ProfileSpec shiftedSpec = OffsetElement(spec, BottomLineStyle);
                    if (!IsDuplicateEntry(shiftedSpec, TopResultLines, EdgeIndex, DimensionContext.Bottom3))
                        WriteEntity(writer, shiftedSpec, DimensionContext.Bottom3);
                }
            }
            writer.WriteEndElement();
        }

        /// <summary>
        /// Skips a null spec, a spec without a contour, and a spec with null contour data.
        /// Otherwise it chooses the element tag by ProfileShape and writes the category attribute
        /// plus numeric attributes that depend on the shape, then the outline item, then closes the
        /// element. Shapes other than line, arc, circle and spline produce no output.
        /// </summary>
        private void WriteEntity(XmlWriter writer, ProfileSpec spec, DimensionContext context)
        {
            if (spec == null || !spec.HasContour || spec.ContourData == null)
                return;

            string categoryName = spec.Category;
            var data = spec.ContourData;
            // Every number uses this one format string and the invariant culture, so the decimal
            // separator does not follow the machine culture. For example, 12.5 is written with a
            // point even under a culture that uses a comma.
            string format = ResourceStrings.NumberFormat();

            // A line gets a single numeric attribute: Length.
            if (data.ProfileShape == EntityKind.Line)
            {
                writer.WriteStartElement(ResourceStrings.LookupString4296());
                writer.WriteAttributeString(ResourceStrings.LookupString4291(), categoryName);
                writer.WriteAttributeString(ResourceStrings.FirstValueAttribute(), data.Length.ToString(format, CultureInfo.InvariantCulture));
                WriteOutlineItem(writer, spec);
                writer.WriteEndElement();
                // Each branch closes its element and returns, so a spec yields at most one
                // element.
                return;
            }

            // An arc gets two numeric attributes: Length and Width.
            if (data.ProfileShape == EntityKind.Arc)
            {
                writer.WriteStartElement(ResourceStrings.LookupString4297());
                writer.WriteAttributeString(ResourceStrings.LookupString4291(), categoryName);
                writer.WriteAttributeString(ResourceStrings.FirstValueAttribute(), data.Length.ToString(format, CultureInfo.InvariantCulture));
                writer.WriteAttributeString(ResourceStrings.SecondValueAttribute(), data.Width.ToString(format, CultureInfo.InvariantCulture));
                WriteOutlineItem(writer, spec);
                writer.WriteEndElement();
                return;
            }

            // A circle gets three numeric attributes: Length, Width and Height.
            if (data.ProfileShape == EntityKind.Circle)
            {
                writer.WriteStartElement(ResourceStrings.LookupString4298());
                writer.WriteAttributeString(ResourceStrings.LookupString4291(), categoryName);
                writer.WriteAttributeString(ResourceStrings.FirstValueAttribute(), data.Length.ToString(format, CultureInfo.InvariantCulture));
                writer.WriteAttributeString(ResourceStrings.SecondValueAttribute(), data.Width.ToString(format, CultureInfo.InvariantCulture));
                writer.WriteAttributeString(ResourceStrings.LookupString4299(), data.Height.ToString(format, CultureInfo.InvariantCulture));
                WriteOutlineItem(writer, spec);
                writer.WriteEndElement();
                return;
            }

            // This is reached only when the shape is not a line, arc or circle. A non-spline shape
            // returns here before any element is opened.
            if (data.ProfileShape != EntityKind.Spline)
                return;

            writer.WriteStartElement(ResourceStrings.LookupString4300());
            writer.WriteAttributeString(ResourceStrings.LookupString4291(), categoryName);
            writer.WriteAttributeString(ResourceStrings.FirstValueAttribute(), data.Length.ToString(format, CultureInfo.InvariantCulture));
            // For a spline, Length is always written, but each later value is written only when
            // its magnitude exceeds RouteTolerance.Epsilon. Values within Epsilon of zero on
            // either side are omitted, while a negative value beyond Epsilon is still written
            // because the check uses Math.Abs.
            if (Math.Abs(data.Width) > RouteTolerance.Epsilon)
                writer.WriteAttributeString(ResourceStrings.SecondValueAttribute(), data.Width.ToString(format, CultureInfo.InvariantCulture));
            if (Math.Abs(data.Height) > RouteTolerance.Epsilon)
                writer.WriteAttributeString(ResourceStrings.LookupString4299(), data.Height.ToString(format, CultureInfo.InvariantCulture));
            if (Math.Abs(data.Depth) > RouteTolerance.Epsilon)
                writer.WriteAttributeString(ResourceStrings.FourthValueAttribute(), data.Depth.ToString(format, CultureInfo.InvariantCulture));
            if (Math.Abs(data.Margin) > RouteTolerance.Epsilon)
                writer.WriteAttributeString(ResourceStrings.FifthValueAttribute(), data.Margin.ToString(format, CultureInfo.InvariantCulture));
            // All attributes are written before WriteOutlineItem, because XmlWriter accepts
            // attributes on an element only before any of its content is written.
            WriteOutlineItem(writer, spec);
            writer.WriteEndElement();
        }
    }
}
