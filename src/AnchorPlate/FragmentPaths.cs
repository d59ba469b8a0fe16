using System.IO;

namespace AnchorPlate
{
    /// <summary>
    /// The library parts the anchor plates insert: the plate's and the
    /// anchor's folder and file; the folder lies beside the plug-in's assembly, the names are hidden strings, each its
    /// own name.
    /// </summary>
    internal static class FragmentPaths
    {
        public static string Folder = Path.Combine(Path.GetDirectoryName(typeof(FragmentPaths).Assembly.Location) ?? string.Empty, nameof(FragmentPaths));

        public static string AnchorFolder() => Folder + Path.DirectorySeparatorChar;

        public static string AnchorFileName() => nameof(AnchorFileName);

        public static string PlateFolder() => Folder + Path.DirectorySeparatorChar;

        public static string PlateFileName() => nameof(PlateFileName);
    }
}
