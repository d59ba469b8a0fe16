using Bootstrap;

namespace c
{
    /// <summary>
    /// A constructor value of any type, as 001 lists them for the container (written for the build from its caller,
    /// which builds an array of them): each ResolveArgument&lt;T&gt; is one.
    /// </summary>
    public interface ResolveArgument : IArgument
    {
    }
}
