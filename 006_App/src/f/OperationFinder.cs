using TFlex.Model.Model3D;
using TFlex.Model.Model3D.Geometry;

namespace f
{
    /// <summary>
    /// Finds the operation behind a picked railing object (A) and reads a built rail back as a rod to be cut (B: the
    /// path builder cuts two rails meeting at a corner by the plane between them, as 059's KN cuts two rods).
    /// </summary>
    public static class OperationFinder
    {
        /// <summary>
        /// The rail of the operation as a rod (038's FeatureFactory.a: the beam a profile fragment is, its axis from its
        /// coordinate system's origin along X by its length, its profile looked up in the railing's catalogue), marked at
        /// the point it was probed at (near the end to be cut); null for an operation that is no profile fragment.
        /// </summary>
        public static fv B(Operation operation, D.DisplaySettings settings, BasePoint3D point)
        {
            fv rod = RalreRio.Commands.Lcs.FeatureFactory.a(operation, settings?.Repository, point);
            if (rod != null && point != null)
                rod.SetPickPoint(point);
            return rod;
        }

        // Minimal find (helper "paths", until helper "manip"'s A/Find/TryFind land in this file: keep theirs, drop this):
        // the operation itself, found when there is one.
        public static bool A(Operation operation, out Operation found, bool searchParents)
        {
            found = operation;
            return operation != null;
        }
    }
}
