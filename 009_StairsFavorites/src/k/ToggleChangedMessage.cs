using A;

namespace k
{
    /// <summary>A change message of 009's stairs panels (written for the build from its senders and receivers): one of the options panel's two switches changed.</summary>
    public class ToggleChangedMessage : IChangeMessage
    {
    }
}
