using H;

namespace e
{
    /// <summary>
    /// Process-wide holder of the filter factory the plug-in installs at start.
    /// </summary>
    public static class FilterFactoryHolder
    {
        private static IFilterFactory factory;

        public static void Set(IFilterFactory value) => factory = value;

        public static IFilterFactory Get() => factory;
    }
}
