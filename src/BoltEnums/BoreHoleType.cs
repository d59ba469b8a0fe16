namespace BoltEnums
{
    /// <summary>
    /// None is the only member and has the value 0, so every unset field of this type reads None.
    /// </summary>
    public enum BoreHoleType
    {
        None
    }
}
