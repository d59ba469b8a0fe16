using A;

namespace k
{
    /// <summary>A change message of 009's stairs panels (written for the build from its senders and receivers): the dialog shows the defaults again.</summary>
    public class ShowDefaultsMessage : IChangeMessage
    {
    }
}
