using J;

namespace Sessions
{
    /// <summary>
    /// An operation of an external fragment that joined the bolted connection: the external fragment's handle, the
    /// inner operation's mark, and the operation, face, node, owning part and LCS ids (0 = none), with its section.
    /// </summary>
    public class ReferenceLink
    {
        private readonly PickResult handle;
        private readonly PickResult mark;
        private readonly ulong operationId;
        private readonly ulong faceId;
        private readonly ulong nodeId;
        private readonly ulong ownerId;
        private readonly ulong lcsId;
        private readonly int section;

        public ReferenceLink(PickResult handle, PickResult mark, ulong operationId, ulong faceId, ulong nodeId, ulong ownerId, ulong lcsId, int section)
        {
            this.handle = handle;
            this.mark = mark;
            this.operationId = operationId;
            this.faceId = faceId;
            this.nodeId = nodeId;
            this.ownerId = ownerId;
            this.lcsId = lcsId;
            this.section = section;
        }

        /// <summary>The inner operation's mark.</summary>
        public PickResult a() => mark;

        /// <summary>The face id.</summary>
        public ulong b() => faceId;

        /// <summary>The node id.</summary>
        public ulong C() => nodeId;

        /// <summary>The owning part's id.</summary>
        public ulong c() => ownerId;

        /// <summary>The LCS id.</summary>
        public ulong D() => lcsId;

        // The bolted-connection command's names of the link (040's SelectionCommand, the readable twin).
        public PickResult Mark => mark;

        public ulong FaceId => faceId;

        public ulong NodeId => nodeId;

        public ulong OwnerId => ownerId;

        public ulong LcsId => lcsId;

    }
}
