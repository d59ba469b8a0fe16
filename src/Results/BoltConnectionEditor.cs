using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Drawing;
using System.Linq;
using BoltVariables;
using ParameterDialogs;
using Sessions;
using TFlex.Model;
using TFlex.Model.Model3D;
using TFlex.Model.Model3D.Geometry;

namespace Results
{
    /// <summary>
    /// The bolted connection being built by the bolted-connection command: 018's build model (Sessions.BuildResult:
    /// the nodes, the axis, the two points, the first and second face, the parts by group, the bolt fragments and bolt
    /// assemblies that joined) under the command's names, with the bolt array it makes.
    /// Preview and Create build the bolts in the document: at each node, the array's bolts in the plane of the
    /// first face, laid out by the array's kind, counts, distances, rotation and insert position along the axis (an
    /// edge's direction, an LCS's X axis, or from the first point to the second); each bolt a screw fragment at the
    /// first face pointing into the plates, with the nut and washers the bolt uses, the nut side at the second face,
    /// and a hole of its bore hole's diameter in each plate that takes one.
    /// </summary>
    public class BoltConnectionEditor : BuildResult
    {
        private readonly List<FragmentResult> preview = new List<FragmentResult>();
        private readonly List<Tuple<ulong, ulong>> idMap = new List<Tuple<ulong, ulong>>();

        public BoltConnectionEditor(Document document) : base(document)
        {
        }

        public LinearBoltArray BoltArray { get; } = new LinearBoltArray();

        public List<ObjectLink> Nodes => this.B();

        public ElementSlot Axis => this.C();

        public FaceSlot FirstFace => this.c();

        public FaceSlot SecondFace => this.D();

        public List<FragmentRecord> Parts => this.d();

        public List<OperationLink> Fragments => this.E();

        public List<ReferenceLink> AssemblyParts => this.e();

        public ulong FirstPointId => this.f();

        public ulong SecondPointId => this.F();

        /// <summary>Everything a connection needs is chosen: a node, an axis (or both points), both faces and a part.</summary>
        public bool IsComplete => this.Nodes.Count > 0
            && (this.Axis.EdgeId != 0 || this.Axis.LcsId != 0 || (this.FirstPointId != 0 && this.SecondPointId != 0))
            && this.FirstFace.FaceId != 0 && this.SecondFace.FaceId != 0 && this.Parts.Count > 0;

        /// <summary>The plates can be picked (the array's step): the first face is chosen.</summary>
        public bool IsLocked => this.FirstFace.FaceId != 0;

        public void AddNode(ulong nodeId) => this.A(nodeId);

        public void SetAxisEdge(ulong edgeId)
        {
            this.a(edgeId);
            if (edgeId != 0)
                this.Axis.Mode = AxisSelection.Mode.Edge;
        }

        public void SetAxisLcs(ulong lcsId)
        {
            this.B(lcsId);
            this.Axis.Mode = AxisSelection.Mode.Lcs;
        }

        public void ClearAxisLcs() => this.k();

        public void SetFirstPoint(ulong pointId)
        {
            this.C(pointId);
            this.Axis.Mode = AxisSelection.Mode.Points;
        }

        public void SetSecondPoint(ulong pointId)
        {
            this.b(pointId);
            this.Axis.Mode = AxisSelection.Mode.Points;
        }

        public void SetFirstFace(ulong faceId, ulong nodeId, ulong partId) => this.A(faceId, nodeId, partId);

        public void SetSecondFace(ulong faceId, ulong nodeId, ulong partId) => this.a(faceId, nodeId, partId);

        public void AddPart(ulong partId, ulong nodeId, ulong faceId, int group, States.Visibility mode, bool needsClearance)
        {
            this.A(partId, nodeId, faceId, group, mode, needsClearance);
            this.RefreshParts();
        }

        public void SetCurrentPart(FragmentRecord part) => this.A(part);

        public void SetPartFace(ulong partId, ulong nodeId, ulong faceId, int group) => this.A(partId, nodeId, faceId, group);

        public void LinkFace(ulong partId, ulong faceId) => this.A(partId, faceId);

        public void AddData(OperationLink data) => this.A(data);

        public void AddAssemblyPart(ReferenceLink part) => this.A(part);

        public void LinkData(OperationLink data, FragmentRecord part) => this.A(data, part);

        /// <summary>The array follows the parts: a row a plate, a group count.</summary>
        public void RefreshParts()
        {
            this.BoltArray.RowCount = this.Parts.Count;
            this.BoltArray.ModelCount = this.Parts.Count == 0 ? 0 : this.Parts.Select(part => part.ModelIndex).Distinct().Count();
        }

        /// <summary>The array's thread follows the bolt fragments that joined: threaded when one of them is.</summary>
        public void RefreshFragments()
        {
            if (this.Fragments.Any(data => data.Mark != null && data.Mark.ac().j().f().g() == States.ActiveState.Threaded))
                this.BoltArray.HasThreadedPart = true;
        }

