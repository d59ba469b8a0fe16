using Fragments;

namespace J
{
    public static class Jx
    {
        /// <summary>
        /// A copy of the profile parameters for a new feature, so the item set on it does not change
        /// the caller's parameters.
        /// </summary>
        public static IFragmentParameters a(IFragmentParameters parameters) => (IFragmentParameters)parameters.Clone();
    }
}
