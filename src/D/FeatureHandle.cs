using System.Collections.Generic;
using System.Linq;
using TFlex.Model;
using TFlex.Model.Model3D;
using TFlex.Model.Model3D.Geometry;

namespace D
{
    /// <summary>
    /// A straight beam in a document: the fragment of its profile's file,
    /// fixed by the beam's coordinate system (its origin the beam's start, its X axis along the beam), the section it is
    /// made of, and the parameter its length variable is bound to. A beam is a rod from its start to its end (f.Rod).
    /// The readable and the one-letter names are the same members (the placement editor uses the latter).
    /// </summary>
    public class FeatureHandle : f.Rod
    {
        private Fragment3D fragment;
        private readonly LCS lcs;
        private readonly EditContext context;
        private Parameter length;

        /// <summary>A beam is a rod from its start to its end as its coordinate system and length stand when it is read.</summary>
        public FeatureHandle(Fragment3D fragment, LCS lcs, EditContext context, Parameter length)
            : base(fragment, End(fragment, lcs, length, 0), End(fragment, lcs, length, 1))
        {
            this.fragment = fragment;
            this.lcs = lcs;
            this.context = context ?? new EditContext();
            this.length = length;
        }

        /// <summary>The start (at 0) or end (at 1) of a beam's axis: its coordinate system's origin, and that along X by the length.</summary>
        private static BasePoint3D End(Fragment3D fragment, LCS lcs, Parameter length, double at)
        {
            if (lcs == null)
                return null;
            double scale = fragment?.Document != null ? new UnitConverter(fragment.Document).Scale : 0.001;
            Point3D point = new Point3D(lcs.Geometry.Origin) + new Direction(lcs.Geometry.DirectionX) * (App.Fragments.ParameterValues.GetValue(length) * scale * at);
            return point;
        }

        /// <summary>The name of the beam fragment's length variable.</summary>
        public static string LengthVariable => x.StringResources.GetText45();

        public Operation GetOperation() => fragment;

        public ModelObject GetObject() => fragment;

        public Fragment3D l() => fragment;

        public EditContext GetDescriptor() => context;

        public EditContext GetSettings() => context;

        public LCS GetLcs() => lcs;

        public LCS R() => lcs;

        public BeamPlacement GetPlacement() => new BeamPlacement(this);

        public BeamPlacement i() => GetPlacement();

        public Parameter GetLength() => length;

        /// <summary>The beam's length in document units (its parameter's value, its variable's when it has one).</summary>
        public double GetLengthValue() => App.Fragments.ParameterValues.GetValue(length);

        public void SetFixPointKind(FixPointKind kind) => context.A(kind);

        /// <summary>Binds the length: the fragment's length variable takes the parameter (its value, or its variable).</summary>
        public void BindParameter(Parameter parameter)
        {
            length = parameter;
            FragmentVariableValue variable = fragment?.GetVariableValue(LengthVariable, true);
            if (variable != null)
                variable.RealValue = parameter;
        }

        /// <summary>
        /// Sets the section: the fragment takes the material; of another profile, the beam's fragment is made anew of that
        /// profile's file where the old one stood (fixed as it was, with its variables' values and the straight-beam tag),
        /// and the old one is deleted.
        /// </summary>
        public void ApplyContext(EditContext value)
        {
            context.SetProfile(value?.GetProfile());
            context.SetMaterial(value?.GetMaterial());
            string file = value?.GetProfile()?.FilePath;
            if (fragment?.Document != null && !string.IsNullOrEmpty(file) && !string.Equals(file, fragment.FilePath, System.StringComparison.OrdinalIgnoreCase))
            {
                var replaced = new Fragment3D(file, fragment.Document);
                replaced.FixByFragmentLCS(fragment.SourceLCSName, fragment.TargetLCS);
                replaced.GetVariablesFromFragment(fragment);
                replaced.GetAttributes().SetTextAttribute(G.StraightBeamAttributeNames.adf, StraightBeamTag.kO);
                fragment.Document.DeleteObjects(new ObjectArray { fragment }, new DeleteOptions { Silent = true });
                fragment = replaced;
                SetObject(replaced);
            }
            if (fragment != null)
                fragment.MaterialName = value?.GetMaterial();
        }

        /// <summary>
        /// Gives the beam the cut, and cuts its fragment in the document as the plug-in cuts profile parts (057's flights,
        /// 061's imported rods): a cut operation by a work plane through the cut's point, moved the gap into the beam, its
        /// normal out of the beam, the side it points to removed. Each end of the beam keeps one cut: a later cut of that
        /// end moves its plane; the cut of the other end is made on the first one.
        /// </summary>
        public override void A(f.RodCut cut, double distance)
        {
            base.A(cut, distance);
            BasePoint3D start = Start, end = base.End;
            Document document = fragment?.Document;
            if (document == null || cut?.Plane == null || start == null || end == null)
                return;
            BasePoint3D point = cut.Point ?? (cut.End == G.RodEnd.B ? end : start);
            bool atStart = cut.End == G.RodEnd.A || (cut.End != G.RodEnd.B && point.Distance(start) < point.Distance(end));
            Direction normal = new Direction(cut.Plane.Normal).NormalizedVector();
            if (normal * (atStart ? start - end : end - start) < 0)
                normal = -normal;
            Point3D origin = point - normal * distance;
            List<CutOperation> cuts = GetCuts(document);
            CutOperation existing = cuts.FirstOrDefault(c => (c.Workplane as LCSWorkplane)?.LCS is PointsLCS lcs
                && (lcs.PointToOrigin.Distance(start) < lcs.PointToOrigin.Distance(end)) == atStart);
            PointsLCS planeLcs = (existing?.Workplane as LCSWorkplane)?.LCS as PointsLCS ?? new PointsLCS(document);
            planeLcs.PointToOrigin = origin;
            planeLcs.DirectionToAxisX = new ModelDirection(normal);
            planeLcs.DirectionToAxisY = new ModelDirection(normal.MakeOrtho());
            planeLcs.Regenerate(false);
            if (existing == null)
            {
                existing = new CutOperation(document)
                {
                    Operation = (Operation)cuts.LastOrDefault() ?? fragment,
                    Workplane = new LCSWorkplane(document) { LCS = planeLcs, Orientation = LCSWorkplane.OrientationType.YZ },
                    Orientation = true
                };
            }
            existing.Workplane.Regenerate(false);
            existing.Regenerate(false);
        }

        /// <summary>The cut operations of the beam's fragment, the first made first (each cuts the one before it).</summary>
        private List<CutOperation> GetCuts(Document document)
        {
            var cuts = new List<CutOperation>();
            Operation top = fragment;
            CutOperation next;
            while ((next = document.GetObjects().OfType<CutOperation>().FirstOrDefault(c => c.Operation == top)) != null)
            {
                cuts.Add(next);
                top = next;
            }
            return cuts;
        }

        /// <summary>Regenerates the beam's coordinate system from its transformations.</summary>
        public void RegenerateLcs() => lcs?.Regenerate(false);

        /// <summary>Rebuilds the beam: its coordinate system and (when asked) its fragment.</summary>
        public void Refresh(bool full)
        {
            lcs?.Regenerate(full);
            if (full)
                fragment?.Regenerate(false);
        }

        public void A(bool full) => Refresh(full);
    }
}
