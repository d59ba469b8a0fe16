using App.Fragments;

namespace ParameterDialogs
{
    /// <summary>
    /// Where the railing plug-in hands its container to the railing builders when it starts: the container view the
    /// builders and dialogs read back (CacheHolder.Current).
    /// </summary>
    internal static class FragmentRegistry
    {
        public static void Initialize(c.ApplicationContext context) => CacheHolder.Current = context;
    }
}
