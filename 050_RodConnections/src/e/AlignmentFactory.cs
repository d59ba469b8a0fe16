namespace e
{
    /// <summary>
    /// Finds how two linked fragments' rods stand to each other: the point where their axes meet (null
    /// when they are parallel).
    /// </summary>
    public static class AlignmentFactory
    {
    }
}
