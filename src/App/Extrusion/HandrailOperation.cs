/*
 * Builds a handrail from one edge of a source 3D path and keeps it in step with the model.
 * CalculateHandrailPoints hands the chosen edge, its neighbours, the rotation and the height to
 * SegmentBuilder, which returns a point list. RebuildHandrail turns the first point, the last
 * point and up to two middle points into node objects, then joins them into a polyline spline
 * path. Each node and the path are tied back to this operation through reference slots and paired
 * text attributes. On each regeneration, MakeGeometry refreshes the source path and parameters
 * from their references and rewrites the stored node coordinates without creating new objects.
 * Write and Read persist the ids, parameter values and rail settings in a fixed order.
 */
using System.Collections.Generic;
using System.Linq;
using G;
using H;
using I;
using J;
using App.Extrusion.Strings;
using TFlex.Model;
using TFlex.Model.Model3D;
using TFlex.Model.Model3D.Geometry;
using a;
using h;
using j;

namespace App.Extrusion {
    public partial class HandrailOperation : PropertyOperation, IHandrailHost, IFeatureSource {
        /// <summary>
        /// Slot numbers passed to GetReference and SetReference. SourcePath, LateralOffset, Height
        /// and Rotation are read back from the operation in UpdateReferences. The node and spline
        /// kinds are set on the created objects to link them to this operation. Values start at 1
        /// and run in declaration order, so reordering members changes the slots that saved
        /// references resolve to.
        /// </summary>
        private enum ReferenceKind {
            SourcePath = 1,
            LateralOffset,
            Height,
            Rotation,
            StartNode,
            EndNode,
            IntermediateNode1,
            IntermediateNode2,
            SplinePath
        }

        private const string REF_HANDRAIL_ROTATION = "handlauf_rotation";
        private const string REF_HANDRAIL_HEIGHT = "handlauf_hoehe";
        private const string REF_HANDRAIL_SIDE_OFFSET = "handlauf_seitliche_verschiebung";
        private const string REF_HANDRAIL_AXIS_OFFSET = "handlauf_axiale_verschiebung";

        private const string REF_BEAM_SEGMENT_INDEX = "segment_index";

        private const string REF_START_POINT_X = "start_point_x";
        private const string REF_START_POINT_Y = "start_point_y";
        private const string REF_START_POINT_Z = "start_point_z";

        private const string REF_END_POINT_X = "end_point_x";
        private const string REF_END_POINT_Y = "end_point_y";
        private const string REF_END_POINT_Z = "end_point_z";

        private const string REF_INTERMEDIATE_POINT_1_X = "intermediate_point1_x";
        private const string REF_INTERMEDIATE_POINT_1_Y = "intermediate_point1_y";
        private const string REF_INTERMEDIATE_POINT_1_Z = "intermediate_point1_z";

        private const string REF_INTERMEDIATE_POINT_2_X = "intermediate_point2_x";
        private const string REF_INTERMEDIATE_POINT_2_Y = "intermediate_point2_y";
        private const string REF_INTERMEDIATE_POINT_2_Z = "intermediate_point2_z";

        /// <summary>
        /// Path built by CreateHandrailPath. It stays null until RebuildHandrail creates both a
        /// start node and an end node.
        /// </summary>
        private Path3D handrailPath;
        public Path3D GetSplinePath() => handrailPath;

        /// <summary>
        /// Persisted by Write and used by RegenerateRelated and CollectObjects to find the path
        /// after a load, when handrailPath itself is not restored. CollectObjects treats 0 as no
        /// path.
        /// </summary>
        private uint handrailPathId;
        public uint GetSplinePathId() => handrailPathId;

        private LcsBuilder railSettings;
        public LcsBuilder GetRailSettings() => railSettings;

        /// <summary>
        /// Path whose first contour supplies the edges. It can be set directly by SetSourcePath or
        /// restored from the SourcePath reference in UpdateReferences.
        /// </summary>
        private Path3D sourcePath;
        public Path3D GetSourcePath() => sourcePath;

        private Parameter parameterLateralOffset;
        public Parameter GetLateralOffsetParameter() => parameterLateralOffset;

        private Parameter parameterHandrailHeight;
        public Parameter GetHeightParameter() => parameterHandrailHeight;

