// Part of the Ninject stand-in (see README); not Ninject's own code.
namespace Ninject.Activation
{
    /// <summary>What a ToMethod callback or a parameter's value callback is told about the activation.</summary>
    public interface IContext
    {
        IKernel Kernel { get; }

        IRequest Request { get; }
    }
}
