namespace g
{
    /// <summary>
    /// The step a rod-connection command is at (picking the first group, the second group, or
    /// applying): the state the builder and the properties windows switch on. The files name its
    /// members in two forms (FirstSelect/PickFirst/First ...); it holds each name used, the names
    /// of one step as one value: the first group's pick is 1 and the second's 2 (the values the
    /// profile commands of IK/RodsConnections set by number), which MarkingCommand answers as
    /// Attach and Replace.
    /// </summary>
    public enum CommandAction
    {
        None = 0,
        FirstSelect = 1,
        SecondSelect = 2,
        Apply = 3,
        Create = 4,
        Edit = 5,
        Cancel = 6,
        Attach = FirstSelect,
        Replace = SecondSelect,
        First = FirstSelect,
        Second = SecondSelect,
        PickFirst = FirstSelect,
        PickSecond = SecondSelect
    }
}