        private Parameter parameterHandrailRotation;
        public Parameter GetRotationParameter() => parameterHandrailRotation;

        private Parameter parameterAxialOffset;
        public Parameter GetAxialOffsetParameter() => parameterAxialOffset;

        /// <summary>
        /// Index into the first contour's edge list. The default of 0 selects the first edge.
        /// </summary>
        private int segmentIndex = 0;
        public int GetSegmentIndex() => segmentIndex;

        /// <summary>
        /// Added as a whole to the result of CollectObjects when it is not null.
        /// </summary>
        private ModelObject[] additionalObjectsArray;

        public Document GetDocument() => (Operation != null) ? Operation.Document : null;

        private AttributeSet segmentData;
        public AttributeSet GetSegmentData() => segmentData;

        /// <summary>
        /// Node objects are held only in memory. Read restores just their ids, so after loading,
        /// code that needs them should go through the ids and the document.
        /// </summary>
        private Node3D beamStartNode3D;
        public Node3D GetStartNode() => beamStartNode3D;

        private uint beamStartNodeId;
        public uint GetStartNodeId() => beamStartNodeId;

        private Node3D beamEndNode3D;
        public Node3D GetEndNode() => beamEndNode3D;

        private uint beamEndNodeId;
        public uint GetEndNodeId() => beamEndNodeId;

        private Node3D beamIntermediate1Node3D;
        public Node3D GetIntermediateNode1() => beamIntermediate1Node3D;

        private Node3D beamIntermediate2Node3D;
        public Node3D GetIntermediateNode2() => beamIntermediate2Node3D;

        private uint beamIntermediate1NodeId;
        public uint GetIntermediateNodeId1() => beamIntermediate1NodeId;

        private uint beamIntermediate2NodeId;
        public uint GetIntermediateNodeId2() => beamIntermediate2NodeId;

        protected override int TypeID => 1009;

        protected override string TypeName => StringTable.Text132();

        protected override int IconID => 1010;

        /// <summary>
        /// Both constructors seed height 1000 and rotation 90 twice: into the fields used for point
        /// calculation, and into real properties under the same keys that CreateAttributeBindings
        /// uses for height and rotation.
        /// </summary>
        public HandrailOperation() {
            segmentData = new AttributeSet();
            parameterHandrailHeight = 1000;
            parameterHandrailRotation = 90;
            SetRealProp(StringTable.Text133(), 1000);
            SetRealProp(StringTable.Text134(), 90);
        }

        /// <summary>
        /// Runs for instances wrapping an existing native object and applies the same defaults as
        /// the parameterless constructor. Read, when it runs, replaces these defaults.
        /// </summary>
        public HandrailOperation(nint nativeClassInstanceHandle) : base(nativeClassInstanceHandle) {
            segmentData = new AttributeSet();
            parameterHandrailHeight = 1000;
            parameterHandrailRotation = 90;
            SetRealProp(StringTable.Text133(), 1000);
            SetRealProp(StringTable.Text134(), 90);
        }

        /// <summary>
        /// Full rebuild. Nodes must exist before CreateHandrail, because CreateHandrailPath reads
        /// the node fields and returns null unless both start and end nodes exist. Nothing happens
        /// when there is no Operation.
        /// </summary>
        public void RebuildHandrail() {
            if (Operation == null)
                return;

            // The operation is regenerated and the document's changes are applied before nodes are
            // made. CreateNodes calls GetDocument and writes attributes on Operation, and both
            // need the operation in place.
            Operation.Regenerate(true);
            CreateAttributeBindings();
            Operation.Document.ApplyChanges(true);

            // When the source path yields fewer than two points, no nodes are created here.
            // CreateHandrail then finds no start or end node and leaves handrailPath null.
            CreateNodes();
            CreateHandrail();
            CreateHandrailSettings();

            #region 更改更新状态

            Operation.MarkChanged();
            #endregion
        }

        /// <summary>
        /// Cross-links the path and the operation. The operation's Text135 attribute receives the
        /// path id, and the path's Text136 attribute receives the operation id. CreateNodes writes
        /// that same Text135 name for every node first, and this write comes last in
        /// RebuildHandrail.
        /// </summary>
        private void CreateHandrail() {
            handrailPath = CreateHandrailPath();
            if (handrailPath == null)
                return;

            handrailPathId = (uint) handrailPath.ObjectId;
            Operation.GetAttributes().SetTextAttribute(StringTable.Text135(), handrailPath.ObjectId.ToString());
            handrailPath.GetAttributes().SetTextAttribute(StringTable.Text136(), Operation.ObjectId.ToString());
        }

