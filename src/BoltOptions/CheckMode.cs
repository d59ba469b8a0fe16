namespace BoltOptions
{
    /// <summary>
    /// Whether all distances of one direction of a bolt array are identical: On, Off, or A (neither set: the panel's
    /// check box shows its third state).
    /// </summary>
    public enum CheckMode
    {
        A,
        On,
        Off
    }
}
