/*
 * Adds two T-Flex commands: a bill of materials build driven by a settings window, and a cut stock
 * optimization of the active document. OpenDocument dispatches on the command id. The bill path
 * runs ShowSettingsWindow, then BuildBom, which numbers the table items, optionally calls
 * PrepareDstvFolder to choose an overwrite mode, writes the report into the document, and then
 * calls ExportDstv. ExportDstv classifies each item operation, and WriteDstvText or WriteDstvXml
 * writes each file through PrepareTargetFile. Shared state: _document and _documentPathCheck are
 * set by OpenDocument before BuildBom reads them, and _writtenPaths is reset at the start of each
 * export run.
 */
using E;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using App.Reports;
using WELBETOR.RalreRio.Plugins.Documentation.Ui;
using NLog;
using App.Reports.Strings;
using TFlex;
using TFlex.Command;
using TFlex.Model;
using Dstv;
using G;
using J;
using DocumentIdentifier = a.DocumentIdentifier;

namespace App.ReportEngine
{
    /// <summary>
    /// Класс основного плагина для взаимодействия с T-Flex
    /// </summary>
    [App.Selection.Order(1)]
    internal class DocumentationPlugin : App.Selection.ApplicationModule
    {
        /// <summary>
        /// Severity values passed to TFlex.Log.ForceWrite. InfoSeverity marks the export start and
        /// success entries, WarningSeverity marks a run with failed files, and ErrorSeverity marks
        /// folder or write errors and a cancelled export.
        /// </summary>
        private const TFlex.Log.Severity InfoSeverity = (TFlex.Log.Severity)1;
        private const TFlex.Log.Severity WarningSeverity = (TFlex.Log.Severity)5;
        private const TFlex.Log.Severity ErrorSeverity = (TFlex.Log.Severity)6;

        /// <summary>
        /// Holds the document from the last OpenDocument call. PrepareDstvFolder reads its file
        /// path, BuildBom takes the DSTV prefix and project name from it, and every DstvWriter
        /// receives it. Pending changes on it are cancelled after a failure.
        /// </summary>
        private Document _document;
        /// <summary>
        /// Paths accepted by PrepareTargetFile in the current ExportDstv run, compared
        /// case-insensitively. In Overwrite mode a path already in this set is not deleted again,
        /// so a later operation of the same item is written under a unique name instead of
        /// replacing the first file.
        /// </summary>
        private readonly HashSet<string> _writtenPaths = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
        internal static readonly string settingsCaption = CommandTitles.DocumentationSettings;
        internal static readonly string exportCaption = CommandTitles.CutStockExport;

        private readonly D.ExportContext _exportContext;
        private readonly ILogger _logger;
        private readonly Bootstrap.IResolver _resolver;
        private readonly App.Commands.MainPlugin _pluginHost;
        internal readonly string captionText = StringTable.GetText25();
        internal readonly string progressText = StringTable.GetText26();
        internal readonly string tooltipText = StringTable.GetText27();
        internal readonly string errorText = StringTable.GetText28();
        internal readonly string warningText = StringTable.GetText16();
        internal readonly string infoText = StringTable.GetText17();
        internal readonly string titleText = StringTable.GetText18();
        internal readonly string messageText = StringTable.GetText19();
        internal readonly string noticeText = StringTable.GetText20();
        internal readonly string statusText = StringTable.GetText21();
        internal readonly string logText = StringTable.GetText29();
        internal readonly string hintText = StringTable.GetText22();
        internal readonly string footerText = StringTable.GetText23();

        /// <summary>
        /// Identifier of the document whose settings window was opened. OpenDocument overwrites the
        /// initial value before the window appears. BuildBom builds only when the active document
        /// has the same identifier and this value is not empty.
        /// </summary>
        private string _documentPathCheck = StringTable.GetText30();

        /// <summary>
        /// Конструктор класса
        /// </summary>
        /// <param name="logger"></param>
        /// <param name="exportContext"></param>
        /// <param name="resolver"></param>
        /// <param name="pluginHost"></param>
        public DocumentationPlugin(ILogger logger, D.ExportContext exportContext, Bootstrap.IResolver resolver, App.Commands.MainPlugin pluginHost)
        {
            // Stores the injected dependencies. The export context goes to CutStockOptimizer and
            // to the profile geometry lookup in ExportDstv.
            _exportContext = exportContext;
            _resolver = resolver;
            _pluginHost = pluginHost;
            _logger = logger;
        }

