namespace WELBETOR.RalreRio.Plugins.Beams
{
    /// <summary>
    /// How a beam on a path is trimmed (written for the build from its callers): the default of its profile, with an
    /// offset, through, or not at all.
    /// </summary>
    public enum SelectionMode
    {
        Default,
        Offset,
        Through,
        NoTrim
    }
}
