using System.Collections.Generic;
using System.Linq;
using TFlex.Model;
using TFlex.Model.Model3D;
using TFlex.Model.Model3D.Geometry;
using TFlex.Model.Model3D.Visual;

namespace i
{
    /// <summary>
    /// One rod of the split command: the rod's fragment and the objects it is to be split at. The same object given twice
    /// is kept once; the rod's own fragment is never one of its objects. A fragment of an arc rod (the plug-in's rod
    /// operation answering Arc) is split along the arc; any other rod is read as a straight beam (its LCS's origin its
    /// start, its LCS's X axis its run, its length variable its length). An object splits it where it cuts the rod's axis
    /// between its ends: a work plane where the axis passes through it, a node lying on the axis, another rod where its
    /// axis crosses the rod's.
    /// </summary>
    public class FragmentItem
    {
        /// <summary>How near (in model units) a point must be to the axis, and a split to an end or another split, to count.</summary>
        private const double Tolerance = 1e-6;

        private readonly List<ModelObject> objects = new List<ModelObject>();
        private readonly D.MaterialFormatGetter materialFormatGetter;
        private Fragment3D fragment;
        private bool externallySelected;

        public FragmentItem(Fragment3D fragment, D.MaterialFormatGetter materialFormatGetter)
        {
            this.fragment = fragment;
            this.materialFormatGetter = materialFormatGetter;
        }

        public Fragment3D GetFragment() => fragment;

        public void SetFragment(Fragment3D value) => fragment = value;

        public void AddObject(ModelObject modelObject)
        {
            if (modelObject == null || modelObject == fragment || objects.Contains(modelObject))
                return;
            objects.Add(modelObject);
        }

        public void RemoveObject(ModelObject modelObject)
        {
            objects.Remove(modelObject);
        }

        /// <summary>Marks the item as selected from outside the command (the command clears it after each refresh).</summary>
        public void ExternalSelect(bool selected) => externallySelected = selected;

        /// <summary>A point on the rod's axis at each place the rod will be split.</summary>
        public IEnumerable<Decoration> GetDecorations(object style)
        {
            App.Extrusion.ArcBendOperation arc = ReadArc(fragment);
            if (arc != null)
            {
                C.CircleCurveHelper axis = ReadAxis(arc, out double sweep);
                return GetArcSplits(axis, sweep).Select(at => (Decoration)new DecorationPoint(null, Display(axis.Evaluate(at)))).ToList();
            }
            D.FeatureHandle rod = ReadRod(fragment);
            return GetSplits(rod).Select(at => (Decoration)new DecorationPoint(null, Display(rod.Start + rod.Axis.Direction * at))).ToList();
        }

        /// <summary>
        /// Splits the rod at its objects: the fragment keeps the first piece, and each further piece is a copy of it (its
        /// file, material and variables) fixed by an LCS of its own at the piece's start on the axis (its axes those of
        /// the rod's LCS), its length variable the piece's length. A rod that none of its objects cuts is left as it is.
        /// </summary>
        public void Apply(Document document)
        {
            App.Extrusion.ArcBendOperation arc = ReadArc(fragment);
            if (arc != null)
            {
                ApplyArc(document, arc);
                return;
            }
            D.FeatureHandle rod = ReadRod(fragment);
            List<double> splits = GetSplits(rod);
            if (splits.Count == 0)
                return;
            double scale = new UnitConverter(document).Scale;
            double length = rod.Start.Distance(rod.End);
            LCS lcs = rod.GetLcs();
            splits.Add(length);
            for (int index = 1; index < splits.Count; index++)
            {
                var pieceLcs = new PointsLCS(document)
                {
                    PointToOrigin = rod.Start + rod.Axis.Direction * splits[index - 1],
                    DirectionToAxisX = lcs.Geometry.DirectionX,
                    DirectionToAxisY = lcs.Geometry.DirectionY
                };
                pieceLcs.Regenerate(false);
                var piece = new Fragment3D(fragment.FilePath, document) { MaterialName = fragment.MaterialName };
                piece.FixByFragmentLCS(fragment.SourceLCSName, pieceLcs);
                piece.GetVariablesFromFragment(fragment);
                FragmentVariableValue pieceLength = piece.GetVariableValue(D.FeatureHandle.LengthVariable, true);
                if (pieceLength != null)
                    pieceLength.RealValue = new Parameter((splits[index] - splits[index - 1]) / scale);
                piece.Regenerate(false);
            }
            rod.BindParameter(new Parameter(splits[0] / scale));
            fragment.Regenerate(false);
        }

        /// <summary>The rod the fragment is, read back as a straight beam; null without a fragment.</summary>
        private static D.FeatureHandle ReadRod(Fragment3D fragment) => RalreRio.Commands.Lcs.FeatureFactory.FromOperation(fragment, null, null);

