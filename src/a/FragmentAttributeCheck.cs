using System.Linq;
using TFlex.Model.Model3D;

namespace a
{
    /// <summary>
    /// Whether a fragment carries the attributes named: all of them (all), or at least one. 013's fragment lookup
    /// takes a fragment carrying a stair's three attributes for a stair's fragment.
    /// </summary>
    internal static class FragmentAttributeCheck
    {
        public static bool HasAttributes(Fragment3D fragment, string[] names, bool all)
        {
            if (fragment == null || names == null || names.Length == 0)
                return false;
            var attributes = fragment.GetAttributes();
            return all ? names.All(attributes.HaveAttribute) : names.Any(attributes.HaveAttribute);
        }
    }
}
