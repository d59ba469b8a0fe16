using A;

namespace k
{
    /// <summary>A change message of 009's stairs panels: one of the options panel's two switches changed.</summary>
    public class ToggleChangedMessage : IChangeMessage
    {
    }
}
