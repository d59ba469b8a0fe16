using A;

namespace k
{
    /// <summary>A change message of 009's stairs panels: the stage was switched.</summary>
    public class StageStateMessage : IChangeMessage
    {
    }
}
