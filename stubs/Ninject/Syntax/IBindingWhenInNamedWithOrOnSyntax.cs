// Part of the Ninject stand-in (see README); not Ninject's own code.
namespace Ninject.Syntax
{
    /// <summary>What follows To, ToSelf and ToMethod: a scope, a name or constructor arguments.</summary>
    public interface IBindingWhenInNamedWithOrOnSyntax<T> : IBindingInSyntax<T>, IBindingNamedWithOrOnSyntax<T>
    {
    }
}
