using Bootstrap;

namespace c
{
    /// <summary>
    /// 006's name for a constructor value handed to the container when a service is resolved: 030's
    /// TypedConstructorArgument (the value goes to the constructor parameter of type T).
    /// </summary>
    public class ResolveArgument<T> : TypedConstructorArgument<T>, ResolveArgument
    {
        public ResolveArgument(T value) : base(value)
        {
        }
    }
}
