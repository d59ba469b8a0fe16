using A;

namespace k
{
    /// <summary>A change message of 009's stairs panels (written for the build from its senders and receivers): the flights or platforms were added or removed.</summary>
    public class CollectionChangedMessage : IChangeMessage
    {
    }
}
