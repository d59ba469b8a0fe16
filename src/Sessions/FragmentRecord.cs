using States;

namespace Sessions
{
    /// <summary>
    /// A mating part of the bolted connection: the part's object id, the node and face it was reached through, its
    /// section (0 = first group, 1 and 2 = parts picked directly or through the right face), how it joined, and whether
    /// it needs a clearance hole.
    /// </summary>
    public class FragmentRecord
    {
        private readonly ulong partId;
        private ulong nodeId;
        private ulong faceId;
        private int section;
        private Visibility visibility;
        private bool clearance;

        public FragmentRecord(ulong partId, ulong nodeId, ulong faceId, int section, Visibility visibility, bool clearance)
        {
            this.partId = partId;
            this.nodeId = nodeId;
            this.faceId = faceId;
            this.section = section;
            this.visibility = visibility;
            this.clearance = clearance;
        }

        /// <summary>The part's object id.</summary>
        public ulong A() => partId;

        /// <summary>The node id.</summary>
        public ulong a() => nodeId;

        /// <summary>Sets the node id.</summary>
        public void a(ulong node) => nodeId = node;

        /// <summary>The face id.</summary>
        public ulong B() => faceId;

        /// <summary>Sets the face id.</summary>
        public void B(ulong face) => faceId = face;

        /// <summary>The section.</summary>
        public int b() => section;

        /// <summary>Moves the part to another section.</summary>
        public void a(int value) => section = value;

        /// <summary>Sets how the part joined.</summary>
        public void a(Visibility value) => visibility = value;

        /// <summary>Sets whether the part needs a clearance hole.</summary>
        public void a(bool value) => clearance = value;

        // The bolted-connection command's names of the record (040's SelectionCommand, the readable twin).
        public ulong PartId => partId;

        public ulong NodeId => nodeId;

        public ulong FaceId => faceId;

        public int ModelIndex
        {
            get => section;
            set => section = value;
        }

        public Visibility Mode
        {
            get => visibility;
            set => visibility = value;
        }

        public bool NeedsClearance
        {
            get => clearance;
            set => clearance = value;
        }
    }
}
