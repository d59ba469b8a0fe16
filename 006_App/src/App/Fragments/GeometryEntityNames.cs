using System.Collections.Generic;
using TFlex.Model.Model3D.Geometry;
using App.Controls;

namespace App.Fragments
{
    /// <summary>
    /// The names 006's railing code calls its path segments' members by (I.CurveSegment = 056's GeometryEntity, its
    /// LineEdge and ArcEdge): each name given in the declaration order of GeometryEntity's members of one
    /// signature (A, a, B, b, ...): start/end point, start/end direction, the directions of
    /// the ends, Reverse, arc length, sweep, radius, reversed flag, index (f: the edge's index in its path), ... (the
    /// first ones also stand on I.CurveSegment itself).
    /// </summary>
    public static class GeometryEntityNames
    {
        public static BasePoint3D A(this GeometryEntity x) => x.StartPoint;
        public static void A(this GeometryEntity x, BasePoint3D value) => x.StartPoint = value;
        public static BasePoint3D a(this GeometryEntity x) => x.EndPoint;
        public static void a(this GeometryEntity x, BasePoint3D value) => x.EndPoint = value;
        public static Direction B(this GeometryEntity x) => x.StartDirection;
        public static Direction b(this GeometryEntity x) => x.EndDirection;
        public static Direction C(this GeometryEntity x) => x.StartDirectionOf();
        public static Direction c(this GeometryEntity x) => x.EndDirectionOf();
        public static Direction B(this GeometryEntity x, BasePoint3D p0) => x.DirectionFromPoint(p0);
        public static BasePoint3D A(this GeometryEntity x, GeometryEntity p0) => x.IntersectWith(p0);
        public static void D(this GeometryEntity x) => x.Reverse();
        public static double d(this GeometryEntity x) => x.ArcLength();
        public static double E(this GeometryEntity x) => x.SweepAngleValue();
        public static double e(this GeometryEntity x) => x.RadiusValue();
        public static bool F(this GeometryEntity x) => x.IsReversed;
        public static void A(this GeometryEntity x, bool value) => x.IsReversed = value;
        public static int f(this GeometryEntity x) => x.Index;
        public static void A(this GeometryEntity x, int value) => x.Index = value;
        public static Direction G(this GeometryEntity x) => x.ComputeDirection;
        public static Axis g(this GeometryEntity x) => x.ComputeAxis;
        public static Direction H(this GeometryEntity x) => x.ComputeNormalizedDirection();
        public static Axis h(this GeometryEntity x) => x.ComputeAxisFromNormal();
        public static double I(this GeometryEntity x) => x.DistanceToEntity();
        public static bool i(this GeometryEntity x) => x.IsVertical();
        public static bool a(this GeometryEntity x, GeometryEntity p0) => x.IsSameGeometry(p0);
        public static GeometryEntity.EndpointMatch B(this GeometryEntity x, GeometryEntity p0) => x.CompareEndpoints(p0);
        public static BasePoint3D A(this GeometryEntity x, List<BasePoint3D> p0, BasePoint3D p1, BaseCurve p2, BaseInterval p3) => x.GetNearPoint(p0, p1, p2, p3);

        // The readable names (BendLineBuilder's segment measures): the segment's overall direction (from
        // its start to its end), its directions at its ends, its length along it.
        public static Direction GetDirection(this GeometryEntity x) => x.ComputeDirection;
        public static Direction GetStartDirection(this GeometryEntity x) => x.StartDirection;
        public static Direction GetEndDirection(this GeometryEntity x) => x.EndDirection;
        public static double GetLength(this GeometryEntity x) => x.ArcLength();
    }
}
