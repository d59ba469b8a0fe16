namespace ParameterDialogs
{
    /// <summary>
    /// Only two states; an unset field holds StateIdle because it is zero.
    /// </summary>
    public enum RailingDialogMode
    {
        StateIdle = 0,
        StateActive = 1
    }
}
