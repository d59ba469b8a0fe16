namespace A
{
    /// <summary>
    /// The paths of the designer posts as the bend builder names them (its AppPaths, BendLineBuilder.Settings): h() the root a
    /// post document's path starts from, unresolved (the folder the railings' path settings point at by default, the
    /// one SettingsStore gives without a saved file); the rest are the shared program paths.
    /// </summary>
    public static class PostPaths
    {
        public static string h() => AppPaths.H;

        private static readonly string InstallFolder = System.IO.Path.GetDirectoryName(typeof(PostPaths).Assembly.Location) ?? string.Empty;

        /// <summary>The folder of the label parts beside the plug-in, ending with the separator (a label's name and
        /// extension are appended to it).</summary>
        public static string GetLabelsDirectory() => System.IO.Path.Combine(InstallFolder, nameof(GetLabelsDirectory)) + System.IO.Path.DirectorySeparatorChar;

        /// <summary>The folder of the railing's part fragments beside the plug-in, ending with the separator.</summary>
        public static string GetFragmentsDirectory() => System.IO.Path.Combine(InstallFolder, nameof(GetFragmentsDirectory)) + System.IO.Path.DirectorySeparatorChar;

        /// <summary>The file of the linked connector part in that folder (named after itself).</summary>
        public static string GetConnectorFileName() => nameof(GetConnectorFileName);
    }
}
