// Part of the Ninject stand-in (see README); not Ninject's own code.
using System;
using Ninject.Activation;
using Ninject.Planning.Targets;

namespace Ninject.Parameters
{
    /// <summary>Gives every constructor parameter of exactly the given type the callback's value, asked anew for each one.</summary>
    public class TypeMatchingConstructorArgument : IParameter
    {
        private readonly Type type;
        private readonly Func<IContext, ITarget, object> callback;

        public TypeMatchingConstructorArgument(Type constructorArgumentType, Func<IContext, ITarget, object> valueCallback)
        {
            type = constructorArgumentType ?? throw new ArgumentNullException(nameof(constructorArgumentType));
            callback = valueCallback ?? throw new ArgumentNullException(nameof(valueCallback));
        }

        public bool AppliesTo(IContext context, ITarget target)
        {
            return target.Type == type;
        }

        public object GetValue(IContext context, ITarget target)
        {
            return callback(context, target);
        }
    }
}
