namespace f
{
    /// <summary>
    /// How a rod's label is aligned at its position.
    /// </summary>
    public enum RulerAlignment
    {
        Left,
        Center,
        Right
    }
}
