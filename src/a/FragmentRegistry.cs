using System.Collections.Generic;
using TFlex.Model.Model3D;

namespace a
{
    /// <summary>
    /// Keeps the fragments the plug-in has created.
    /// </summary>
    internal static class FragmentRegistry
    {
        private static readonly List<Fragment3D> fragments = new List<Fragment3D>();

        /// <summary>Registers a created fragment once.</summary>
        public static void Register(Fragment3D fragment)
        {
            if (fragment != null && !fragments.Contains(fragment))
                fragments.Add(fragment);
        }
    }
}
