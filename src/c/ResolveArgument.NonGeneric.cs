using Bootstrap;

namespace c
{
    /// <summary>
    /// A constructor value of any type, as 001 lists them for the container (in an array): each
    /// ResolveArgument&lt;T&gt; is one.
    /// </summary>
    public interface ResolveArgument : IArgument
    {
    }
}