        /// <summary>The distances (model units) from the rod's start at which its objects cut it between its ends, in order.</summary>
        private List<double> GetSplits(D.FeatureHandle rod)
        {
            var splits = new List<double>();
            if (rod?.Start == null || rod.End == null)
                return splits;
            double length = rod.Start.Distance(rod.End);
            if (length <= Tolerance)
                return splits;
            foreach (ModelObject modelObject in objects)
            {
                BasePoint3D point = GetCutPoint(rod, modelObject);
                if (point == null || rod.Axis.PointProjection(point).Distance(point) > Tolerance)
                    continue;
                double at = (point - rod.Start) * rod.Axis.Direction;
                if (at > Tolerance && at < length - Tolerance && !splits.Any(split => System.Math.Abs(split - at) <= Tolerance))
                    splits.Add(at);
            }
            splits.Sort();
            return splits;
        }

        /// <summary>Where the object meets the rod's axis line: null for an object that does not, or that is no plane, node or rod.</summary>
        private BasePoint3D GetCutPoint(D.FeatureHandle rod, ModelObject modelObject)
        {
            if (modelObject is Workplane workplane)
                return workplane.Geometry.Plane?.LineIntersection(rod.Axis);
            if (modelObject is Node3D node)
                return node.Geometry.Point;
            // another rod: its fragment, or the fragment of the plug-in's rod operation
            Fragment3D other = modelObject is Operation operation ? G.OperationHelper.CreatePickResult(operation, null, null)?.Fragment : null;
            D.FeatureHandle otherRod = other == fragment ? null : ReadRod(other);
            if (otherRod?.Start == null || otherRod.End == null || otherRod.Start.Distance(otherRod.End) <= Tolerance)
                return null;
            Point3D crossing = rod.Axis.LineIntersection(otherRod.Axis);
            // the crossing counts only between the other rod's ends
            if (crossing == null || crossing.Distance(otherRod.Start) + crossing.Distance(otherRod.End) > otherRod.Start.Distance(otherRod.End) + Tolerance)
                return null;
            return crossing;
        }

        /// <summary>The arc rod whose fragment it is (the plug-in's rod operation answering Arc); null for any other.</summary>
        private static App.Extrusion.ArcBendOperation ReadArc(Fragment3D fragment) =>
            G.FragmentHelper.ShapeProvider?.FindConstObject(fragment) is J.IBendHost rod && rod.GetOperationKind() == G.OperationStatus.Arc ? rod as App.Extrusion.ArcBendOperation : null;

        /// <summary>
        /// The arc's axis: its circle (centre, normal, radius), its angle 0 at the arc's start and running along the arc to
        /// the sweep (radians). The arc runs about its normal the way that brings it to its end point after its sweep;
        /// an arc without an end point runs its interval (0 to its sweep) about its normal, the other way when reversed.
        /// </summary>
        private static C.CircleCurveHelper ReadAxis(App.Extrusion.ArcBendOperation arc, out double sweep)
        {
            sweep = B.AngleConverter.A(arc.GetSweepParameter().Value);
            C.CircleCurveHelper circle = arc.GetArcCircle();
            BasePoint3D end = arc.GetSecondPoint();
            if (circle == null || (end == null ? arc.GetReversedParameter().IntValue != 1 : System.Math.Abs(Around(circle.a(end)) - sweep) * circle.GetRadius() <= Tolerance))
                return circle;
            return new c.CircleCurveWrapper(new CircleCurve(circle.GetRadius(), circle.C(), circle.GetNormal() * -1d, circle.GetXDirection()));
        }

        /// <summary>The angle taken into 0 to a full turn.</summary>
        private static double Around(double angle)
        {
            while (angle < 0d)
                angle += 2d * System.Math.PI;
            return angle;
        }

        /// <summary>The angles (radians from the arc's start) at which its objects cut the arc between its ends, in order.</summary>
        private List<double> GetArcSplits(C.CircleCurveHelper axis, double sweep)
        {
            var splits = new List<double>();
            if (axis == null || axis.GetRadius() <= Tolerance)
                return splits;
            double radius = axis.GetRadius();
            foreach (ModelObject modelObject in objects)
            {
                foreach (BasePoint3D point in GetArcCutPoints(axis, modelObject))
                {
                    if (point == null || axis.A(point).Distance(point) > Tolerance)
                        continue;
                    double at = Around(axis.a(point));
                    if (at * radius > Tolerance && (sweep - at) * radius > Tolerance && !splits.Any(split => System.Math.Abs(split - at) * radius <= Tolerance))
                        splits.Add(at);
                }
            }
            splits.Sort();
            return splits;
        }

