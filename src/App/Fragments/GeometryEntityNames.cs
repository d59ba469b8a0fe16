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
        public static Direction C(this GeometryEntity x) => x.StartDirectionOf();
        public static Direction c(this GeometryEntity x) => x.EndDirectionOf();
        public static Direction B(this GeometryEntity x, BasePoint3D p0) => x.DirectionFromPoint(p0);
        public static void D(this GeometryEntity x) => x.Reverse();
        public static double d(this GeometryEntity x) => x.ArcLength();
        public static double E(this GeometryEntity x) => x.SweepAngleValue();
        public static double e(this GeometryEntity x) => x.RadiusValue();
        public static bool F(this GeometryEntity x) => x.IsReversed;
        public static void A(this GeometryEntity x, bool value) => x.IsReversed = value;
        public static int f(this GeometryEntity x) => x.Index;
        public static Direction G(this GeometryEntity x) => x.ComputeDirection;
        public static Direction H(this GeometryEntity x) => x.ComputeNormalizedDirection();
        public static double I(this GeometryEntity x) => x.DistanceToEntity();
        public static bool i(this GeometryEntity x) => x.IsVertical();

        // The readable names (BendLineBuilder's segment measures): the segment's overall direction (from
        // its start to its end), its directions at its ends, its length along it.
        public static Direction GetDirection(this GeometryEntity x) => x.ComputeDirection;
        public static Direction GetStartDirection(this GeometryEntity x) => x.StartDirection;
        public static Direction GetEndDirection(this GeometryEntity x) => x.EndDirection;
        public static double GetLength(this GeometryEntity x) => x.ArcLength();
    }
}
