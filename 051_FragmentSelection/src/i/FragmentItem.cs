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
    /// is kept once; the rod's own fragment is never one of its objects. The rod is read as a straight beam (its LCS's
    /// origin its start, its LCS's X axis its run, its length variable its length); an object splits it where it cuts the
    /// rod's axis between its ends: a work plane where the axis passes through it, a node lying on the axis, another rod
    /// where the two axes cross.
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
            Fragment3D other = modelObject is Operation operation ? G.OperationHelper.a(operation, null, null)?.Fragment : null;
            D.FeatureHandle otherRod = other == fragment ? null : ReadRod(other);
            if (otherRod?.Start == null || otherRod.End == null || otherRod.Start.Distance(otherRod.End) <= Tolerance)
                return null;
            Point3D crossing = rod.Axis.LineIntersection(otherRod.Axis);
            // the crossing counts only between the other rod's ends
            if (crossing == null || crossing.Distance(otherRod.Start) + crossing.Distance(otherRod.End) > otherRod.Start.Distance(otherRod.End) + Tolerance)
                return null;
            return crossing;
        }

        private static FloatVector Display(BasePoint3D point) => new FloatVector((float)point.X, (float)point.Y, (float)point.Z);
    }
}
