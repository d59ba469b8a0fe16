using Bootstrap;

namespace c
{
    /// <summary>
    /// The services a command or dialog is built with, handed on to the objects it makes (fragment
    /// handlers, operation wrappers, input panels): a view of the plug-in's container (030's
    /// resolver) that resolves a named service with constructor values.
    /// </summary>
    public class ServiceContainer
    {
        private readonly IResolver resolver;

        public ServiceContainer(IResolver resolver)
        {
            this.resolver = resolver;
        }

        /// <summary>The service bound under the name, built with the given constructor values.</summary>
        public T A<T>(string name, params IArgument[] parameters) where T : class
        {
            return resolver.ResolveNamed<T>(name, parameters);
        }
        /// <summary>The service of the type, built with the given constructor values.</summary>
        public T A<T>(params IArgument[] parameters) where T : class
        {
            return resolver.ResolveWithParameters<T>(parameters);
        }

        /// <summary>The container this view resolves from.</summary>
        public IResolver Resolver => resolver;

        /// <summary>The service of the type.</summary>
        public T Get<T>() where T : class
        {
            return resolver.ResolveWithParameters<T>(new IArgument[0]);
        }
    }
}
