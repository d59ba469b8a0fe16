using A;

namespace k
{
    /// <summary>A change message of 009's stairs panels (written for the build from its senders and receivers): a flight's step count changed.</summary>
    public class CountChangedMessage : IChangeMessage
    {
    }
}
