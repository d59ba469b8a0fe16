// Part of the Ninject stand-in (see README); not Ninject's own code.
using Ninject.Activation;
using Ninject.Planning.Targets;

namespace Ninject.Parameters
{
    /// <summary>A value given for constructor parameters, to Get/GetAll (the requested class's constructor only) or on a binding.</summary>
    public interface IParameter
    {
        /// <summary>Whether the value is for this constructor parameter.</summary>
        bool AppliesTo(IContext context, ITarget target);

        object GetValue(IContext context, ITarget target);
    }
}
