using Bootstrap;

namespace c
{
    /// <summary>
    /// 009's name for a constructor value handed to the container when a service is resolved: 030's
    /// TypedConstructorArgument (the value goes to the constructor parameter of type T).
    /// </summary>
    public class Argument<T> : TypedConstructorArgument<T>
    {
        public Argument(T value) : base(value)
        {
        }
    }
}
