using a;
using c;
using D;
using E;
using j;
using m;
using N;
using NLog;
using BeamDistribution;
using M;
using TFlex.Command;

namespace BeamDistribution {
    [mD(5)]
    internal class View3DCommandPlugin : mP {

        /// <summary>
        /// All dependencies are passed straight to the base class; this class adds only the
        /// behaviour of the single ribbon command.
        /// </summary>
        public View3DCommandPlugin(ILogger logger, CommandContext commandContext, CommandOptions commandOptions, IDocumentService documentService) 
            : base(logger, commandContext, commandOptions, documentService) { }

        public override void A() { }
        /// <summary>
        /// Ignores updates for any other command ID. Its own command is enabled only when a
        /// document is open and its active view is a 3D view; in every other case, including no
        /// document, it is disabled.
        /// </summary>
        public override void UpdateCommandState(CommandUI commandUI) { if (commandUI.ID != MZ.BZt) { return; } if (commandUI.Document != null && commandUI.Document.ActiveView is TFlex.Model.Model3D.View3D) { commandUI.Enable(true); return; } commandUI.Enable(false); }
        public override void OnSessionInitialized(TFlex.SessionInitializedEventArgs eventArgs) { }
        public override void a() { }
        public override void A(TFlex.DocumentEventArgs documentEventArgs) { }
        public override void a(TFlex.DocumentEventArgs documentEventArgs) { }
        public override void B(TFlex.DocumentEventArgs documentEventArgs) { }
        public override void b(TFlex.DocumentEventArgs documentEventArgs) { }
        public override void C(TFlex.DocumentEventArgs documentEventArgs) { }

        /// <summary>
        /// Both icons are built from the same resource, one at 16x16 and one at 32x32, so small and
        /// large ribbon buttons share one image.
        /// </summary>
        public override System.Collections.Generic.IEnumerable<mb> GetCommandIcons() { yield return new mb(MZ.BZt, CaptionProvider.Q(), new System.Drawing.Icon(IconLoader.A(Icons.Bj()), 16, 16), new System.Drawing.Icon(IconLoader.A(Icons.Bj()), 32, 32)); }

        /// <summary>
        /// Reacts only to its own command ID. The fix-point mode is set to Start before the
        /// commands are built, and the direction command is created first because the distribution
        /// command takes it as a dependency.
        /// </summary>
        protected override void ExecuteCommand(TFlex.Model.Document document, int commandNumericId) { if (commandNumericId == MZ.BZt) { ModelConverter.U().A(FixPointMode.Start); DirectionCommand directionCommand = new DirectionCommand(bai, ModelFactory.a(document), baJ); BeamDistributionCommand command = new BeamDistributionCommand(bai, document, directionCommand); command.Run(document.ActiveView); } }

        public override System.Collections.Generic.IEnumerable<MS> GetCommandCaptions(string rootMenuCaption) {
            // The caption is returned only under the matching root menu, so the command never
            // shows up in other menus.
            if (rootMenuCaption == MK.B()) yield return new MS(MZ.BZt, CaptionProvider.Q());
        }
        /// <summary>
        /// The button is added only to the ribbon group whose caption matches, and it uses the big
        /// style.
        /// </summary>
        protected override void AddRibbonButton(TFlex.RibbonGroup ribbonGroup) { if (ribbonGroup.Caption == MK.B()) { ribbonGroup.AddButton(MZ.BZt, bai, TFlex.RibbonButtonStyle.BigButton); } }
        protected override void A(bool asyncRoutine) { }
    }
}
