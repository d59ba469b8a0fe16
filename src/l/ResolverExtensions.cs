using Bootstrap;

namespace l
{
    /// <summary>
    /// The container's lookup under the short name the converter's command calls it by
    /// (errorSink.A&lt;IConversionHost&gt;()): 030's IResolver.Resolve.
    /// </summary>
    internal static class ResolverExtensions
    {
        public static T A<T>(this IResolver resolver) where T : class => resolver.Resolve<T>();
    }
}
