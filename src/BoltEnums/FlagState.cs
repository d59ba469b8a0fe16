namespace BoltEnums
{
    /// <summary>Whether all distances of one direction of a slotted-hole array are identical.</summary>
    public enum FlagState
    {
        Off,
        On
    }
}
