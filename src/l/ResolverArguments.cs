using Bootstrap;

namespace l
{
    /// <summary>
    /// The container's lookup with constructor values under the short name 013's plug-in calls it by
    /// (Container.A&lt;ProgressCommand&gt;(arguments)): 030's IResolver.ResolveWithParameters.
    /// </summary>
    internal static class ResolverArguments
    {
        public static T A<T>(this IResolver resolver, IArgument[] arguments) where T : class => resolver.ResolveWithParameters<T>(arguments);
    }
}
