namespace Localization
{
    /// <summary>
    /// 006's texts of the custom-post window: each returns its own name.
    /// </summary>
    internal static class CustomPosts
    {
        public static string Title => nameof(Title);
    }
}
