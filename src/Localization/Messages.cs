namespace Localization
{
    /// <summary>The railings' message texts (hidden strings in the product); each accessor returns its own name.</summary>
    internal static class Messages
    {
        public static string GetSaveConflictText() => nameof(GetSaveConflictText);
        public static string GetSaveConflictCaption() => nameof(GetSaveConflictCaption);
    }
}
