namespace App.Settings
{
    /// <summary>The user's folders of the grating plug-in: GetFolder(name) the folder of that name in the plug-in's user data folder (042's AppPaths.b).</summary>
    internal static class FolderPaths
    {
        public static string GetFolder(string name) => System.IO.Path.Combine(global::A.AppPaths.b, name);
    }
}
