// Part of the Ninject stand-in (see README); not Ninject's own code.
using System;
using Ninject.Planning.Bindings;
using Ninject.Syntax;

namespace Ninject.Modules
{
    /// <summary>Base of the project's modules: Load adds bindings to the kernel loading the module.</summary>
    public abstract class NinjectModule : INinjectModule
    {
        /// <summary>The kernel that loads the module; null until it is loaded.</summary>
        public IKernel Kernel { get; private set; }

        /// <summary>The module's type full name.</summary>
        public virtual string Name
        {
            get { return GetType().FullName; }
        }

        /// <summary>Adds the module's bindings; a module without bindings need not override it.</summary>
        public virtual void Load()
        {
        }

        public void OnLoad(IKernel kernel)
        {
            if (kernel == null)
                throw new ArgumentNullException(nameof(kernel));
            Kernel = kernel;
            Load();
        }

        public IBindingToSyntax<T> Bind<T>()
        {
            return new BindingBuilder<T>(NewBinding(typeof(T)));
        }

        /// <summary>Binds a service given as a type; an open generic type binds all its closed forms.</summary>
        public IBindingToSyntax<object> Bind(Type service)
        {
            if (service == null)
                throw new ArgumentNullException(nameof(service));
            return new BindingBuilder<object>(NewBinding(service));
        }

        private Binding NewBinding(Type service)
        {
            var kernel = Kernel as StandardKernel;
            if (kernel == null)
                throw new InvalidOperationException("Module " + Name + ": Bind needs the module to be loaded into a StandardKernel.");
            return kernel.AddBinding(service);
        }
    }
}
