namespace L
{
    /// <summary>
    /// The handrail's kind as the options tab offers it: 057's StairConfig.Kind (a Rotation: Back, Neutral, Forward,
    /// Extended), value for value.
    /// </summary>
    public enum ChoiceValue
    {
        None = -1,
        First,
        Second,
        Third
    }
}
