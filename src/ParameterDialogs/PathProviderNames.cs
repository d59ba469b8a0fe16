using App.Naming;

namespace ParameterDialogs
{
    /// <summary>
    /// The custom-post library's path as the posts settings dialog reads it from the container
    /// (A&lt;IPathProvider&gt;().A().A()): the path provider's library settings, and their root folder (where
    /// CustomPostStorage saves the posts).
    /// </summary>
    internal static class PathProviderNames
    {
        public static SavedPathSettings A(this IPathProvider provider) => provider.GetLibrary();

        public static string A(this SavedPathSettings settings) => settings?.RootPath;
    }
}