        /// <summary>
        /// Only the first contour of the source path is used. Returns null when the path, its geometry,
        /// contour or edges are missing. Callers treat null, or fewer than two points, as "build
        /// nothing".
        /// </summary>
        private List<BasePoint3D> CalculateHandrailPoints() {
            List<BasePoint3D> points = null;

            if (sourcePath != null && sourcePath.Geometry != null) {
                if (sourcePath.Geometry.Contour != null) {
                    if (sourcePath.Geometry.Contour.Length > 0) {
                        if (sourcePath.Geometry.Contour[0].Edges != null) {
                            BaseEdge currentEdge = null;
                            BaseEdge previousEdge = null;
                            BaseEdge nextEdge = null;

                            int edgeIndex = -1;
                            int previousEdgeIndex = -1;
                            int nextEdgeIndex = -1;

                            // The segment index is only checked against the upper bound here. An
                            // index past the last edge leaves currentEdge null, and a nonzero
                            // index up to the edge count still reads Edges[segmentIndex - 1] below.
                            if (segmentIndex < sourcePath.Geometry.Contour[0].Edges.Length) {
                                currentEdge = sourcePath.Geometry.Contour[0].Edges[segmentIndex];
                                edgeIndex = segmentIndex;
                            }

                            // Example with three edges: index 0 gives current 0, no previous and
                            // next 1; index 1 gives 0, 1 and 2; index 2 gives current 2, previous
                            // 1 and no next, since 2 < 3 - 1 is false. Missing neighbours are
                            // passed as null with index -1.
                            if (segmentIndex > 0 && segmentIndex <= sourcePath.Geometry.Contour[0].Edges.Length) {
                                previousEdge = sourcePath.Geometry.Contour[0].Edges[segmentIndex - 1];
                                previousEdgeIndex = segmentIndex - 1;
                            }

                            if (segmentIndex < sourcePath.Geometry.Contour[0].Edges.Length - 1) {
                                nextEdge = sourcePath.Geometry.Contour[0].Edges[segmentIndex + 1];
                                nextEdgeIndex = segmentIndex + 1;
                            }

                            // The rotation value is passed in three argument positions, and the
                            // height follows as its own argument. Both are converted with
                            // CastToInternalValue before the call.
                            points = SegmentBuilder.CalculatePoints(currentEdge, previousEdge,
                                nextEdge, edgeIndex,
                                previousEdgeIndex, nextEdgeIndex,
                                ParameterValues.CastToInternalValue(parameterHandrailRotation),
                                ParameterValues.CastToInternalValue(parameterHandrailRotation),
                                ParameterValues.CastToInternalValue(parameterHandrailRotation),
                                ParameterValues.CastToInternalValue(parameterHandrailHeight),
                                GetDocument());
                        }
                    }
                }
            }

            return points;
        }

        private void CreateNodes() {
            // Same guard as UpdatePoints, so CreateNodes(points) only receives lists of at least
            // two points. Otherwise the existing node fields are left unchanged.
            List<BasePoint3D> points = CalculateHandrailPoints();
            if (points == null || points.Count <= 1)
                return;

            CreateNodes(points);
        }

