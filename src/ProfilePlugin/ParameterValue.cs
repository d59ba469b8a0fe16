namespace ProfilePlugin
{
    /// <summary>A constructor value by its type, as the plug-in hands it to the container: 030's typed constructor argument.</summary>
    internal class ParameterValue<T> : Bootstrap.TypedConstructorArgument<T>
    {
        public ParameterValue(T value) : base(value)
        {
        }
    }
}
