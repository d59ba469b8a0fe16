/*
 * Converts a profile drawing into a new document built from a template, copies its 2D geometry,
 * sets its size variables and saves it under AppPaths.b, returning the saved path. ConvertDocument
 * copies the source file to a temporary path, opens that copy, creates the target from the
 * template chosen for ObjectKind.Pb, then calls CopyGeometry and ApplyDimensions in that order
 * before saving. CopyGeometry rebuilds each outline of the named source page on the matching
 * target page, keyed by source ObjectId, and then rebuilds the page's area from that map. Node and
 * outline maps live only for one conversion, so the class holds no state between calls apart from
 * its logger.
 */
namespace App.FragmentModel
{
    using NLog;
    using StringStore;
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using TFlex.Drawing;
    using TFlex.Model;
    using TFlex.Model.Model2D;
    using ModelObjectInfo = Status.SteelSection;
    using ObjectKind = Status.StatusCode;
    using a;
    using A;
    using Vector2D = Geometry2.Vector2D;

    /// <summary>
    /// Stateless apart from the injected logger, so one instance can run conversions one after
    /// another; each call builds its own outline and node maps.
    /// </summary>
    internal class ProfileDocumentConverter : ConverterBase
    {
        private readonly ILogger logger;
        /// <summary>
        /// Distance within which a construction outline's end nodes count as matching a contour
        /// segment's nodes in CopyConstructionSegment; PickEllipseArcNode uses its own 1E-05 limit
        /// instead.
        /// </summary>
        private const double NodeTolerance = 1E-06;

        public ProfileDocumentConverter(ILogger logger)
        {
            this.logger = logger;
        }

        /// <summary>
        /// Returns the full path of the saved file. ConversionException passes through unchanged,
        /// while every other failure, including the FileNotFoundException for a missing template,
        /// is logged and wrapped in a plain Exception carrying StringAt1389 as its message.
        /// </summary>
        public string ConvertDocument(string sourceName, ModelObjectInfo info)
        {
            try
            {
                this.logger.Debug(StringTable.StringAt1378());
                // The output folder is made before any document is opened, so a folder that cannot
                // be created stops the run before the temporary copy exists.
                this.EnsureOutputDirectory();
                string sourcePath = TFlex.Application.FindPathName(sourceName);
                // Both an empty lookup result and a path that no longer exists on disk end the run
                // with a ConversionException, which the outer catch rethrows untouched.
                if (String.IsNullOrWhiteSpace(sourcePath) || !File.Exists(sourcePath))
                {
                    string message = StringTable.StringAt1379() + sourceName;
                    this.logger.Error(message);
                    throw new ConversionException(message, null, new DiagnosticsMessage(DiagnosticsMessageType.Error, message));
                }
                // Every later step works on this copy, so the file at sourcePath is never opened;
                // the finally block deletes the copy whatever happens.
                string tempPath = CopyToTemp(sourcePath);
                Document sourceDocument = null;
                Document targetDocument = null;
                string result;
                try
                {
                    // A null return, not only an exception, counts as a failed open here.
                    sourceDocument = TFlex.Application.OpenDocument(tempPath, false, true);
                    if (sourceDocument == null)
                    {
                        string message = StringTable.StringAt1380();
                        this.logger.Error(message);
                        throw new ConversionException(message, null, new DiagnosticsMessage(DiagnosticsMessageType.Error, message));
                    }
                    // The template path is checked only for existence; NewDocument is then given
                    // the template name, not the path that was checked.
                    string templateName = ObjectKindFormatter.GetTemplateFileName(ObjectKind.Pb);
                    string templatePath = TFlex.Application.FindPathName(templateName);
                    if (String.IsNullOrWhiteSpace(templatePath) || !File.Exists(templatePath))
                    {
                        string message = StringTable.StringAt1381() + templateName;
                        this.logger.Error(message);
                        throw new FileNotFoundException(message);
                    }
                    targetDocument = TFlex.Application.NewDocument(templateName);
                    if (targetDocument == null)
                    {
                        string message = StringTable.StringAt1382();
                        this.logger.Error(message);
                        throw new Exception(message);
                    }
                    // Geometry is copied before the variables are set, so ApplyDimensions runs
                    // against a target that already holds the copied outlines and area.
                    this.CopyGeometry(sourceDocument, targetDocument);
                    ApplyDimensions(targetDocument, info);
                    string fileName = ProfileNameFormatter.GetFileName(info);
                    string targetPath = Path.Combine(AppPaths.b, fileName);
                    // SaveAs reports failure by returning false, which is turned into an exception
                    // naming the target path.
                    if (!targetDocument.SaveAs(targetPath))
                    {
                        string message = StringTable.StringAt1383() + targetPath + StringTable.StringAt1384();
                        this.logger.Error(message);
                        throw new Exception(message);
                    }
                    this.logger.Info(StringTable.StringAt1385());
                    result = targetPath;
                }
                finally
                {
                    // Each cleanup step has its own try/catch, so a failure to close one document
                    // still lets the other close and the temp file be deleted, and no cleanup
                    // error replaces the exception already in flight.
                    try
                    {
                        sourceDocument?.Close();
                    }
                    catch (Exception exception)
                    {
                        global::Logging.LoggerExtensions.LogError(this.logger, StringTable.StringAt1386(), exception);
                    }
                    try
                    {
                        targetDocument?.Close();
                    }
                    catch (Exception exception)
                    {
                        global::Logging.LoggerExtensions.LogError(this.logger, StringTable.StringAt1387(), exception);
                    }
                    try
                    {
                        // tempPath is set before the inner try, so this check only guards against
                        // the file having already vanished.
                        if (!String.IsNullOrWhiteSpace(tempPath) && File.Exists(tempPath))
                        {
                            File.Delete(tempPath);
                        }
                    }
                    catch (Exception exception)
                    {
                        global::Logging.LoggerExtensions.LogError(this.logger, StringTable.StringAt1388(), exception);
                    }
                }
                return result;
            }
            catch (ConversionException)
            {
                throw;
            }
            catch (Exception exception)
            {
                string message = StringTable.StringAt1389();
                global::Logging.LoggerExtensions.LogError(this.logger, message, exception);
                throw new Exception(message, exception);
            }
        }