        /// <summary>
        /// Основной метод плагина
        /// </summary>
        /// <param name="doc"></param>
        /// <param name="value"></param>
        public override void OpenDocument(Document doc, int value)
        {
            // Stored for every command id, including ids this method ignores, so the DSTV helpers
            // use the document from the most recent call.
            _document = doc;
            // In the bill of materials branch, an exception from ModelStructure.Create, the
            // identifier lookup or the window itself is shown as its message text and nothing is
            // built.
            if (value == CommandIds.BldBom)
            {
                try
                {
                    ModelStructure structure = ModelStructure.Create(doc);
                    // Recorded before the window opens, so BuildBom can confirm that the document
                    // active when OK is pressed is still this one.
                    _documentPathCheck = DocumentIdentifier.FromDocument(doc).ToString();
                    ShowSettingsWindow(doc, structure);
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message);
                }
            }
            else if (value == CommandIds.Cb)
            {
                try
                {
                    // Works on TFlex.Application.ActiveDocument rather than the doc argument. A
                    // failure is logged with its exception, and the user sees only a fixed error
                    // message.
                    new CutStockOptimizer(_exportContext, _logger).Optimize(TFlex.Application.ActiveDocument);
                }
                catch (Exception ex)
                {
                    _logger.LogEx(StringTable.GetText31(), ex);
                    MessageBox.Show(BomFieldNames.ErrorMessage);
                }
            }
        }

        /// <summary>
        /// The settings window (WPF) of the bill of materials, and the build on OK; a method of its own, so that the
        /// window's type is loaded only when the command runs.
        /// </summary>
        private void ShowSettingsWindow(Document doc, ModelStructure structure)
        {
            // ShowDialog returns a nullable bool, and only an explicit true starts the build. If
            // the window is closed with false or null, nothing is built and the result is not
            // read.
            DocumentationSettingsWindow dSWindow = new DocumentationSettingsWindow(doc, structure);
            var dialogResult = dSWindow.ShowDialog();
            if (dialogResult == true)
            {
                BuildBom(dSWindow.GetResult());
            }
        }

        /// <summary>
        /// Метод в коллекции команд документирования
        /// </summary>
        /// <returns></returns>
        public override IEnumerable<App.Selection.ToolbarEntry> GetMenuItems()
        {
            // Each entry uses one bitmap for both icon sizes, converted to an icon and rebuilt at
            // 16x16 and 32x32.
            yield return new App.Selection.ToolbarEntry(CommandIds.BldBom, settingsCaption,
                new Icon(BitmapIconConverter.ToIcon(ImageResources.SettingsIcon), new Size(16, 16)),
                new Icon(BitmapIconConverter.ToIcon(ImageResources.SettingsIcon), 32, 32));
            yield return new App.Selection.ToolbarEntry(CommandIds.Cb, exportCaption,
                new Icon(BitmapIconConverter.ToIcon(ImageResources.ExportIcon), new Size(16, 16)),
                new Icon(BitmapIconConverter.ToIcon(ImageResources.ExportIcon), 32, 32));
        }

        /// <summary>
        /// Метод регистрации команды в панели управления T-Flex
        /// </summary>
        /// <param name="group"></param>
        public override void AddRibbonGroup(RibbonGroup group)
        {
            // Only the bill of materials button is placed on the ribbon, and only in the group
            // whose caption equals the expected caption exactly.
            if (group.Caption == RibbonCaptions.GroupCaption)
            {
                group.AddButton(CommandIds.BldBom, _pluginHost, default(RibbonButtonStyle));
            }
        }

        /// <summary>
        /// Метод для входной строки в T-Flex
        /// </summary>
        /// <param name="filter"></param>
        /// <returns></returns>
        public override IEnumerable<App.Commands.IdentifiedLabel> FindCommands(string filter)
        {
            // Returns the bill of materials command only when the filter equals the group caption
            // exactly. Partial or different text yields an empty sequence.
            if (filter == RibbonCaptions.GroupCaption)
            {
                yield return new App.Commands.IdentifiedLabel(CommandIds.BldBom, settingsCaption);
            }
        }

