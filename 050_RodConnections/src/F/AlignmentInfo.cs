namespace F
{
    /// <summary>
    /// How two rods stand to each other: the point where their axes meet.
    /// </summary>
    public class AlignmentInfo
    {
    }
}
