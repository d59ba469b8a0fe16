namespace BoltOptions
{
    /// <summary>
    /// The type offered in the type combo boxes of the parameter dialogs. None is the panel's name of the round hole
    /// (A, which both lists offer first): with it the slot's fields are disabled.
    /// </summary>
    public enum ComboKind
    {
        A,
        B,
        C,
        D,
        None = A
    }
}
