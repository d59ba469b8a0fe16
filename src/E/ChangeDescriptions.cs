namespace E
{
    /// <summary>Hidden texts of the plug-in's operations (type names, change captions, group names): each is its own name.</summary>
    public static class ChangeDescriptions
    {
        public static string Ba() => nameof(Ba);

        public static string TypeName() => nameof(TypeName);

        public static string GetUpdateCaption() => nameof(GetUpdateCaption);

        public static string GetRefreshCaption() => nameof(GetRefreshCaption);

        public static string GetGroupName() => nameof(GetGroupName);
    }
}
