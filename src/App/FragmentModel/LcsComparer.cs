/*
 * Two coordinate systems match only when both have geometry, their origins lie under the tolerance
 * apart and each of the three axis pairs is colinear.
 */
namespace App.FragmentModel;

using TFlex.Model.Model3D;

internal class LcsComparer : GeometryComparerBase<LCS> {

    public override bool Compare(LCS b, LCS c)
        =>
            b.Geometry != null &&
            c.Geometry != null &&
            b.Geometry.Origin.Distance(c.Geometry.Origin) < tolerance &&
            b.Geometry.DirectionX.Colinear(c.Geometry.DirectionX) &&
            b.Geometry.DirectionY.Colinear(c.Geometry.DirectionY) &&
            b.Geometry.DirectionZ.Colinear(c.Geometry.DirectionZ);
}
