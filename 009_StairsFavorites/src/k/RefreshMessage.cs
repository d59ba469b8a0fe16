using A;

namespace k
{
    /// <summary>A change message of 009's stairs panels (written for the build from its senders and receivers): the preset changed: panels show it again.</summary>
    public class RefreshMessage : IChangeMessage
    {
    }
}