        /// <summary>The array's parameters were set in its dialog.</summary>
        public void SetGenerated(bool generated) => this.BoltArray.IsEdited = generated;

        /// <summary>Pairs of the ids of the preview's bolts and of the bolts created from them.</summary>
        public List<Tuple<ulong, ulong>> GetIdMap() => this.idMap.ToList();

        /// <summary>Starts over: no node, axis, point, face, part or joined bolt; the array keeps its layout.</summary>
        public void Reset()
        {
            this.Nodes.Clear();
            this.Parts.Clear();
            this.Fragments.Clear();
            this.AssemblyParts.Clear();
            this.SetAxisEdge(0);
            this.ClearAxisLcs();
            this.Axis.Mode = AxisSelection.Mode.Edge;
            this.C(0);
            this.b(0);
            this.FirstFace.Clear();
            this.SecondFace.Clear();
            this.preview.Clear();
            this.RefreshParts();
            this.BoltArray.IsEdited = false;
            this.BoltArray.ResetThreadedParameters();
        }

        /// <summary>Builds the bolts in the document (inside the command's open change); one result a bolt, its screw the root.</summary>
        public ReadOnlyCollection<FragmentResult> Preview(Document document)
        {
            this.preview.Clear();
            if (!this.IsComplete)
                return this.preview.AsReadOnly();
            this.preview.AddRange(this.Build(document));
            return this.preview.ToList().AsReadOnly();
        }

        /// <summary>The bolts of the connection: the preview's when they still stand in the document, else built anew.</summary>
        public List<FragmentResult> Create(Document document)
        {
            List<FragmentResult> created = this.preview.Count > 0 && this.preview.All(bolt => document.GetObjectById(((ModelObject)bolt.Root).ObjectId) != null)
                ? this.preview.ToList()
                : this.Build(document);
            this.idMap.Clear();
            for (int i = 0; i < created.Count; i++)
            {
                ulong previewId = i < this.preview.Count ? (ulong)((ModelObject)this.preview[i].Root).ObjectId : 0UL;
                this.idMap.Add(Tuple.Create(previewId, (ulong)((ModelObject)created[i].Root).ObjectId));
            }
            this.preview.Clear();
            return created;
        }

        private List<FragmentResult> Build(Document document)
        {
            var bolts = new List<FragmentResult>();
            ModelFace first = Face(document, this.FirstFace.FaceId);
            BaseDirection normal = first?.Geometry.PlaneDirection ?? first?.Geometry.Plane?.Normal;
            if (normal == null)
                return bolts;
            Direction n = normal.NormalizedVector();
            Direction x = this.AxisDirection(document, n);
            Direction y = n.CrossProduct(x).NormalizedVector();
            BasePlane secondPlane = Plane(document, this.SecondFace.FaceId);
            FragmentParams bolt = this.BoltArray.Fragment;
            foreach (ObjectLink node in this.Nodes)
            {
                BasePoint3D origin = Point(document, node.ObjectId);
                if (origin == null)
                    continue;
                BasePoint3D onFace = first.Geometry.Plane != null ? first.Geometry.Plane.PointProjection(origin) : origin;
                // the layout is in document units, the model in metres
                double scale = new UnitConverter(document).Scale;
                foreach (PointF position in this.Layout())
                {
                    Point3D at = new Point3D(onFace) + x * (position.X * scale) + y * (position.Y * scale);
                    double clamp = secondPlane == null ? 0d : Math.Abs((new Point3D(secondPlane.PointProjection(at)) - at) * n);
                    bool fromSecond = this.BoltArray.MountingDirection == 1;
                    Point3D head = fromSecond ? at - n * clamp : at;
                    Point3D nutSide = fromSecond ? at : at - n * clamp;
                    Direction into = fromSecond ? n : n * -1.0;
                    Fragment3D screw = Element(document, bolt.GetScrewLink(), ElementKind.Screw, head, into, x);
                    if (bolt.l())
                        Element(document, bolt.GetWasherO1Link(), ElementKind.WasherTop, head, into, x);
                    if (this.BoltArray.BoltType == 0)
                    {
                        if (bolt.m())
                            Element(document, bolt.GetWasherU1Link(), ElementKind.WasherBottom, nutSide, into, x);
                        if (bolt.n())
                            Element(document, bolt.GetNut1Link(), ElementKind.Nut, nutSide, into, x);
                    }
                    this.Holes(document, head, into);
                    bolts.Add(new FragmentResult(screw, 0));
                }
            }
            return bolts;
        }

