namespace Localization
{
    /// <summary>The railing commands' captions (hidden strings in the product); each accessor returns its own name.</summary>
    internal static class CommandCaptions
    {
        public static string GetRailingCaption() => nameof(GetRailingCaption);
        public static string GetEditCaption() => nameof(GetEditCaption);
        public static string GetManipulateCaption() => nameof(GetManipulateCaption);
        public static string GetCustomPostsCaption() => nameof(GetCustomPostsCaption);
    }
}
