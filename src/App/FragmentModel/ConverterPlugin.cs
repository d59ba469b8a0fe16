using System.Collections.Generic;
using App.Commands;
using App.Selection;
using Bootstrap;
using NLog;
using StringStore;
using TFlex;
using TFlex.Command;
using TFlex.Model;

namespace App.FragmentModel
{
    /// <summary>
    /// The objects converter's sub-plug-in (bound by its module to 042's host interface): its ribbon button runs
    /// ProcessModelCommand, which resolves the conversion host and runs it on the document. The
    /// button is enabled while a document's active view is a 3D view.
    /// </summary>
    [Order(12)]
    internal class ConverterPlugin : ApplicationModule
    {
        /// <summary>The command id of the converter's button.</summary>
        internal static readonly int CommandId = CommandCodes.Code19;

        public ConverterPlugin(ILogger logger, MainPlugin mainPlugin, IResolver systemStorage, Profiles.IRecordRepository coordinateService)
            : base(logger, mainPlugin, systemStorage, coordinateService)
        {
        }

        public override void Start()
        {
        }

        public override void BindCommandUI(CommandUI commandUI)
        {
            if (commandUI.ID != CommandId)
                return;
            commandUI.Enable(commandUI.Document != null && commandUI.Document.ActiveView is TFlex.Model.Model3D.View3D);
        }

        public override IEnumerable<ToolbarEntry> GetMenuItems()
        {
            yield return new ToolbarEntry(CommandId, StringTable.mK(), BlankIcon(16), BlankIcon(32));
        }

        public override IEnumerable<IdentifiedLabel> FindCommands(string rootMenuCaption)
        {
            if (rootMenuCaption == ResourceStrings.TooltipText)
                yield return new IdentifiedLabel(CommandId, StringTable.mK());
        }

        public override void AddRibbonGroup(RibbonGroup ribbonGroup)
        {
            if (ribbonGroup.Caption == ResourceStrings.TooltipText)
                ribbonGroup.AddButton(CommandId, MainPlugin, RibbonButtonStyle.BigButton);
        }

        /// <summary>
        /// Runs the converter on the document: ProcessModelCommand as the state of a model command
        /// in its active view.
        /// </summary>
        public override void OpenDocument(Document document, int commandId)
        {
            if (commandId != CommandId)
                return;
            var state = new ProcessModelCommand(MainPlugin, a.DocumentHelper.a(document), SystemStorage);
            new SimpleModelCommand(MainPlugin, document, state).Run(document.ActiveView);
        }

        /// <summary>The button's image: a blank placeholder.</summary>
        private static System.Drawing.Icon BlankIcon(int size) => System.Drawing.Icon.FromHandle(new System.Drawing.Bitmap(size, size).GetHicon());
    }
}