        /// <summary>
        /// Only IOException is wrapped with a logged message here; any other exception from
        /// CreateDirectory leaves the method as is and is wrapped by ConvertDocument's general
        /// catch.
        /// </summary>
        private void EnsureOutputDirectory()
        {
            if (Directory.Exists(AppPaths.b))
            {
                return;
            }
            this.logger.Debug(StringTable.StringAt1390());
            try
            {
                Directory.CreateDirectory(AppPaths.b);
                this.logger.Debug(StringTable.StringAt1391());
            }
            catch (IOException exception)
            {
                string message = StringTable.StringAt1392();
                global::Logging.LoggerExtensions.LogError(this.logger, message, exception);
                throw new Exception(message, exception);
            }
        }

        /// <summary>
        /// The name comes from a string-table format filled with a new Guid and the source file
        /// name, so each call gets a distinct temp path; overwrite is set in case that path already
        /// exists.
        /// </summary>
        private static string CopyToTemp(string sourcePath)
        {
            FileInfo fileInfo = new FileInfo(sourcePath);
            string tempPath = Path.Combine(Path.GetTempPath(), String.Format(StringTable.StringAt1393(), Guid.NewGuid(), fileInfo.Name));
            File.Copy(sourcePath, tempPath, overwrite: true);
            return tempPath;
        }

        /// <summary>
        /// Both documents must contain a page whose name matches StringAt1394, ignoring case. All
        /// edits happen in one change session on the target: outline copies are applied first,
        /// because CopyArea then builds contours that point at those copies. Any exception cancels
        /// the session before it is ended and rethrown.
        /// </summary>
        private void CopyGeometry(Document source, Document target)
        {
            Page sourcePage = FindPage(source, StringTable.StringAt1394());
            Page targetPage = FindPage(target, StringTable.StringAt1394());
            if (sourcePage == null)
            {
                string message = StringTable.StringAt1395();
                this.logger.Error(message);
                throw new Exception(message);
            }
            if (targetPage == null)
            {
                string message = StringTable.StringAt1396();
                this.logger.Error(message);
                throw new Exception(message);
            }
            target.BeginChanges(StringTable.StringAt1397());
            try
            {
                Dictionary<ObjectId, Outline> outlineMap = this.CopyOutlines(source, sourcePage, target, targetPage);
                target.ApplyChanges();
                this.CopyArea(source, sourcePage, target, targetPage, outlineMap);
                target.ApplyChanges();
            }
            catch
            {
                target.CancelChanges();
                throw;
            }
            finally
            {
                target.EndChanges();
            }
        }

