using J;

namespace Sessions
{
    /// <summary>
    /// A fragment operation that joined the bolted connection: its mark, the operation, face, node, owning part and LCS
    /// ids (0 = none), the section it joined in and how.
    /// </summary>
    public class OperationLink
    {
        private readonly PickResult mark;
        private readonly ulong operationId;
        private readonly ulong faceId;
        private readonly ulong nodeId;
        private readonly ulong ownerId;
        private readonly ulong lcsId;
        private readonly int section;
        private readonly ChangeMode mode;

        public OperationLink(PickResult mark, ulong operationId, ulong faceId, ulong nodeId, ulong ownerId, ulong lcsId, int section, ChangeMode mode)
        {
            this.mark = mark;
            this.operationId = operationId;
            this.faceId = faceId;
            this.nodeId = nodeId;
            this.ownerId = ownerId;
            this.lcsId = lcsId;
            this.section = section;
            this.mode = mode;
        }

        /// <summary>The mark.</summary>
        public PickResult A() => mark;

        /// <summary>The operation id.</summary>
        public ulong a() => operationId;

        /// <summary>The face id.</summary>
        public ulong B() => faceId;

        /// <summary>The node id.</summary>
        public ulong b() => nodeId;

        /// <summary>The owning part's id.</summary>
        public ulong C() => ownerId;

        /// <summary>The LCS id.</summary>
        public ulong c() => lcsId;

        /// <summary>The section (plate) the bolt joined in.</summary>
        public int D() => section;

        /// <summary>The arrangement the bolt array editor shows the bolt in: the command makes linear arrays.</summary>
        public BoltLayouts.ArrangementKind d() => BoltLayouts.ArrangementKind.Linear;

        // The bolted-connection command's names of the link (040's SelectionCommand, the readable twin).
        public PickResult Mark => mark;

        public ulong SourceId => operationId;

        public ulong FaceId => faceId;

        public ulong NodeId => nodeId;

        public ulong OwnerId => ownerId;

        public ulong LcsId => lcsId;
    }
}
