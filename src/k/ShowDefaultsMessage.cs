using A;

namespace k
{
    /// <summary>A change message of 009's stairs panels: the dialog shows the defaults again.</summary>
    public class ShowDefaultsMessage : IChangeMessage
    {
    }
}
