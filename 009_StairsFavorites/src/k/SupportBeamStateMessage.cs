using A;

namespace k
{
    /// <summary>A change message of 009's stairs panels (written for the build from its senders and receivers): the support beam was switched.</summary>
    public class SupportBeamStateMessage : IChangeMessage
    {
    }
}
