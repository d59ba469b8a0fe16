namespace ParameterDialogs
{
    /// <summary>
    /// Only two states; an unset field holds StateIdle because it is zero.
    /// </summary>
    public enum RailingDialogMode
    {
        StateIdle = 0,
        StateActive = 1,
        // The names of the dialogs that build the binder: the usual dialog, and the two-point dimension editor, whose
        // compact binder hides the rows it does not use.
        Default = StateIdle,
        TwoPoints = StateActive,
        Compact = StateActive
    }
}
