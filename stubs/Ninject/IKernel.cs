// Part of the Ninject stand-in (see README); not Ninject's own code.
using System.Collections.Generic;
using Ninject.Modules;
using Ninject.Parameters;

namespace Ninject
{
    /// <summary>The container: loads modules and hands out instances of the bound services.</summary>
    public interface IKernel
    {
        /// <summary>Loads each module in turn; a module whose Name is already loaded is refused.</summary>
        void Load(params INinjectModule[] modules);

        bool HasModule(string name);

        /// <summary>One instance of T from its first unnamed binding (else its first binding), or a self-binding of a concrete class.</summary>
        T Get<T>(params IParameter[] parameters);

        /// <summary>One instance of T from its first binding with the given name.</summary>
        T Get<T>(string name, params IParameter[] parameters);

        /// <summary>One instance from every binding of T, in binding order.</summary>
        IEnumerable<T> GetAll<T>(params IParameter[] parameters);

        /// <summary>Forgets (and disposes, if disposable) a singleton the kernel holds; false when it holds no such instance.</summary>
        bool Release(object instance);
    }
}
