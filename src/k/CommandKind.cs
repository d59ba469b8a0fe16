namespace k
{
    /// <summary>
    /// The stair command's current step. Its value is the index of the
    /// selection-filter group the command switches to (PickCommandBase: "the enum values have to match the group
    /// numbers used in AddFilters"): the two-object pick's first and second object are groups 1 and 2, the
    /// coordinate-system pick's right and left object groups 3 and 4, the stair command's apply-from-a-beam modes
    /// the groups 7, 12 and 13 it adds (in the order of their names bWI, bWN, bWO, which the step page raises for
    /// both sides, the right and the left stringer). The other names are the automenu's and prompt's kinds.
    /// </summary>
    public enum CommandKind
    {
        Idle = 0,
        None = Idle,
        FirstObject = 1,
        SecondObject = 2,
        RightObject = 3,
        LeftObject = 4,
        ApplyBoth = 7,
        bWI = ApplyBoth,
        ApplySecond = 12,
        bWN = ApplySecond,
        ApplyFirst = 13,
        bWO = ApplyFirst,
        Steps = 20,
        Platform,
        Railing,
        Stringer,
        Support,
        Landing,
        Confirmation,
        Parameters,
        Preview,
        WIDTH,
        HEIGHT,
        STEP,
        CORDON,
        RINGING,
        SCREW,
        FORTA,
        STOCK,
        ESTIMATE,
        FAVORITES,
        STENOGRAMMA
    }
}
