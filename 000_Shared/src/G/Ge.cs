namespace G
{
    /// <summary>
    /// Which end of a rod a cut is for: its start, its end, or the end nearest a joint point (c, G).
    /// </summary>
    public enum Ge
    {
        A,
        B,
        c,
        G
    }
}
