namespace c
{
    /// <summary>
    /// A constructor argument of type T for the container (written for the build from its callers, 036 and 012: 030's
    /// TypedConstructorArgument under its one-letter name).
    /// </summary>
    public class cR<T> : Bootstrap.TypedConstructorArgument<T>
    {
        public cR(object value) : base(value)
        {
        }
    }
}
