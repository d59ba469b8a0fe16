namespace WELBETOR.RalreRio.IoC
{
    /// <summary>A constructor value by its type, as 033 hands it to the container: 030's typed constructor argument.</summary>
    public class ConstructorArgument<T> : Bootstrap.TypedConstructorArgument<T>
    {
        public ConstructorArgument(T value) : base(value)
        {
        }
    }
}
