// Part of the Ninject stand-in (see README); not Ninject's own code.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using Ninject.Activation;
using Ninject.Modules;
using Ninject.Parameters;
using Ninject.Planning.Bindings;
using Ninject.Planning.Targets;

namespace Ninject
{
    /// <summary>
    /// The container. Bindings of a service are kept in the order they were made. A class is built through
    /// its public constructor with the most parameters that can all be given: by a parameter that applies,
    /// by a binding (or a self-binding of a concrete class), as a collection of all bindings of the element
    /// type (IEnumerable&lt;T&gt;, T[], lists), or by its default value.
    /// </summary>
    public class StandardKernel : IKernel
    {
        private static readonly IParameter[] NoParameters = new IParameter[0];

        private static readonly Type[] CollectionTypes =
        {
            typeof(IEnumerable<>), typeof(ICollection<>), typeof(IList<>), typeof(List<>),
            typeof(IReadOnlyCollection<>), typeof(IReadOnlyList<>),
        };

        private readonly object sync = new object();
        private readonly Dictionary<Type, List<Binding>> bindings = new Dictionary<Type, List<Binding>>();
        private readonly Dictionary<Type, Binding> selfBindings = new Dictionary<Type, Binding>();
        private readonly Dictionary<string, INinjectModule> modules = new Dictionary<string, INinjectModule>();

        public StandardKernel(params INinjectModule[] modules)
        {
            Load(modules);
        }

        public void Load(params INinjectModule[] modules)
        {
            if (modules == null)
                throw new ArgumentNullException(nameof(modules));
            lock (sync)
            {
                foreach (var module in modules)
                {
                    if (module == null)
                        throw new ArgumentNullException(nameof(modules), "A module to load is null.");
                    if (this.modules.ContainsKey(module.Name))
                        throw new NotSupportedException("A module named " + module.Name + " is already loaded.");
                    this.modules.Add(module.Name, module);
                    module.OnLoad(this);
                }
            }
        }

        public bool HasModule(string name)
        {
            lock (sync)
                return name != null && modules.ContainsKey(name);
        }

        public T Get<T>(params IParameter[] parameters)
        {
            return (T)Resolve(typeof(T), null, parameters, null);
        }

        public T Get<T>(string name, params IParameter[] parameters)
        {
            if (name == null)
                throw new ArgumentNullException(nameof(name));
            return (T)Resolve(typeof(T), name, parameters, null);
        }

        public IEnumerable<T> GetAll<T>(params IParameter[] parameters)
        {
            return ResolveAll(typeof(T), parameters, null).Cast<T>().ToArray();
        }

        public bool Release(object instance)
        {
            lock (sync)
            {
                foreach (var binding in bindings.Values.SelectMany(list => list))
                {
                    var held = binding.Instances.Where(pair => ReferenceEquals(pair.Value, instance)).Select(pair => pair.Key).ToList();
                    if (held.Count == 0)
                        continue;
                    binding.Instances.Remove(held[0]);
                    (instance as IDisposable)?.Dispose();
                    return true;
                }
                return false;
            }
        }

        /// <summary>Adds an empty binding of the service for a module to fill in.</summary>
        internal Binding AddBinding(Type service)
        {
            var binding = new Binding(service);
            lock (sync)
            {
                if (!bindings.TryGetValue(service, out var list))
                    bindings.Add(service, list = new List<Binding>());
                list.Add(binding);
            }
            return binding;
        }

        private object Resolve(Type service, string name, IParameter[] parameters, Request parent)
        {
            lock (sync)
            {
                var candidates = BindingsOf(service);
                Binding binding;
                if (name != null)
                {
                    binding = candidates.FirstOrDefault(b => b.Name == name);
                }
                else
                {
                    var element = ElementType(service);
                    if (candidates.Count == 0 && element != null)
                        return Collection(service, element, ResolveAll(element, parameters, parent));
                    // A request without a name takes the first unnamed binding, else the first
                    // named one. Ninject instead throws an ActivationException when more than one
                    // binding matches.
                    binding = candidates.FirstOrDefault(b => b.Name == null) ?? candidates.FirstOrDefault() ?? SelfBinding(service);
                }
                var request = new Request(service, parent, binding);
                if (binding == null)
                    throw new InvalidOperationException("No binding" + (name == null ? "" : " named '" + name + "'") + " of " + request + ".");
                return Activate(request, parameters);
            }
        }

        private List<object> ResolveAll(Type service, IParameter[] parameters, Request parent)
        {
            lock (sync)
                return BindingsOf(service).Select(binding => Activate(new Request(service, parent, binding), parameters)).ToList();
        }

