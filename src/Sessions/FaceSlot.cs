namespace Sessions
{
    /// <summary>
    /// One of the two faces that bound the bolted connection (left or right): the face's id, the node it was reached
    /// from and the part that owns it. An id of 0 means "not set".
    /// </summary>
    public class FaceSlot
    {
        private ulong faceId;
        private ulong nodeId;
        private ulong partId;

        /// <summary>Stores a face with the node it was reached from and its owning part.</summary>
        public void A(ulong face, ulong node, ulong part)
        {
            faceId = face;
            nodeId = node;
            partId = part;
        }

        /// <summary>The face id.</summary>
        public ulong a() => faceId;

        /// <summary>The node id.</summary>
        public ulong B() => nodeId;

        /// <summary>The owning part's id.</summary>
        public ulong b() => partId;

        /// <summary>Sets the owning part's id.</summary>
        public void b(ulong part) => partId = part;

        /// <summary>Empties the slot.</summary>
        public void C() => A(0uL, 0uL, 0uL);

        // The bolted-connection command's names of the slot (040's SelectionCommand, the readable twin).
        public ulong FaceId => faceId;

        public ulong NodeId => nodeId;

        public ulong PartId
        {
            get => partId;
            set => partId = value;
        }

        public void Clear() => C();
    }
}