        /// <summary>
        /// Returns the first page whose name matches with an ordinal, case-insensitive compare, or
        /// null when none does; the pages are taken into an array before the loop.
        /// </summary>
        private static Page FindPage(Document document, string name)
        {
            Page[] pages = document.GetPages().ToArray();
            foreach (Page page in pages)
            {
                if (String.Equals(page.Name, name, StringComparison.OrdinalIgnoreCase))
                {
                    return page;
                }
            }
            return null;
        }

        /// <summary>
        /// A null info leaves the template's variables as they are. Otherwise each name from the
        /// string table gets its dimension value, and the last entry is always set to 0.
        /// </summary>
        private static void ApplyDimensions(Document document, ModelObjectInfo info)
        {
            if (info == null)
            {
                return;
            }
            Dictionary<string, double> variables = new Dictionary<string, double>
            {
                { StringTable.StringAt464(), info.Dimensions.Width },
                { StringTable.StringAt141(), info.Dimensions.Height },
                { StringTable.StringAt1058(), info.Dimensions.FlangeGradient },
                { StringTable.StringAt1056(), info.Dimensions.BarWidth },
                { StringTable.StringAt1057(), info.Dimensions.FlangeThickness },
                { StringTable.StringAt1053(), info.Dimensions.Radius },
                { StringTable.StringAt1054(), info.Dimensions.FlangeTransitionRadius },
                { StringTable.StringAt1055(), info.Dimensions.FlangeRadius },
                { StringTable.StringAt1398(), 0 }
            };
            document.BeginChanges(StringTable.StringAt1399());
            // An existing variable only has its RealValue replaced, and a missing one is created
            // with the value, so running this twice on one document never makes duplicate
            // variables.
            foreach (KeyValuePair<string, double> variable in variables)
            {
                if (DocumentProvider.HasVariable(document, variable.Key))
                {
                    document.FindVariable(variable.Key).RealValue = variable.Value;
                }
                else
                {
                    new Variable(document, variable.Key, variable.Value);
                }
            }
            // The session is applied and ended only on the normal path; an exception inside the
            // loop leaves the method before either call.
            document.ApplyChanges();
            document.EndChanges();
        }

        /// <summary>
        /// Only outlines whose page is the source page are copied, in the order GetOutlines yields
        /// them. outlineMap is passed to ConvertOutline while it is still being filled, so an
        /// outline's nodes can hang off copies of outlines handled before it. nodeMap is shared
        /// across the whole loop, so a node used by several construction outlines is created once.
        /// </summary>
        private Dictionary<ObjectId, Outline> CopyOutlines(Document source, Page sourcePage, Document target, Page targetPage)
        {
            Dictionary<ObjectId, Outline> outlineMap = new Dictionary<ObjectId, Outline>();
            Outline[] sourceOutlines = (from o in source.GetOutlines()
                                        where o.Page.ObjectId == sourcePage.ObjectId
                                        select o).ToArray();
            Dictionary<ObjectId, Node> nodeMap = new Dictionary<ObjectId, Node>();
            foreach (Outline outline in sourceOutlines)
            {
                Outline copy = this.ConvertOutline(outline, target, targetPage, outlineMap, nodeMap);
                outlineMap[outline.ObjectId] = copy;
            }
            return outlineMap;
        }

