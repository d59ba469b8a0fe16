// Part of the Ninject stand-in (see README); not Ninject's own code.
using System;

namespace Ninject.Activation
{
    /// <summary>One request for a service, made by Get/GetAll or for a constructor parameter.</summary>
    public interface IRequest
    {
        /// <summary>The service asked for.</summary>
        Type Service { get; }

        /// <summary>The request whose constructor needed this one; null for a request made by Get/GetAll.</summary>
        IRequest ParentRequest { get; }
    }
}
