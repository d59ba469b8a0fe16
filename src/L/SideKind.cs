namespace L
{
    /// <summary>The side a flight's steps are bound from
    /// (its callers offer A and B): a flight's length mode (057's Variant, by value: U() reads it, A(kind) sets it).</summary>
    public enum SideKind
    {
        A,
        B,

        // The first side under the panels' other name (a flight's default length mode).
        None = A
    }
}
