// Part of the Ninject stand-in (see README); not Ninject's own code.
using System;
using Ninject.Planning.Bindings;

namespace Ninject.Activation
{
    internal sealed class Request : IRequest
    {
        public Request(Type service, Request parent, Binding binding)
        {
            Service = service;
            Parent = parent;
            Binding = binding;
        }

        public Type Service { get; }

        public IRequest ParentRequest
        {
            get { return Parent; }
        }

        public Request Parent { get; }

        /// <summary>The binding chosen to answer the request.</summary>
        public Binding Binding { get; }

        /// <summary>The chain of services from this request up to Get, for error messages.</summary>
        public override string ToString()
        {
            return Parent == null ? Service.ToString() : Service + " <- " + Parent;
        }
    }
}
