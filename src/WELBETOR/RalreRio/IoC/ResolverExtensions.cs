using Bootstrap;

namespace WELBETOR.RalreRio.IoC
{
    /// <summary>
    /// 033's container calls (Get) on 030's resolver, the one container of the start.
    /// </summary>
    public static class ResolverExtensions
    {
        public static T Get<T>(this IResolver resolver) where T : class => resolver.Resolve<T>();

        public static T Get<T>(this IResolver resolver, IArgument[] arguments) where T : class => resolver.ResolveWithParameters<T>(arguments);
    }
}
