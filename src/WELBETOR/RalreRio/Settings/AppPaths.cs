using System.IO;

namespace WELBETOR.RalreRio.Settings
{
    /// <summary>
    /// The folders 033 keeps custom profiles' drawings in and takes their templates from (the
    /// program's paths, A.AppPaths): the user's data folder, and the folder of the built-in catalogue beside the plug-in.
    /// </summary>
    public static class AppPaths
    {
        public static string AppDataPath => global::A.AppPaths.b;

        public static string RegularProfilesFolder => Path.GetDirectoryName(global::A.AppPaths.d);
    }
}
