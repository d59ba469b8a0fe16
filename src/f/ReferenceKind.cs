namespace f
{
    /// <summary>What a rod was picked by (in 039's trimming): its body, or a sketch's loop or outline.</summary>
    public enum ReferenceKind
    {
        Body,
        Loop,
        Outline,
    }
}
