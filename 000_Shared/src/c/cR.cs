namespace c
{
    /// <summary>
    /// A constructor argument of type T for the container (036's and 012's: 030's TypedConstructorArgument under its
    /// one-letter name).
    /// </summary>
    public class cR<T> : Bootstrap.TypedConstructorArgument<T>
    {
        public cR(object value) : base(value)
        {
        }
    }
}
