using System.Collections.Generic;
using Bootstrap;

namespace c
{
    /// <summary>
    /// 009's name for the services its commands and panels are built with (ApplicationContext's A/Get/Resolve over
    /// 030's resolver); it is the resolver itself too, as the commands hand it to 042's SelectionCommand.
    /// </summary>
    public class ServiceLocator : ApplicationContext, IResolver
    {
        private readonly IResolver resolver;

        public ServiceLocator(IResolver resolver) : base(resolver)
        {
            this.resolver = resolver;
        }

        T IResolver.Resolve<T>() => resolver.Resolve<T>();

        T IResolver.ResolveWithParameters<T>(IArgument[] iface) => resolver.ResolveWithParameters<T>(iface);

        T IResolver.ResolveNamed<T>(string name, params IArgument[] parameters) => resolver.ResolveNamed<T>(name, parameters);

        IEnumerable<T> IResolver.ResolveAll<T>(params IArgument[] parameters) => resolver.ResolveAll<T>(parameters);

        bool IResolver.Release2(object instance) => resolver.Release2(instance);
    }
}