        private List<Binding> BindingsOf(Type service)
        {
            var result = new List<Binding>();
            if (bindings.TryGetValue(service, out var exact))
                result.AddRange(exact);
            if (service.IsGenericType && !service.IsGenericTypeDefinition && bindings.TryGetValue(service.GetGenericTypeDefinition(), out var open))
                result.AddRange(open);
            return result;
        }

        private Binding SelfBinding(Type service)
        {
            if (!IsSelfBindable(service))
                return null;
            if (!selfBindings.TryGetValue(service, out var binding))
                selfBindings.Add(service, binding = new Binding(service) { Implementation = service });
            return binding;
        }

        private static bool IsSelfBindable(Type type)
        {
            return type.IsClass && !type.IsAbstract && !type.IsArray && !type.IsByRef && !type.IsPointer
                && !type.ContainsGenericParameters && type != typeof(string);
        }

        private static Type ElementType(Type type)
        {
            if (type.IsArray)
                return type.GetArrayRank() == 1 ? type.GetElementType() : null;
            if (type.IsGenericType && CollectionTypes.Contains(type.GetGenericTypeDefinition()))
                return type.GetGenericArguments()[0];
            return null;
        }

        private static object Collection(Type type, Type element, List<object> items)
        {
            IList result = type.IsArray
                ? Array.CreateInstance(element, items.Count)
                : (IList)Activator.CreateInstance(typeof(List<>).MakeGenericType(element));
            for (int i = 0; i < items.Count; i++)
            {
                if (type.IsArray)
                    result[i] = items[i];
                else
                    result.Add(items[i]);
            }
            return result;
        }

        private object Activate(Request request, IParameter[] parameters)
        {
            var binding = request.Binding;
            if (binding.Singleton && binding.Instances.TryGetValue(request.Service, out var existing))
                return existing;
            for (var ancestor = request.Parent; ancestor != null; ancestor = ancestor.Parent)
            {
                if (ancestor.Binding == binding && ancestor.Service == request.Service)
                    throw new InvalidOperationException("Cyclic dependency: " + request + ".");
            }

            var context = new Context(this, request);
            object instance;
            if (binding.Method != null)
            {
                instance = binding.Method(context);
            }
            else
            {
                var type = binding.ImplementationFor(request.Service);
                if (type == null)
                    throw new InvalidOperationException("The binding of " + binding.Service + " names nothing to hand out (no To, ToSelf or ToMethod): " + request + ".");
                instance = Construct(type, context, binding.Parameters.Concat(parameters ?? NoParameters).ToList());
            }
            if (binding.Singleton)
                binding.Instances[request.Service] = instance;
            return instance;
        }

        private object Construct(Type type, Context context, List<IParameter> parameters)
        {
            if (type.IsAbstract || type.IsInterface)
                throw new InvalidOperationException(type + " is abstract and cannot be built: " + context.Request + ".");
            // Constructors marked [Inject] get no preference here, unlike Ninject, which picks
            // them first.
            var constructors = type.GetConstructors(BindingFlags.Public | BindingFlags.Instance)
                .OrderByDescending(c => c.GetParameters().Length).ToList();
            var chosen = constructors.FirstOrDefault(c => c.GetParameters().All(p => CanGive(p, context, parameters)));
            if (chosen == null)
            {
                var missing = constructors.SelectMany(c => c.GetParameters()).FirstOrDefault(p => !CanGive(p, context, parameters));
                throw new InvalidOperationException("No public constructor of " + type + " can be given all its parameters"
                    + (missing == null ? "" : " (nothing for " + missing.ParameterType + " " + missing.Name + ")") + ": " + context.Request + ".");
            }

            var arguments = chosen.GetParameters().Select(p => Give(p, context, parameters)).ToArray();
            try
            {
                return chosen.Invoke(arguments);
            }
            catch (TargetInvocationException e) when (e.InnerException != null)
            {
                ExceptionDispatchInfo.Capture(e.InnerException).Throw();
                throw;
            }
        }

        private bool CanGive(ParameterInfo parameter, Context context, List<IParameter> parameters)
        {
            var target = new ParameterTarget(parameter);
            return parameters.Any(p => p.AppliesTo(context, target)) || CanResolve(parameter.ParameterType) || parameter.HasDefaultValue;
        }

        private bool CanResolve(Type type)
        {
            return BindingsOf(type).Count > 0 || ElementType(type) != null || IsSelfBindable(type);
        }

        private object Give(ParameterInfo parameter, Context context, List<IParameter> parameters)
        {
            var target = new ParameterTarget(parameter);
            var given = parameters.FirstOrDefault(p => p.AppliesTo(context, target));
            if (given != null)
                return given.GetValue(context, target);
            if (CanResolve(parameter.ParameterType))
                return Resolve(parameter.ParameterType, null, null, (Request)context.Request);
            return parameter.DefaultValue;
        }
    }
}
