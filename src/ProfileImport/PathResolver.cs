namespace ProfileImport
{
    internal static class PathResolver
    {
        /// <summary>
        /// The full path of the file an archive's link names, or null when there is no such file.
        /// </summary>
        public static string Resolve(string unresolvedPath) => TFlex.Application.FindPathName(unresolvedPath);
    }
}
