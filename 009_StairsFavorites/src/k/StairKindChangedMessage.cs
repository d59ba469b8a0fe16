using A;

namespace k
{
    /// <summary>A change message of 009's stairs panels (written for the build from its senders and receivers): the stair kind was chosen.</summary>
    public class StairKindChangedMessage : IChangeMessage
    {
    }
}