        /// <summary>
        /// Maps the point list onto four nodes: start = points[0], end = last, intermediate 1 =
        /// points[1] when there are more than two points, and intermediate 2 = points[2] when there
        /// are more than three. Example: with five points, points[3] is not used. With two points,
        /// both intermediates sit on the end point.
        /// </summary>
        private void CreateNodes(List<BasePoint3D> points) {
            if (points != null) {
                if (points.Count > 1) {
                    beamStartNode3D = CreateStartNode(points.First());
                    beamEndNode3D = CreateEndNode(points.Last());
                }
            }

            // Each created node records its id in a field. It also gets a Text135 attribute on
            // Operation and a Text136 attribute on itself pointing back at the operation, using
            // the same pattern CreateHandrail uses for the path.
            if (beamStartNode3D != null) {
                beamStartNodeId = (uint) beamStartNode3D.ObjectId;
                Operation.GetAttributes().SetTextAttribute(StringTable.Text135(),
                    beamStartNode3D.ObjectId.ToString());
                beamStartNode3D.GetAttributes().SetTextAttribute(StringTable.Text136(),
                    Operation.ObjectId.ToString());
            }
            if (beamEndNode3D != null) {
                beamEndNodeId = (uint) beamEndNode3D.ObjectId;
                Operation.GetAttributes().SetTextAttribute(StringTable.Text135(),
                    beamEndNode3D.ObjectId.ToString());
                beamEndNode3D.GetAttributes().SetTextAttribute(StringTable.Text136(),
                    Operation.ObjectId.ToString());
            }

            // For exactly three points, intermediate 1 takes points[1] and intermediate 2 takes
            // the last point, which is points[2]. In that case both branches of the next choice
            // give the same point.
            beamIntermediate1Node3D = points == null || points.Count <= 2 ?
                CreateIntermediate1Node(points.Last()) :
                CreateIntermediate1Node(points[1]);

            if (beamIntermediate1Node3D != null) {
                beamIntermediate1NodeId = (uint) beamIntermediate1Node3D.ObjectId;
                Operation.GetAttributes().SetTextAttribute(StringTable.Text135(),
                    beamIntermediate1Node3D.ObjectId.ToString());
                beamIntermediate1Node3D.GetAttributes().SetTextAttribute(StringTable.Text136(),
                    Operation.ObjectId.ToString());
            }

            beamIntermediate2Node3D = points == null || points.Count <= 3 ?
                CreateIntermediate2Node(points.Last()) :
                CreateIntermediate2Node(points[2]);

            // Only intermediate 2 ends the method early. Every statement above has already run by
            // this point.
            if (beamIntermediate2Node3D == null)
                return;

            beamIntermediate2NodeId = (uint) beamIntermediate2Node3D.ObjectId;
            Operation.GetAttributes().SetTextAttribute(StringTable.Text135(),
                beamIntermediate2Node3D.ObjectId.ToString());
            beamIntermediate2Node3D.GetAttributes().SetTextAttribute(StringTable.Text136(),
                Operation.ObjectId.ToString());
        }

        /// <summary>
        /// Coordinates are written into the operation's properties under the same three keys the
        /// builder receives, before CreatePoint is called. So those properties hold this point at
        /// creation time, and later UpdatePoints calls can move it by rewriting the same keys.
        /// </summary>
        private Node3D CreateStartNode(BasePoint3D basePoint) {
            var startPointBuilder = new NodeBuilder(
                StringTable.Text137(),
                StringTable.Text138(),
                StringTable.Text139(),
                Operation);
            SetStartPointXYZ(basePoint);
            var startNode3D = startPointBuilder.CreatePoint(GetDocument());
            if (Operation != null) {
                // The StartNode slot ties the new node to this operation. It is only set when an
                // Operation exists, while the node is created either way.
                startNode3D.SetReference((int) ReferenceKind.StartNode, Operation);
                startNode3D.MarkChanged();
            }

            return startNode3D;
        }

        /// <summary>
        /// Converts from internal length to document units by dividing each axis by the document's
        /// length-unit ratio. Example: with a ratio of 1000, X = 2500 is stored as 2.5.
        /// </summary>
        private void SetStartPointXYZ(BasePoint3D startPoint) {
            SetRealProp(StringTable.Text137(), startPoint.X / DocumentScale.GetLengthUnitRatio(GetDocument()));
            SetRealProp(StringTable.Text138(), startPoint.Y / DocumentScale.GetLengthUnitRatio(GetDocument()));
            SetRealProp(StringTable.Text139(), startPoint.Z / DocumentScale.GetLengthUnitRatio(GetDocument()));
        }

        /// <summary>
        /// Same pattern as CreateStartNode, using the end-point keys Text140 to Text142 and the
        /// EndNode slot.
        /// </summary>
        private Node3D CreateEndNode(BasePoint3D basePoint) {
            var endPointBuilder = new NodeBuilder(
                StringTable.Text140(),
                StringTable.Text141(),
                StringTable.Text142(),
                Operation);

            SetEndPointXYZ(basePoint);
            var endNode3D = endPointBuilder.CreatePoint(GetDocument());
            if (Operation != null) {
                endNode3D.SetReference((int) ReferenceKind.EndNode, Operation);
                endNode3D.MarkChanged();
            }
            return endNode3D;
        }