        /// <summary>
        /// Метод автозагрузки плагина
        /// </summary>
        public override void Start()
        {
            // Runs once when the plugin starts and loads command registrations through the
            // resolver, with ElementRegistrar as the type argument.
            new CommandRegistrar<ElementRegistrar>(_resolver)
                .Load();
        }

        /// <summary>
        /// Метод с условиями доступности команды в панели управления T-Flex
        /// </summary>
        /// <param name="cmdUi"></param>
        public override void BindCommandUI(CommandUI cmdUi)
        {
            // Other command ids are left as the host set them. Both handled commands are enabled
            // only while the UI reports an open document.
            if (cmdUi.ID != CommandIds.BldBom && cmdUi.ID != CommandIds.Cb)
                return;
            cmdUi.Enable(cmdUi.Document != null);
        }

        /// <summary>
        /// Метод построения спецификации
        /// </summary>
        /// <param name="payload"></param>
        private void BuildBom(ExportData payload)
        {
            try
            {
                // Compared with the identifier stored when the window opened. If the active
                // document differs, or the stored value is empty, the method returns silently
                // without building or showing anything.
                var presentedDocumentPath = DocumentIdentifier.FromDocument(TFlex.Application.ActiveDocument).ToString();
                if (!string.IsNullOrEmpty(_documentPathCheck) && presentedDocumentPath == _documentPathCheck)
                {
                    var generator = new CutStockReportGenerator();
                    // Creates one item per table row, in row order. NumberItems numbers this same
                    // array, and that array feeds both the report and the DSTV export.
                    IProductItem[] items = payload.Table.Rows.Select(row => row.GetItem()).ToArray();
                    generator.NumberItems(items);

                    // When DSTV export is off, filePrefix stays null and mode stays Cancel.
                    // Neither value is used then, because ExportDstv is not called.
                    string filePrefix = null;
                    OverwriteMode mode = OverwriteMode.Cancel;
                    if (payload.Settings.EnableDstvExport)
                    {
                        filePrefix = DstvPaths.GetFilePrefix(_document);
                        // The folder check and the overwrite prompt run before the report is
                        // written into the document. The user therefore answers the overwrite
                        // question before any document change.
                        mode = PrepareDstvFolder(items, filePrefix, payload.Settings);
                        _logger.Info(StringTable.GetText32());
                    }

                    // Writes the report into the document when DSTV export is off, or when it is
                    // on but not DSTV-only. With both flags set, only the DSTV files are produced.
                    if (!payload.Settings.EnableDstvExport || payload.Settings.EnableDstvExport && !payload.Settings.ExportDstvOnly)
                    {
                        var parameters = new ParameterStore();
                        parameters.SetValue(StringResources.ShowHiddenEdgesKey, payload.Settings.ShowHiddenEdges);
                        parameters.SetValue(StringResources.DecimalDigitsKey, payload.Settings.DecimalDigits);
                        parameters.SetValue(StringResources.AlignStandardsKey, payload.Settings.AlignStandards);
                        // The template path is built by plain concatenation, not Path.Combine, so
                        // the folder value has to carry its own trailing separator.
                        string templatePath = FileNameParts.TemplateFolder + FileNameParts.TemplateName;
                        generator.ApplyItemsToDocument(items, TFlex.Application.ActiveDocument, templatePath, parameters);
                    }

                    if (payload.Settings.EnableDstvExport)
                    {
                        _logger.Info(StringTable.GetText33());
                        string projectName = DstvPaths.GetProjectName(_document);
                        // The mode returned earlier decides whether any file is written. With
                        // Cancel, ExportDstv only shows the cancellation and rolls back pending
                        // changes.
                        ExportDstv(items, filePrefix, projectName, mode, payload.Settings);
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception during the build is logged, and an open change on _document is
                // cancelled so a partly applied report is not left behind. No message box is shown
                // on this path.
                _logger.LogEx(StringTable.GetText34(), ex);
                if (_document.IsChanging())
                {
                    _document.CancelChanges();
                }
            }
        }

        /// <summary>
        /// Подготовка папки экспорта DSTV и выбор режима перезаписи файлов
        /// </summary>
        private OverwriteMode PrepareDstvFolder(IProductItem[] items, string filePrefix, ReportSettingsViewModel settings)
        {
            // Separates a folder created by this call from one that already existed. The flag only
            // selects which debug message is logged.
            bool created = false;
            OverwriteMode mode = OverwriteMode.Cancel;
            // An empty export path defaults to the folder of the document file and is written back
            // into the settings. CreateSession and both writers later read that same value.
            if (string.IsNullOrEmpty(settings.DstvExportFilePath))
            {
                settings.DstvExportFilePath = Path.GetDirectoryName(_document.FilePath);
            }
            if (!Directory.Exists(settings.DstvExportFilePath))
            {
                try
                {
                    // A creation error goes only to the T-Flex log. The following Exists check
                    // then fails, and the method returns Cancel.
                    Directory.CreateDirectory(settings.DstvExportFilePath);
                    created = true;
                }
                catch (Exception ex)
                {
                    TFlex.Log.ForceWrite(ErrorSeverity, StringTable.GetText35() + ex.Message);
                }
            }
            if (Directory.Exists(settings.DstvExportFilePath))
            {
                _logger.Debug(StringTable.GetText36() + filePrefix);
                if (created)
                {
                    _logger.Debug(StringTable.GetText37());
                }
                else
                {
                    _logger.Debug(StringTable.GetText38());
                }
                // Searches top-level files only, using a pattern that ends in the selected
                // format's extension. If nothing matches, the mode becomes KeepBoth without
                // checking individual items.
                string[] files = Directory.GetFiles(settings.DstvExportFilePath,
                    StringTable.GetText39() + DstvPaths.GetExtension(settings.GetSelectedFormat()),
                    SearchOption.TopDirectoryOnly);
                if (files != null && files.Length != 0)
                {
                    bool fileExists = false;
                    // Stops at the first item whose target path already exists. The overwrite
                    // question is therefore asked once per export, not once per file.
                    foreach (IProductItem item in items)
                    {
                        if (File.Exists(DstvPaths.GetFilePath(settings.DstvExportFilePath, filePrefix, item.Title, settings.GetSelectedFormat())))
                        {
                            fileExists = true;
                            break;
                        }
                    }
                    if (fileExists)
                    {
                        _logger.Debug(StringTable.GetText40());
                        // Yes maps to Overwrite, No to KeepBoth (write under a new name) and
                        // Cancel to Cancel. Closing a YesNoCancel box with Esc or the close button
                        // also returns Cancel.
                        switch (MessageBox.Show(BomFieldNames.OverwriteQuestion, BomFieldNames.OverwriteCaption, MessageBoxButtons.YesNoCancel))
                        {
                            case DialogResult.Cancel:
                                mode = OverwriteMode.Cancel;
                                break;
                            case DialogResult.Yes:
                                mode = OverwriteMode.Overwrite;
                                _logger.Debug(StringTable.GetText41());
                                break;
                            case DialogResult.No:
                                mode = OverwriteMode.KeepBoth;
                                _logger.Debug(StringTable.GetText42());
                                break;
                        }
                    }
                    else
                    {
                        // Files with the extension exist, but none of them would be replaced by
                        // these items, so new files are simply added.
                        mode = OverwriteMode.KeepBoth;
                    }
                }
                else
                {
                    mode = OverwriteMode.KeepBoth;
                }
            }
            else
            {
                // Reached only when the folder is still missing after the attempt to create it.
                mode = OverwriteMode.Cancel;
            }
            return mode;
        }

        /// <summary>
        /// Экспорт деталей в файлы DSTV
        /// </summary>
        private void ExportDstv(IProductItem[] items, string filePrefix, string projectName, OverwriteMode mode, ReportSettingsViewModel settings)
        {
            // With Cancel no file is written. The else branch only reports the cancellation and
            // rolls back pending document changes.
            if (mode != OverwriteMode.Cancel)
            {
                var exported = new List<string>();
                var failed = new List<string>();
                // Cleared so that paths accepted in an earlier run do not stop files from being
                // overwritten in this run.
                _writtenPaths.Clear();
                DateTime start = DateTime.Now;
                MainWindow mainWindow = TFlex.Application.ActiveMainWindow;
                mainWindow.StatusBar.UnlockProgress();
                // The progress range is four units per item with a step of 1; for example, five
                // items give a range of 20.
                mainWindow.StatusBar.StartProgress((uint)(items.Length * 4), 1u);
                mainWindow.StartWaitCursor();
                _logger.Info(StringTable.GetText45() + settings.GetSelectedFormat());
                _logger.Info(StringTable.GetText46());
                TFlex.Log.ForceWrite(InfoSeverity, StringTable.GetText47() + settings.GetSelectedFormat());
                foreach (IProductItem item in items)
                {
                    if (item != null)
                    {
                        // Refresh is tried once when Transform is missing. An item still without a
                        // transform is skipped and lands in neither the exported list nor the
                        // failed list.
                        if (item.Transform == null)
                        {
                            item.Refresh();
                        }
                        if (item.Transform != null)
                        {
                            // Each operation gets a fresh DstvDocument and is classified on its
                            // own, so one item with several operations can produce several files.
                            foreach (TFlex.Model.Model3D.Operation operation in item.Operations)
                            {
                                var dstvDocument = new DstvDocument();
                                bool hasGeometry = false;
                                TFlex.Model.Model3D.Operation baseOperation = null;
                                // Classification runs three helpers in order: GeometryHelper
                                // (profile, pipe or tube), then GeometryExportHelper (plate or
                                // bent plate), then SurfaceExportHelper (body profile). A later
                                // check runs only if no earlier one added geometry. This call sets
                                // baseOperation, and the later calls receive it by ref.
                                OperationKind operationKind = GeometryHelper.GetOperationKind(operation, out baseOperation, true);
                                if (operationKind == OperationKind.Profile || operationKind == OperationKind.Pipe || operationKind == OperationKind.Tube)
                                {
                                    BaseGeometry baseGeometry = GeometryHelper.GetBaseGeometry(operation, _exportContext, null);
                                    if (baseGeometry != null)
                                    {
                                        dstvDocument.Add(baseGeometry, item.Transform);
                                        hasGeometry = true;
                                    }
                                }

                                GeometryKind geometryKind = GeometryKind.None;
                                if (!hasGeometry)
                                {
                                    geometryKind = GeometryExportHelper.GetGeometryKind(operation, ref baseOperation, true);
                                }
                                if (geometryKind == GeometryKind.Plate || geometryKind == GeometryKind.BentPlate)
                                {
                                    FaceGeometry faceGeometry = GeometryExportHelper.GetFaceGeometry(operation, null);
                                    // Face geometry is accepted only when its contour status is
                                    // neither None nor Failed. Otherwise the surface check below
                                    // still gets a chance.
                                    if (faceGeometry != null && faceGeometry.Contour.Status != ExportStatus.None && faceGeometry.Contour.Status != ExportStatus.Failed)
                                    {
                                        dstvDocument.Add(faceGeometry, item.Transform);
                                        hasGeometry = true;
                                    }
                                }

                                ProfileKind profileKind = ProfileKind.None;
                                if (!hasGeometry)
                                {
                                    profileKind = SurfaceExportHelper.GetProfileKind(operation, ref baseOperation, true);
                                }
                                if (profileKind != ProfileKind.None)
                                {
                                    BodyGeometry bodyGeometry = SurfaceExportHelper.GetBodyGeometry(operation, null);
                                    if (bodyGeometry != null)
                                    {
                                        dstvDocument.Add(bodyGeometry, item.Transform, profileKind);
                                        hasGeometry = true;
                                    }
                                }

                                // An operation that yielded no geometry is skipped and is not
                                // counted as failed.
                                if (hasGeometry)
                                {
                                    // Each operation writes its own file; several operations of
                                    // one item resolve to the same item path, and later ones are
                                    // written under a new name.
                                    string fileName = StringTable.GetText30();
                                    // Text formats go to WriteDstvText and XML formats to
                                    // WriteDstvXml. For any other selected format nothing is
                                    // written and nothing is counted.
                                    if (settings.GetSelectedFormat() == ExportFormat.Dstv || settings.GetSelectedFormat() == ExportFormat.DstvExtended)
                                    {
                                        if (WriteDstvText(mode, item, dstvDocument, filePrefix, projectName, settings, ref fileName))
                                        {
                                            // fileName holds the path computed before
                                            // PrepareTargetFile may rename it, so the lists record
                                            // the item's base path.
                                            exported.Add(fileName);
                                        }
                                        else
                                        {
                                            failed.Add(fileName);
                                        }
                                    }
                                    else if (settings.GetSelectedFormat() == ExportFormat.DstvXml || settings.GetSelectedFormat() == ExportFormat.DstvXmlExtended)
                                    {
                                        if (WriteDstvXml(mode, item, dstvDocument, filePrefix, projectName, settings, ref fileName))
                                        {
                                            exported.Add(fileName);
                                        }
                                        else
                                        {
                                            failed.Add(fileName);
                                        }
                                    }
                                }
                            }
                        }
                    }
                    // Advances the bar once per item, whether or not the item produced a file.
                    mainWindow.StatusBar.StepProgress();
                }
                mainWindow.StatusBar.EndProgress();
                mainWindow.StatusBar.LockProgress();
                mainWindow.EndWaitCursor();
                DateTime end = DateTime.Now;
                // At least one file and no failures shows success. Any failure shows the failure
                // message and cancels open document changes. When nothing was exported and nothing
                // failed, for example because no item had geometry, no message appears at all.
                if (exported.Count > 0 && failed.Count == 0)
                {
                    MessageBox.Show(BomFieldNames.ExportSucceeded, BomFieldNames.ExportSucceededCaption, MessageBoxButtons.OK);
                    TFlex.Log.ForceWrite(InfoSeverity, StringTable.GetText48());
                    _logger.Info(StringTable.GetText49() + (end - start));
                    return;
                }
                if (failed.Count > 0)
                {
                    MessageBox.Show(BomFieldNames.ExportFailed, BomFieldNames.ExportFailedCaption, MessageBoxButtons.OK);
                    TFlex.Log.ForceWrite(WarningSeverity, StringTable.GetText50());
                    _logger.Info(StringTable.GetText51() + (end - start));
                    // Checking IsChanging first means CancelChanges is called only while the
                    // document has an open change.
                    if (_document.IsChanging())
                    {
                        _document.CancelChanges();
                    }
                }
            }
            else
            {
                MessageBox.Show(BomFieldNames.ExportCancelled, BomFieldNames.ExportCancelledCaption, MessageBoxButtons.OK);
                TFlex.Log.ForceWrite(ErrorSeverity, StringTable.GetText52());
                _logger.Info(StringTable.GetText53());
                if (_document.IsChanging())
                {
                    _document.CancelChanges();
                }
            }
        }

        /// <summary>
        /// Создание сессии экспорта по настройкам
        /// </summary>
        private ExportSession CreateSession(ReportSettingsViewModel settings)
        {
            // A new session is built for every file, taking company, folder, user and format from
            // the current settings.
            var session = new ExportSession();
            session.SetCompany(settings.DstvExportCompany);
            session.SetFolder(settings.DstvExportFilePath);
            session.SetUser(settings.DstvExportUser);
            session.SetFormat(settings.GetSelectedFormat());
            return session;
        }

        /// <summary>
        /// Запись файла DSTV в текстовом формате
        /// </summary>
        private bool WriteDstvText(OverwriteMode mode, IProductItem item, DstvDocument dstvDocument, string filePrefix, string projectName, ReportSettingsViewModel settings, ref string fileName)
        {
            // Returns false without writing when PrepareTargetFile rejects the path.
            bool result = false;
            // The file name is built from the item title, the same as the names checked in
            // PrepareDstvFolder.
            string filePath = DstvPaths.GetFilePath(settings.DstvExportFilePath, filePrefix, item.Title, settings.GetSelectedFormat());
            // The caller receives the path before any renaming, while filePath itself may change
            // below.
            fileName = filePath;
            if (PrepareTargetFile(mode, ref filePath))
            {
                StreamWriter writer = new StreamWriter(filePath);
                // The writer is given the document, the collected geometry, the item transform, a
                // fresh session, and the item's comment, title and count. GetText renders the
                // whole file as one string, written in a single call.
                var dstvWriter = new DstvWriter(_document, dstvDocument, item.Transform, CreateSession(settings), projectName, item.Comment, item.Title, item.Count, null);
                try
                {
                    DateTime start = DateTime.Now;
                    writer.Write(dstvWriter.GetText());
                    DateTime end = DateTime.Now;
                    _logger.Debug(StringTable.GetText54() + filePath + StringTable.GetText55() + (end - start));
                    result = true;
                }
                catch (Exception ex)
                {
                    _logger.Debug(StringTable.GetText54() + filePath + StringTable.GetText56() + ex.Message);
                    TFlex.Log.ForceWrite(ErrorSeverity, StringTable.GetText35() + ex.Message);
                    result = false;
                }
                // Runs after both success and a caught failure, so the file is released before the
                // next operation prepares its own file.
                writer.Close();
                writer.Dispose();
            }
            return result;
        }

        /// <summary>
        /// Запись файла DSTV в формате XML
        /// </summary>
        private bool WriteDstvXml(OverwriteMode mode, IProductItem item, DstvDocument dstvDocument, string filePrefix, string projectName, ReportSettingsViewModel settings, ref string fileName)
        {
            bool result = false;
            string filePath = DstvPaths.GetFilePath(settings.DstvExportFilePath, filePrefix, item.Title, settings.GetSelectedFormat());
            fileName = filePath;
            if (PrepareTargetFile(mode, ref filePath))
            {
                // CloseOutput makes closing the XmlWriter also close the file stream.
                // CheckCharacters set to false lets characters outside the XML range be written
                // without an exception. The encoding name comes from the string table.
                XmlWriter writer = XmlWriter.Create(filePath, new XmlWriterSettings
                {
                    CheckCharacters = false,
                    CloseOutput = true,
                    ConformanceLevel = ConformanceLevel.Document,
                    Encoding = Encoding.GetEncoding(StringTable.GetText57()),
                    Indent = true,
                    NewLineHandling = NewLineHandling.None,
                    OmitXmlDeclaration = false
                });
                var dstvWriter = new DstvWriter(_document, dstvDocument, item.Transform, CreateSession(settings), filePrefix, item.Comment, item.Title, item.Count, null);
                try
                {
                    DateTime start = DateTime.Now;
                    // Writes into the open writer. The result becomes true once this returns
                    // without throwing.
                    dstvWriter.WriteXml(writer);
                    DateTime end = DateTime.Now;
                    _logger.Debug(StringTable.GetText54() + filePath + StringTable.GetText55() + (end - start));
                    result = true;
                }
                catch (Exception ex)
                {
                    _logger?.LogEx(StringTable.GetText58(), ex);
                    TFlex.Log.ForceWrite(ErrorSeverity, StringTable.GetText35() + ex.Message);
                    result = false;
                }
                writer.Close();
                writer.Dispose();
            }
            return result;
        }

        /// <summary>
        /// Подготовка файла к записи согласно режиму перезаписи
        /// </summary>
        private bool PrepareTargetFile(OverwriteMode mode, ref string filePath)
        {
            // Returns true when the path may be written, possibly after changing it. Example in
            // Overwrite mode: the first operation of item X finds X.ext, deletes it and records
            // the path; the second operation finds X.ext already recorded, so it falls to the
            // rename branch instead of deleting the file just written. A path that does not exist
            // passes unchanged.
            bool result = true;
            try
            {
                if (File.Exists(filePath) && mode == OverwriteMode.Overwrite && !_writtenPaths.Contains(filePath))
                {
                    File.Delete(filePath);
                }
                else if (File.Exists(filePath) && (mode == OverwriteMode.KeepBoth || mode == OverwriteMode.Overwrite))
                {
                    string extension = Path.GetExtension(filePath);
                    // FileNameHelper receives the path, its extension and 1000. A null or empty
                    // result means no free name was obtained, and the file is reported as failed.
                    string uniquePath = FileNameHelper.GetUniqueFileName(filePath, extension, 1000);
                    if (!string.IsNullOrEmpty(uniquePath))
                    {
                        filePath = uniquePath;
                        result = true;
                    }
                    else
                    {
                        result = false;
                    }
                }
            }
            catch (Exception ex)
            {
                // Every exception makes the method return false, but only an IOException is
                // logged. Any other exception only sets the result to false.
                if (ex is IOException)
                {
                    _logger.LogEx(StringTable.GetText54() + filePath + StringTable.GetText59(), ex);
                }
                result = false;
            }
            if (result)
            {
                // The final path, after any renaming, is recorded so that a later operation in
                // this run does not delete it.
                _writtenPaths.Add(filePath);
            }
            return result;
        }

        /// <summary>
        /// Releases the reference to the last document handed to HandleCommand, which this plugin did not create.
        /// </summary>
        public override void Dispose()
        {
            // Only the field is cleared. Nothing is closed, and a later OpenDocument call sets the
            // field again.
            _document = null;
        }  
    }
}
