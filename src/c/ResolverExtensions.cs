namespace c
{
    /// <summary>The container's resolve under the names 038's commands call it (Get, GetRequiredService; A is 012's l.ResolverExtensions).</summary>
    public static class ResolverExtensions
    {
        public static T Get<T>(this Bootstrap.IResolver resolver) where T : class => resolver.Resolve<T>();

        public static T GetRequiredService<T>(this Bootstrap.IResolver resolver) where T : class => resolver.Resolve<T>();
    }
}
