using A;

namespace k
{
    /// <summary>A change message of 009's stairs panels: the preset was loaded anew: every control is rebuilt.</summary>
    public class ReloadMessage : IChangeMessage
    {
    }
}
