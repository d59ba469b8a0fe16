// Part of the Ninject stand-in (see README); not Ninject's own code.
namespace Ninject.Syntax
{
    /// <summary>Says how long an instance of a binding lives.</summary>
    public interface IBindingInSyntax<T>
    {
        /// <summary>One instance per binding (per closed type for an open generic binding).</summary>
        IBindingNamedWithOrOnSyntax<T> InSingletonScope();

        /// <summary>A new instance for every activation (the default).</summary>
        IBindingNamedWithOrOnSyntax<T> InTransientScope();
    }
}
