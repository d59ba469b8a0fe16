// Part of the Ninject stand-in (see README); not Ninject's own code.
namespace Ninject.Syntax
{
    /// <summary>Names a binding, or adds constructor arguments to it.</summary>
    public interface IBindingNamedWithOrOnSyntax<T> : IBindingWithOrOnSyntax<T>
    {
        /// <summary>The binding serves Get with this name; a Get without a name prefers unnamed bindings.</summary>
        IBindingWithOrOnSyntax<T> Named(string name);
    }
}
