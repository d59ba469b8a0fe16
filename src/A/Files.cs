using System.IO;

namespace A
{
    /// <summary>
    /// 006's template folders (TemplateSynchronizer restores the per-user copies from the installed
    /// originals): the originals lie beside the plug-in's assembly, the user's copies in the user's data
    /// folder (AppPaths.b). Each is named after its own member.
    /// </summary>
    internal static class Files
    {
        public static string DefaultTemplatesDirectory = Path.Combine(Path.GetDirectoryName(typeof(Files).Assembly.Location) ?? string.Empty, nameof(DefaultTemplatesDirectory));

        public static string FactoryTemplatesDirectory = Path.Combine(AppPaths.b, nameof(FactoryTemplatesDirectory));
    }
}
