namespace Attachments
{
    /// <summary>
    /// The parameters of a bolted connection's mark (as 018's mating-part builder reads them): its layout,
    /// which holds the thread. A new handle has a default layout; the builder reads and resets its values.
    /// </summary>
    public class ReferenceHandle
    {
        private readonly ConnectionLayout layout = new ConnectionLayout();

        /// <summary>The layout of the connection.</summary>
        public ConnectionLayout j() => layout;

        /// <summary>The layout (040's bolted-connection command's name of j()).</summary>
        public ConnectionLayout Layout => layout;
    }
}
