namespace Sessions
{
    /// <summary>
    /// The axis of the bolted connection: an edge or an LCS, by object id (0 when not set).
    /// </summary>
    public class ElementSlot
    {
        private ulong edgeId;
        private ulong lcsId;

        /// <summary>The axis edge id.</summary>
        public ulong a() => edgeId;

        /// <summary>Sets the axis edge id.</summary>
        public void a(ulong id) => edgeId = id;

        /// <summary>The axis LCS id.</summary>
        public ulong B() => lcsId;

        /// <summary>Sets the axis LCS id.</summary>
        public void B(ulong id) => lcsId = id;

        // The bolted-connection command's names of the axis (040's SelectionCommand, the readable twin): the edge or
        // the LCS, and which of the two it is taken from.
        public ulong EdgeId => edgeId;

        public ulong LcsId => lcsId;

        public ParameterDialogs.AxisSelection.Mode Mode { get; set; }
    }
}
