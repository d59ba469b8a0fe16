using System.Collections.Generic;
using TFlex.Model.Model3D.Geometry;

namespace C
{
    /// <summary>
    /// Where a curve meets something, with the curve's tangent and normal there
    /// (049's arc bend finds where its circle meets a plane and starts an arc from the nearest hit).
    /// </summary>
    public class CurveHit
    {
        private readonly BasePoint3D point;
        private readonly BaseDirection tangent;
        private readonly BaseDirection normal;
        private readonly BaseDirection axis;
        private readonly CurveType type;

        public CurveHit(BasePoint3D point, BaseDirection tangent, BaseDirection normal, BaseDirection axis) : this(point, tangent, normal, axis, CurveType.Crossing)
        {
        }

        public CurveHit(BasePoint3D point, BaseDirection tangent, BaseDirection normal, BaseDirection axis, CurveType type)
        {
            this.point = point;
            this.tangent = tangent;
            this.normal = normal;
            this.axis = axis;
            this.type = type;
        }

        /// <summary>How the curve meets there.</summary>
        public CurveType GetCurveType() => type;

        /// <summary>The point.</summary>
        public Point3D GetPoint() => new Point3D(point);

        /// <summary>The curve's tangent at the point.</summary>
        public DirectedPoint GetTangent() => new DirectedPoint(point, tangent);

        /// <summary>The curve's normal at the point.</summary>
        public DirectedPoint GetNormal() => new DirectedPoint(point, normal);

        /// <summary>Where the first helper curve meets the planes the second one lies in (the second's circle plane).</summary>
        public static List<CurveHit> IntersectWithPlaneOf(CircleCurveHelper curve, CircleCurveHelper other)
        {
            var hits = new List<CurveHit>();
            BasePlane plane = other.GetPlane();
            if (plane != null)
                hits.AddRange(curve.A(plane));
            return hits;
        }
    }
}
