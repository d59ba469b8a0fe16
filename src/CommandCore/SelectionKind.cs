namespace CommandCore
{
    /// <summary>
    /// How an object came into the bolted connection: picked by hand, taken automatically from a picked bolt fragment,
    /// from a bolt assembly, or reached through a node, the first or second face, or a part.
    /// </summary>
    public enum SelectionKind
    {
        Manual,
        Automatic,
        Assembly,
        Node,
        FirstFace,
        SecondFace,
        Part
    }
}
