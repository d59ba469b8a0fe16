namespace WELBETOR.RalreRio.Plugins.Core.AutomationVariables
{
    /// <summary>
    /// Names of the preview document's variables that show a profile's values: each
    /// stands under its own name.
    /// </summary>
    public static class Variables
    {
        public const string ProfileArea = nameof(ProfileArea);

        public const string ProfileHeight = nameof(ProfileHeight);

        public const string ProfileMass = nameof(ProfileMass);

        public const string ProfileName = nameof(ProfileName);

        public const string ProfileRadius = nameof(ProfileRadius);

        public const string ProfileTransitionRadius = nameof(ProfileTransitionRadius);

        public const string ProfileUMeter = nameof(ProfileUMeter);

        public const string ProfileWidth = nameof(ProfileWidth);
    }
}
