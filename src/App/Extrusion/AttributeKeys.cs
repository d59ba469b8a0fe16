namespace App.Extrusion
{
    /// <summary>
    /// Attribute names linking a hole pattern, the objects it makes and the objects it stands on (used by
    /// 049's HolePatternOperation and its provider). The provider reads back
    /// under one name what the operation writes under another, so those names are one: the pattern fragment (Profile),
    /// the first cut tool (Part) and the further ones (CapListBuilder, numbered), the boolean cuts (EntryBuilder,
    /// InsertListBuilder), the faces (Path, InstancePath) and the coordinate system (StartLcs). Every link the operation
    /// keeps starts with LinkPrefix, so the host marks them with it.
    /// </summary>
    public static class AttributeKeys
    {
        public static readonly string LinkPrefix = nameof(LinkPrefix);

        public static readonly string LcsId = LinkPrefix + nameof(LcsId);

        public static readonly string FragmentId = LinkPrefix + nameof(FragmentId);

        public static readonly string SecondFragmentId = LinkPrefix + nameof(SecondFragmentId);

        public static readonly string BooleanOperationId = LinkPrefix + nameof(BooleanOperationId);

        public static readonly string FirstFaceId = LinkPrefix + nameof(FirstFaceId);

        public static readonly string SecondFaceId = LinkPrefix + nameof(SecondFaceId);

        public static readonly string StartLcs = LcsId;

        public static readonly string Profile = FragmentId;

        public static readonly string Part = SecondFragmentId;

        public static readonly string CapListBuilder = SecondFragmentId + Strings.StringTable.Text35();

        public static readonly string EntryBuilder = BooleanOperationId;

        public static readonly string InsertListBuilder = BooleanOperationId + Strings.StringTable.Text35();

        public static readonly string Path = FirstFaceId;

        public static readonly string InstancePath = SecondFaceId;

        /// <summary>On every object the pattern makes: the pattern operation's id.</summary>
        public static readonly string OwnerId = nameof(OwnerId);

        /// <summary>A fragment's operation.</summary>
        public static readonly string OperationPath = OwnerId;

        /// <summary>On the target the pattern stands on: the pattern operation's id.</summary>
        public static readonly string PatternOperationId = nameof(PatternOperationId);
    }
}