        /// <summary>
        /// Projection outlines are refused outright. Construction outlines with no Construction and
        /// both end nodes are rebuilt from mapped nodes so shared nodes stay shared. All other
        /// kinds are rebuilt from their geometry with new free nodes, picked by geometry type:
        /// line, circle, circular arc, ellipse, elliptic arc, polyline. Any other geometry type
        /// throws NotSupportedException.
        /// </summary>
        private Outline ConvertOutline(Outline source, Document document, Page page, IReadOnlyDictionary<ObjectId, Outline> outlineMap, Dictionary<ObjectId, Node> nodeMap)
        {
            if (source is TFlex.Model.Model3D.ProjectionOutline)
            {
                string message = StringTable.StringAt1400() + source.Page?.Name + StringTable.StringAt1384();
                this.logger.Error(message);
                throw new NotSupportedException(message);
            }
            ConstructionOutline constructionOutline = source as ConstructionOutline;
            // A construction outline that has a Construction, or is missing either end node, does
            // not take this branch and is handled by its geometry like any other outline.
            if (constructionOutline != null && constructionOutline.Construction == null && constructionOutline.StartNode != null && constructionOutline.EndNode != null)
            {
                Node startNode = GetOrCreateNode(document, page, constructionOutline.StartNode, outlineMap, nodeMap);
                Node endNode = GetOrCreateNode(document, page, constructionOutline.EndNode, outlineMap, nodeMap);
                ConstructionOutline constructionCopy = new ConstructionOutline(document, startNode, endNode)
                {
                    Page = page
                };
                constructionCopy.Regenerate(true);
                return constructionCopy;
            }
            ObjectGeometry geometry = source.Geometry;
            if (geometry == null)
            {
                string message = String.Format(StringTable.StringAt1401(), source.ObjectId);
                this.logger.Error(message);
                throw new Exception(message);
            }
            Outline outline;
            LineGeometry lineGeometry = geometry as LineGeometry;
            if (lineGeometry != null)
            {
                outline = CreateSegment(source, document, lineGeometry);
            }
            else
            {
                CircleGeometry circleGeometry = geometry as CircleGeometry;
                if (circleGeometry != null)
                {
                    outline = CreateCircle(document, circleGeometry);
                }
                else
                {
                    CircleArcGeometry circleArcGeometry = geometry as CircleArcGeometry;
                    if (circleArcGeometry != null)
                    {
                        outline = this.CreateCircleArc(source, document, circleArcGeometry);
                    }
                    else
                    {
                        EllipseGeometry ellipseGeometry = geometry as EllipseGeometry;
                        if (ellipseGeometry != null)
                        {
                            outline = this.CreateEllipse(source, document, ellipseGeometry);
                        }
                        else
                        {
                            EllipseArcGeometry ellipseArcGeometry = geometry as EllipseArcGeometry;
                            if (ellipseArcGeometry != null)
                            {
                                outline = this.CreateEllipseArc(source, document, ellipseArcGeometry);
                            }
                            else if (geometry is PolylineGeometry polylineGeometry)
                            {
                                outline = CreatePolyline(document, polylineGeometry);
                            }
                            else
                            {
                                string outlineTypeName = source.GetType().Name;
                                string geometryTypeName = geometry.GetType().Name;
                                string message = StringTable.StringAt1402() + outlineTypeName + StringTable.StringAt1403() + geometryTypeName + StringTable.StringAt1404();
                                this.logger.Error(message);
                                throw new NotSupportedException(message);
                            }
                        }
                    }
                }
            }
            // Every result from the geometry branches is moved onto the target page and
            // regenerated here, so the Create helpers only have to build the object.
            outline.Page = page;
            outline.Regenerate(true);
            return outline;
        }

        /// <summary>
        /// Each segment gets two new free nodes at its own end coordinates; ends shared with other
        /// outlines in the source become separate nodes in the target, since nodeMap is not used
        /// here.
        /// </summary>
        private static Outline CreateSegment(Outline source, Document document, LineGeometry geometry)
        {
            FreeNode startNode = new FreeNode(document, geometry.X1, geometry.Y1);
            FreeNode endNode = new FreeNode(document, geometry.X2, geometry.Y2);
            return new SegmentOutline(document, startNode, endNode);
        }

        /// <summary>
        /// The circle keeps only its center and radius; its centre becomes a new free node.
        /// </summary>
        private static Outline CreateCircle(Document document, CircleGeometry geometry)
        {
            FreeNode centerNode = new FreeNode(document, geometry.CenterX, geometry.CenterY);
            return new CircleOutline(document, centerNode, geometry.Radius);
        }

