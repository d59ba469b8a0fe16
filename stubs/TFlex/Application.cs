// Stand-in of the CAD host's API (see README).
using System;
using System.Collections.Generic;
using TFlex.Model;

namespace TFlex
{
    public static class Application
    {
        /// <summary>Host side: the loaded plug-ins (each registers itself when created).</summary>
        public static List<Plugin> Plugins { get; } = new List<Plugin>();

        /// <summary>Host side: the documents open in the host.</summary>
        public static List<Document> OpenDocuments { get; } = new List<Document>();

        /// <summary>Host side: the macro assemblies plug-ins added.</summary>
        public static List<string> MacrosIndirectAssemblies { get; } = new List<string>();

        private static readonly Dictionary<uint, bool> customLicenses = new Dictionary<uint, bool>();

        public static MainWindow ActiveMainWindow { get; set; }

        public static Document ActiveDocument { get; set; }

        public static string SystemPath { get; set; } = AppDomain.CurrentDomain.BaseDirectory;

        public static Version Version { get; set; } = new Version(17, 0);

        public static LibraryConfigurationCollection LibraryConfigurations { get; } = new LibraryConfigurationCollection();

        public static void TerminateAllCommands()
        {
        }

        public static void AddMacrosIndirectAssembly(string path)
        {
            MacrosIndirectAssemblies.Add(path);
        }

        /// <summary>Registers a custom licence code; the stand-in host grants none.</summary>
        public static void InitializeCustomLicense(uint code)
        {
            customLicenses[code] = false;
        }

        /// <summary>The stand-in host answers "not licensed" for every code.</summary>
        public static bool GetCustomLicenseStatus(uint code)
        {
            return false;
        }

        /// <summary>Host side: creates a new document, makes it active and tells the plug-ins.</summary>
        public static Document NewDocument()
        {
            var document = new Document();
            OpenDocuments.Add(document);
            ActiveDocument = document;
            foreach (var plugin in Plugins.ToArray())
                plugin.RaiseNewDocumentCreated(new DocumentEventArgs(document));
            return document;
        }
    }
}
