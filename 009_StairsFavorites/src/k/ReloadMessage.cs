using A;

namespace k
{
    /// <summary>A change message of 009's stairs panels (written for the build from its senders and receivers): the preset was loaded anew: every control is rebuilt.</summary>
    public class ReloadMessage : IChangeMessage
    {
    }
}
