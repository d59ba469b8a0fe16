/*
 * Keeps one static Ninject kernel shared by every KernelResolver. Create builds it on the first
 * call from CoreModule plus the given modules, and later loads only modules whose names are not
 * yet loaded. It then returns the IResolver that CoreModule binds. Each resolve method turns
 * IArgument wrappers into Ninject parameters and forwards them to the kernel, so Create must run
 * before any resolve call.
 */
using System.Linq;
using System.Collections.Generic;
using Ninject;
using Ninject.Modules;
using Ninject.Parameters;
using Ninject.Syntax;

using ParameterIFace = Ninject.Parameters.IParameter;

namespace Bootstrap
{
    internal class CoreModule : NinjectModule
    {
        public override void Load()
        {
            // Singleton scope makes repeated Create calls return the same KernelResolver instance.
            Bind<IResolver>().ToMethod(ctx => new KernelResolver()).InSingletonScope();
        }
    }

    public sealed class KernelResolver : IResolver
    {
        private static IKernel gIoC = null;

        public static IResolver Create(params INinjectModule[] modules)
        {
            if (gIoC == null)
            { gIoC = new StandardKernel((new INinjectModule[] { new CoreModule() }).Concat(modules).ToArray<INinjectModule>()); }
            else
            {
                // If the same module is passed to a second Create call, its name is already
                // loaded, so it is skipped.
                foreach (var module in modules)
                { if (!gIoC.HasModule(module.Name)) { gIoC.Load(new[] { module }); } }
            }

            return gIoC.Get<IResolver>();
        }

        //----------------------------------------------------------------------------
        // IResolver
        //----------------------------------------------------------------------------

        internal KernelResolver() { }
        
        public T Resolve<T>() where T : class { return gIoC.Get<T>(); }
        /// <summary>
        /// This parameter has no params modifier, so a null array throws in Select.
        /// </summary>
        public T ResolveWithParameters<T>(IArgument[] parameters) where T : class
        { 	return gIoC.Get<T>(parameters.Select<IArgument, ParameterIFace>(param => param.Parameter).ToArray<ParameterIFace>()); }

        public T ResolveNamed<T>(string name, params IArgument[] parameters) where T : class
        {
            return gIoC.Get<T>(name, parameters.Select<IArgument, ParameterIFace>(param => param.Parameter).ToArray<ParameterIFace>());
        }

        public IEnumerable<T> ResolveAll<T>(params IArgument[] parameters) where T : class
        {
            return gIoC.GetAll<T>(parameters.Select<IArgument, ParameterIFace>(param => param.Parameter).ToArray<ParameterIFace>());
        }

        public bool Release2(object instance) { return gIoC.Release(instance); }
    }
}
