// Part of the Ninject stand-in (see README); not Ninject's own code.
using System;

namespace Ninject.Planning.Targets
{
    /// <summary>The constructor parameter a value is sought for.</summary>
    public interface ITarget
    {
        string Name { get; }

        Type Type { get; }
    }
}
