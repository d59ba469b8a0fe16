using A;

namespace k
{
    /// <summary>A change message of 009's stairs panels: a flight's step count changed.</summary>
    public class CountChangedMessage : IChangeMessage
    {
    }
}
