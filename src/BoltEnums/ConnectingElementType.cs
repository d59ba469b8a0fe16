namespace BoltEnums
{
    /// <summary>
    /// The type of a connecting element (bolt set); the callers name no member.
    /// </summary>
    public enum ConnectingElementType
    {
    }
}
