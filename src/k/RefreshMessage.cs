using A;

namespace k
{
    /// <summary>A change message of 009's stairs panels: the preset changed: panels show it again.</summary>
    public class RefreshMessage : IChangeMessage
    {
    }
}
