namespace J
{
    /// <summary>What a label's box marks in the railing's preview: a connector (a post's place) or a leader.</summary>
    public enum LabelKind
    {
        Connector,
        Leader,
    }
}
