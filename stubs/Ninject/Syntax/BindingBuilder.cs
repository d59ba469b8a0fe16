// Part of the Ninject stand-in (see README); not Ninject's own code.
using System;
using Ninject.Activation;
using Ninject.Parameters;
using Ninject.Planning.Bindings;

namespace Ninject.Syntax
{
    /// <summary>Fills in one binding through the fluent calls of a module.</summary>
    internal sealed class BindingBuilder<T> : IBindingToSyntax<T>, IBindingWhenInNamedWithOrOnSyntax<T>
    {
        private readonly Binding binding;

        public BindingBuilder(Binding binding)
        {
            this.binding = binding;
        }

        public IBindingWhenInNamedWithOrOnSyntax<T> ToSelf()
        {
            return To(binding.Service);
        }

        public IBindingWhenInNamedWithOrOnSyntax<TImplementation> To<TImplementation>() where TImplementation : T
        {
            To(typeof(TImplementation));
            return new BindingBuilder<TImplementation>(binding);
        }

        public IBindingWhenInNamedWithOrOnSyntax<T> To(Type implementation)
        {
            if (implementation == null)
                throw new ArgumentNullException(nameof(implementation));
            if (implementation.IsGenericTypeDefinition != binding.Service.IsGenericTypeDefinition)
                throw new ArgumentException("Binding " + binding.Service + ": " + implementation + " must be an open generic type exactly when the service is one.", nameof(implementation));
            binding.Implementation = implementation;
            binding.Method = null;
            return this;
        }

        public IBindingWhenInNamedWithOrOnSyntax<T> ToMethod(Func<IContext, T> method)
        {
            if (method == null)
                throw new ArgumentNullException(nameof(method));
            binding.Method = context => method(context);
            binding.Implementation = null;
            return this;
        }

        public IBindingNamedWithOrOnSyntax<T> InSingletonScope()
        {
            binding.Singleton = true;
            return this;
        }

        public IBindingNamedWithOrOnSyntax<T> InTransientScope()
        {
            binding.Singleton = false;
            return this;
        }

        public IBindingWithOrOnSyntax<T> Named(string name)
        {
            binding.Name = name;
            return this;
        }

        public IBindingWithOrOnSyntax<T> WithConstructorArgument(Type type, object value)
        {
            return WithParameter(new TypeMatchingConstructorArgument(type, (context, target) => value));
        }

        public IBindingWithOrOnSyntax<T> WithParameter(IParameter parameter)
        {
            if (parameter == null)
                throw new ArgumentNullException(nameof(parameter));
            binding.Parameters.Add(parameter);
            return this;
        }
    }
}
