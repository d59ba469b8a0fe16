using H;

namespace e
{
    /// <summary>
    /// Process-wide holder of the filter factory the plug-in installs at start.
    /// </summary>
    public static class ee
    {
        private static IFilterFactory factory;

        public static void A(IFilterFactory value) => factory = value;

        public static IFilterFactory A() => factory;
    }
}
