namespace c
{
    /// <summary>A value handed to a constructor the container resolves (030's typed constructor argument).</summary>
    public class ValueArgument<T> : ResolveArgument<T>
    {
        public ValueArgument(T value) : base(value)
        {
        }
    }
}
