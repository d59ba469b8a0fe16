namespace App.Extrusion
{
    /// <summary>Where the hole-pattern provider registers when the plug-in starts (049's AssemblyOperationProvider); the registered one is handed out.</summary>
    public static class AssemblyProviderRegistry
    {
        public static IAssemblyProvider Provider { get; private set; }

        public static void Register(IAssemblyProvider provider) => Provider = provider;
    }
}
