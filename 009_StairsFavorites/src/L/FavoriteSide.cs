namespace L
{
    /// <summary>The stringer an options page edits (written for the build from its callers).</summary>
    public enum FavoriteSide
    {
        Left,
        Right
    }
}
