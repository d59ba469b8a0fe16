namespace App.Settings
{
    /// <summary>
    /// Where the grating plug-in keeps its files: Bh() the folder of the plug-in's templates (the folder it is installed
    /// in, ending with the separator), g() the grating template's file name (a hidden string: its own name), f() the name
    /// of the user's folder the gratings are saved in (a hidden string: its own name).
    /// </summary>
    internal static class PathKeys
    {
        public static string Bh() => System.IO.Path.GetDirectoryName(typeof(PathKeys).Assembly.Location) + System.IO.Path.DirectorySeparatorChar;

        public static string g() => nameof(g);

        public static string f() => nameof(f);
    }
}
