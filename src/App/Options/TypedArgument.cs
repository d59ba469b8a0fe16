namespace App.Options
{
    /// <summary>A constructor value handed to the container by its type (030's TypedConstructorArgument).</summary>
    internal class TypedArgument<T> : Bootstrap.TypedConstructorArgument<T>
    {
        public TypedArgument(object value) : base(value)
        {
        }
    }
}
