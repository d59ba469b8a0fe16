/*
 * Exports a placed fragment's projection data as XML and provides helpers that pick model faces
 * and draw outline geometry into a document. WriteXml is the main path. It begins document
 * changes, hides welds in the source document and activates the working document. It then writes a
 * root element holding a header element whose attributes come from builder fields, followed by a
 * view summary, clamp offsets, optional loop sets, edge or outer-loop groups and projection views.
 * The documents are restored whether writing succeeds or throws. AppendElement runs WriteXml into
 * a string and grafts the resulting root under an existing XmlNode.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Xml;
using TFlex;
using TFlex.Model;
using TFlex.Model.Model2D;
using TFlex.Model.Model3D;
using TFlex.Model.Model3D.Geometry;
using App.Dialogs;
using App.Fragments;
using App.Model.Processing;
using App.Placement;
using Localization2;
using Orientation = App.Placement.Orientation;

namespace Fragments
{
    public partial class ProjectionBuilder : IXmlWriter
    {
        /// <summary>
        /// Written by WriteXml as one of the header attributes, next to creator and description.
        /// </summary>
        private string subject;

        #region Additional methods   
        /// <summary>
        /// Returns every face of the operation's solid bodies whose bounding box lies on or in
        /// front of a reference plane. The plane has the workplane's normal and passes through the
        /// placer origin, shifted along that normal by ComputeOffset. When planarOnly is set, only
        /// plane-surface faces are considered.
        /// </summary>
        private List<ModelFace> CollectFacesOnWorkplane(Operation operation, FeaturePlacer placer, IGeometryNode node, Workplane workplane, DimensionContext dimensionContext, DimensionKind dimensionKind, bool planarOnly = false, bool useAlternateOffset = false)
        {
            List<ModelFace> faces = new List<ModelFace>();
            // A null operation or node gives an empty list instead of an exception, so callers can
            // iterate the result directly.
            if (operation == null || node == null)
            {
                return faces;
            }
            // The scale multiplies offsets when building the shifted origin and divides projected
            // distances, so the distances compared below are in the same units as the offset.
            double scale = global::a.UnitScale.GetUnitToMeter(this.sourceDocument);
            // The normal is normalized so that the dot products below are true signed distances
            // along it, not distances scaled by the normal's length.
            BaseDirection normal = App.Config.DirectionUtil.Normalize(((BasePlane)workplane.Geometry.Plane).Normal);
            double offset = ComputeOffset(placer, dimensionContext, dimensionKind, useAlternateOffset);
            // Example: with the origin at z=0, normal (0,0,1), offset 10 and scale 1, the
            // reference point is at z=10.
            BasePoint3D origin = (BasePoint3D)(new Point3D(placer.Origin)) + VectorExtensions.ScaleDirection(normal, offset * scale);
            foreach (object body in (ModelBodies)operation.Geometry.Solid)
            {
                foreach (ModelFace face in ((BaseBody)body).Faces)
                {
                    // When planarOnly is false, every face passes this test regardless of its
                    // surface type.
                    if (!planarOnly || face.Surface is PlaneSurface)
                    {
                        Box3D box = ((BaseTopol)face).FindBoundBox();
                        // Both corners of the box are projected onto the normal and measured from
                        // the shifted origin, giving signed distances in the offset's units.
                        double maxDistance = VectorExtensions.DotProduct(normal, (BaseDirection)(((BaseBox)box).Maximum - origin)) / scale;
                        double minDistance = VectorExtensions.DotProduct(normal, (BaseDirection)(((BaseBox)box).Minimum - origin)) / scale;
                        // A face is kept only when both box corners are no further than Epsilon
                        // behind the plane. Example: with the plane at z=10, a box spanning z
                        // 12..15 gives distances 2 and 5 and is kept. A box spanning z 8..15 gives
                        // -2 for its minimum corner and is dropped.
                        if (maxDistance > -(global::Geometry.RouteTolerance.Epsilon) && minDistance > -(global::Geometry.RouteTolerance.Epsilon))
                        {
                            faces.Add(face);
                        }
                    }
                }
            }
            return faces;
        }
        /// <summary>
        /// Returns the first layer whose name equals the resource name. An existing layer is
        /// returned with its flags untouched. Otherwise a new layer is created as frozen, hidden
        /// and off-screen, regenerated, and then given that name.
        /// </summary>
        private Layer GetOrCreateLayer(Document document)
        {
            ICollection<Layer> layers = document.GetLayers();
            Layer layer = null;
            foreach (Layer candidate in layers)
            {
                if (candidate.Name == ResourceStrings.CachedText333())
                {
                    layer = candidate;
                    break;
                }
            }
            if (layer == null)
            {
                layer = new Layer(document);
                layer.Frozen = true;
                layer.VisibleOnlyOnFragment = false;
                layer.Screen = false;
                layer.Hidden = true;
                layer.Regenerate(false);
                layer.Name = ResourceStrings.CachedText333();
            }
            return layer;
        }
        /// <summary>
        /// Finds the first page accepted by a PageMatcher carrying the given suffix, or creates one
        /// named with the resource text plus the suffix. Scale, page type and the export and print
        /// flags are reset on every call, so a found page ends up in the same state as a new one.
        /// </summary>
        private Page GetOrCreatePage(Document document, string name = "", bool option = false)
        {
            PageMatcher matcher = new PageMatcher();
            matcher.NameSuffix = name;
            Page page = document.GetPages().FirstOrDefault(matcher.Matches);
            if (page == null)
            {
                page = new Page(document);
                page.Name = ResourceStrings.CachedText333() + matcher.NameSuffix;
            }
            page.Scale = 1;
            page.PageType = (PageType)3;
            page.IsSelectedForExporting = false;
            page.IsSelectedForPrinting = false;
            return page;
        }
        /// <summary>
        /// Turns each profile segment into free nodes and construction outlines on the given page.
        /// Lines become a straight outline, arcs become a three-point arc or a circle, and elliptic
        /// curves become an ellipse arc or a full ellipse. Segments of any other type add nothing.
        /// </summary>
        private void AddOutlineShapes(Document document, Page page, global::b.ProfileItemList items)
        {
            // A null or empty list returns before any node is created.
            if (items == null || items.Count() <= 0)
            {
                return;
            }
            foreach (global::b.ProfileItem item in items)
            {
                if (item.GetSegment() is global::c.LineSegment line)
                {
                    FreeNode start = new FreeNode(document);
                    start.X = line.GetStart().X;
                    start.Y = line.GetStart().Y;
                    FreeNode end = new FreeNode(document);
                    end.X = line.GetEnd().X;
                    end.Y = line.GetEnd().Y;
                    // The outline gets its Page set in the initializer, and the two end nodes get
                    // theirs immediately afterwards.
                    new ConstructionOutline(document, start, end) { Page = page };
                    start.Page = page;
                    end.Page = page;
                }
                else if (item.GetSegment() is global::c.ArcSegment arc)
                {
                    FreeNode start = new FreeNode(document);
                    start.X = arc.GetStart().X;
                    start.Y = arc.GetStart().Y;
                    FreeNode end = new FreeNode(document);
                    end.X = arc.GetEnd().X;
                    end.Y = arc.GetEnd().Y;
                    FreeNode middle = new FreeNode(document);
                    // The middle node is taken at the midpoint of the arc's parameter range, so it
                    // lies on the arc between start and end.
                    global::Geometry.Point2D middlePoint = arc.GetArc().PointAt(arc.GetDirection().Middle);
                    middle.X = middlePoint.X;
                    middle.Y = middlePoint.Y;
                    // Distinct endpoints mean an open arc, defined by start, middle and end
                    // points.
                    if (arc.GetStart().DistanceTo(arc.GetEnd()) > global::Geometry.RouteTolerance.Epsilon)
                    {

                        new ThreePointArcOutline(document, start, middle, end) { Page = page };
                    }
                    else if (Math.Abs(Math.Abs(arc.GetDirection().End - arc.GetDirection().Start) - 6.283185307179586) < global::Geometry.RouteTolerance.Epsilon)
                    {
                        // On a full circle the parameter midpoint is opposite the start, so half
                        // the start-to-middle distance is the radius. Example: start (5,0) and
                        // middle (-5,0) give a distance of 10 and a radius of 5.
                        new TwoPointCircleOutline(document, start, middle, arc.GetStart().DistanceTo(middlePoint) * 0.5d) { Page = page };
                    }
                    start.Page = page;
                    end.Page = page;
                    middle.Page = page;
                }
                else if (item.GetSegment() is global::c.EllipseCurve ellipse)
                {
                    global::Geometry.Point2D startPoint = ellipse.GetStart();
                    global::Geometry.Point2D endPoint = ellipse.GetEnd();
                    global::Geometry.Point2D centerPoint = ellipse.GetCenter();
                    global::Geometry.Point2D middlePoint = ellipse.PointAt(ellipse.GetDirection().Middle);
                    // Unlike the line and arc branches, the ellipse nodes receive their page in
                    // their initializers.
                    FreeNode center = new FreeNode(document, centerPoint.X, centerPoint.Y) { Page = page };
                    FreeNode start = new FreeNode(document, startPoint.X, startPoint.Y) { Page = page };
                    FreeNode end = new FreeNode(document, endPoint.X, endPoint.Y) { Page = page };
                    FreeNode middle = new FreeNode(document, middlePoint.X, middlePoint.Y) { Page = page };
                    // As with arcs, distinct endpoints select an elliptic arc through the center,
                    // start, end and middle nodes.
                    if (ellipse.GetStart().DistanceTo(ellipse.GetEnd()) > global::Geometry.RouteTolerance.Epsilon)
                    {

                        new EllipseArcOutline(document, center, start, end, middle) { Page = page };
                    }
                    else if (Math.Abs(Math.Abs(ellipse.GetDirection().End - ellipse.GetDirection().Start) - 6.283185307179586) < global::Geometry.RouteTolerance.Epsilon)
                    {
                        // The full-ellipse outline needs the underlying curve's axis ratio, which
                        // is read from the curve behind the segment.
                        global::C.Ellipse shape = ellipse.GetCurve() as global::C.Ellipse;
                        new EllipseOutline(document, center, middle, shape.GetRatio()) { Page = page };
                    }
                }
                // The page scale is set back to 1 after each item.
                page.Scale = 1;
            }
        }
        #endregion       
        /// <summary>
        /// IXmlWriter's form of the export: the document WriteXml writes is put under parent as one
        /// element, its root name followed by suffix as with the other IXmlWriter elements.
        /// </summary>
        public void AppendElement(XmlNode parent, string suffix = "")
        {
            System.Text.StringBuilder text = new System.Text.StringBuilder();
            // Disposing the writer at the end of the using block flushes all output into the
            // StringBuilder before the text is parsed below.
            using (XmlWriter writer = XmlWriter.Create(text))
            {
                WriteXml(writer);
            }
            XmlDocument export = new XmlDocument();
            // The text is re-parsed so that its root element can be picked apart and copied node
            // by node.
            export.LoadXml(text.ToString());
            // A parent that is itself an XmlDocument has a null OwnerDocument, so the document is
            // used directly in that case.
            XmlDocument owner = parent as XmlDocument ?? parent.OwnerDocument;
            // Only the root's name is changed by the suffix. Its attributes and children are
            // copied unchanged below.
            XmlElement element = owner.CreateElement(export.DocumentElement.Name + suffix);
            foreach (XmlAttribute attribute in export.DocumentElement.Attributes)
            {
                // ImportNode creates copies owned by the target document. Nodes from the temporary
                // document cannot be appended there directly.
                element.Attributes.Append((XmlAttribute)owner.ImportNode(attribute, true));
            }
            foreach (XmlNode child in export.DocumentElement.ChildNodes)
            {
                // Deep import carries each child subtree across, including text and comment nodes.
                element.AppendChild(owner.ImportNode(child, true));
            }
            parent.AppendChild(element);
        }

        /// <summary>
        /// The builder only writes the export; it keeps no state that could be read back.
        /// </summary>
        public void AppendNodeContent(XmlNode node)
        {
            // Always throws; nothing can be read back into a builder through this method.
            throw new NotSupportedException(nameof(ProjectionBuilder) + "." + nameof(AppendNodeContent));
        }

        /// <summary>
        /// Writes the whole export to the writer. The preparation steps run before the try block.
        /// RestoreDocuments then runs once on the success path after the document is ended, and on
        /// the failure path before the exception is rethrown.
        /// </summary>
        public void WriteXml(XmlWriter writer)
        {
            BeginDocumentChanges();
            HideWelds(sourceDocument);
            Document.Activate();
            try
            {
                // The application version is captured once and used only by the remote element
                // below.
                string version = TFlex.Application.Version.ToString();
                writer.WriteStartDocument();
                // Two elements are opened here and closed together at the end; the attributes that
                // follow belong to the inner one.
                writer.WriteStartElement(ResourceStrings.LookupString4256());
                writer.WriteStartElement(ResourceStrings.LookupString4257());
                writer.WriteAttributeString(ResourceStrings.LookupString4258(), ResourceStrings.LookupString4218());
                writer.WriteAttributeString(ResourceStrings.LookupString4259(), creator);
                writer.WriteAttributeString(ResourceStrings.LookupString4260(), description);
                writer.WriteAttributeString(ResourceStrings.CachedText1526(), subject);
                writer.WriteAttributeString(ResourceStrings.CachedText1426(), context.Body.GetLabelText());
                writer.WriteAttributeString(ResourceStrings.LookupString4037(), revision.ToString());
                writer.WriteAttributeString(ResourceStrings.LookupString4261(), emptyText);
                writer.WriteAttributeString(ResourceStrings.CachedText1826(), emptyText);
                // The layout attribute is written only for the Standard and Alternative kinds. Any
                // other value leaves it out.
                if (exportOptions.GetLayoutType() == LayoutKind.Standard)
                {
                    writer.WriteAttributeString(ResourceStrings.LookupString4262(), ResourceStrings.CachedText1526());
                }
                else if (exportOptions.GetLayoutType() == LayoutKind.Alternative)
                {
                    writer.WriteAttributeString(ResourceStrings.LookupString4262(), ResourceStrings.LookupString4260());
                }
                // The display-mode attribute likewise appears only for Primary or Secondary.
                if (exportOptions.GetDisplayMode() == ProjectionKind.Primary)
                {
                    writer.WriteAttributeString(ResourceStrings.CachedText1527(), ResourceStrings.LookupString4263());
                }
                else if (exportOptions.GetDisplayMode() == ProjectionKind.Secondary)
                {
                    writer.WriteAttributeString(ResourceStrings.CachedText1527(), ResourceStrings.LookupString4264());
                }
                // Three small child elements follow, each holding one value attribute. The first
                // value is the current local time from DateTime.Now.ToString(), so its format
                // depends on the current culture.
                writer.WriteStartElement(ResourceStrings.LookupString4265());
                writer.WriteStartElement(ResourceStrings.LookupString4266());
                writer.WriteAttributeString(ResourceStrings.LookupString4267(), DateTime.Now.ToString());
                writer.WriteEndElement();
                writer.WriteEndElement();
                writer.WriteStartElement(ResourceStrings.LookupString4265());
                writer.WriteStartElement(ResourceStrings.LookupString4266());
                writer.WriteAttributeString(ResourceStrings.LookupString4267(), ResourceStrings.LookupString4268());
                writer.WriteEndElement();
                writer.WriteEndElement();
                writer.WriteStartElement(ResourceStrings.LookupString4269());
                writer.WriteStartElement(ResourceStrings.LookupString4270());
                writer.WriteAttributeString(ResourceStrings.LookupString4267(), ResourceStrings.LookupString4231());
                writer.WriteEndElement();
                writer.WriteEndElement();
                // The remote element, carrying version, host and account, is written only when the
                // unit system is Remote.
                if (exportOptions.GetUnitSystem() == ProjectionMode.Remote)
                {
                    writer.WriteStartElement(ResourceStrings.LookupString4271());
                    writer.WriteAttributeString(ResourceStrings.LookupString4272(), ResourceStrings.LookupString4273());
                    writer.WriteAttributeString(ResourceStrings.LookupString4274(), version);
                    writer.WriteAttributeString(ResourceStrings.CachedText917(), exportOptions.GetHost());
                    writer.WriteAttributeString(ResourceStrings.CachedText2094(), exportOptions.GetAccount());
                    writer.WriteEndElement();
                }
                // The view summary receives the builder's own context, report options and
                // EdgeIndex.
                WriteViewElement(writer, context, reportOptions, EdgeIndex);
                WriteDimensionLimits(writer, context.Entity);
                // Loop sets are written, inside their own wrapper element, only when EdgeIndex is
                // Detailed.
                if (EdgeIndex == DimensionKind.Detailed)
                {
                    writer.WriteStartElement(ResourceStrings.LookupString4275());
                    WriteLoopSets(writer, context, reportOptions);
                    writer.WriteEndElement();
                }
                // Exactly one of the two group writers runs: edge groups when visible views exist,
                // outer loops otherwise.
                if (HasVisibleViews(context, reportOptions))
                {
                    WriteEdgeGroups(writer, context);
                }
                else
                {
                    WriteOuterLoops(writer, context, reportOptions);
                }
                WriteProjectionViews(writer, context, reportOptions);
                // These two calls close the two elements opened at the start.
                writer.WriteEndElement();
                writer.WriteEndElement();
                writer.WriteEndDocument();
                RestoreDocuments();
            }
            catch (System.Exception exception)
            {
                RestoreDocuments();
                // The failure path has already restored the documents, so the exception reaches
                // the caller with the documents restored.
                throw exception;
            }
        }
        /// <summary>
        /// Writes one element summarizing the view: category, EdgeIndex, placer length and five
        /// values from a DimensionSet filled from the fragment for the given kind. All numbers use
        /// the invariant culture, so the decimal separator does not follow the user's locale.
        /// </summary>
        private void WriteViewElement(XmlWriter writer, FeaturePlacer placer, IGeometryNode node, DimensionKind kind)
        {
            FragmentBase fragment = placer.Body;
            double length = placer.Length.Distance();
            DimensionSet dimensions = new DimensionSet();
            dimensions.ApplyFrom(fragment, kind);
            writer.WriteStartElement(ResourceStrings.CachedText402());
            writer.WriteAttributeString(ResourceStrings.CachedText1447(), context.Body.GetCategory());
            writer.WriteAttributeString(ResourceStrings.LookupString4276(), EdgeIndex.ToString());
            writer.WriteAttributeString(ResourceStrings.CachedText1418(), length.ToString(ResourceStrings.LookupString3810(), CultureInfo.InvariantCulture));
            writer.WriteAttributeString(ResourceStrings.CachedText1369(), dimensions.FirstValue.ToString(ResourceStrings.LookupString3810(), CultureInfo.InvariantCulture));
            writer.WriteAttributeString(ResourceStrings.LookupString4277(), dimensions.SecondValue.ToString(ResourceStrings.LookupString3810(), CultureInfo.InvariantCulture));
            writer.WriteAttributeString(ResourceStrings.LookupString4278(), dimensions.ThirdValue.ToString(ResourceStrings.LookupString3810(), CultureInfo.InvariantCulture));
            writer.WriteAttributeString(ResourceStrings.LookupString4279(), dimensions.FourthValue.ToString(ResourceStrings.LookupString3810(), CultureInfo.InvariantCulture));
            writer.WriteAttributeString(ResourceStrings.CachedText1609(), dimensions.FifthValue.ToString(ResourceStrings.LookupString3810(), CultureInfo.InvariantCulture));
            writer.WriteEndElement();
        }
        /// <summary>
        /// Writes clamp offsets computed for the current EdgeIndex. Nothing is written unless at
        /// least one axis has an offset. Each axis with an offset gets an axis marker element
        /// followed by a single value element. That value holds the negative offset when one
        /// exists, otherwise the positive one, with a matching direction marker. Example: a
        /// negative X offset and no Y offset give only the X marker and OffsetXNegative.
        /// </summary>
        private void WriteDimensionLimits(XmlWriter writer, IDimensionSet dimensions)
        {
            ClampOffset offsets = new ClampOffset();
            offsets.ApplyOrientation(dimensions, EdgeIndex);
            if (!offsets.HasXOffset() && !offsets.HasYOffset())
            {
                return;
            }
            writer.WriteStartElement(ResourceStrings.LookupString4280());
            writer.WriteStartElement(ResourceStrings.LookupString4281());
            if (offsets.HasXOffset())
            {
                writer.WriteStartElement(ResourceStrings.LookupString4282());
                writer.WriteAttributeString(ResourceStrings.LookupString4283(), ResourceStrings.CachedText1410());
                writer.WriteEndElement();
                if (offsets.HasNegativeXOffset())
                {
                    writer.WriteStartElement(ResourceStrings.LookupString4284());
                    writer.WriteAttributeString(ResourceStrings.CachedText745(), offsets.OffsetXNegative.ToString(ResourceStrings.LookupString4285(), CultureInfo.InvariantCulture));
                    writer.WriteAttributeString(ResourceStrings.LookupString4286(), ResourceStrings.CachedText1057());
                    writer.WriteEndElement();
                }
                else
                {
                    writer.WriteStartElement(ResourceStrings.LookupString4284());
                    writer.WriteAttributeString(ResourceStrings.CachedText745(), offsets.OffsetXPositive.ToString(ResourceStrings.LookupString4285(), CultureInfo.InvariantCulture));
                    writer.WriteAttributeString(ResourceStrings.LookupString4286(), ResourceStrings.CachedText839());
                    writer.WriteEndElement();
                }
            }
            if (offsets.HasYOffset())
            {
                writer.WriteStartElement(ResourceStrings.LookupString4282());
                writer.WriteAttributeString(ResourceStrings.LookupString4283(), ResourceStrings.CachedText1608());
                writer.WriteEndElement();
                if (offsets.HasNegativeYOffset())
                {
                    writer.WriteStartElement(ResourceStrings.LookupString4284());
                    writer.WriteAttributeString(ResourceStrings.CachedText745(), offsets.OffsetYNegative.ToString(ResourceStrings.LookupString4285(), CultureInfo.InvariantCulture));
                    writer.WriteAttributeString(ResourceStrings.LookupString4286(), ResourceStrings.CachedText1057());
                    writer.WriteEndElement();
                }
                else
                {
                    writer.WriteStartElement(ResourceStrings.LookupString4284());
                    writer.WriteAttributeString(ResourceStrings.CachedText745(), offsets.OffsetYPositive.ToString(ResourceStrings.LookupString4285(), CultureInfo.InvariantCulture));
                    writer.WriteAttributeString(ResourceStrings.LookupString4286(), ResourceStrings.CachedText839());
                    writer.WriteEndElement();
                }
            }
            writer.WriteEndElement();
            writer.WriteEndElement();
        }
        /// <summary>
        /// Projects the top operation onto a back-side workplane, builds a contour from the
        /// projection's outlines and writes it twice. The first pass writes one group per extracted
        /// sketch. The second writes one group per root item, with a different kind value. Side and
        /// category attributes are omitted in both passes.
        /// </summary>
        private void WriteLoopSets(XmlWriter writer, FeaturePlacer placer, IGeometryNode node)
        {
            // Every link from the placer to its top operation, plus the node, must be present;
            // otherwise nothing is written.
            if (placer == null || placer.SourceOperation == null || placer.SourceOperation.TopOperation == null || node == null)
            {
                return;
            }
            Workplane workplane = BuildWorkplane(Document, placer, node, DimensionContext.Back);
            Projection projection = CreateProjection(Document, placer.SourceOperation.TopOperation, placer, node, workplane, ResourceStrings.LookupString3571(), DimensionContext.Back, EdgeIndex, true, false, true);
            global::Geometry.Contour contour = null;
            if (projection != null)
            {
                contour = BuildContour(GetOutlines(projection));
            }
            // The contour stays null when projection is null, so this single test covers a failed
            // projection, a failed contour and an empty contour.
            if (projection == null || contour == null || contour.GetItems().Count() <= 0)
            {
                return;
            }
            List<global::b.ProfileItemList> sketches = ExtractSketches(contour).ToList();
            // The bounds are taken once and shared by every group, so all segments are dimensioned
            // against the same projection extent.
            BrPair bounds = GetProjectionBounds(projection);
            foreach (global::b.ProfileItemList sketch in sketches)
            {
                // Segments are built first and then passed through BuildSegmentDimensions with the
                // same side, bounds and text, producing the specs the group writer needs.
                List<ProfileSpec> specs = BuildSegmentDimensions(BuildSegments(sketch, DimensionContext.Back, bounds, ResourceStrings.CachedText004(), true), DimensionContext.Back, bounds, ResourceStrings.CachedText004(), true).ToList();
                WriteOutlineGroup(writer, specs, DimensionContext.Back, ResourceStrings.LookupString4287(), ResourceStrings.LookupString4288(), false, false);
            }
            foreach (global::Geometry.ContourItem item in CollectRootNodes(contour).ToList())
            {
                List<ProfileSpec> specs = BuildSegmentDimensions(BuildSegments(item.GetProfile(), DimensionContext.Back, bounds, ResourceStrings.CachedText004(), true), DimensionContext.Back, bounds, ResourceStrings.CachedText004(), true).ToList();
                WriteOutlineGroup(writer, specs, DimensionContext.Back, ResourceStrings.LookupString4287(), ResourceStrings.LookupString3014(), false, false);
            }
        }
        /// <summary>
        /// Writes edge groups for the top, front and right views from fragment data read for both
        /// ends. It returns early only when both reads give null. A missing end keeps zero sizes
        /// and Self corners, so one-sided fragments still produce all three groups.
        /// </summary>
        private void WriteEdgeGroups(XmlWriter writer, FeaturePlacer placer)
        {
            if (placer == null || placer.SourceOperation == null)
            {
                return;
            }
            ElementData first = ReadFragmentInfo(placer, true);
            ElementData second = ReadFragmentInfo(placer, false);
            if (first == null && second == null)
            {
                return;
            }
            double length = placer.Length.Distance();
            double height = placer.Body.GetHeight();
            double width = placer.Body.GetWidth();
            double firstWidth = 0;
            double firstOuterWidth = 0;
            double secondWidth = 0;
            double secondOuterWidth = 0;
            double firstOffsetX = 0;
            double firstOffsetY = 0;
            double secondOffsetX = 0;
            double secondOffsetY = 0;
            double firstSpacing = 0;
            double firstOuterSpacing = 0;
            double secondSpacing = 0;
            double secondOuterSpacing = 0;
            CornerKind firstLeftCorner = CornerKind.Self;
            CornerKind firstRightCorner = CornerKind.Self;
            CornerKind secondLeftCorner = CornerKind.Self;
            CornerKind secondRightCorner = CornerKind.Self;
            // The orientation starts at None and gains flags from each end that exists, through
            // AddEdgeFlags with a ref argument.
            Orientation orientation = Orientation.None;
            if (first != null)
            {
                firstWidth = first.width;
                // The outer width and spacing are copied from the same fields as the inner ones,
                // so both pairs carry equal values.
                firstOuterWidth = first.width;
                firstOffsetX = first.offsetX;
                firstOffsetY = first.offsetY;
                firstSpacing = first.spacing;
                firstOuterSpacing = first.spacing;
                firstLeftCorner = ClassifyLeftEdge(first);
                firstRightCorner = ClassifyRightEdge(first);
                AddEdgeFlags(ref orientation, first, true);
            }
            if (second != null)
            {
                secondWidth = second.width;
                secondOuterWidth = second.width;
                secondOffsetX = second.offsetX;
                secondOffsetY = second.offsetY;
                secondSpacing = second.spacing;
                secondOuterSpacing = second.spacing;
                secondLeftCorner = ClassifyLeftEdge(second);
                secondRightCorner = ClassifyRightEdge(second);
                AddEdgeFlags(ref orientation, second, false);
            }
            // The three calls differ only in their final context (Left2, Front, Right2). The
            // argument order interleaves first and second values, so any signature change must
            // keep that order.
            List<ProfileSpec> topElements = CollectAllElements(firstOuterWidth, firstOffsetY, firstOuterSpacing, secondOuterWidth, secondOffsetY, secondOuterSpacing, secondWidth, secondOffsetX, secondSpacing, firstWidth, firstOffsetX, firstSpacing, height, width, length, firstRightCorner, secondRightCorner, secondLeftCorner, firstLeftCorner, orientation, Orientation.Default, DimensionContext.Left2).ToList();
            List<ProfileSpec> frontElements = CollectAllElements(firstOuterWidth, firstOffsetY, firstOuterSpacing, secondOuterWidth, secondOffsetY, secondOuterSpacing, secondWidth, secondOffsetX, secondSpacing, firstWidth, firstOffsetX, firstSpacing, height, width, length, firstRightCorner, secondRightCorner, secondLeftCorner, firstLeftCorner, orientation, Orientation.Default, DimensionContext.Front).ToList();
            List<ProfileSpec> rightElements = CollectAllElements(firstOuterWidth, firstOffsetY, firstOuterSpacing, secondOuterWidth, secondOffsetY, secondOuterSpacing, secondWidth, secondOffsetX, secondSpacing, firstWidth, firstOffsetX, firstSpacing, height, width, length, firstRightCorner, secondRightCorner, secondLeftCorner, firstLeftCorner, orientation, Orientation.Default, DimensionContext.Right2).ToList();
            // Each list is written with its matching side (top, front, right), and both the side
            // and category attributes are written.
            WriteOutlineGroup(writer, topElements, TopSide, ResourceStrings.LookupString4289(), ResourceStrings.LookupString4288(), true, true);
            WriteOutlineGroup(writer, frontElements, FrontSide, ResourceStrings.LookupString4289(), ResourceStrings.LookupString4288(), true, true);
            WriteOutlineGroup(writer, rightElements, RightSide, ResourceStrings.LookupString4289(), ResourceStrings.LookupString4288(), true, true);
        }
        /// <summary>
        /// Writes outline groups for four cached contour sets, each paired with its own side, line
        /// style and context. The front set and the last set also pass their specs through
        /// OffsetElements with their line style. A null or empty set is skipped.
        /// </summary>
        private void WriteOuterLoops(XmlWriter writer, FeaturePlacer placer, IGeometryNode node)
        {
            if (placer == null || placer.SourceOperation == null || node == null)
            {
                return;
            }
            // Both refresh calls run before any of the four contour fields is read below.
            RefreshViewData(placer, node);
            RefreshCaches();
            if (frontHiddenSet != null && frontHiddenSet.GetItems().Count() > 0)
            {
                foreach (global::b.ProfileItemList sketch in ExtractSketches(frontHiddenSet).ToList())
                {
                    List<ProfileSpec> specs = OffsetElements(BuildSegmentDimensions(BuildSegments(sketch, FrontSide, FrontLineStyle, ResourceStrings.LookupString3474(), true), FrontSide, FrontLineStyle, ResourceStrings.LookupString3474(), true).ToList(), FrontLineStyle).ToList();
                    WriteOutlineGroup(writer, specs, DimensionContext.Front, ResourceStrings.LookupString4289(), ResourceStrings.LookupString4288(), true, true);
                }
            }
            if (frontHiddenSetAlt != null && frontHiddenSetAlt.GetItems().Count() > 0)
            {
                foreach (global::b.ProfileItemList sketch in ExtractSketches(frontHiddenSetAlt).ToList())
                {
                    // The alternate front set is written with the right side's style and the
                    // Right2 context, and no offset pass.
                    List<ProfileSpec> specs = BuildSegmentDimensions(BuildSegments(sketch, RightSide, RightLineStyle, ResourceStrings.LookupString3474(), true), RightSide, RightLineStyle, ResourceStrings.LookupString3474(), true).ToList();
                    WriteOutlineGroup(writer, specs, DimensionContext.Right2, ResourceStrings.LookupString4289(), ResourceStrings.LookupString4288(), true, true);
                }
            }
            if (backLoops != null && backLoops.GetItems().Count() > 0)
            {
                foreach (global::b.ProfileItemList sketch in ExtractSketches(backLoops).ToList())
                {
                    // The back loops are written with the top side's style and the Left2 context.
                    List<ProfileSpec> specs = BuildSegmentDimensions(BuildSegments(sketch, TopSide, TopLineStyle, ResourceStrings.LookupString3474(), true), TopSide, TopLineStyle, ResourceStrings.LookupString3474(), true).ToList();
                    WriteOutlineGroup(writer, specs, DimensionContext.Left2, ResourceStrings.LookupString4289(), ResourceStrings.LookupString4288(), true, true);
                }
            }
            // This early return is the last check, so it only skips the final set's loop.
            if (leftLoops == null || leftLoops.GetItems().Count() <= 0)
            {
                return;
            }
            foreach (global::b.ProfileItemList sketch in ExtractSketches(leftLoops).ToList())
            {
                List<ProfileSpec> specs = OffsetElements(BuildSegmentDimensions(BuildSegments(sketch, BottomSide, BottomLineStyle, ResourceStrings.LookupString3474(), true), BottomSide, BottomLineStyle, ResourceStrings.LookupString3474(), true).ToList(), BottomLineStyle).ToList();
                WriteOutlineGroup(writer, specs, DimensionContext.Bottom3, ResourceStrings.LookupString4289(), ResourceStrings.LookupString4288(), true, true);
            }
        }
        /// <summary>
        /// Writes one group element with an inner element for a list of specs. A null or empty list
        /// writes nothing. The category comes from the first item only. Items marked HasContour are
        /// skipped, so a list made only of such items still yields the two elements with no points
        /// inside.
        /// </summary>
        private void WriteOutlineGroup(XmlWriter writer, List<ProfileSpec> items, DimensionContext side, string groupElement = "ol", string kind = "outer", bool writeSide = true, bool writeCategory = true)
        {
            if (items != null && items.Count > 0)
            {
                // The side name is resolved even when writeSide is false; it is simply not
                // written.
                string sideName = NameBuilder.ResolveKindName(side, true);
                string categoryName = items.First().Category;
                writer.WriteStartElement(groupElement);
                if (writeSide)
                {
                    writer.WriteAttributeString(ResourceStrings.LookupString4286(), sideName);
                }
                writer.WriteStartElement(ResourceStrings.LookupString4290());
                if (writeCategory)
                {
                    writer.WriteAttributeString(ResourceStrings.LookupString4291(), categoryName);
                }
                writer.WriteAttributeString(ResourceStrings.LookupString3330(), kind);
                foreach (ProfileSpec item in items)
                {
                    if (item.HasContour)
                    {
                        continue;
                    }
                    WriteOutlineItem(writer, item);
                }
                writer.WriteEndElement();
                writer.WriteEndElement();
            }
        }
        /// <summary>
        /// Writes one spec as XML. A tagged item becomes a single point element with X and Y
        /// attributes. For two recognized tags it also gets an offset, written only when its
        /// magnitude exceeds Epsilon, and a marker attribute; other tags get only X and Y. An
        /// untagged item becomes a plain point element followed by a sibling dimension element.
        /// </summary>
        private void WriteOutlineItem(XmlWriter writer, ProfileSpec item)
        {
            if (!string.IsNullOrEmpty(item.Tag))
            {
                writer.WriteStartElement(ResourceStrings.LookupString4292());
                writer.WriteAttributeString(ResourceStrings.CachedText029(), item.Position.X.ToString(ResourceStrings.LookupString3810(), CultureInfo.InvariantCulture));
                writer.WriteAttributeString(ResourceStrings.CachedText2449(), item.Position.Y.ToString(ResourceStrings.LookupString3810(), CultureInfo.InvariantCulture));
                // Example: a recognized tag with offset 0 writes X, Y and the marker; with offset
                // 2.5 it also writes the offset attribute.
                if (item.Tag == ResourceStrings.CachedText2435())
                {
                    if (Math.Abs(item.Offset) > global::Geometry.RouteTolerance.Epsilon)
                    {
                        writer.WriteAttributeString(ResourceStrings.CachedText1608(), item.Offset.ToString(ResourceStrings.LookupString3810(), CultureInfo.InvariantCulture));
                    }
                    writer.WriteAttributeString(ResourceStrings.CachedText2078(), ResourceStrings.CachedText1608());
                }
                else if (item.Tag == ResourceStrings.CachedText2647())
                {
                    if (Math.Abs(item.Offset) > global::Geometry.RouteTolerance.Epsilon)
                    {
                        writer.WriteAttributeString(ResourceStrings.CachedText1608(), item.Offset.ToString(ResourceStrings.LookupString3810(), CultureInfo.InvariantCulture));
                    }
                    writer.WriteAttributeString(ResourceStrings.CachedText2078(), ResourceStrings.CachedText2647());
                }
                writer.WriteEndElement();
                return;
            }
            writer.WriteStartElement(ResourceStrings.CachedText2432());
            writer.WriteAttributeString(ResourceStrings.CachedText029(), item.Position.X.ToString(ResourceStrings.LookupString3810(), CultureInfo.InvariantCulture));
            writer.WriteAttributeString(ResourceStrings.CachedText2449(), item.Position.Y.ToString(ResourceStrings.LookupString3810(), CultureInfo.InvariantCulture));
            writer.WriteEndElement();
            // For untagged items the offset is written as a separate element after the point, and
            // only when it is non-negligible.
            WriteDimension(writer, item.Offset);
        }
        /// <summary>
        /// Writes a dimension as two nested elements holding the value. Values within Epsilon of
        /// zero write nothing, so a zero offset leaves no trace in the output.
        /// </summary>
        private void WriteDimension(XmlWriter writer, double value)
        {
            if (Math.Abs(value) <= global::Geometry.RouteTolerance.Epsilon)
            {
                return;
            }
            writer.WriteStartElement(ResourceStrings.LookupString4293());
            writer.WriteStartElement(ResourceStrings.LookupString4294());
            writer.WriteAttributeString(ResourceStrings.CachedText1608(), value.ToString(ResourceStrings.LookupString3810(), CultureInfo.InvariantCulture));
            writer.WriteEndElement();
            writer.WriteEndElement();
        }
    }
}