        private void SetEndPointXYZ(BasePoint3D startPoint) {
            SetRealProp(StringTable.Text140(), startPoint.X / DocumentScale.GetLengthUnitRatio(GetDocument()));
            SetRealProp(StringTable.Text141(), startPoint.Y / DocumentScale.GetLengthUnitRatio(GetDocument()));
            SetRealProp(StringTable.Text142(), startPoint.Z / DocumentScale.GetLengthUnitRatio(GetDocument()));
        }

        /// <summary>
        /// Same pattern as CreateStartNode, using keys Text143 to Text145 and the IntermediateNode1
        /// slot.
        /// </summary>
        private Node3D CreateIntermediate1Node(BasePoint3D basePoint) {
            var intermediate1PointBuilder = new NodeBuilder(StringTable.Text143(), StringTable.Text144(),
                StringTable.Text145(), Operation);
            SetIntermediate1PointXYZ(basePoint);
            var intermediate1Node3D = intermediate1PointBuilder.CreatePoint(GetDocument());
            if (Operation != null) {
                intermediate1Node3D.SetReference((int) ReferenceKind.IntermediateNode1, Operation);
                intermediate1Node3D.MarkChanged();
            }
            return intermediate1Node3D;
        }

        private void SetIntermediate1PointXYZ(BasePoint3D startPoint) {
            SetRealProp(StringTable.Text143(),
                startPoint.X / DocumentScale.GetLengthUnitRatio(GetDocument()));
            SetRealProp(StringTable.Text144(),
                startPoint.Y / DocumentScale.GetLengthUnitRatio(GetDocument()));
            SetRealProp(StringTable.Text145(),
                startPoint.Z / DocumentScale.GetLengthUnitRatio(GetDocument()));
        }

        /// <summary>
        /// Same pattern as CreateStartNode, using keys Text146 to Text148 and the IntermediateNode2
        /// slot.
        /// </summary>
        private Node3D CreateIntermediate2Node(BasePoint3D basePoint) {
            var intermediate2PointBuilder = new NodeBuilder(StringTable.Text146(), StringTable.Text147(),
                StringTable.Text148(), Operation);

            SetIntermediate2PointXYZ(basePoint);
            var intermediate2Node3D = intermediate2PointBuilder.CreatePoint(GetDocument());
            if (Operation != null) {
                intermediate2Node3D.SetReference((int) ReferenceKind.IntermediateNode2, Operation);
                intermediate2Node3D.MarkChanged();
            }
            return intermediate2Node3D;
        }

        private void SetIntermediate2PointXYZ(BasePoint3D middlePoint) {
            SetRealProp(StringTable.Text146(),
                middlePoint.X / DocumentScale.GetLengthUnitRatio(GetDocument()));
            SetRealProp(StringTable.Text147(),
                middlePoint.Y / DocumentScale.GetLengthUnitRatio(GetDocument()));
            SetRealProp(StringTable.Text148(),
                middlePoint.Z / DocumentScale.GetLengthUnitRatio(GetDocument()));
        }

        /// <summary>
        /// Points are added in the fixed order start, intermediate 1, intermediate 2, end. A
        /// missing intermediate is skipped. The path is regenerated before it is linked to the
        /// operation. Without both a start and an end node, it returns null.
        /// </summary>
        private Path3D CreateHandrailPath() {
            PolylineSplinePath3D nonSmoothHandrailPath3D = null;
            if (beamStartNode3D != null && beamEndNode3D != null) {
                nonSmoothHandrailPath3D = new PolylineSplinePath3D(GetDocument());
                nonSmoothHandrailPath3D.Points.Add(beamStartNode3D.Geometry.Point);

                if (beamIntermediate1Node3D != null)
                    nonSmoothHandrailPath3D.Points.Add(beamIntermediate1Node3D.Geometry.Point);
                if (beamIntermediate2Node3D != null)
                    nonSmoothHandrailPath3D.Points.Add(beamIntermediate2Node3D.Geometry.Point);

                nonSmoothHandrailPath3D.Points.Add(beamEndNode3D.Geometry.Point);
                nonSmoothHandrailPath3D.Regenerate(true);

                if (Operation != null) {
                    nonSmoothHandrailPath3D.SetReference((int) ReferenceKind.SplinePath, Operation);
                    nonSmoothHandrailPath3D.MarkChanged();
                }
            }

            return nonSmoothHandrailPath3D;
        }

