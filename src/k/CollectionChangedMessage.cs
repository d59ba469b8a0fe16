using A;

namespace k
{
    /// <summary>A change message of 009's stairs panels: the flights or platforms were added or removed.</summary>
    public class CollectionChangedMessage : IChangeMessage
    {
    }
}
