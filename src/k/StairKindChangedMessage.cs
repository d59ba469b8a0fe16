using A;

namespace k
{
    /// <summary>A change message of 009's stairs panels: the stair kind was chosen.</summary>
    public class StairKindChangedMessage : IChangeMessage
    {
    }
}
