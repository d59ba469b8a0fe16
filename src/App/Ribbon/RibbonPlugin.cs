/*
 * Provides a single ribbon command. The command's button is added only to the ribbon group whose
 * caption matches Strings.PluginGroup, and its menu entry only to that menu. The command is
 * enabled only while the document's active view is 3D. Running it builds an
 * Object3dPlacementCommand state handler and hands it to a SinglePlacementCommand, which runs on
 * the active view. Most lifecycle overrides do nothing.
 */
using System.Collections.Generic;
using System.Drawing;
using WELBETOR.RalreRio.Beams;
using WELBETOR.RalreRio.Favorites;
using WELBETOR.RalreRio.Plugins.Beams.Abstractions;
using WELBETOR.RalreRio.Plugins.Core;
using N;
using M;
using D;
using BendedMetalFavorites;
using Ninject.Modules;
using NLog;
using WELBETOR.RalreRio.Beams.Profiles.UI;
using C;
using WELBETOR.RalreRio.MetalRods.Builder;
using TFlex;
using TFlex.Command;
using TFlex.Model;
using TFlex.Model.Model3D;
using BeamsPluginAttribute = App.Selection.OrderAttribute;
using DocumentEventArgs = TFlex.DocumentEventArgs;
using RibbonButton = App.Selection.ToolbarEntry;
using RibbonMenu = App.Commands.IdentifiedLabel;
using CommandContext = App.Commands.MainPlugin;
using ModelData = Profiles.IRecordRepository;

namespace App.Ribbon
{
    [BeamsPlugin(4)]
    class RibbonPlugin : BeamsBasePlugin
    {
        public RibbonPlugin(ILogger logger, CommandContext commandContext, Bootstrap.IResolver configuration, ModelData modelData) : base(logger, commandContext, configuration, modelData) { }

        protected override void AddRibbonButtons(RibbonGroup group)
        {
            // Groups with any other caption get no button.
            if (group.Caption == Strings.PluginGroup)
            {
                group.AddButton(Ids.BendedBeam, Plugin, RibbonButtonStyle.LargeIcon);
                return;
            }
        }

        protected override void HandleActiveChanged(bool isSelected) { }
        
        public override void Startup() {}

        public override void UpdateCommandState(CommandUI menu_item)
        {
            // State for other command IDs is left untouched, neither enabled nor disabled.
            if(menu_item.ID != Ids.BendedBeam) return;
            // A missing document, or any non-3D active view, disables the command.
            if (menu_item.ID == Ids.BendedBeam && menu_item.Document != null && menu_item.Document.ActiveView is View3D)
                menu_item.Enable(true);
            else
                menu_item.Enable(false);
        }

        public override void OnSessionInitialized(SessionInitializedEventArgs e) { }

        public override void Terminate() { }

        public override void OnDocumentOpened(DocumentEventArgs e) { }

        public override void OnDocumentClosed(DocumentEventArgs e) { }

        public override void OnDocumentSaved(DocumentEventArgs e) { }

        public override void OnDocumentActivated(DocumentEventArgs e) { }

        public override void OnDocumentChanged(DocumentEventArgs e) { }

        public override IEnumerable<RibbonButton> EnumerateButtons()
        {
            // The same embedded resource key is read twice, giving a 16x16 and a 32x32 icon.
            yield return new RibbonButton(Ids.BendedBeam, ResourceStrings.GetString, new Icon(AssemblyInfo.GetResourceStream(Labels.key), 16, 16),new Icon(AssemblyInfo.GetResourceStream(Labels.key), 32, 32));
        }

        protected override void ExecuteCommand(Document document, int method)
        {
            // Any other method ID is ignored.
            if (method == Ids.BendedBeam)
            {
                // The handler gets the document's extended data and the base class's BeamType. The
                // wrapping command then drives placement from the active view.
                var stateHandler = new Object3dPlacementCommand(Plugin, document.ExtendData(), BeamType);
                var command = new SinglePlacementCommand(Plugin, document, stateHandler);
                command.Run(document.ActiveView);
            }
        }

        public override IEnumerable<RibbonMenu> EnumerateCommands(string menu)
        {
            // For any other menu, the sequence is empty.
            if (menu != Strings.PluginGroup) yield break;
            yield return new RibbonMenu(Ids.BendedBeam, ResourceStrings.GetString);
        }

        /// <summary>
        /// Same steps as ExecuteCommand, except the Operation is passed on to the state handler.
        /// The method returns true once Run returns.
        /// </summary>
        bool CreateBeamCommand(Document document, Operation operation)
        {
            var stateHandler = new Object3dPlacementCommand(Plugin, document.ExtendData(), BeamType, operation);
            var command = new SinglePlacementCommand(Plugin, document, stateHandler);
            command.Run(document.ActiveView);
            return true;
        }
    }
}
