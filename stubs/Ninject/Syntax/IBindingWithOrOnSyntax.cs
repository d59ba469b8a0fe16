// Part of the Ninject stand-in (see README); not Ninject's own code.
using System;
using Ninject.Parameters;

namespace Ninject.Syntax
{
    /// <summary>Adds constructor arguments to a binding.</summary>
    public interface IBindingWithOrOnSyntax<T>
    {
        /// <summary>The value goes to every constructor parameter of exactly this type.</summary>
        IBindingWithOrOnSyntax<T> WithConstructorArgument(Type type, object value);

        IBindingWithOrOnSyntax<T> WithParameter(IParameter parameter);
    }
}