        /// <summary>
        /// Handles three-point and two-point arcs, and copy outlines whose Source is one of them;
        /// any other arc outline throws NotSupportedException with the outline's full type name.
        /// </summary>
        private Outline CreateCircleArc(Outline source, Document document, CircleArcGeometry geometry)
        {
            if (source is ThreePointArcOutline || (source is CopyOutline threePointCopy && threePointCopy.Source is ThreePointArcOutline))
            {
                double x1 = 0.0;
                double y1 = 0.0;
                double x2 = 0.0;
                double y2 = 0.0;
                double x3 = 0.0;
                double y3 = 0.0;
                // The locals are set to 0.0 only to satisfy the out parameters; GetThreePoints
                // fills all six.
                geometry.GetThreePoints(out x1, out y1, out x2, out y2, out x3, out y3);
                FreeNode firstNode = new FreeNode(document, x1, y1);
                FreeNode thirdNode = new FreeNode(document, x3, y3);
                FreeNode secondNode = new FreeNode(document, x2, y2);
                return new ThreePointArcOutline(document, firstNode, secondNode, thirdNode);
            }
            if (source is TwoPointArcOutline || (source is CopyOutline twoPointCopy && twoPointCopy.Source is TwoPointArcOutline))
            {
                FreeNode startNode = new FreeNode(document, geometry.StartX, geometry.StartY);
                FreeNode endNode = new FreeNode(document, geometry.EndX, geometry.EndY);
                // A two-point arc is rebuilt from its start and end points and the geometry's
                // radius, not from any middle point.
                return new TwoPointArcOutline(document, startNode, endNode, geometry.Radius);
            }
            string typeName = source.GetType().FullName;
            string message = StringTable.StringAt1405() + typeName;
            this.logger.Error(message);
            throw new NotSupportedException(message);
        }

        /// <summary>
        /// The radius is read from the source outline, not from the geometry, through
        /// GetEllipseRadius; the axis node is placed at the geometry's X1, Y1 and the centre at its
        /// center.
        /// </summary>
        private Outline CreateEllipse(Outline source, Document document, EllipseGeometry geometry)
        {
            double radius = GetEllipseRadius(source);
            FreeNode axisNode = new FreeNode(document, geometry.X1, geometry.Y1);
            FreeNode centerNode = new FreeNode(document, geometry.CenterX, geometry.CenterY);
            return new EllipseOutline(document, centerNode, axisNode, radius);
        }

        /// <summary>
        /// Gives the Radius of an ellipse or two-point ellipse outline, looking through one level
        /// of CopyOutline. For any other outline, including a copy of some other kind, it returns
        /// 0.0.
        /// </summary>
        private static double GetEllipseRadius(Outline source)
        {
            switch (source)
            {
                case EllipseOutline ellipseOutline:
                    return ellipseOutline.Radius;
                case TwoPointEllipseOutline twoPointEllipseOutline:
                    return twoPointEllipseOutline.Radius;
                case CopyOutline copyOutline:
                    {
                        if (copyOutline.Source is EllipseOutline sourceEllipse)
                        {
                            return sourceEllipse.Radius;
                        }
                        if (copyOutline.Source is TwoPointEllipseOutline sourceTwoPointEllipse)
                        {
                            return sourceTwoPointEllipse.Radius;
                        }
                        break;
                    }
            }
            return 0.0;
        }

        /// <summary>
        /// Only a direct EllipseArcOutline is accepted; unlike CreateCircleArc, a CopyOutline of
        /// one falls through to the NotSupportedException. Points come from the outline's
        /// ModelGeometry, not from the geometry argument, which is used only in the error text.
        /// </summary>
        private Outline CreateEllipseArc(Outline source, Document document, EllipseArcGeometry geometry)
        {
            if (source is EllipseArcOutline ellipseArcOutline)
            {
                EllipseArcGeometry arcGeometry = ellipseArcOutline.ModelGeometry as EllipseArcGeometry;
                if (arcGeometry == null)
                {
                    string outlineTypeName = source.GetType().Name;
                    string geometryTypeName = geometry.GetType().Name;
                    string message = StringTable.StringAt1406() + outlineTypeName + StringTable.StringAt1403() + geometryTypeName + StringTable.StringAt1404();
                    this.logger.Error(message);
                    throw new NotSupportedException(message);
                }
                FreeNode centerNode = new FreeNode(document, arcGeometry.CenterX, arcGeometry.CenterY);
                FreeNode startNode = new FreeNode(document, arcGeometry.StartX, arcGeometry.StartY);
                FreeNode endNode = new FreeNode(document, arcGeometry.EndX, arcGeometry.EndY);
                FreeNode axisNode = PickEllipseArcNode(document, arcGeometry);
                return new EllipseArcOutline(document, centerNode, startNode, endNode, axisNode);
            }
            throw new NotSupportedException(StringTable.StringAt1407() + source.GetType().FullName + StringTable.StringAt1403() + geometry.GetType().FullName + StringTable.StringAt1404());
        }

