/*
 * Declares resolution by type, with arguments, by binding name, for all bindings, and release of
 * an instance.
 */
using System.Collections.Generic;

namespace Bootstrap
{
    public interface IResolver
    {
        T Resolve<T>() where T : class;
        T ResolveWithParameters<T>(IArgument[] iface) where T : class;
        T ResolveNamed<T>(string name, params IArgument[] parameters) where T : class;
        IEnumerable<T> ResolveAll<T>(params IArgument[] parameters) where T : class;
        bool Release2(object instance);
    }
}
