namespace G
{
    /// <summary>
    /// Whether an operation is one of the plug-in's fragments (Group, a group of fragments, is named by 018's mating-part builder).
    /// </summary>
    public enum ResolveStatus
    {
        None,
        Found,
        Group,
        // 040's names: a bolt fragment, or a bolt assembly (group).
        Fragment = Found,
        Assembly = Group
    }
}
