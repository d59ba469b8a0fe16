namespace App.Extrusion
{
    /// <summary>Where the hole pattern's hole tool fragment is: in the plug-in's library folder, under a hidden file name (its own name).</summary>
    public static class FragmentPaths
    {
        public static string GetLibraryFolder() => global::A.PluginSettings.LibraryPath + System.IO.Path.DirectorySeparatorChar;

        public static string GetHoleToolFile() => nameof(GetHoleToolFile);
    }
}
