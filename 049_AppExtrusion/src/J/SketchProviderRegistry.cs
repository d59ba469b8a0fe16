namespace J
{
    /// <summary>Where the handrail provider registers when the plug-in starts (written for the build from its caller, 049's SketchOperationProvider); the registered one is handed out.</summary>
    public static class SketchProviderRegistry
    {
        public static ISketchProvider Provider { get; private set; }

        public static void Register(ISketchProvider provider) => Provider = provider;
    }
}
