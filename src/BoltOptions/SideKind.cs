namespace BoltOptions
{
    /// <summary>
    /// The side of the array a value refers to, offered in the side combo box.
    /// </summary>
    public enum SideKind
    {
        A,
        B,
        C,
        D
    }
}
