namespace App.Ranges
{
    /// <summary>
    /// Mode of an element's state and of display options; Default is where both start.
    /// </summary>
    public enum ModeKind
    {
        Default,
        aKA,
    }
}
