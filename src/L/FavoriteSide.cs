namespace L
{
    /// <summary>The stringer an options page edits.</summary>
    public enum FavoriteSide
    {
        Left,
        Right
    }
}
