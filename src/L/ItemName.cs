namespace L
{
    /// <summary>
    /// The side a stair platform turns to (used by the platform direction control's
    /// left and right options, a flight's rotation direction, and ParameterBuilder.ToFlag, which gives 1 for Right).
    /// </summary>
    public enum ItemName
    {
        Left,
        Right
    }
}
