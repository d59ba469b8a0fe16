using System.IO;

namespace WELBETOR.RalreRio.Plugins.BoltConnections.ConfigurationUi.BoreHoleConfig
{
    /// <summary>
    /// The hole panel's preview drawings (its callers join a folder and a file
    /// name): the folder lies in the bolt-connection catalogue's folder (DataService.Folder); the file names are hidden
    /// strings, each its own name.
    /// </summary>
    internal static class DrawingPaths
    {
        public static string SimpleBoreHoleDocumentPath => Path.Combine(global::Configuration.DataService.Folder, nameof(SimpleBoreHoleDocumentPath)) + Path.DirectorySeparatorChar;

        public static string HackSaw => nameof(HackSaw);

        public static string FlatPart => nameof(FlatPart);

        public static string DrillingHaftHole => nameof(DrillingHaftHole);
    }
}
