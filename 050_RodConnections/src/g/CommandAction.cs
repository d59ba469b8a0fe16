namespace g
{
    /// <summary>
    /// The step a rod-connection command is at (picking the first group, the second group, or
    /// applying): the state the builder and the properties windows switch on. The files name its
    /// members in two versions (FirstSelect/PickFirst/First ...); it holds each name used.
    /// </summary>
    public enum CommandAction
    {
        None,
        FirstSelect,
        SecondSelect,
        Apply,
        Create,
        Edit,
        Attach,
        Replace,
        Cancel,
        First,
        Second,
        PickFirst,
        PickSecond
    }
}
