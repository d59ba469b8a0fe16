using A;

namespace k
{
    /// <summary>A change message of 009's stairs panels: a stringer option was switched.</summary>
    public class OptionStateMessage : IChangeMessage
    {
    }
}
