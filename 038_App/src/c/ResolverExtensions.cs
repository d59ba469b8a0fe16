namespace c
{
    /// <summary>The container's resolve under the names 038's commands call it (Get, A, GetRequiredService): written for the build from its callers.</summary>
    public static class ResolverExtensions
    {
        public static T Get<T>(this Bootstrap.IResolver resolver) where T : class => resolver.Resolve<T>();

        public static T A<T>(this Bootstrap.IResolver resolver) where T : class => resolver.Resolve<T>();

        public static T GetRequiredService<T>(this Bootstrap.IResolver resolver) where T : class => resolver.Resolve<T>();
    }
}
