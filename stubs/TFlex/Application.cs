// Stand-in of the CAD host's API (see README).
using System.IO;
using TFlex.Model;
using TFlex.Model.Units;
using System;
using System.Collections.Generic;

namespace TFlex
{
    /// <summary>The host application: its open documents and units.</summary>
    public static class Application
    {
        public static Documents Documents { get; } = new Documents();

        public static ApplicationUnits Units { get; } = new ApplicationUnits();

        public static Document NewDocument()
        {
            Document document = new Document();
            Documents.Add(document);
            ActiveDocument = document;
            foreach (var plugin in Plugins.ToArray())
                plugin.RaiseNewDocumentCreated(new DocumentEventArgs(document));
            return document;
        }

        /// <summary>Opens an existing file as a document; the stand-in reads no content from it.</summary>
        public static Document OpenDocument(string fileName, OpenDocumentOptions options)
        {
            if (string.IsNullOrEmpty(fileName) || !File.Exists(fileName))
                return null;
            string path = Path.GetFullPath(fileName);
            if (options == null || !options.ForceNewObject)
            {
                foreach (Document open in Documents)
                    if (string.Equals(open.FileName, path, System.StringComparison.OrdinalIgnoreCase))
                        return open;
            }
            Document document = new Document(path, options != null && options.ReadOnly, options == null || options.Visible);
            Documents.Add(document);
            return document;
        }

        /// <summary>The full path of an existing file, or null.</summary>
        public static string FindPathName(string fileName)
        {
            if (string.IsNullOrEmpty(fileName) || !File.Exists(fileName))
                return null;
            return Path.GetFullPath(fileName);
        }
        public static void ShowHelp() { }

        /// <summary>How many locks of the user interface's updates are held (LockUpdateUI until the lock is disposed).</summary>
        public static int UpdateUILocks { get; private set; }

        public static IDisposable LockUpdateUI(Document document)
        {
            UpdateUILocks++;
            return new UpdateUILock();
        }

        private sealed class UpdateUILock : IDisposable
        {
            private bool disposed;

            public void Dispose()
            {
                if (disposed) return;
                disposed = true;
                UpdateUILocks--;
            }
        }

        /// <summary>Host side: the loaded plug-ins (each registers itself when created).</summary>
        public static List<Plugin> Plugins { get; } = new List<Plugin>();

        /// <summary>Host side: the macro assemblies plug-ins added.</summary>
        public static List<string> MacrosIndirectAssemblies { get; } = new List<string>();

        public static MainWindow ActiveMainWindow { get; set; }

        public static Document ActiveDocument { get; set; }

        public static string SystemPath { get; set; } = AppDomain.CurrentDomain.BaseDirectory;

        public static Version Version { get; set; } = new Version(17, 0);

        public static LibraryConfigurations LibraryConfigurations { get; } = new LibraryConfigurations();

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
        }

        /// <summary>The stand-in host answers "not licensed" for every code.</summary>
        public static bool GetCustomLicenseStatus(uint code)
        {
            return false;
        }

        /// <summary>
        /// A new document from a prototype file; the stand-in reads no file: when the prototype is open, the new document
        /// gets its pages (by name). The new document becomes the active one.
        /// </summary>
        public static Document NewDocument(string prototypePath, bool visible)
        {
            Document prototype = string.IsNullOrEmpty(prototypePath) ? null : System.Linq.Enumerable.FirstOrDefault(Documents,
                open => string.Equals(open.FileName, Path.GetFullPath(prototypePath), System.StringComparison.OrdinalIgnoreCase));
            ActiveDocument = NewDocument();
            if (prototype != null)
                foreach (Page page in prototype.GetPages())
                    new Page(ActiveDocument) { Name = page.Name };
            return ActiveDocument;
        }

        /// <summary>A new document from a template file; the stand-in reads no file. The new document becomes the active one.</summary>
        public static Document NewDocument(string templateName)
        {
            ActiveDocument = NewDocument();
            return ActiveDocument;
        }

        /// <summary>A new blank document, which becomes the active one.</summary>
        public static Document NewDocument(bool model3D, bool visible)
        {
            ActiveDocument = NewDocument();
            return ActiveDocument;
        }

        /// <summary>
        /// Host side: the import dialog. As it opens, each plug-in adds its filters; once the user has chosen a file, each
        /// plug-in is told which. Returns the dialog's filters.
        /// </summary>
        public static ShowingImportExportDialogEventArgs ShowImportDialog(string chosenFilePath)
        {
            var showing = new ShowingImportExportDialogEventArgs();
            foreach (var plugin in Plugins.ToArray())
                plugin.RaiseShowingImportDialog(showing);
            var shown = new ImportExportDialogShownEventArgs { FilePath = chosenFilePath };
            foreach (var plugin in Plugins.ToArray())
                plugin.RaiseImportDialogShown(shown);
            return showing;
        }

        /// <summary>The icon the host shows for a document file; the stand-in has none for any path.</summary>
        public static System.Drawing.Icon GetDocumentIcon(string path) => null;
    
        /// <summary>The host's settings.</summary>
        public static ApplicationSettings Settings { get; } = new ApplicationSettings();

        /// <summary>How file links are refreshed when a document is opened.</summary>
        public enum FileLinksRefreshMode
        {
            Update,
            CachedUpdate,
        }

        public static FileLinksRefreshMode FileLinksAutoRefresh { get; set; }

        /// <summary>Opens an existing file as a document, shown or not, for reading only or not.</summary>
        public static Document OpenDocument(string fileName, bool visible, bool readOnly) => OpenDocument(fileName, new OpenDocumentOptions { Visible = visible, ReadOnly = readOnly });

        public static Document OpenDocument(string fileName, bool visible) => OpenDocument(fileName, new OpenDocumentOptions { Visible = visible });

        /// <summary>Opens an existing file as a visible document; null when there is no such file.</summary>
        public static Document OpenDocument(string fileName) => OpenDocument(fileName, new OpenDocumentOptions());

        /// <summary>Opens a fragment's file as a document of its own (null when there is no such file).</summary>
        public static Document OpenFragmentDocument(string fileName, bool readOnly, bool invisible)
        {
            return OpenDocument(fileName, new OpenDocumentOptions { ReadOnly = readOnly, Visible = !invisible });
        }
    
        /// <summary>Lets the host process its pending window messages (nothing waits here).</summary>
        public static void DoEvents()
        {
        }
}
}
