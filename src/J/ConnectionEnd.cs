using a;
using f;
using D;
using TFlex.Model;
using TFlex.Model.Model3D;
using TFlex.Model.Model3D.Geometry;

namespace J
{
    /// <summary>
    /// A rod picked for a connection: the rod's object (its fragment or body operation), its start and
    /// end points, the point picked on it (near which end the connection is made), and the
    /// catalogue profile it is made of (the part of the connection it is, D.ConnectionValue).
    /// </summary>
    public class ConnectionEnd : ConnectionValue
    {
        private readonly ModelObject modelObject;

        public ConnectionEnd(ModelObject modelObject, CatalogItem profile, BasePoint3D start, BasePoint3D end, BasePoint3D picked)
            : base(profile)
        {
            this.modelObject = modelObject;
            Start = start;
            End = end;
            Picked = picked;
        }

        public BasePoint3D Start { get; }

        public BasePoint3D End { get; }

        public BasePoint3D Picked { get; }

        /// <summary>The rod's object.</summary>
        public ModelObject C() => modelObject;

        public ModelObject GetModelObject() => modelObject;

        public ModelObject GetRod() => modelObject;

        public ModelObject GetObject() => modelObject;

        /// <summary>The rod (the table window's name for the end's object; a catalogue value's GetElement is its part).</summary>
        public new ModelObject GetElement() => modelObject;

        /// <summary>The rod the end belongs to: its profile (the angle it is) and the rod itself as a part.</summary>
        public ConnectionEnd GetParent() => this;

        public a.CatalogItem GetFirstParentAngle() => Item;

        public ConnectionValue GetFirstParentStraightBeam() => this;

        /// <summary>The rod's operation (null when the rod is not an operation).</summary>
        public Operation Operation => modelObject as Operation;

        public Operation GetOperation() => Operation;

        /// <summary>The rod's section.</summary>
        public j.DesignResult r() => new j.DesignResult(Item);

        /// <summary>The point picked on the rod (null when the rod was picked as a whole).</summary>
        public BasePoint3D B() => Picked;

        /// <summary>The rod's start and end points.</summary>
        public BasePoint3D V() => Start;

        public BasePoint3D v() => End;

        /// <summary>The middle of the rod: where it is taken from when no point was picked.</summary>
        public BasePoint3D GetMidpoint() => new BasePoint3D((Start.X + End.X) / 2, (Start.Y + End.Y) / 2, (Start.Z + End.Z) / 2);

        /// <summary>The rod's object.</summary>
        public ModelObject l() => modelObject;

        public j.DesignResult GetDesignResult()
        {
            j.DesignResult result = r();
            if (Start != null && End != null)
                result.Length = Start.Distance(End);
            return result;
        }

        /// <summary>The projector onto the rod's axis (null without its ends).</summary>
        public new C.PointProjector e() => Start == null || End == null ? null : new C.PointProjector(new Axis(Start, (End - Start).NormalizedVector()));

        private Rod rod;

        /// <summary>The rod as 059's rod (its cuts are kept on it).</summary>
        public Rod Rod => rod ?? (rod = new Rod(modelObject, Start, End));

        public static implicit operator Rod(ConnectionEnd end) => end?.Rod;

        /// <summary>The rod's cut against the plane at the end nearest the point (G.RodEnd.c, G.RodEnd.G) or at the end given.</summary>
        public RodCut A(BasePlane plane, global::G.RodEnd end, double distance, BasePoint3D point) => Rod.GetPlaneCut(plane, end, distance, point);

        /// <summary>
        /// Gives the rod the cut, leaving the distance to it; which end it cuts: e.CutEnd.COk its start,
        /// COj its end, COi none (no cut).
        /// </summary>
        public global::e.CutEnd A(RodCut cut, double distance)
        {
            if (cut == null)
                return global::e.CutEnd.COi;
            Rod.A(cut, distance);
            return cut.End == global::G.RodEnd.A ? global::e.CutEnd.COk : global::e.CutEnd.COj;
        }

        /// <summary>Cuts the rod against the plane at the end the plane meets nearer, leaving the distance to it.</summary>
        public global::e.CutEnd A(BasePlane plane, double distance)
        {
            if (plane == null)
                return global::e.CutEnd.COi;
            BasePoint3D hit = plane.LineIntersection(Rod.Axis);
            if (hit == null)
                return global::e.CutEnd.COi;
            return A(Rod.GetPlaneCut(plane, global::G.RodEnd.c, distance, hit), distance);
        }

        /// <summary>Brings the rod's object up to date with its cuts (fully when true).</summary>
        public void A(bool full) => Rod.Regenerate(full);
    }
}
