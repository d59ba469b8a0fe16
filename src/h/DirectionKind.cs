namespace h
{
    /// <summary>
    /// Which of the three ways of forming the direction the placement panel's list holds (in the order of the list's
    /// items).
    /// </summary>
    public enum DirectionKind
    {
        First,
        Second,
        Third
    }
}
