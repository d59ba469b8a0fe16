namespace J
{
    /// <summary>Where the handrail provider registers when the plug-in starts (049's SketchOperationProvider); the registered one is handed out.</summary>
    public static class SketchProviderRegistry
    {
        public static ISketchProvider Provider { get; private set; }

        public static void Register(ISketchProvider provider) => Provider = provider;
    }
}
