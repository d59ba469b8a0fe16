using TFlex.Model.Model3D;
using TFlex.Model.Model3D.Geometry;

namespace Localization
{
    /// <summary>The same model helper (E.ConnectorLookup, 056's VectorMath) under the namespace some of 006's files name it by.</summary>
    public static class ConnectorLookup
    {
        public static bool IsParallel(BaseDirection first, BaseDirection second) => E.ConnectorLookup.IsParallel(first, second);

        public static bool IsEqual(BaseDirection first, BaseDirection second, double tolerance) => E.ConnectorLookup.IsEqual(first, second, tolerance);

        public static double AngleBetween(BaseDirection first, BaseDirection second) => E.ConnectorLookup.AngleBetween(first, second);

        public static double ScalarProduct(BaseDirection first, BaseDirection second) => E.ConnectorLookup.ScalarProduct(first, second);

        public static Node3D C(Fragment3D fragment, string name) => E.ConnectorLookup.C(fragment, name);
    }
}
