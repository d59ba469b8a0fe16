namespace Dialogs
{
    /// <summary>
    /// The values are set explicitly, so reordering the members keeps their numbers.
    /// </summary>
    public enum ItemFormat : int
    {
        Default = 0,
        Compact = 1,
        Extended = 2,
        Full = 3,
        Custom = 4,
    }
}