        /// <summary>
        /// Copies the vertex coordinates into a new PolylineGeometry so the target owns its own
        /// geometry; a geometry with Count 0 yields an empty point list.
        /// </summary>
        private static Outline CreatePolyline(Document document, PolylineGeometry geometry)
        {
            List<Point> points = new List<Point>();
            for (int i = 0; i < geometry.Count; i++)
            {
                double x = geometry.GetX(i);
                double y = geometry.GetY(i);
                points.Add(new Point(x, y));
            }
            PolylineGeometry polyline = new PolylineGeometry(points);
            return new PolylineOutline(document, polyline);
        }

        /// <summary>
        /// Picks the fourth node for the elliptic arc: start is chosen when the value A() gives for
        /// start minus centre differs by more than 1E-05 from the values for both axis points;
        /// otherwise end is chosen. For example, if A() gives 5 for start, 3 for the first axis and
        /// 5 for the second, start is within the limit of the second axis, so the end point is
        /// used.
        /// </summary>
        private static FreeNode PickEllipseArcNode(Document document, EllipseArcGeometry geometry)
        {
            Point center = new Point(geometry.CenterX, geometry.CenterY);
            Point firstAxis = new Point(geometry.X1, geometry.Y1);
            Point secondAxis = new Point(geometry.X2, geometry.Y2);
            Point start = new Point(geometry.StartX, geometry.StartY);
            Point end = new Point(geometry.EndX, geometry.EndY);
            double firstAxisLength = new Vector2D(firstAxis.X - center.X, firstAxis.Y - center.Y).A();
            double secondAxisLength = new Vector2D(secondAxis.X - center.X, secondAxis.Y - center.Y).A();
            double startDistance = new Vector2D(start.X - center.X, start.Y - center.Y).A();
            Point chosen = (Math.Abs(startDistance - firstAxisLength) > 1E-05 && Math.Abs(startDistance - secondAxisLength) > 1E-05) ? start : end;
            return new FreeNode(document, chosen.X, chosen.Y);
        }

