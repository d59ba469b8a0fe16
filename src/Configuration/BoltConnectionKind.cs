namespace Configuration
{
    /// <summary>
    /// The kind of bolt connection the configuration window sets up (its layout of slots follows it).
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
