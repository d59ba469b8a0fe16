namespace UpdateCenter.Ui
{
    /// <summary>
    /// The update center's hidden texts: the server address and the query parts of its links
    /// (written for the build from its callers; each accessor returns its own name).
    /// </summary>
    internal static class SR
    {
        public static string UpdateCenterUri => nameof(UpdateCenterUri);

        public static string AppUpdatesVersionsListFileUriQueryStringText => nameof(AppUpdatesVersionsListFileUriQueryStringText);

        public static string AppReleaseInfoRemoteUriQueryStringFormat => nameof(AppReleaseInfoRemoteUriQueryStringFormat);

        public static string ArgumentNullExceptionUpdateReleaseVersionParameterText => nameof(ArgumentNullExceptionUpdateReleaseVersionParameterText);

        public static string DownloadingUriMpNameQueryStringParameterText => nameof(DownloadingUriMpNameQueryStringParameterText);
    }
}
