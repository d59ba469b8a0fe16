using System;
using App.Fragments;

namespace G
{
    /// <summary>
    /// Comparisons within a tolerance, as the railing's path code calls them: IsAtMost(x, y, eps) x is not above y (x &lt;= y + eps),
    /// IsAtLeast(x, y, eps) x is not below y (x &gt;= y - eps) (the nearest-edge search keeps the first of near-equal distances
    /// for a start by IsAtMost and the last for an end by IsAtLeast); IsAtLeastAsSteep(first, second) the first segment rises at least as steeply as
    /// the second (|I()| compared: of two neighbours with slopes of one sign, the one opposite the connector and less
    /// steep is the one levelled).
    /// </summary>
    public static class Tolerance
    {
        public static bool IsAtMost(double x, double y, double eps) => x <= y + eps;

        public static bool IsAtLeast(double x, double y, double eps) => x >= y - eps;

        public static bool IsAtLeastAsSteep(I.CurveSegment first, I.CurveSegment second) => Math.Abs(first.I()) >= Math.Abs(second.I());
    }
}
