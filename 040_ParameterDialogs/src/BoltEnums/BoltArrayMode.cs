namespace BoltEnums
{
    /// <summary>
    /// The mode of a bolt array offered in the main combo box; the texts of modes D and E are single choices.
    /// </summary>
    public enum BoltArrayMode
    {
        A,
        B,
        C,
        D,
        E,
        F
    }
}
