namespace k
{
    /// <summary>
    /// Where the stair command takes its placement from (kx in the
    /// command). The ribbon button starts it as SelectFirstObject, the value 0 the command tests for "from the
    /// document's current selection", and the preset editor built with it first loads the active favourite
    /// (APPLY_FOR_ALL_STEPS, the same start under the editor's name); any pick makes it Interactive; Manual is
    /// the start whose undo text differs.
    /// </summary>
    public enum CommandMode
    {
        SelectFirstObject = 0,
        APPLY_FOR_ALL_STEPS = SelectFirstObject,
        Interactive = 1,
        Manual = 2
    }
}
