namespace Sessions
{
    /// <summary>
    /// What a step of the mating-part build came from: the first call, an
    /// operation or an external fragment reached from a step, a left or right face, a part or a point.
    /// </summary>
    public enum ChangeKind
    {
        Initial,
        Operation,
        External,
        LeftFace,
        RightFace,
        Part,
        Point
    }
}
