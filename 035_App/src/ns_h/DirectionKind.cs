namespace h
{
    /// <summary>
    /// Which of the three ways of forming the direction the placement panel's list holds (written for the build from
    /// its callers, in the order of the list's items).
    /// </summary>
    public enum DirectionKind
    {
        First,
        Second,
        Third
    }
}
