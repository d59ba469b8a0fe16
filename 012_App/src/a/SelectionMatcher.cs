using TFlex.Model.Model3D;

namespace a
{
    /// <summary>
    /// Tells whether a reference coordinate system belongs to a fragment (written from
    /// FragmentInfoFactory, which finds the parts fixed to a fragment's coordinate systems).
    /// </summary>
    internal static class SelectionMatcher
    {
        public static bool A(ReferenceLCS lcs, Fragment3D fragment) => lcs?.Fragment != null && lcs.Fragment == fragment;
    }
}
