namespace Sessions
{
    /// <summary>
    /// A node (point or LCS) stored as a joint point of the bolted connection, by its object id.
    /// </summary>
    public class ObjectLink
    {
        private readonly ulong objectId;

        public ObjectLink(ulong objectId)
        {
            this.objectId = objectId;
        }

        /// <summary>The node's object id.</summary>
        public ulong A() => objectId;

        /// <summary>The node's id (040's SelectionCommand's name).</summary>
        public ulong ObjectId => objectId;
    }
}
