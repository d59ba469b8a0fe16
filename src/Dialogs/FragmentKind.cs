namespace Dialogs
{
    /// <summary>
    /// The values are set explicitly, so reordering the members keeps their numbers.
    /// </summary>
    public enum FragmentKind : int
    {
        Primary = 0,

        Secondary = 1,
    }
}