        /// <summary>
        /// Rebuilds only the first area found on the source page; with none, it logs a warning and
        /// the target keeps its outlines with no area. Null contours are skipped before a target
        /// contour is appended, so they leave no empty contour behind.
        /// </summary>
        private void CopyArea(Document source, Page sourcePage, Document target, Page targetPage, IReadOnlyDictionary<ObjectId, Outline> outlineMap)
        {
            Area sourceArea = source.GetAreas().FirstOrDefault((Area candidate) => candidate.Page.ObjectId == sourcePage.ObjectId);
            if (sourceArea == null)
            {
                this.logger.Warn(StringTable.StringAt1408());
                return;
            }
            Area targetArea = new Area(target)
            {
                Page = targetPage
            };
            for (int i = 0; i < sourceArea.ContourCount; i++)
            {
                Contour contour = sourceArea.GetContour(i);
                if (contour == null)
                {
                    continue;
                }
                Contour targetContour = targetArea.AppendContour();
                for (int j = 0; j < contour.SegmentCount; j++)
                {
                    ContourSegment segment = contour.GetSegment(j);
                    // Outline segments are always handled by CopyOutlineSegment, and either of its
                    // return values moves on to the next segment; only segments that are not
                    // outline segments reach the construction check, and segments of any other
                    // type are dropped.
                    if (!(segment is OutlineContourSegment outlineSegment) || !this.CopyOutlineSegment(outlineMap, outlineSegment, targetContour))
                    {
                        ConstructionContourSegment constructionContourSegment = segment as ConstructionContourSegment;
                        if (constructionContourSegment != null)
                        {
                            CopyConstructionSegment(source, outlineMap, constructionContourSegment, targetContour);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// The matching outline is sought among every outline in the source document, not just the
        /// page: a construction outline whose start and end nodes are the segment's own nodes or
        /// lie within NodeTolerance of them. If no match is found, or its copy is not a
        /// construction outline, nothing is added to the contour.
        /// </summary>
        private static void CopyConstructionSegment(Document source, IReadOnlyDictionary<ObjectId, Outline> outlineMap, ConstructionContourSegment segment, Contour contour)
        {
            Outline outline = source.GetOutlines().FirstOrDefault((Outline o) => o is ConstructionOutline constructionOutline && constructionOutline.StartNode != null && constructionOutline.EndNode != null && (constructionOutline.StartNode == segment.StartNode || constructionOutline.StartNode.GetDistance(segment.StartNode.Coordinates) <= NodeTolerance) && (constructionOutline.EndNode == segment.EndNode || constructionOutline.EndNode.GetDistance(segment.EndNode.Coordinates) <= NodeTolerance));
            if (outline != null && outlineMap.TryGetValue(outline.ObjectId, out Outline copy) && copy is ConstructionOutline constructionCopy)
            {
                // The new segment is tied to the contour through its constructor and takes the
                // copied construction outline's nodes, so it shares them with that outline.
                ConstructionContourSegment constructionContourSegment = new ConstructionContourSegment(contour)
                {
                    StartNode = constructionCopy.StartNode,
                    EndNode = constructionCopy.EndNode
                };
            }
        }

        /// <summary>
        /// Returns false after adding a copy of the segment to the contour and true when the
        /// segment has no outline. A segment whose outline has no entry in the map throws, since
        /// the contour cannot point at an outline missing from the target.
        /// </summary>
        private bool CopyOutlineSegment(IReadOnlyDictionary<ObjectId, Outline> outlineMap, OutlineContourSegment segment, Contour contour)
        {
            Outline outline = segment.Outline;
            if (outline == null)
            {
                return true;
            }
            if (!outlineMap.TryGetValue(outline.ObjectId, out Outline copy))
            {
                string message = String.Format(StringTable.StringAt1409(), outline.ObjectId);
                this.logger.Error(message);
                throw new Exception(message);
            }
            // Direction and both intersection numbers are carried over unchanged, so the new
            // segment walks its copied outline the same way the source segment did.
            OutlineContourSegment outlineContourSegment = new OutlineContourSegment(contour)
            {
                Outline = copy,
                Direction = segment.Direction,
                StartIntersectionNumber = segment.StartIntersectionNumber,
                EndIntersectionNumber = segment.EndIntersectionNumber
            };
            return false;
        }

        /// <summary>
        /// Results are cached by source ObjectId in nodeMap, so asking twice for the same node
        /// returns one target node. An ObjectNode whose parent outline is already in outlineMap is
        /// rebuilt on the copied parent with the same Index; otherwise, including when the parent
        /// has not been converted yet, a free node is placed at the source node's absolute
        /// coordinates.
        /// </summary>
        private static Node GetOrCreateNode(Document document, Page page, Node sourceNode, IReadOnlyDictionary<ObjectId, Outline> outlineMap, Dictionary<ObjectId, Node> nodeMap)
        {
            if (nodeMap.TryGetValue(sourceNode.ObjectId, out Node existingNode))
            {
                return existingNode;
            }
            if (sourceNode is ObjectNode objectNode && objectNode.ParentObject is Outline parentOutline && outlineMap.TryGetValue(parentOutline.ObjectId, out Outline parentCopy))
            {
                ObjectNode objectNodeCopy = new ObjectNode(document, objectNode.Index, parentCopy)
                {
                    Page = page,
                    ParentObject = parentCopy
                };
                objectNodeCopy.Regenerate(true);
                // Add rather than the indexer is safe here because the TryGetValue check above
                // already ruled out an existing key for this ObjectId.
                nodeMap.Add(sourceNode.ObjectId, objectNodeCopy);
                return objectNodeCopy;
            }
            FreeNode freeNode = new FreeNode(document, sourceNode.AbsX, sourceNode.AbsY)
            {
                Page = page
            };
            freeNode.Regenerate(true);
            nodeMap.Add(sourceNode.ObjectId, freeNode);
            return freeNode;
        }
    }
}
