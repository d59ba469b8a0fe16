using A;

namespace k
{
    /// <summary>A change message of 009's stairs panels: the support beam was switched.</summary>
    public class SupportBeamStateMessage : IChangeMessage
    {
    }
}
