namespace ParameterDialogs.Parts
{
    /// <summary>
    /// The part files the fragment builder puts at a railing fragment's post and corner connectors (FragmentBuilder's
    /// CreateAttachedFragments: a post at each post node, a corner piece where the railing turns). The names are not
    /// known (hidden, as 006's other part names in e.ConnectorConstants): each is its own member's name.
    /// </summary>
    public static class AttachmentNames
    {
        public const string PostNode = nameof(PostNode);

        public const string CornerNode = nameof(CornerNode);
    }
}
