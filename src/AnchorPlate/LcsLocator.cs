using TFlex.Model.Model3D;

namespace AnchorPlate
{
    /// <summary>
    /// Finds an LCS of a fragment by name: among the objects of the fragment's source document as the fragment shows them
    /// (its FragmentReference). Null when the fragment or the LCS is missing.
    /// </summary>
    internal static class LcsLocator
    {
        public static LCS Find(Fragment3D fragment, string name)
        {
            return fragment?.Reference.FindByName(name) as LCS;
        }
    }
}
