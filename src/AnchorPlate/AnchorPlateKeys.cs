namespace AnchorPlate
{
    /// <summary>
    /// The names the anchor plates are marked with (attributes of the plate fragments: the ids of the mirror, the anchor,
    /// the original, the source, the base face and work plane, the LCS name, the plate type) and the LCSs of the plate's
    /// library part they are placed on; hidden strings, each its own name.
    /// </summary>
    public static class AnchorPlateKeys
    {
        public static readonly string MirrorFragmentAttribute = nameof(MirrorFragmentAttribute);
        public static readonly string AnchorFragmentAttribute = nameof(AnchorFragmentAttribute);
        public static readonly string AnchorOwnerAttribute = nameof(AnchorOwnerAttribute);
        public static readonly string OriginalFragmentAttribute = nameof(OriginalFragmentAttribute);
        public static readonly string SourceFragmentAttribute = nameof(SourceFragmentAttribute);
        public static readonly string BaseFaceAttribute = nameof(BaseFaceAttribute);
        public static readonly string WorkplaneAttribute = nameof(WorkplaneAttribute);
        public static readonly string LcsNameAttribute = nameof(LcsNameAttribute);
        public static readonly string PlateTypeAttribute = nameof(PlateTypeAttribute);
        public static readonly string MirrorLcsName = nameof(MirrorLcsName);
        public static readonly string SourceMirrorLcsName = nameof(SourceMirrorLcsName);
        public static readonly string AnchorLcsName = nameof(AnchorLcsName);

        /// <summary>How a plate is placed: at a picked point (an LCS made there) or at an LCS of the source fragment.</summary>
        public enum AttachMode
        {
            ToPoint,
            ToSource
        }

        /// <summary>
        /// Takes the layout settings into the plate: the ending of the plate's connection follows the settings' first
        /// ending.
        /// </summary>
        public static void ApplySettings(FragmentSet settings, AnchorPlateData plate)
        {
            if (settings == null || plate == null || settings.GetEndings().Length == 0)
                return;
            PlacementHelper.CopyEnding(plate.GetGeometry().GetEnding(), settings.GetEndings()[0]);
        }
    }
}
