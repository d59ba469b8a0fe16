/*
 * Hooks the single command CommandCodes.Code02 into the host. It lists the command in menus,
 * command search and a ribbon group, enables it only for a 3D view, and on invocation builds and
 * runs the beam distribution command. The lifecycle and document overrides are empty.
 */
using App.Commands;
using App.Selection;
using Bootstrap;
using c;
using NLog;
using BeamDistribution;
using TFlex.Command;

namespace BeamDistribution {
    [Order(5)]
    internal class View3DCommandPlugin : ApplicationModule {

        public View3DCommandPlugin(ILogger logger, MainPlugin commandContext, IResolver commandOptions, Profiles.IRecordRepository documentService) 
            : base(logger, commandContext, commandOptions, documentService) { }

        public override void Start() { }
        /// <summary>
        /// Other command IDs are left untouched. Code02 is enabled only when a document is open and
        /// its active view is a View3D, and disabled otherwise, including when there is no
        /// document.
        /// </summary>
        public override void BindCommandUI(CommandUI commandUI) { if (commandUI.ID != CommandCodes.Code02) { return; } if (commandUI.Document != null && commandUI.Document.ActiveView is TFlex.Model.Model3D.View3D) { commandUI.Enable(true); return; } commandUI.Enable(false); }
        public override void OnSessionInitialized(TFlex.SessionInitializedEventArgs eventArgs) { }
        public override void Stop() { }
        public override void OnDocumentOpened(TFlex.DocumentEventArgs documentEventArgs) { }
        public override void OnDocumentClosed(TFlex.DocumentEventArgs documentEventArgs) { }
        public override void OnDocumentSaved(TFlex.DocumentEventArgs documentEventArgs) { }
        public override void OnDocumentRenamed(TFlex.DocumentEventArgs documentEventArgs) { }
        public override void OnDocumentChanged(TFlex.DocumentEventArgs documentEventArgs) { }

        /// <summary>
        /// Yields one entry, loading the same icon resource twice, once at 16 and once at 32
        /// pixels.
        /// </summary>
        public override System.Collections.Generic.IEnumerable<ToolbarEntry> GetMenuItems() { yield return new ToolbarEntry(CommandCodes.Code02, CaptionProvider.Q(), new System.Drawing.Icon(IconLoader.A(Icons.Bj()), 16, 16), new System.Drawing.Icon(IconLoader.A(Icons.Bj()), 32, 32)); }

        /// <summary>
        /// Ignores other IDs. Before building the commands it calls A with FixPointMode.Start on
        /// the object from GetFixPointDefault. The DirectionCommand is built first because
        /// BeamDistributionCommand takes it, and the result runs in the document's active view.
        /// </summary>
        public override void OpenDocument(TFlex.Model.Document document, int commandNumericId) { if (commandNumericId == CommandCodes.Code02) { ModelConverter.GetFixPointDefault().A(FixPointMode.Start); DirectionCommand directionCommand = new DirectionCommand(MainPlugin, a.DocumentHelper.a(document), SystemStorage); BeamDistributionCommand command = new BeamDistributionCommand(MainPlugin, document, directionCommand); command.Run(document.ActiveView); } }

        public override System.Collections.Generic.IEnumerable<IdentifiedLabel> FindCommands(string rootMenuCaption) {
            // Yields nothing unless the caption matches ResourceStrings.TooltipText exactly;
            // AddRibbonGroup uses the same test to pick its group.
            if (rootMenuCaption == ResourceStrings.TooltipText) yield return new IdentifiedLabel(CommandCodes.Code02, CaptionProvider.Q());
        }
        public override void AddRibbonGroup(TFlex.RibbonGroup ribbonGroup) { if (ribbonGroup.Caption == ResourceStrings.TooltipText) { ribbonGroup.AddButton(CommandCodes.Code02, MainPlugin, TFlex.RibbonButtonStyle.BigButton); } }
        protected override void Dispose(bool asyncRoutine) { }
    }
}