        /// <summary>
        /// Creates four bindings, for segment index, height, rotation and offset. Each is named by
        /// a property key and covers that same key. Height and rotation share their keys with the
        /// properties set in the constructors.
        /// </summary>
        private AttributeBinding[] CreateAttributeBindings() {
            var bindings = new List<AttributeBinding>();

            AttributeBinding segmentBinding = new AttributeBinding(StringTable.Text149(), Operation);
            segmentBinding.Add(StringTable.Text149());

            AttributeBinding heightBinding = new AttributeBinding(StringTable.Text133(), Operation);
            heightBinding.Add(StringTable.Text133());

            AttributeBinding rotationBinding = new AttributeBinding(StringTable.Text134(), Operation);
            rotationBinding.Add(StringTable.Text134());

            AttributeBinding offsetBinding = new AttributeBinding(StringTable.Text150(), Operation);
            offsetBinding.Add(StringTable.Text150());

            bindings.Add(segmentBinding);
            bindings.Add(heightBinding);
            bindings.Add(rotationBinding);
            bindings.Add(offsetBinding);

            return bindings.ToArray();
        }

        /// <summary>
        /// Without an Operation this falls back to the base class's TypeName, not the StringTable
        /// text returned by the override in this class.
        /// </summary>
        public string GetDisplayName() =>
            Operation != null ? Operation.DisplayName : base.TypeName;

        public ModelObject GetOperation() => Operation;

        public IHandrailHost GetHandrailInterface() {
            return this;
        }

        /// <summary>
        /// References are refreshed first, so the source path and parameter values are current when
        /// UpdatePoints recomputes points. Only then does the base geometry build run.
        /// </summary>
        protected override bool MakeGeometry() {
            UpdateReferences();
            UpdatePoints();
            return base.MakeGeometry();
        }

        /// <summary>
        /// Only a reference that resolves to a Variable replaces a stored parameter value. A plain value
        /// set earlier through a setter stays in use otherwise. The source path is taken from its
        /// reference when that reference resolves to a path.
        /// </summary>
        private void UpdateReferences() {
            if (Operation == null) 
                return;
            // The axial offset has no reference slot in ReferenceKind. It only changes through
            // Clone and Read, not here.
            var lateralOffsetRef = Operation.GetReference((int) ReferenceKind.LateralOffset);
            var heightRef = Operation.GetReference((int) ReferenceKind.Height);
            var rotationRef = Operation.GetReference((int) ReferenceKind.Rotation);
            if (Operation.GetReference((int) ReferenceKind.SourcePath) is Path3D sourcePathRef) {
                sourcePath = sourcePathRef;
            }
            if (lateralOffsetRef is Variable lateralOffsetRefVariable) {
                parameterLateralOffset = lateralOffsetRefVariable.RealValue;
            }

            if (heightRef is Variable heightRefVariable) {
                parameterHandrailHeight = heightRefVariable.RealValue;
            }

            if (rotationRef is Variable rotationRefVariable) {
                parameterHandrailRotation = rotationRefVariable.RealValue;
            }
        }

        /// <summary>
        /// Regenerates the operation, and optionally the start node, end node and handrail path by
        /// their stored ids. The intermediate nodes are not part of this list. An id the document
        /// cannot resolve is skipped through the null-conditional call.
        /// </summary>
        public void RegenerateRelated(bool updateChildren) {
            if (Operation == null)
                return;
            Operation.Regenerate(true);
            Operation.MarkChanged();

            if (updateChildren) {
                // 更新子项
                Operation.Document.GetObjectById(beamStartNodeId)?.Regenerate(true);
                Operation.Document.GetObjectById(beamEndNodeId)?.Regenerate(true);
                Operation.Document.GetObjectById(handrailPathId)?.Regenerate(true);
            }
        }

