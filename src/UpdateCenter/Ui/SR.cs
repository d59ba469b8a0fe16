namespace UpdateCenter.Ui
{
    /// <summary>
    /// The update center's texts: the server address, read from the plug-in's settings file, and the
    /// query parts of its links (each accessor returns its own name).
    /// </summary>
    internal static class SR
    {
        /// <summary>The update server's address on this machine, where the settings file names none.</summary>
        private const string DefaultUpdateCenterUri = "http://localhost:8080/";

        /// <summary>
        /// The update server's address: the entry UpdateCenterUri of the section UpdateCenter in the plug-in's
        /// settings file (006's SettingsProvider), else this machine's.
        /// </summary>
        public static string UpdateCenterUri
        {
            get
            {
                string value = E.SettingsProvider.A().a().a(nameof(UpdateCenter), nameof(UpdateCenterUri));
                return value.Length == 0 ? DefaultUpdateCenterUri : value;
            }
        }

        public static string AppUpdatesVersionsListFileUriQueryStringText => nameof(AppUpdatesVersionsListFileUriQueryStringText);

        public static string AppReleaseInfoRemoteUriQueryStringFormat => nameof(AppReleaseInfoRemoteUriQueryStringFormat);

        public static string ArgumentNullExceptionUpdateReleaseVersionParameterText => nameof(ArgumentNullExceptionUpdateReleaseVersionParameterText);

        public static string DownloadingUriMpNameQueryStringParameterText => nameof(DownloadingUriMpNameQueryStringParameterText);
    }
}
