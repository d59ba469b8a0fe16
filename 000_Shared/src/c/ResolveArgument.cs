using Bootstrap;
using Ninject.Parameters;

namespace c
{
    /// <summary>
    /// A constructor value handed to the container by its type (written for the build from its callers in 001 and
    /// 006): 030's typed constructor argument.
    /// </summary>
    public abstract class ResolveArgument : IArgument
    {
        public abstract IParameter Parameter { get; }
    }
}