        /// <summary>
        /// Either points the Height slot at a variable, whose value UpdateReferences reads on the
        /// next regeneration, or clears that slot and keeps the plain value. Without an Operation
        /// the call returns before storing anything.
        /// </summary>
        public void SetHeightParameter(Parameter parameter) {
            if (Operation == null) 
                return;
            if (parameter.Variable != null)
                Operation.SetReference((int) ReferenceKind.Height, parameter.Variable);
            else {
                // The reference is cleared so that UpdateReferences no longer overwrites the plain
                // value with a variable's value.
                Operation.SetReference((int) ReferenceKind.Height, (ModelObject.Reference) null);
                parameterHandrailHeight = parameter.Value;
            }
        }

        /// <summary>
        /// Same rule as SetHeightParameter, applied to the Rotation slot and
        /// parameterHandrailRotation.
        /// </summary>
        public void SetRotationParameter(Parameter parameter) {
            if (Operation == null) 
                return;
            if (parameter.Variable != null)
                Operation.SetReference((int) ReferenceKind.Rotation, parameter.Variable);
            else {
                Operation.SetReference((int) ReferenceKind.Rotation, (ModelObject.Reference) null);
                parameterHandrailRotation = parameter.Value;
            }
        }

        /// <summary>
        /// Moves the existing nodes instead of creating new ones. It rewrites only the coordinate
        /// properties the nodes were built from, with the same two-point minimum as CreateNodes.
        /// </summary>
        public void UpdatePoints() {
            List<BasePoint3D> points = CalculateHandrailPoints();
            if (points == null || points.Count <= 1)
                return;
            UpdateHandrailPoints(points);
        }

        /// <summary>
        /// Uses the same point-to-node mapping as CreateNodes: points[1] and points[2] when there
        /// are enough points, otherwise the last point. This keeps repositioned nodes consistent
        /// with how they were first placed.
        /// </summary>
        private void UpdateHandrailPoints(List<BasePoint3D> points) {
            if (points != null) {
                if (points.Count > 1) {
                    SetStartPointXYZ(points.First());
                    SetEndPointXYZ(points.Last());
                }
            }

            if (points != null) {
                if (points.Count > 2)
                    SetIntermediate1PointXYZ(points[1]);
                else
                    SetIntermediate1PointXYZ(points.Last());
            }

            if (points != null) {
                if (points.Count > 3)
                    SetIntermediate2PointXYZ(points[2]);
                else
                    SetIntermediate2PointXYZ(points.Last());
            }
        }

        /// <summary>
        /// The field is set before the Operation check, so a path given before the operation exists
        /// is still used. The reference is what lets UpdateReferences restore the path after
        /// loading, since Read does not store it.
        /// </summary>
        public void SetSourcePath(Path3D path3D) {
            sourcePath = path3D;

            if (Operation == null) 
                return;
            Operation.SetReference((int) ReferenceKind.SourcePath, path3D);
            Operation.MarkChanged();
        }

        /// <summary>
        /// Same variable-or-value rule as SetHeightParameter. In addition, this method marks the
        /// operation changed once either branch has run.
        /// </summary>
        public void SetLateralOffsetParameter(Parameter parameter) {
            if (Operation == null) return;
            if (parameter.Variable != null)
                Operation.SetReference((int) ReferenceKind.LateralOffset, parameter.Variable);
            else {
                Operation.SetReference((int) ReferenceKind.LateralOffset, (ModelObject.Reference) null);
                parameterLateralOffset = parameter.Value;
            }
            Operation.MarkChanged();
        }

        /// <summary>
        /// The settings are kept even without an Operation and are persisted by Write through
        /// ArcSerializer.
        /// </summary>
        public void SetRailSettings(LcsBuilder settings) {
            railSettings = settings;

            if (Operation == null) 
                return;
            Operation.MarkChanged();
        }

        /// <summary>
        /// Stores the index without any range check. CalculateHandrailPoints is where its bounds
        /// against the edge count are tested.
        /// </summary>
        public void SetSegmentIndex(int index) {
            segmentIndex = index;

            if (Operation == null) return;
            Operation.MarkChanged();
        }

