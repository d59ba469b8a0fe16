using Fragments;

namespace J
{
    public static class FragmentParametersCloner
    {
        /// <summary>
        /// A copy of the profile parameters for a new feature, so the item set on it does not change
        /// the caller's parameters.
        /// </summary>
        public static IFragmentParameters Clone(IFragmentParameters parameters) => (IFragmentParameters)parameters.Clone();
    }
}
