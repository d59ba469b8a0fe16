namespace Sessions
{
    /// <summary>
    /// How an operation link joined the build: through a plain fragment or through a group.
    /// </summary>
    public enum ChangeMode
    {
        None,
        Fragment,
        Group,
        Assembly = Group
    }
}