        /// <summary>
        /// The base clone is cast with as, then the start and end nodes, path, source path, index
        /// and parameters are carried over. The intermediate nodes, their ids and
        /// additionalObjectsArray are not copied.
        /// </summary>
        protected override ProxyObject Clone(nint nativeClassInstanceHandle) {
            var clone = base.Clone(nativeClassInstanceHandle) as HandrailOperation;

            clone.beamStartNode3D = beamStartNode3D;
            clone.beamStartNodeId = beamStartNodeId;
            clone.beamEndNode3D = beamEndNode3D;
            clone.beamEndNodeId = beamEndNodeId;

            clone.handrailPath = handrailPath;
            clone.handrailPathId = handrailPathId;
            clone.sourcePath = sourcePath;
            clone.segmentIndex = segmentIndex;

            clone.parameterLateralOffset = parameterLateralOffset;
            clone.parameterHandrailHeight = parameterHandrailHeight;
            clone.parameterHandrailRotation = parameterHandrailRotation;

            clone.parameterAxialOffset = parameterAxialOffset;

            // Segment data is copied into the clone's own set, and rail settings are cloned rather
            // than assigned. Changes to either on the clone therefore stay separate from this
            // instance.
            if (segmentData != null)
                clone.segmentData.CopyFrom(segmentData);

            if (railSettings != null)
                clone.railSettings = railSettings.Clone();

            return clone;
        }

        /// <summary>
        /// Layout after the base data: three uint ids (start, end, path), then four doubles
        /// (height, rotation, axial offset, lateral offset), then the rail settings. Read must
        /// consume exactly this order.
        /// </summary>
        protected override void Write(System.IO.Stream writer) {
            base.Write(writer);
            // The BinaryWriter is not disposed. Disposing it would also close the stream shared
            // with the base class.
            var binaryWriter = new System.IO.BinaryWriter(writer);
            binaryWriter.Write(beamStartNodeId);
            binaryWriter.Write(beamEndNodeId);
            binaryWriter.Write(handrailPathId);
            // Parameters are stored as internal values from CastToInternalValue. Any link to a
            // variable is kept through the operation's references, not in this block.
            binaryWriter.Write(ParameterValues.CastToInternalValue(parameterHandrailHeight));
            binaryWriter.Write(ParameterValues.CastToInternalValue(parameterHandrailRotation));
            binaryWriter.Write(ParameterValues.CastToInternalValue(parameterAxialOffset));
            binaryWriter.Write(ParameterValues.CastToInternalValue(parameterLateralOffset));

            ArcSerializer.Write(binaryWriter, railSettings);
        }

        /// <summary>
        /// Reads back in the same order Write used. Segment index, source path, intermediate node
        /// ids and segment data are not stored here, so after loading they keep their constructor
        /// defaults until set again, except the source path, which UpdateReferences takes from its
        /// reference.
        /// </summary>
        protected override void Read(System.IO.Stream objectStream, int version) {
            base.Read(objectStream, version);
            var reader = new System.IO.BinaryReader(objectStream);
            // Field order and sizes mirror Write: three ReadUInt32 calls, four ReadDouble calls,
            // then ArcSerializer.Read. The version argument is passed only to the base class.
            beamStartNodeId = reader.ReadUInt32();
            beamEndNodeId = reader.ReadUInt32();
            handrailPathId = reader.ReadUInt32();
            parameterHandrailHeight = reader.ReadDouble();
            parameterHandrailRotation = reader.ReadDouble();
            parameterAxialOffset = reader.ReadDouble();
            parameterLateralOffset = reader.ReadDouble();
            railSettings = ArcSerializer.Read(reader);
        }

        /// <summary>
        /// Lists the objects this operation depends on. References are refreshed first. With no
        /// Operation the result is an empty array.
        /// </summary>
        public ModelObject[] CollectObjects() {
            var dependencies = new List<ModelObject>();
            UpdateReferences();
            if (Operation != null) {
                // An id of 0 means no path has been created, so no lookup is made. An id that no
                // longer resolves is skipped.
                if (handrailPathId != 0) {
                    var handrailPathObject =
                        Operation.Document.GetObjectById(handrailPathId);

                    if (handrailPathObject != null) {
                        dependencies.Add(handrailPathObject);
                    }
                }

                if (additionalObjectsArray != null) {
                    dependencies.AddRange(additionalObjectsArray);
                }
            }

            return dependencies.ToArray();
        }
    }
}
