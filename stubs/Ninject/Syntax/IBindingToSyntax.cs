// Part of the Ninject stand-in (see README); not Ninject's own code.
using System;
using Ninject.Activation;

namespace Ninject.Syntax
{
    /// <summary>Says what a binding hands out.</summary>
    public interface IBindingToSyntax<T>
    {
        /// <summary>The bound service is itself the class to build.</summary>
        IBindingWhenInNamedWithOrOnSyntax<T> ToSelf();

        IBindingWhenInNamedWithOrOnSyntax<TImplementation> To<TImplementation>() where TImplementation : T;

        /// <summary>The class to build, given as a type; an open generic type when the service is one.</summary>
        IBindingWhenInNamedWithOrOnSyntax<T> To(Type implementation);

        /// <summary>The instance comes from the method, called with the context of each activation.</summary>
        IBindingWhenInNamedWithOrOnSyntax<T> ToMethod(Func<IContext, T> method);
    }
}
