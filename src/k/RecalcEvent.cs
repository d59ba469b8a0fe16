using A;

namespace k
{
    /// <summary>A change message of 009's stairs panels: the flights were recalculated.</summary>
    public class RecalcEvent : IChangeMessage
    {
    }
}
