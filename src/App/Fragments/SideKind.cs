namespace App.Fragments
{
    /// <summary>Which side of the railing a child plate command places the plate on (None: where the plate itself says).</summary>
    public enum SideKind
    {
        None,
        Left,
        Right,
        LeftReversed,
        RightReversed,
    }
}
