// Part of the Ninject stand-in (see README); not Ninject's own code.
namespace Ninject.Modules
{
    /// <summary>A set of bindings the kernel loads.</summary>
    public interface INinjectModule
    {
        /// <summary>The name the kernel knows the module by; HasModule asks for it.</summary>
        string Name { get; }

        /// <summary>Called by the kernel when it loads the module.</summary>
        void OnLoad(IKernel kernel);
    }
}
