namespace BeamDistribution
{
    public static class ModelConverter
    {
        /// <summary>
        /// The profile description of a beam, taken as a copy so later edits of the beam do not
        /// change it.
        /// </summary>
        public static PointValue GetProfile(PointValue rod)
        {
            var profile = new PointValue { FixPoint = rod.FixPoint };
            profile.SetProfile(rod.Profile);
            profile.SetMaterial(rod.Material);
            return profile;
        }

        /// <summary>
        /// The beam of a picked beam operation: the catalogue's profile of the
        /// operation's fragment file, with the fragment's material; null without a fragment.
        /// </summary>
        public static PointValue GetBeam(D.OperationResult result, Profiles.IRecordRepository catalogue)
        {
            var fragment = result?.Fragment;
            if (fragment == null)
                return null;
            var point = new PointValue();
            point.SetProfile(catalogue.FindFirst(profile => string.Equals(profile.FilePath, fragment.FilePath, System.StringComparison.OrdinalIgnoreCase)));
            point.SetMaterial(fragment.MaterialName);
            return point;
        }

        private static readonly FixPointDefault fixPointDefault = new FixPointDefault();

        /// <summary>The fix point new beams take.</summary>
        public static FixPointDefault GetFixPointDefault() => fixPointDefault;

        /// <summary>
        /// The fix points a beam of the profile can take: without a profile only
        /// the default one, with one also its start.
        /// </summary>
        public static FixPointMode[] GetFixPointModes(Status.SteelSection profile)
        {
            return profile == null ? new[] { FixPointMode.Default } : new[] { FixPointMode.Default, FixPointMode.Start };
        }
    }
}
