using Bootstrap;
using Ninject.Parameters;

namespace c
{
    /// <summary>The value for the constructor parameter of type T (see ResolveArgument).</summary>
    public class ResolveArgument<T> : ResolveArgument
    {
        private readonly IArgument argument;

        public ResolveArgument(T value)
        {
            argument = new TypedConstructorArgument<T>(value);
        }

        public override IParameter Parameter => argument.Parameter;
    }
}
