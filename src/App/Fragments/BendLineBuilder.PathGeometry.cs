/*
 * Geometry helpers for building railings along 3D paths. They union thickened reference profiles
 * into one boolean body, check whether paths or the selection have segments, and bring LCS, node,
 * edge and path objects into a target document. They also derive directions perpendicular to a
 * path in the document plane and build a points LCS at a path's start. The dimension-data method
 * reads path and arc measurements and signed angles to a following path into an Options object.
 * Several methods use the document LCS Z axis as the plane normal, falling back to the global
 * (0,0,1) when GetDocumentLcs returns null.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TFlex.Model.Model3D;
using TFlex.Model;
using TFlex;
using TFlex.Model.Model3D.Geometry;
using a;
using App.Text.Railings;
using G;
using I;
using j;
using ParameterDialogs;
using VectorMath = App.Config.VectorMath;
// A path's wire is its wire bodies (PathGeometry.Wire), what OnWirePoint runs along.
using Wire = TFlex.Model.Model3D.Geometry.ModelBodies;

namespace App.Fragments
{
    using Options = ParameterDialogs.Options;
    using CurveKind = Gui.CurveKind;
    public static partial class BendLineBuilder
    {
        /// <summary>
        /// построение плоской области перил по трубе
        /// </summary>
        public static Operation CreateThickenedBoolean(Document document, Fragment3D fragment3D, double thickness)
        {
            // A null fragment or document returns null before anything is created or logged.
            if (fragment3D is null || document is null)
                return null;

            List<ReferenceProfile> referenceProfiles = new List<ReferenceProfile>();

            // Only references that are ReferenceProfile objects and whose Name contains the table
            // string are kept. Any other reference object is ignored, whatever its type.
            foreach (Object3D object3D in fragment3D.Reference)
            {
                if (object3D != null && object3D is ReferenceProfile)
                {
                    if (object3D.Name.Contains(StringTable.GetString721()))
                    {
                        referenceProfiles.Add(object3D as ReferenceProfile);
                    }
                }
            }
            // With no matching profile, a warning is logged and null is returned before any
            // BooleanOperation exists, so the document gets no empty union.
            if (referenceProfiles.Count == 0)
            {
                Log.Write(Log.Severity.warning, StringTable.GetString722());
                return null;
            }
            // A single boolean collects every extrusion as a first operand. The union function is
            // set only after all operands have been added.
            BooleanOperation booleanOperation = new BooleanOperation(document);

            foreach (Profile profile in referenceProfiles)
            {
                // Each profile gets its own ThickenExtrusion built from its SheetContour. Forward
                // and backward lengths both receive the same thickness, e.g. 5 and 5 for thickness
                // 5, in Middle mode.
                ThickenExtrusion thickenExtrusion = new ThickenExtrusion(document);

                thickenExtrusion.Profile.Add(profile.Geometry.SheetContour); //контур не смещенный изначальный
                thickenExtrusion.LengthType = ThickenExtrusion.LengthValue.Middle;

                thickenExtrusion.ForwardLength = thickness;
                thickenExtrusion.BackwardLength = thickness;
                // Each extrusion is regenerated before it is added, so the boolean receives
                // operands that already have geometry.
                thickenExtrusion.Regenerate();

                booleanOperation.FirstOperands.Add(thickenExtrusion);
            }

            booleanOperation.Function = BooleanOperation.FunctionType.Union;
            // Regenerating after setting Union builds the combined body from all collected
            // extrusions.
            booleanOperation.Regenerate();

            return booleanOperation;
        }

        /// <summary>
        /// проверяет, что траектория содержит сегменты
        /// </summary>
        internal static bool HasSegments(Path3D path)
        {
            // True only when the path is non-null, its segment list is non-null and the list holds
            // at least one element. A path with an empty segment list counts as having none.
            if (path != null && (path.Path3DSegments != null) && !(path.Path3DSegments.Count() < 1))
                return true;
            else
                return false;
        }
        /// <summary>
        /// проверяет наличие объекта с траекторией в результирующем наборе
        /// </summary>
        internal static bool SelectionHasPath(Document document)
        {
            // Selection entries are scanned by index, and the loop returns on the first Path3D
            // that passes HasSegments. An empty selection, or one holding only other objects,
            // gives false.
            if (document.Selection.GetSize() > 0)
            {
                for (int i = 0; i < document.Selection.GetSize(); i++)
                {
                    if (document.Selection.GetAt(i) is Path3D && HasSegments(document.Selection.GetAt(i) as Path3D))
                    {
                        return true;
                    }
                }
            }
            return false;
        }
        /// <summary>
        /// получить объект  LCS или node3D из выбранных во вьюхе (или созний эталонный объект в рельсах),  
        /// кот. будет базовой плоскостью для рельс. Если объект не в текущем документе, 
        /// то созд ссылка, а если есть, то возвращ исходный объект
        /// </summary>
        internal static ModelObject GetPathReference(ModelObject modelObject, Document document)
        {
            if (modelObject == null)
                return null;
            ModelObject returnValue = null;

            // An LCS or Node3D already in the target document is returned unchanged. One from
            // another document is replaced by a reference created in the target document.
            if (modelObject is LCS)
            {
                returnValue = modelObject as LCS;

                if (returnValue.Document != document)
                {
                    returnValue = (returnValue as LCS).CreateReference(document) as LCS;
                }
            }
            else if (modelObject is Node3D)
            {
                returnValue = modelObject as Node3D;
                if (returnValue.Document != document)
                {
                    returnValue = (modelObject as Node3D).CreateReference(document) as Node3D;
                }
            }
            //для ребра
            else if (modelObject is TopolReference)
            {
                // For a topology reference, a new reference is created in the target document only
                // to test it. When its topol is a vertex with a ModelPoint3D point, the original
                // modelObject is returned rather than the new reference; otherwise the result
                // stays null.
                TopolReference topolReference = (modelObject as TopolReference).Topol.CreateReference(document);

                if (topolReference != null && topolReference.Topol is ModelVertex && (topolReference.Topol as ModelVertex).Point is ModelPoint3D)
                {
                    returnValue = modelObject;
                }
            }
            // Any other object type, or an edge or face reference that fails the vertex test,
            // yields null.
            return returnValue;
        }
        /// <summary>
        /// определяет направление оси X системы координат или направление ребра
        /// </summary>
        internal static ModelDirection GetEdgeDirection(ModelObject modelObject)
        {
            if (modelObject == null)
                return null;

            ModelDirection returnValue = null;

            if (modelObject is LCS)
            {
                // For an LCS the X axis direction of its geometry is returned as is.
                returnValue = (modelObject as LCS).Geometry.DirectionX;
            }
            else if (modelObject is TopolReference)
            {
                TopolReference topolReference = modelObject as TopolReference;

                if (topolReference != null && topolReference.Topol is ModelEdge)
                {
                    // The edge is reached through a fresh reference created from its topol, and
                    // its geometric direction is taken from that. A non-edge topology reference or
                    // any other object type returns null.
                    ModelEdge modelEdge = topolReference.Topol.CreateReference().Topol as ModelEdge;

                    if (modelEdge != null)
                    {
                        returnValue = modelEdge.Geometry.Direction;
                    }
                }
            }

            return returnValue;
        }
        /// <summary>
        /// создать LCS в средней точке ребра
        /// </summary>
        internal static ModelObject CreateEdgeLcs(ModelObject modelObject)
        {
            if (modelObject == null)
                return null;
            ModelObject returnValue = null;

            // An existing LCS is returned as it is, and no new object is created for it.
            if (modelObject is LCS)
            {
                returnValue = modelObject as LCS;
            }
            else if (modelObject is TopolReference) //для ребра
            {
                TopolReference topolReference = modelObject as TopolReference;
                if (topolReference != null && topolReference.Topol is ModelEdge)
                {
                    ModelEdge modelTopol = topolReference.Topol as ModelEdge;

                    if (modelTopol != null)
                    {
                        // Any change block already open on the edge's document is cancelled, which
                        // discards its pending edits, before a new block is begun for the LCS.
                        if (modelObject.Document.IsChanging())
                        {
                            modelObject.Document.CancelChanges();
                        }

                        modelObject.Document.BeginChanges(BendConstants.adg);

                        // The new hidden PointsLCS has its origin at the edge's middle point and
                        // its X axis along the edge direction. It is regenerated inside the change
                        // block, and EndChanges closes the block before it is returned.
                        PointsLCS lCS = new PointsLCS(modelObject.Document);
                        lCS.PointToOrigin = modelTopol.Geometry.MiddlePoint;

                        lCS.DirectionToAxisX = modelTopol.Geometry.Direction;

                        lCS.VisibleInScene = false;

                        lCS.Regenerate();

                        modelObject.Document.EndChanges();

                        return lCS;
                    }
                }
            }

            // Reached only for objects that are neither an LCS nor an edge reference, where the
            // result is null.
            return returnValue;
        }
        /// <summary>
        /// получить траекторию 3д в рамках необходимого документа
        /// </summary>
        internal static Path3D GetCheckedPath(ModelObject modelObject, Document document)
        {
            if (modelObject == null)
                return null;
            Path3D returnValue = null;

            // Objects that are not a Path3D give null.
            if (modelObject is Path3D)
            {
                returnValue = modelObject as Path3D;

                if (document != modelObject.Document)
                {
                    // A path from another document is replaced by a reference in the target
                    // document. It is regenerated at once so its segments and geometry can be read
                    // there.
                    returnValue = (returnValue as Path3D).CreateReference(document) as Path3D;
                    returnValue.Regenerate();
                }
            }

            return returnValue;
        }
        /// <summary>
        /// получить направление, перпендикулярное траектории в плоскости документа
        /// </summary>
        public static BaseDirection GetPathNormalDirection(Path3D path, Document document, bool firstif, bool firstch)
        {
            if (path == null || path.Path3DSegments == null || path.Path3DSegments.Count() == 0)
                return null;

            LCS lCS = GetDocumentLcs(document);
            BaseDirection modelDirectionZ;

            if (lCS != null)
            {
                // The plane normal is the document LCS Z axis when GetDocumentLcs finds one,
                // otherwise global Z (0,0,1).
                modelDirectionZ = lCS.Geometry.DirectionZ;
            }
            else
            {
                modelDirectionZ = new Direction(0, 0, 1);
            }

            // The start direction is the chord of the first segment, End minus Start, passed
            // through VectorMath.A. For a segment from (0,0,0) to (10,0,0) the chord is (10,0,0).
            BaseDirection path3DPointOfPipeStart = VectorMath.A(path.Path3DSegments[0].End - path.Path3DSegments[0].Start);

            // A polyline, line or arc first segment is accepted; any other type returns null.
            Path3D.Path3DSegmentType firstType = path.Path3DSegments[0].Type;
            // The chord is computed before this type check, so a first segment of any other type
            // still returns null.
            if (firstType != Path3D.Path3DSegmentType.Polyline && firstType != Path3D.Path3DSegmentType.Line && firstType != Path3D.Path3DSegmentType.Arc)
            {
                return null;
            }
            // Only when firstif is set and the first segment is an arc is the chord replaced. The
            // replacement comes from an ArcEdge on the first edge of the first contour, with
            // firstch choosing between c() and C().
            if (firstif && firstType == Path3D.Path3DSegmentType.Arc)
            {
                CurveSegment arcEdge = new ArcEdge(path.Geometry.Contour[0].Edges[0], 0);
                path3DPointOfPipeStart = firstch ? arcEdge.c() : arcEdge.C();
            }

            // The result is the normal crossed with the start direction. For Z (0,0,1) and chord
            // (10,0,0) this gives (0,10,0), then passed through VectorMath.A. A start direction
            // parallel to the normal gives the zero vector.
            BaseDirection modelDirectionYTemp = modelDirectionZ.CrossProduct(path3DPointOfPipeStart) as BaseDirection;
            BaseDirection modelDirectionY = VectorMath.A(modelDirectionYTemp);
            return modelDirectionY;
        }
        /// <summary>
        /// получить направление, перпендикулярное сегменту контура в плоскости документа
        /// </summary>
        public static BaseDirection GetContourNormalDirection(CurveSegment segment, Document document, bool firstif, bool firstch)
        {
            if (segment == null)
                return null;

            // The same normal choice as in GetPathNormalDirection is used, with the document LCS Z
            // or else (0,0,1).
            LCS lCS = GetDocumentLcs(document);
            BaseDirection modelDirectionZ;

            if (lCS != null)
            {
                modelDirectionZ = lCS.Geometry.DirectionZ;
            }
            else
            {
                modelDirectionZ = new Direction(0, 0, 1);
            }

            BaseDirection segmentDirection = segment.H();

            // For a line wrapper the direction from H() is crossed directly with the normal.
            if (segment is LineEdgeWrapper)
            {
                return VectorMath.A(modelDirectionZ.CrossProduct(segmentDirection) as BaseDirection);
            }

            // For an arc, firstif replaces the H() direction with c() or C() chosen by firstch
            // before the cross product. Any other segment type returns null.
            if (segment is ArcEdge)
            {
                if (firstif)
                {
                    segmentDirection = firstch ? segment.c() : segment.C();
                }
                return VectorMath.A(modelDirectionZ.CrossProduct(segmentDirection) as BaseDirection);
            }

            return null;
        }
        /// <summary>
        /// получить начальную вершину первого ребра траектории
        /// </summary>
        public static BasePoint3D GetStartVertexPoint(Path3D path)
        {
            // Guards cover a null path and a null or empty contour array or first-contour edge
            // array. Only then is the first vertex of the first edge of the first contour read.
            if (path == null || path.Geometry.Contour == null || path.Geometry.Contour.Length <= 0 ||
                path.Geometry.Contour[0].Edges == null || path.Geometry.Contour[0].Edges.Length <= 0)
                return null;

            return path.Geometry.Contour[0].Edges[0].Vertices[0].Point;
        }
        /// <summary>
        /// - Определяем оси для построения LCS (нового)
        /// </summary>
        public static Triple CreatePathLcs(Path3D pathPipeLCS, Document document, Direction modelDirectionZOrig)
        {
            // The path must have at least one segment and a first contour with an edge array.
            // Otherwise null is returned before any object is created in the document.
            if (pathPipeLCS == null || pathPipeLCS.Path3DSegments == null || pathPipeLCS.Path3DSegments.Count() < 1)
                return null;

            if (pathPipeLCS.Geometry == null || pathPipeLCS.Geometry.Contour == null || pathPipeLCS.Geometry.Contour.Length <= 0 ||
                pathPipeLCS.Geometry.Contour[0].Edges == null)
                return null;

            PointsLCS lCS = new PointsLCS(document);

            CurveKind geomType = CurveKind.polyline;
            CoordinateNode3D nodePointOrigin = null;
            OnWirePoint onWirePointOrigin = null;
            double posXorig;
            double posYorig;
            double posZorig;

            // The origin is a point on the path wire at parameter 0 from the start when a wire
            // exists. Otherwise it is a coordinate node placed at the first segment's Start. The
            // origin coordinates are kept for building the Y-axis point later.
            if (pathPipeLCS.Geometry.Wire != null)
            {
                onWirePointOrigin = new OnWirePoint(document);
                onWirePointOrigin.Path = pathPipeLCS.Geometry.Wire as Wire;
                onWirePointOrigin.Reference = OnWirePoint.ReferenceType.Start;
                onWirePointOrigin.Param = 0;
                onWirePointOrigin.Regenerate();

                posXorig = onWirePointOrigin.Geometry.Point.X;
                posYorig = onWirePointOrigin.Geometry.Point.Y;
                posZorig = onWirePointOrigin.Geometry.Point.Z;
            }
            else
            {
                nodePointOrigin = new CoordinateNode3D(document);
                nodePointOrigin.X = pathPipeLCS.Path3DSegments[0].Start.X;
                nodePointOrigin.Y = pathPipeLCS.Path3DSegments[0].Start.Y;
                nodePointOrigin.Z = pathPipeLCS.Path3DSegments[0].Start.Z;
                nodePointOrigin.Regenerate();

                posXorig = nodePointOrigin.Geometry.Point.X;
                posYorig = nodePointOrigin.Geometry.Point.Y;
                posZorig = nodePointOrigin.Geometry.Point.Z;
            }

            CoordinateNode3D nodePointAxisX = null;
            ModelDirection directionAxeX = null;
            Node3D originNode;
            Node3D axisXNode;

            // The X-axis choice follows the curve type. A circle gives no direction and the arc
            // kind. A spline gives its axis direction. A line direction longer than 1e-05 is used
            // as is. Otherwise the line direction is taken from GetFilteredPaths only when that
            // returns exactly one path.
            if ((pathPipeLCS.Geometry.Curve is ModelCircleCurve))
            {
                directionAxeX = null;
                geomType = CurveKind.arc;
            }
            else if ((pathPipeLCS.Geometry.Curve is ModelSplineCurve))
            {
                directionAxeX = pathPipeLCS.Geometry.Axis.Direction as ModelDirection;
                geomType = CurveKind.polyline;
            }
            else if (pathPipeLCS.Geometry.LineDirection != null && pathPipeLCS.Geometry.LineDirection.Magnitude > 1e-05)
            {
                directionAxeX = pathPipeLCS.Geometry.LineDirection;
                geomType = CurveKind.polyline;
            }
            else
            {
                if (pathPipeLCS.Geometry.Contour[0].Edges.Length > 0)
                {
                    List<Path3D> path3Ds = GetFilteredPaths(pathPipeLCS, false, document);

                    if (path3Ds.Count == 1)
                    {
                        directionAxeX = path3Ds[0].Geometry.LineDirection;
                    }
                }
            }

            // With no usable X direction, such as for a circle or a direction shorter than 1e-05,
            // a node at the first segment's End defines the X axis by a point instead.
            if (directionAxeX == null || directionAxeX.Magnitude < 1e-05)
            {
                nodePointAxisX = new CoordinateNode3D(document);
                nodePointAxisX.X = pathPipeLCS.Path3DSegments[0].End.X;
                nodePointAxisX.Y = pathPipeLCS.Path3DSegments[0].End.Y;
                nodePointAxisX.Z = pathPipeLCS.Path3DSegments[0].End.Z;

                nodePointAxisX.Regenerate();
            }

            // originNode is recorded as whichever node, wire point or coordinate node, fixed the
            // origin. It is returned to the caller inside the Triple.
            if (onWirePointOrigin != null)
            {
                lCS.PointToOrigin = onWirePointOrigin.Geometry.Point;
                originNode = onWirePointOrigin;
            }
            else
            {
                lCS.PointToOrigin = nodePointOrigin.Geometry.Point;
                originNode = nodePointOrigin;
            }

            // When a direction is used, the LCS X axis is set from it. A second wire point at
            // parameter 1 is made only to serve as the returned X-axis node. Otherwise the End
            // node both sets the axis point and is returned.
            if (directionAxeX != null)
            {
                lCS.DirectionToAxisX = directionAxeX;

                OnWirePoint onWirePointAxisX = new OnWirePoint(document);
                onWirePointAxisX.Path = pathPipeLCS.Geometry.Wire as Wire;
                onWirePointAxisX.Reference = OnWirePoint.ReferenceType.Start;
                onWirePointAxisX.Param = 1;
                onWirePointAxisX.Regenerate();

                axisXNode = onWirePointAxisX;
            }
            else
            {
                lCS.PointToAxisX = nodePointAxisX.Geometry.Point;
                axisXNode = nodePointAxisX;
            }

            lCS.Regenerate();

            // Despite its name, tempDirY is global Z (0,0,1). It is used here as the reference up
            // direction.
            Direction tempDirY = new Direction(0, 0, 1);

            // When the LCS X axis is not parallel to global Z, the Y axis is aimed along the
            // document LCS Z if there is one. Otherwise it is aimed at a point one unit of (0,0,1)
            // from the origin, with both terms divided by DocumentHelper.A(document).
            if (!(AreParallel(lCS.Geometry.DirectionX, tempDirY)))
            {
                LCS lCSGlobalDoc = GetDocumentLcs(document);
                TransformationGroup transformationGroup;

                if (lCSGlobalDoc != null)
                {
                    lCS.DirectionToAxisY = lCSGlobalDoc.Geometry.DirectionZ;
                }
                else
                {
                    CoordinateNode3D tempPointForOy = new CoordinateNode3D(document);
                    tempPointForOy.X = posXorig / DocumentHelper.A(document) + tempDirY.X / DocumentHelper.A(document);
                    tempPointForOy.Y = posYorig / DocumentHelper.A(document) + tempDirY.Y / DocumentHelper.A(document);
                    tempPointForOy.Z = posZorig / DocumentHelper.A(document) + tempDirY.Z / DocumentHelper.A(document);
                    tempPointForOy.Regenerate();

                    lCS.PointToAxisY = tempPointForOy.Geometry.Point;
                }

                //этот шаг для вдрух не правильно прем-ся. Нужно быть уверенным в том, что оу будет цмелтком  в сторону у
                transformationGroup = lCS.Transformations.AddBaseTransfGroup();
                lCS.Transformations.SourceCSType = TransformationLCSType.PointsLCS;

                transformationGroup.AddRotateTransf(TransformationCoordinate.X, new Parameter(90));
                lCS.Regenerate();

                if (!(AreDirectionsEqual(lCS.Geometry.DirectionZ, tempDirY)))
                {
                    transformationGroup.AddRotateTransf(TransformationCoordinate.X, new Parameter(180));
                    lCS.Regenerate();
                }
            }
            else
            {
                // When X is parallel to global Z, the Y axis is aimed at the origin offset by
                // modelDirectionZOrig, scaled in the same way. No rotation group is added in this
                // branch.
                CoordinateNode3D tempPointForOy = new CoordinateNode3D(document);
                tempPointForOy.X = posXorig / DocumentHelper.A(document) + modelDirectionZOrig.X / DocumentHelper.A(document);
                tempPointForOy.Y = posYorig / DocumentHelper.A(document) + modelDirectionZOrig.Y / DocumentHelper.A(document);
                tempPointForOy.Z = posZorig / DocumentHelper.A(document) + modelDirectionZOrig.Z / DocumentHelper.A(document);
                tempPointForOy.Regenerate();

                lCS.PointToAxisY = tempPointForOy.Geometry.Point;
            }

            lCS.Regenerate();

            // The Triple carries the LCS, the origin node, the X-axis node and the curve kind. The
            // kind is arc only when the path curve is a ModelCircleCurve.
            return new Triple(lCS, originNode, axisXNode, geomType);
        }

        /// <summary>
        /// собирает углы и смещения траектории относительно следующей траектории
        /// </summary>
        public static Options BuildPathDimensionData(Path3D path, Path3D path2, Path3D path3, BendConstants.DimensionOptions geomType, bool resetLCS, Document document, BendConstants.DimensionSettings dimensionSettings, bool _changingAxis = false)
        {
            // Every early return hands back this Options object with only the fields filled so
            // far.
            Options pointForMP = new Options();
            Direction direction1 = null;
            Direction direction2 = null;
            Direction point1 = null;
            Direction point2 = null;

            if (path.Path3DSegments != null && path.Path3DSegments.Count() > 0)
            {
                direction1 = FirstEdgeDirection(path);
            }

            // A missing or near-zero first edge direction (below 1e-05) returns the Options with
            // no fields set.
            if (direction1 == null || direction1.Magnitude < 1e-05)
            {
                return pointForMP;
            }

            LCS lCS = GetDocumentLcs(document);
            BaseDirection modelDirectionZ;

            if (lCS != null)
            {
                modelDirectionZ = lCS.Geometry.DirectionZ;
            }
            else
            {
                modelDirectionZ = new Direction(0, 0, 1);
            }

            // CUE holds the angle in degrees between the plane normal and the first edge
            // direction, rounded to 5 decimals.
            pointForMP.CUE = Math.Round(GetAngleDegrees(modelDirectionZ, direction1), 5);

            pointForMP.CUR = CurveKind.polyline;
            if (path.Geometry.Curve is ModelCircleCurve && path.Path3DSegments != null && path.Path3DSegments.Count() > 0)
            {
                pointForMP.CUR = CurveKind.arc;
            }

            // With resetLCS set, only CUE and the curve kind CUR are filled before returning.
            if (resetLCS)
            {
                return pointForMP;
            }

            if (path.Path3DSegments != null && path.Path3DSegments.Count() > 0)
            {
                point1 = FirstEdgeEndDirection(path);
            }

            if (path.Geometry.Contour != null && path.Geometry.Contour.Length > 0 && path.Geometry.Contour[0].Edges != null &&
                path.Geometry.Contour[0].Edges.Length > 0 && path.Geometry.Contour[0].Edges[0].Curve is CircleCurve)
            {
                // tempBoolChanging becomes false only when this method itself began a change
                // block. That way EndChanges below closes only its own block and leaves a caller's
                // open block alone.
                bool tempBoolChanging = true;
                if (_changingAxis)
                {
                    if (!path.Document.IsChanging())
                    {
                        path.Document.BeginChanges(StringTable.GetString226());
                        tempBoolChanging = false;
                    }
                }

                int xComponent = 1;
                Node3D pointOrigin = null;
                Node3D pointAxisX = null;
                double internalOffsetPipe;
                // With _changingAxis the arc is measured by MeasureArcWithNodes, which may fill
                // the origin and axis nodes. The MeasureArc branch never receives them, so they
                // stay null and CUq is left unset.
                if (_changingAxis)
                {
                    internalOffsetPipe = MeasureArcWithNodes(path, ref xComponent, ref pointOrigin, ref pointAxisX);
                }
                else
                {
                    internalOffsetPipe = MeasureArc(path, ref xComponent, document);
                }

                if (_changingAxis && !tempBoolChanging)
                {
                    path.Document.EndChanges();
                }

                // CUQ gets the measured arc offset and CUr the x component, which starts at 1 and
                // may be changed by the measuring call.
                pointForMP.CUQ = internalOffsetPipe;
                pointForMP.CUr = xComponent;

                if (pointOrigin != null && pointAxisX != null)
                {
                    pointForMP.CUq = StringTable.GetString223() + pointOrigin.Name + StringTable.GetString224() + pointAxisX.Name + StringTable.GetString225();
                    if (xComponent == -1)
                    {
                        // When xComponent is -1, an extra table string is put in front of the text
                        // built from the two node names.
                        pointForMP.CUq = StringTable.GetString227() + pointForMP.CUq;
                    }
                }
            }

            ContourMeasure gotPointForMP = CreateFromPath(path);

            // CUh is the value from the contour measure's segment divided by DocumentHelper.A of
            // the path's document.
            pointForMP.CUh = gotPointForMP.GetSegment().d() / DocumentHelper.A(path.Document);

            if (path2 != null && path2.Path3DSegments != null && path2.Path3DSegments.Count() > 0)
            {
                // The next path's first edge start and end directions are compared with this
                // path's first edge direction and first edge end direction.
                direction2 = FirstEdgeStartDirection(path2);
                point2 = FirstEdgeEndDirection(path2);
            }
            if (direction2 != null)
            {
                // When neither this path's direction nor the next path's start direction is
                // parallel to the normal, two signed angles are rounded to 1 decimal. CUg uses the
                // normal from the arc-aware variant, and CUp uses the normal with firstif false.
                if (!(AreParallel(direction1, modelDirectionZ)) && !(AreParallel(direction2, modelDirectionZ)))
                {
                    BaseDirection modelDirectionXPure = GetPathNormalDirection(path, document, true, true);
                    BaseDirection modelDirectionXPureCh = GetPathNormalDirection(path, document, false, true);
                    pointForMP.CUg = Math.Round(GetSignedAngle(direction1, direction2, modelDirectionXPure), 1);
                    pointForMP.CUp = Math.Round(GetSignedAngle(point1, point2, modelDirectionXPureCh), 1);
                }
                else if (AreParallel(direction1, modelDirectionZ))
                {
                    Direction direction1Path3 = null;
                    Direction direction2Path3 = null;

                    if (path3 != null && path3.Path3DSegments != null && path3.Path3DSegments.Count() > 0)
                    {
                        direction1Path3 = FirstEdgeDirection(path3);
                        direction2Path3 = FirstEdgeEndDirection(path3);
                    }

                    if (direction1Path3 != null && direction1Path3.Magnitude > 1e-05)
                    {
                        BaseDirection modelDirectionXPure = GetPathNormalDirection(path3, document, true, true);
                        BaseDirection modelDirectionXPureCh = GetPathNormalDirection(path3, document, false, true);
                        pointForMP.CUg = Math.Round(GetSignedAngle(direction1Path3, direction2, modelDirectionXPure), 1);
                        pointForMP.CUp = Math.Round(GetSignedAngle(direction2Path3, point2, modelDirectionXPureCh), 1);
                    }
                    else
                    {
                        pointForMP.CUg = 180;
                        pointForMP.CUp = 180;
                    }
                }
                else
                {
                    // The 180 default also applies when only the next path is parallel to the
                    // normal, or when there is no next path with segments.
                    pointForMP.CUg = 180;
                    pointForMP.CUp = 180;
                }
            }
            else
            {
                pointForMP.CUg = 180;
                pointForMP.CUp = 180;
            }
            // CUL stores the caller's dimension option unchanged, independent of the curve kind
            // put in CUR.
            pointForMP.CUL = geomType;

            return pointForMP;
        }
    }
}
