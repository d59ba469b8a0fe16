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

        public static e.FragmentHolder FindHolder(TFlex.Model.ModelObject modelObject, bool pickPoint, bool searchParents, int x, int y) => E.ConnectorLookup.Find(modelObject, pickPoint, searchParents, x, y);

        public static ModelPoint3D GetPoint(TFlex.Model.ModelObject modelObject, TFlex.Model.Document document) => E.ConnectorLookup.GetPoint(modelObject, document);

        /// <summary>
        /// The catalogue profile a railing setting names by its id text (what the settings keep: the profile's Guid),
        /// looked up in the profile repository, with the material given; the fallback (null: none) when the text is no
        /// id or the catalogue holds no profile of it.
        /// </summary>
        public static J.ParameterValue FindProfile(string id, D.DisplaySettings settings, string material, J.ParameterValue fallback)
        {
            if (settings?.Repository == null || !System.Guid.TryParse(id, out System.Guid guid))
                return fallback;
            Status.SteelSection section = settings.Repository.FindFirst(s => s != null && s.Guid == guid);
            return section == null ? fallback : new J.ParameterValue(section, material);
        }
    }
}
