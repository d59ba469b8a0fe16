// Part of the Ninject stand-in (see README); not Ninject's own code.
namespace Ninject.Activation
{
    internal sealed class Context : IContext
    {
        public Context(IKernel kernel, IRequest request)
        {
            Kernel = kernel;
            Request = request;
        }

        public IKernel Kernel { get; }

        public IRequest Request { get; }
    }
}
