using System.Collections.Generic;
using G;
using TFlex.Model;
using TFlex.Model.Model3D.Geometry;

namespace f
{
    /// <summary>
    /// A rod: its model object and its axis from the start to the end point, with the cuts given to
    /// its ends.
    /// </summary>
    public class Rod
    {
        private ModelObject modelObject;

        public Rod(ModelObject modelObject, BasePoint3D start, BasePoint3D end)
        {
            this.modelObject = modelObject;
            Start = start;
            End = end;
        }

        public BasePoint3D Start { get; }

        public BasePoint3D End { get; }

        public List<RodCut> Cuts { get; } = new List<RodCut>();

        public Axis Axis => new Axis(Start, (End - Start).NormalizedVector());

        public ModelObject C() => modelObject;

        /// <summary>The rod's object made anew (the rod stays where it was).</summary>
        protected void SetObject(ModelObject value) => modelObject = value;

        /// <summary>
        /// The cut of that end against the plane the axis meets nearest to it, within half the rod's
        /// length of it (so each end takes its own plane); null when no plane is met there.
        /// </summary>
        public RodCut GetNearestPlaneCut(BasePlane[] planes, double distance, RodEnd end)
        {
            BasePoint3D endPoint = end == RodEnd.B ? End : Start;
            double reach = Start.Distance(End) / 2;
            BasePlane nearest = null;
            BasePoint3D nearestPoint = null;
            foreach (BasePlane plane in planes)
            {
                BasePoint3D point = plane.LineIntersection(Axis);
                if (point != null && point.Distance(endPoint) <= reach && (nearestPoint == null || point.Distance(endPoint) < nearestPoint.Distance(endPoint)))
                {
                    nearest = plane;
                    nearestPoint = point;
                }
            }
            return nearest == null ? null : new RodCut(nearest, end, distance, nearestPoint);
        }

        /// <summary>
        /// The cut of the end nearest the point (for RodEnd.c and RodEnd.G), or of the given end, against the
        /// plane; null without a plane.
        /// </summary>
        public RodCut GetPlaneCut(BasePlane plane, RodEnd end, double distance, BasePoint3D point)
        {
            if (plane == null)
                return null;
            if ((end == RodEnd.c || end == RodEnd.G) && point != null)
                end = point.Distance(Start) <= point.Distance(End) ? RodEnd.A : RodEnd.B;
            return new RodCut(plane, end, distance, plane.LineIntersection(Axis) ?? point);
        }

        /// <summary>
        /// Gives the rod the cut, leaving the distance to its plane.
        /// </summary>
        public virtual void A(RodCut cut, double distance)
        {
            cut.Distance = distance;
            Cuts.Add(cut);
        }

        /// <summary>
        /// Gives the rod a cut against the face; a face of the rod's own object is skipped.
        /// </summary>
        public void AddFaceCut(BaseFace face, bool flag, double distance)
        {
            if (face.Owner != null && ReferenceEquals(face.Owner, modelObject))
                return;
            Cuts.Add(new RodCut(face, flag, distance));
        }

        // The rod as 039's trimming reads it: its object, the point it was
        // picked at, its axis as a curve and its edges, whether it is a solid or a closed sketch, the cut of the end a
        // plane is met nearest to (or of the end given) and giving it a cut.

        /// <summary>The point the rod was picked at (null when it was not picked at a point).</summary>
        public BasePoint3D PickPoint { get; set; }

        public ModelObject GetObject() => modelObject;

        public BasePoint3D GetPickPoint() => PickPoint;

        public void SetPickPoint(BasePoint3D point) => PickPoint = point;

        /// <summary>The point the rod is marked at: where it was picked, else its middle.</summary>
        public BasePoint3D GetMarkPoint() => PickPoint ?? new BasePoint3D((Start.X + End.X) / 2, (Start.Y + End.Y) / 2, (Start.Z + End.Z) / 2);

        public RodCurve GetAxisCurve() => new RodCurve(this, Start, End);

        public RodCurve e() => GetAxisCurve();

        /// <summary>The edges of the rod along its length: its axis (the rod's own curve; a body's edges are not kept here).</summary>
        public IEnumerable<RodCurve> GetCurves()
        {
            yield return GetAxisCurve();
        }

        /// <summary>A rod is a solid; a rod of a closed sketch is made by its sketch's owner.</summary>
        public virtual FeatureKind GetFeatureKind() => FeatureKind.EntireSolid;

        public virtual ReferenceKind GetReferenceKind() => ReferenceKind.Body;

        /// <summary>
        /// The cut against the planes: of the given end, or (Both) of whichever end a plane is met nearest to; null when
        /// no plane is met near an end.
        /// </summary>
        public RodCut Construct(IEnumerable<BasePlane> planes, double distance, RodEnd mode)
        {
            var array = System.Linq.Enumerable.ToArray(planes);
            if (mode != RodEnd.Both)
                return GetNearestPlaneCut(array, distance, mode);
            RodCut start = GetNearestPlaneCut(array, distance, RodEnd.A);
            RodCut end = GetNearestPlaneCut(array, distance, RodEnd.B);
            if (start == null || end == null)
                return start ?? end;
            return start.Point.Distance(Start) <= end.Point.Distance(End) ? start : end;
        }

        public void ApplyResult(RodCut cut, double distance) => A(cut, distance);

        /// <summary>
        /// Brings the rod's object up to date with its cuts (fully when true).
        /// </summary>
        public void Regenerate(bool full)
        {
            modelObject?.Regenerate(full);
        }
    }
}
