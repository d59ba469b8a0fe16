using System.IO;

namespace WELBETOR.RalreRio
{
    /// <summary>
    /// Folders of the files the plug-in ships: the configuration folder
    /// lies beside the plug-in's assembly and is named after its field, like A.AppPaths' files.
    /// </summary>
    public static class ResourcePaths
    {
        public static string ConfigDir = Path.Combine(Path.GetDirectoryName(typeof(ResourcePaths).Assembly.Location) ?? string.Empty, nameof(ConfigDir));
    }
}
