using TFlex.Model.Model3D;

namespace e
{
    /// <summary>Whether a fragment is one of the plug-in's own: what 042's fragment filter asks its resolver (g.FragmentResolver).</summary>
    public static class FragmentFilter
    {
        public static bool IsOwnFragment(Fragment3D fragment)
        {
            Operation related = null;
            return g.FragmentResolver.A(fragment, ref related, true) != g.ResolveResult.None;
        }
    }
}
