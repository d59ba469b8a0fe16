namespace BoltEnums
{
    /// <summary>
    /// The mode of a bolt array offered in the main combo box; the texts of modes D and E are single choices.
    /// The readable names share the letters' values as the callers group them: the linear
    /// family A, B, D, E (ComboItemFactory and the panel treat them alike), circular C, custom F (offered only on
    /// request).
    /// </summary>
    public enum BoltArrayMode
    {
        A,
        B,
        C,
        D,
        E,
        F,
        Linear = A,
        Rectangular = A,
        Grid = A,
        Staggered = B,
        Circular = C,
        OneSided = D,
        SingleRow = D,
        Row = D,
        TwoSided = E,
        SingleColumn = E,
        Column = E,
        Custom = F
    }
}
