using System;
using System.IO;
using System.Linq;
using AnchorPlate;
using App.Commands;
using SteelPlugin.Tests.Start;
using TFlex;
using TFlex.Model;
using TFlex.Model.Model3D;
using Xunit;

namespace SteelPlugin.Tests.AnchorPlate
{
    /// <summary>004's anchor plate, joined to the start as a sub-plug-in (its module marked, its plug-in an IDocumentHost).</summary>
    [Collection("AppPaths")]
    public class AnchorPlateCommandTests : IClassFixture<StartedPlugin>
    {
        private readonly StartedPlugin started;

        public AnchorPlateCommandTests(StartedPlugin started) => this.started = started;

        private IDocumentHost Host => started.Container.ResolveAll<IDocumentHost>().Single(h => h.GetType().Name == "ConnectorPlugin");

        private static Document Document3D()
        {
            var document = Application.NewDocument();
            document.ActiveView = new View3D();
            return document;
        }

        /// <summary>An anchor plate in the document: its library part (a file with a Depth variable) inserted and marked.</summary>
        private static Fragment3D Plate(Document document, double depth)
        {
            string path = Path.Combine(Path.GetTempPath(), "plate" + Guid.NewGuid().ToString("N") + ".grb");
            File.WriteAllText(path, string.Empty);
            Application.OpenDocument(path, false).CreateRealVariable("Depth", depth);
            var plate = new Fragment3D(path, document);
            plate.GetAttributes().SetIntAttribute(AnchorPlateKeys.PlateTypeAttribute, 0);
            return plate;
        }

        private TrackingContextPopupMenuEventArgs Menu(Document document)
        {
            var args = new TrackingContextPopupMenuEventArgs { Document = document };
            Host.OnPopupMenuShowing(args);
            return args;
        }

        [Fact]
        public void AnchorPlateRunsFromTheStartBehindTheLicence()
        {
            int id = CommandCodes.Code35;
            // in the ribbon's group, and refused unlicensed
            var tab = Application.ActiveMainWindow.RibbonBar.Tabs.Single();
            Assert.Contains(id, tab.Groups.Single(g => g.Caption == ResourceStrings.LabelText).Buttons);
            Assert.False(started.Plugin.RunCommand(started.Document, id));

            // behind the check: the command starts on a 3D document (its undo group opened) and builds its properties
            // form, whose panels hold the shared WPF combo box: WPF does not run here, so the start ends there.
            var document = Document3D();
            Assert.Throws<TypeLoadException>(() => new CommandedPlugin(new Plugins.PluginFactoryEntry()).Send(document, id));
            Assert.True(document.IsChanging());
            document.CancelChanges();
        }

        [Fact]
        public void ContextMenuOffersPlatesOfOneDepthAndFittingHoles()
        {
            // two plates of one depth picked: the entry for the selected plates, with its separator
            var document = Document3D();
            document.Selection.Select(Plate(document, 130));
            document.Selection.Select(Plate(document, 130));
            var menu = Menu(document).Menu;
            Assert.Equal(CommandCodes.Code36, menu.Items[0].Key);
            Assert.DoesNotContain(menu.Items, item => item.Key == CommandCodes.Code37);

            // plates of two depths are not offered together
            document = Document3D();
            document.Selection.Select(Plate(document, 130));
            document.Selection.Select(Plate(document, 160));
            Assert.Empty(Menu(document).Menu.Items);

            // a hole picked: the entry for a fitting hole
            document = Document3D();
            document.Selection.Select(new Hole(document));
            menu = Menu(document).Menu;
            Assert.Equal(CommandCodes.Code37, menu.Items[0].Key);
            Assert.DoesNotContain(menu.Items, item => item.Key == CommandCodes.Code36);
        }

        [Fact]
        public void TheGeneratorIsEnabledOnlyInA3DView()
        {
            var in3D = new TFlex.Command.CommandUI(CommandCodes.Code35) { Document = Document3D() };
            Host.BindCommandUI(in3D);
            Assert.True(in3D.Enabled);

            var in2D = new TFlex.Command.CommandUI(CommandCodes.Code35) { Document = Application.NewDocument() };
            Host.BindCommandUI(in2D);
            Assert.False(in2D.Enabled);
        }
    }
}
