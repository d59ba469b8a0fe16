using Bootstrap;

namespace c
{
    /// <summary>
    /// The services a command or dialog is built with, handed on to the objects it makes (fragment
    /// handlers, operation wrappers, input panels): a view of the plug-in's container (030's
    /// resolver) that resolves a named service with constructor values.
    /// </summary>
    public class ServiceContainer : IResolver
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

        /// <summary>001's name for a resolve with constructor values.</summary>
        public T Resolve<T>(params IArgument[] parameters) where T : class
        {
            return resolver.ResolveWithParameters<T>(parameters);
        }

        // The holder serves as 030's resolver itself, where a caller hands it to a call that takes one (001's
        // favourites store).
        T IResolver.Resolve<T>() => resolver.Resolve<T>();

        T IResolver.ResolveWithParameters<T>(IArgument[] parameters) => resolver.ResolveWithParameters<T>(parameters);

        T IResolver.ResolveNamed<T>(string name, params IArgument[] parameters) => resolver.ResolveNamed<T>(name, parameters);

        System.Collections.Generic.IEnumerable<T> IResolver.ResolveAll<T>(params IArgument[] parameters) => resolver.ResolveAll<T>(parameters);

        bool IResolver.Release2(object instance) => resolver.Release2(instance);

        /// <summary>The service of the type (050's windows' name).</summary>
        public T GetService<T>() where T : class => Get<T>();

        /// <summary>The service of the type.</summary>
        public T Get<T>() where T : class
        {
            return resolver.ResolveWithParameters<T>(new IArgument[0]);
        }
    }
}
