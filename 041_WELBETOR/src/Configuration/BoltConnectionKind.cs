namespace Configuration
{
    /// <summary>
    /// TODO
    /// </summary>
    public enum BoltConnectionKind
    {
        Bolt,
        Screw,
        Stud,
        StudBolt,
        Anchor,
        Plug,
        Plugin,
        SacrificialBolt
    }
}