        /// <summary>The bolts' places in the array's plane: its kind's positions, turned by its rotation and set by its insert position.</summary>
        private IEnumerable<PointF> Layout()
        {
            LinearBoltArray array = this.BoltArray;
            List<PointF> positions = BoltLayouts.LayoutCalculator.Positions(array.GetKind().a(), array.GetHorizontalCount(), array.GetVerticalCount(), array.GetCircleCount(), array.GetHorizontalDistances().Select(p => p.Value), array.GetVerticalDistances().Select(p => p.Value), array.GetCircleDiameter().Value);
            if (positions.Count == 0)
                return positions;
            float minX = positions.Min(p => p.X), maxX = positions.Max(p => p.X), minY = positions.Min(p => p.Y), maxY = positions.Max(p => p.Y);
            float dx = array.d().b() == 1 ? -(minX + maxX) / 2f : array.d().b() == 2 ? -maxX : -minX;
            float dy = array.d().C() == 1 ? -(minY + maxY) / 2f : -minY;
            if (array.GetKind().A() == BoltLayouts.ArrayKind.ArrayKindCode.Circular)
                dx = dy = 0f;
            double angle = array.GetRotation().Value * Math.PI / 180d;
            return positions.Select(p => new PointF(p.X + dx, p.Y + dy))
                .Select(p => new PointF((float)(p.X * Math.Cos(angle) - p.Y * Math.Sin(angle)), (float)(p.X * Math.Sin(angle) + p.Y * Math.Cos(angle))));
        }

        /// <summary>A hole of its bore hole's diameter in each plate that takes one, through the plates from the head.</summary>
        private void Holes(Document document, Point3D head, Direction into)
        {
            BoreHoleVars[] boreHoles = this.BoltArray.Fragment.BoreHoles;
            foreach (FragmentRecord part in this.Parts.OrderBy(record => record.ModelIndex))
            {
                int row = this.Parts.IndexOf(part);
                BoreHoleVars boreHole = row < boreHoles.Length ? boreHoles[row] : null;
                if (boreHole != null && !boreHole.IsEnabled || !part.NeedsClearance && this.BoltArray.HasThreadedPart)
                    continue;
                double diameter = boreHole != null && boreHole.Diameter > 0 ? boreHole.Diameter : this.BoltArray.B()[Math.Min(row + 1, this.BoltArray.B().Count - 1)].GetDiameter().Value;
                new Hole(document)
                {
                    Center = head,
                    Direction = into,
                    Diameter = new Parameter(diameter),
                    Target = document.GetObjectById((ObjectId)part.PartId) as Object3D
                };
            }
        }

        private static Fragment3D Element(Document document, BoltOptions.ConfigLink link, ElementKind kind, Point3D at, Direction into, Direction x)
        {
            var lcs = new LCS(document);
            lcs.Geometry.Origin = at;
            lcs.Geometry.DirectionZ = new ModelDirection(into);
            lcs.Geometry.DirectionX = new ModelDirection(x);
            lcs.Geometry.DirectionY = new ModelDirection(into.CrossProduct(x));
            var fragment = new Fragment3D(link?.t() ?? kind.ToString(), document) { Name = kind.ToString() };
            fragment.FixByFragmentLCS(OperationTools.LcsNames.Mounting, lcs);
            return fragment;
        }

        private Direction AxisDirection(Document document, Direction normal)
        {
            BaseDirection axis = null;
            if (this.Axis.EdgeId != 0 && document.GetObjectById((ObjectId)this.Axis.EdgeId) is TopolReference edge && edge.Topol is ModelEdge modelEdge)
                axis = modelEdge.Geometry.LineDirection ?? modelEdge.Geometry.Axis?.Direction;
            else if (this.Axis.LcsId != 0 && document.GetObjectById((ObjectId)this.Axis.LcsId) is LCS lcs)
                axis = lcs.Geometry.DirectionX;
            else if (this.FirstPointId != 0 && this.SecondPointId != 0)
            {
                BasePoint3D from = Point(document, this.FirstPointId), to = Point(document, this.SecondPointId);
                if (from != null && to != null)
                    axis = to - from;
            }
            Direction along = axis == null ? null : (axis - normal * (axis * normal)).NormalizedVector();
            if (along == null || along.Length < 1e-9)
                along = Math.Abs(normal.X) < 0.9 ? new Direction(1, 0, 0) - normal * normal.X : new Direction(0, 1, 0) - normal * normal.Y;
            return along.NormalizedVector();
        }

        private static BasePoint3D Point(Document document, ulong id)
        {
            switch (document.GetObjectById((ObjectId)id))
            {
                case Node3D node:
                    return node.Geometry.Point;
                case LCS lcs:
                    return lcs.Geometry.Origin;
                case TopolReference reference when reference.Topol is ModelVertex vertex:
                    return vertex.Point;
                default:
                    return null;
            }
        }

        private static ModelFace Face(Document document, ulong id) => (document.GetObjectById((ObjectId)id) as TopolReference)?.Topol as ModelFace;

        private static BasePlane Plane(Document document, ulong id)
        {
            ModelObject found = document.GetObjectById((ObjectId)id);
            if (found is Workplane workplane)
                return workplane.Geometry.Plane;
            ModelFace face = (found as TopolReference)?.Topol as ModelFace;
            return face?.Geometry.Plane;
        }

        private enum ElementKind
        {
            Screw,
            WasherTop,
            WasherBottom,
            Nut
        }
    }
}
