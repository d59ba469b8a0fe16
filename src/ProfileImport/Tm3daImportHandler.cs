/*
 * Adds tm3da archives to the host's import dialog. It adds a file filter when the dialog opens.
 * Once a .tm3da file is chosen, it extracts the archive into a fresh temporary folder, reads the
 * fixed-name profile XML through the importer, lets the user pick rows in a dialog and saves those
 * rows. The lifecycle overrides do nothing, and no menu items are offered. The temporary folder is
 * deleted on every path out, after saving has finished.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using WELBETOR.RalreRio.Plugins.Import.Tm3da.Windows;
using ProfileRepository = Profiles.IRecordRepository;
using NLog;
using TFlex;
using TFlex.Command;
using TFlex.Model;

namespace ProfileImport
{
    public class Tm3daImportHandler : App.Selection.ApplicationModule
    {
        private readonly App.Commands.MainPlugin _host;
        private readonly Bootstrap.IResolver _resolver;
        private readonly ILogger _logger;
        private readonly ProfileRepository _repository;
        private readonly IProfileImporter _profileImporter;

        public Tm3daImportHandler(App.Commands.MainPlugin host, Bootstrap.IResolver resolver)
        {
            _host = host;
            _resolver = resolver;
            // The logger, repository and importer are resolved once here and kept for the
            // handler's lifetime.
            _logger = _resolver.Resolve<ILogger>();
            _repository = _resolver.Resolve<ProfileRepository>();
            _profileImporter = _resolver.Resolve<IProfileImporter>();
        }

        public override void Dispose()
        {
        }

        public override void Start()
        {
        }

        public override void BindCommandUI(CommandUI commandUi)
        {
        }

        public override void OpenDocument(Document document, int level)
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

            var filterType = M.ImportDefaults.FilterType;
            var filterText = "Import Mapa *.tm3da";
            const string extension = "";
            args.AddFilter(filterText, filterType, extension, extension);
        }

        public override void OnImportExportDialogShown(ImportExportDialogShownEventArgs args)
        {
            if (args == null)
            {
                return;
            }

            var filePath = args.FilePath;
            if (string.IsNullOrWhiteSpace(filePath))
            {
                return;
            }

            // Any other extension returns without logging; the comparison ignores case, so
            // '.TM3DA' is accepted.
            if (!string.Equals(Path.GetExtension(filePath), ".tm3da", StringComparison.OrdinalIgnoreCase))
            {
                return;
            }

            _logger.Info("Import of tm3da file begins.");

            // A new Guid in the folder name gives each import its own folder, so extraction never
            // meets leftover files.
            var tempRoot = Path.Combine(Path.GetTempPath(), "myTempDir" + Guid.NewGuid());
            try
            {
                Directory.CreateDirectory(tempRoot);
                ZipFile.ExtractToDirectory(filePath, tempRoot);

                // Only this entry name is read; an archive without it is logged and abandoned.
                var xmlPath = Path.Combine(tempRoot, "__Profiles.tm3da.xml");
                if (!File.Exists(xmlPath))
                {
                    _logger.Error("The file does not exist.");
                    return;
                }

                var items = _profileImporter.FindProfiles(xmlPath);
                // An empty result also covers XML read failures, which FindProfiles logs and
                // swallows.
                if (items == null || items.Count == 0)
                {
                    _logger.Info("The file does not contain any profiles.");
                    return;
                }

                var selectedItems = ChooseProfiles(items);
                // Null means the dialog was closed or cancelled. OK with nothing ticked still
                // reaches SaveProfiles, with an empty list.
                if (selectedItems == null)
                {
                    return;
                }

                _profileImporter.SaveProfiles(selectedItems);
            }
            catch (Exception ex)
            {
                _logger.Error(ex, "An error occurred when parsing the tm3da file.");
            }
            finally
            {
                // Paths composed from the XML folder point inside tempRoot, so the folder is
                // deleted only after the dialog and the save. A failed delete is logged as a
                // warning and not rethrown.
                try
                {
                    if (Directory.Exists(tempRoot))
                    {
                        Directory.Delete(tempRoot, true);
                    }
                }
                catch (Exception ex)
                {
                    _logger.Warn(ex, "When deleting a temporary pos3d folder.");
                }
            }
        }

        /// <summary>
        /// The rows the user chooses in the import dialog, or null when it is closed or cancelled. The window stands in
        /// a method of its own, so the import's method is compiled where WPF cannot be loaded.
        /// </summary>
        protected virtual IReadOnlyList<ImportedProfileViewModel> ChooseProfiles(IReadOnlyList<ImportedProfileViewModel> items)
        {
            var window = new Tm3daImportProfilesWindow(items);
            if (!window.ShowDialog().GetValueOrDefault())
            {
                return null;
            }

            return window.GetSelectedProfiles();
        }
    }
}
