/*
 * Adds an import file filter to the application's import/export dialog and, when the chosen file
 * has the matching extension, deserializes it as a MetalExportTo3D XML document and hands it to
 * MetalImporter. The logger and profile record repository are resolved from the service provider
 * once, at construction, and the repository is passed to each importer created. The dialog-showing
 * hook registers the filter, and the dialog-shown hook does the import afterwards. The lifecycle
 * and UI overrides do nothing, and the module adds no menu items.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;
using WELBETOR.RalreRio.Plugins.Import.TmfFiles;
using MetalImport.StringResources;
using TFlex;
using TFlex.Command;
using TFlex.Model;

namespace MetalImport
{
    public class Import3DPlugin : App.Selection.ApplicationModule
    {
        private readonly NLog.ILogger logger;

        private readonly App.Commands.MainPlugin modelContext;

        private readonly Bootstrap.IResolver serviceProvider;

        private readonly Profiles.IRecordRepository rodCatalog;

        public const string SchemaNamespace = "http://www.tenado.de/XMLSchema_ExportToImport3D.xsd";

        /// <summary>
        /// Both services are resolved here, so the resolver must already have the logger and record
        /// repository registered.
        /// </summary>
        public Import3DPlugin(App.Commands.MainPlugin modelContext, Bootstrap.IResolver serviceProvider)
        {
            this.modelContext = modelContext;
            this.serviceProvider = serviceProvider;
            this.logger = this.serviceProvider.Resolve<NLog.ILogger>();
            this.rodCatalog = this.serviceProvider.Resolve<Profiles.IRecordRepository>();
        }

        public override void Dispose()
        {
        }

        public override void Start()
        {
        }

        public override void BindCommandUI(CommandUI commandUI)
        {
        }

        public override void OpenDocument(Document document, int value)
        {
        }

        public override IEnumerable<App.Selection.ToolbarEntry> GetMenuItems()
        {
            return Array.Empty<App.Selection.ToolbarEntry>();
        }

        public override void OnImportExportDialogShowing(ShowingImportExportDialogEventArgs args)
        {
            if (args == null)
            {
                return;
            }
            int num = M.ImportDefaults.FilterType;
            string value = string.Empty;
            string value2 = string.Empty;
            args.AddFilter(ResourceKeys.LookupString83(), num, value, value2);
        }

        public override void OnImportExportDialogShown(ImportExportDialogShownEventArgs args)
        {
            if (args == null)
            {
                return;
            }
            string filePath = args.FilePath;
            if (string.IsNullOrWhiteSpace(filePath))
            {
                return;
            }
            // The comparison ignores case, so the extension matches in upper or lower case; files
            // with any other extension are ignored.
            if (!string.Equals(Path.GetExtension(filePath), ResourceKeys.LookupString84(), StringComparison.OrdinalIgnoreCase))
            {
                return;
            }
            this.logger.Info(ResourceKeys.LookupString85());
            using (StreamReader streamReader = new StreamReader(filePath))
            {
                XmlSerializer xmlSerializer = null;
                try
                {
                    // If construction throws, the error is logged and the serializer stays null,
                    // which the check below turns into a reported error and an early return.
                    xmlSerializer = new XmlSerializer(typeof(MetalExportTo3D), ResourceKeys.LookupString86());
                }
                catch (Exception ex)
                {
                    this.logger.Error(ex, ResourceKeys.LookupString87());
                }
                if (xmlSerializer == null)
                {
                    this.logger.Error(ResourceKeys.LookupString89());
                    App.Commands.DiagnosticsHelper.Report(null, E.ErrorMessages.t());
                    return;
                }
                MetalExportTo3D metalExport = xmlSerializer.Deserialize(streamReader) as MetalExportTo3D;
                this.logger.Info(ResourceKeys.LookupString88());
                // A new importer is built for each file, sharing the repository resolved at
                // construction.
                MetalImporter importer = new MetalImporter(this.rodCatalog);
                importer.ImportModel(metalExport, null);
            }
        }
    }
}
