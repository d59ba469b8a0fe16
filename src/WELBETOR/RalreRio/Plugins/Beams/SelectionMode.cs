namespace WELBETOR.RalreRio.Plugins.Beams
{
    /// <summary>
    /// The mode of a beam on a path or of one of its profile's parameters: how it
    /// is trimmed, how the profiles are aligned, the point it is fixed by. The files of 037 name the modes in several
    /// ways and no code maps one onto another, so each name used is its own member: the trim selector's (the default
    /// of its profile, with an offset, through, or not at all; global), the trim table's (isolated, in a row,
    /// continuous), the command's (with cutting, by the projected plane), the alignment window's (along X, Y, Z) and the
    /// favourite's fix points (the middle, the lower right).
    /// </summary>
    public enum SelectionMode
    {
        Default,
        Offset,
        Through,
        NoTrim,
        IsolatedTrimming,
        RowTrimming,
        ContinuousTrimming,
        WithCutting,
        ByProjectedPlane,
        Global,
        bXALigning,
        bYALigning,
        bZALigning,
        Middle2D,
        LowerRight_RIGHT,
    }
}
