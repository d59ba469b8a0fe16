namespace BoltOptions
{
    /// <summary>
    /// The type offered in the type combo boxes of the parameter dialogs.
    /// </summary>
    public enum ComboKind
    {
        A,
        B,
        C,
        D
    }
}
