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
    public class fv
    {
        private readonly ModelObject modelObject;

        public fv(ModelObject modelObject, BasePoint3D start, BasePoint3D end)
        {
            this.modelObject = modelObject;
            Start = start;
            End = end;
        }

        public BasePoint3D Start { get; }

        public BasePoint3D End { get; }

        public List<fx> Cuts { get; } = new List<fx>();

        public Axis Axis => new Axis(Start, (End - Start).NormalizedVector());

        public ModelObject C() => modelObject;

        /// <summary>
        /// The cut of that end against the plane the axis meets nearest to it, within half the rod's
        /// length of it (so each end takes its own plane); null when no plane is met there.
        /// </summary>
        public fx A(BasePlane[] planes, double distance, Ge end)
        {
            BasePoint3D endPoint = end == Ge.B ? End : Start;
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
            return nearest == null ? null : new fx(nearest, end, distance, nearestPoint);
        }

        /// <summary>
        /// The cut of the end nearest the point (for Ge.c and Ge.G), or of the given end, against the
        /// plane; null without a plane.
        /// </summary>
        public fx A(BasePlane plane, Ge end, double distance, BasePoint3D point)
        {
            if (plane == null)
                return null;
            if ((end == Ge.c || end == Ge.G) && point != null)
                end = point.Distance(Start) <= point.Distance(End) ? Ge.A : Ge.B;
            return new fx(plane, end, distance, plane.LineIntersection(Axis) ?? point);
        }

        /// <summary>
        /// Gives the rod the cut, leaving the distance to its plane.
        /// </summary>
        public void A(fx cut, double distance)
        {
            cut.Distance = distance;
            Cuts.Add(cut);
        }

        /// <summary>
        /// Gives the rod a cut against the face; a face of the rod's own object is skipped.
        /// </summary>
        public void A(BaseFace face, bool flag, double distance)
        {
            if (face.Owner != null && ReferenceEquals(face.Owner, modelObject))
                return;
            Cuts.Add(new fx(face, flag, distance));
        }

        /// <summary>
        /// Brings the rod's object up to date with its cuts (fully when true).
        /// </summary>
        public void A(bool full)
        {
            modelObject?.Regenerate(full);
        }
    }
}
