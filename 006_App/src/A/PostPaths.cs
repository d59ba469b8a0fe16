namespace A
{
    /// <summary>
    /// The paths of the designer posts as the bend builder names them (its AppPaths, BendLineBuilder.6): h() the root a
    /// post document's path starts from, unresolved (the folder the railings' path settings point at by default, the
    /// one SettingsStore gives without a saved file); the rest are the shared program paths.
    /// </summary>
    public static class PostPaths
    {
        public static string h() => AppPaths.H;
    }
}