        /// <summary>Where the object meets the arc's circle: none for an object that does not, or that is no plane, node or rod.</summary>
        private IEnumerable<BasePoint3D> GetArcCutPoints(C.CircleCurveHelper axis, ModelObject modelObject)
        {
            if (modelObject is Workplane workplane)
                return workplane.Geometry.Plane == null ? Enumerable.Empty<BasePoint3D>() : axis.A(workplane.Geometry.Plane).Where(hit => hit.GetCurveType() != C.CurveType.Tangent).Select(hit => (BasePoint3D)hit.GetPoint());
            if (modelObject is Node3D node)
                return new[] { node.Geometry.Point };
            // another rod: where its axis line meets the circle, between that rod's ends (the circle's points on the plane
            // through the line square to the circle's plane, or where a line along the normal passes the circle's plane)
            Fragment3D other = modelObject is Operation operation ? G.OperationHelper.CreatePickResult(operation, null, null)?.Fragment : null;
            D.FeatureHandle otherRod = other == fragment ? null : ReadRod(other);
            if (otherRod?.Start == null || otherRod.End == null || otherRod.Start.Distance(otherRod.End) <= Tolerance)
                return Enumerable.Empty<BasePoint3D>();
            Direction across = otherRod.Axis.Direction.CrossProduct(axis.GetNormal());
            IEnumerable<BasePoint3D> points = across.Length > Tolerance
                ? axis.A(new Plane(otherRod.Start, across, otherRod.Axis.Direction)).Select(hit => (BasePoint3D)hit.GetPoint())
                : new BasePoint3D[] { axis.GetPlane().LineIntersection(otherRod.Axis) };
            return points.Where(point => point != null && otherRod.Axis.PointProjection(point).Distance(point) <= Tolerance
                && point.Distance(otherRod.Start) + point.Distance(otherRod.End) <= otherRod.Start.Distance(otherRod.End) + Tolerance).ToList();
        }

        /// <summary>
        /// Splits the arc at its objects: the arc keeps the first piece (its end at the first split, its third point in
        /// the piece's middle and its coordinate system pointed at them, as a bent beam's is on an edit; an arc by centre
        /// and radius takes the piece's sweep), and each further piece is an arc bend by three points made as a bent beam
        /// makes one: on a coordinate system at the piece's start, its X axis to the piece's end and its Y axis to its
        /// middle, with the arc's profile and material, side and rotation, and a fragment of its own. The pieces' points
        /// lie on the circle about the arc's axis through its start point. An arc that none of its objects cuts is left
        /// as it is.
        /// </summary>
        private void ApplyArc(Document document, App.Extrusion.ArcBendOperation arc)
        {
            C.CircleCurveHelper axis = ReadAxis(arc, out double sweep);
            List<double> splits = GetArcSplits(axis, sweep);
            if (splits.Count == 0)
                return;
            C.CircleCurveHelper circle = arc.GetFirstPoint() == null ? axis : axis.A(arc.GetFirstPoint(), true);
            splits.Add(sweep);
            for (int index = 1; index < splits.Count; index++)
            {
                BasePoint3D start = circle.Evaluate(splits[index - 1]), end = circle.Evaluate(splits[index]), middle = circle.Evaluate((splits[index - 1] + splits[index]) / 2d);
                var pieceLcs = new PointsLCS(document) { PointToOrigin = start, PointToAxisX = end, PointToAxisY = middle };
                pieceLcs.Regenerate(true);
                var piece = (App.Extrusion.ArcBendOperation)G.FragmentHelper.ShapeProvider.CreateVolatileObject(document);
                piece.SetReferenceLcs(pieceLcs);
                piece.SetLcsBuilder(arc.GetLcsBuilder());
                piece.CreateLcsFragment();
                piece.SetBendSide(arc.GetBendSide());
                piece.SetOffsetParameter(arc.GetOffsetParameter());
                piece.ConfigureThreePoints(start, end, middle);
                piece.RegenerateOperation(true);
            }
            if (arc.GetBendMode() == G.BendMode.CenterRadius)
                arc.SetSweepParameter(new Parameter(B.AngleConverter.a(splits[0])));
            else
            {
                BasePoint3D end = circle.Evaluate(splits[0]), middle = circle.Evaluate(splits[0] / 2d);
                if (arc.GetReferenceLcs() is PointsLCS lcs)
                {
                    lcs.DirectionToAxisY = null;
                    lcs.PointToAxisX = end;
                    lcs.PointToAxisY = middle;
                    lcs.Regenerate(true);
                }
                arc.SetSecondPoint(end);
                arc.SetThirdPoint(middle);
            }
            arc.RegenerateOperation(true);
        }

        private static FloatVector Display(BasePoint3D point) => new FloatVector((float)point.X, (float)point.Y, (float)point.Z);
    }
}
