// Part of the Ninject stand-in (see README); not Ninject's own code.
using System;
using System.Collections.Generic;
using Ninject.Activation;
using Ninject.Parameters;

namespace Ninject.Planning.Bindings
{
    /// <summary>One binding of a service: what it hands out, for how long, under which name, with which arguments.</summary>
    internal sealed class Binding
    {
        public Binding(Type service)
        {
            Service = service;
        }

        /// <summary>The bound service; an open generic type definition for an open generic binding.</summary>
        public Type Service { get; }

        /// <summary>The class to build (open generic for an open generic binding); null when Method hands out the instance.</summary>
        public Type Implementation { get; set; }

        public Func<IContext, object> Method { get; set; }

        public bool Singleton { get; set; }

        public string Name { get; set; }

        public List<IParameter> Parameters { get; } = new List<IParameter>();

        /// <summary>The singletons built, by requested (closed) service.</summary>
        public Dictionary<Type, object> Instances { get; } = new Dictionary<Type, object>();

        /// <summary>The class to build for a request of the given service.</summary>
        public Type ImplementationFor(Type service)
        {
            if (Implementation != null && Implementation.IsGenericTypeDefinition)
                return Implementation.MakeGenericType(service.GetGenericArguments());
            return Implementation;
        }
    }
}
