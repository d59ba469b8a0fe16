using System;
using System.IO;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using AnchorPlate;
using App.Commands;
using Configuration;
using SteelPlugin.Tests.Start;
using TFlex;
using TFlex.Model;
using TFlex.Command;
using TFlex.Model.Model3D;
using TFlex.Model.Model3D.Geometry;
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

        private static object Call(object target, string method, params object[] args) =>
            target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(target, args);

        /// <summary>The command the plug-in started last (042's plug-in keeps its running commands on its state stack).</summary>
        private AnchorPlateCommand Started()
        {
            var plugin = Host.GetType().GetField("plugin", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(Host);
            var states = (Stack<object>)typeof(MainPlugin).GetField("stateStack", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(plugin);
            return (AnchorPlateCommand)states.Peek();
        }

        /// <summary>A part file opened as a document, with real variables of the given names.</summary>
        private static Document Part(string path, params string[] variables)
        {
            File.WriteAllText(path, string.Empty);
            var part = Application.OpenDocument(path, false);
            foreach (string name in variables)
                part.CreateRealVariable(name, 0);
            return part;
        }

        /// <summary>
        /// The library parts the plates are made of, in a folder of their own (FragmentPaths): the plate's part (its
        /// sizes and material as variables, the LCS it is fixed by, the anchor's connector, which gives the anchor its
        /// diameter, and the node its hole layout is inserted at), the anchor's part, and the hole layout's part (the
        /// hole pattern, the plate's thickness and the bolt's length as variables).
        /// </summary>
        private static void Library()
        {
            var paths = typeof(AnchorPlateCommand).Assembly.GetType("AnchorPlate.FragmentPaths");
            string folder = Path.Combine(Path.GetTempPath(), "anchor-parts-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            paths.GetField("Folder").SetValue(null, folder);
            var plate = Part(Path.Combine(folder, "PlateFileName"), "Width1", "Width2", "Materialstaerke");
            plate.CreateTextVariable("Material", string.Empty);
            new PointsLCS(plate) { Name = FragmentItem.OriginLcsName };
            new PointsLCS(plate) { Name = AnchorPlateKeys.AnchorLcsName }.ChangeConnectorParameters().SetRealValue("Diameter", new Parameter(24));
            new Node3D(plate) { Name = FragmentItem.InsertNodeName };
            Part(Path.Combine(folder, "AnchorFileName"), "Diameter", "Length");
            Part(Path.Combine(folder, nameof(AnchorLayout)), "CountHolesH", "CountHolesV", "DistancesH0", "DistancesV0", "Diameter", "thickness", "Length");
        }

        /// <summary>A column: a profile's fragment whose part has the LCS at its foot a plate is set on (LcsNames.Primary).</summary>
        private static Fragment3D Column(Document document)
        {
            string path = Path.Combine(Path.GetTempPath(), "column" + Guid.NewGuid().ToString("N") + ".grb");
            new PointsLCS(Part(path)) { Name = "Primary", PointToOrigin = new ModelPoint3D(2, 3, 0) };
            return new Fragment3D(path, document);
        }

        private static double Value(Fragment3D fragment, string name) => fragment.GetVariableValue(name, false).RealValue.Value;

        [Fact]
        public void OnAPickedColumnThePlateItsHolesAndItsAnchorAreBuiltWithTheirVariables()
        {
            Library();
            var document = Document3D();
            var column = Column(document);
            document.Selection.Select(column);
            // behind the licence check the command starts (its undo group opened) and stops at its WPF form
            Assert.Throws<TypeLoadException>(() => new CommandedPlugin(new Plugins.PluginFactoryEntry()).Send(document, CommandCodes.Code35));
            var command = Started();

            // what the form hands on: a plate of 300 x 250, 20 thick, in S355, with its anchor and a 2 x 2 hole pattern
            // 200 x 180 apart, holes of 26
            var plate = command.GetPlacement();
            plate.GetWidth1().Value = 300;
            plate.GetWidth2().Value = 250;
            plate.GetMaterialstaerke().Value = 20;
            plate.SetMaterial("S355");
            plate.SetAnchorState(PrimaryCheckState.Checked);
            HolePatternModel pattern = plate.GetHolepatternVars();
            pattern.GetCountHolesH().Value = 2;
            pattern.GetCountHolesV().Value = 2;
            pattern.GetDistancesH()[0].Value = 200;
            pattern.GetDistancesV()[0].Value = 180;
            pattern.GetHoleVars().GetDiameter().Value = 26;

            // the layout settings: 041's window closed with OK (OnOk), the connection configured there, its bolt 400
            // long, handed back (ShowSettingsDialog): the ending's length goes into the plate's
            var connection = new ConnectionModel();
            connection.SetTotalLength(400);
            var result = new ConfigurationResult();
            result.SetModel(connection);
            FragmentSet settings = result.GetSettings();
            AnchorPlateKeys.ApplySettings(settings, plate);
            Assert.Equal(400, plate.GetGeometry().GetEnding().GetLength());

            // the column picked as the plate's source (CreateFromSource): the plate's part inserted, its anchor fixed to
            // the plate's connector, the plate put on the column's foot; with the settings given, its layout made at
            // the plate's insertion node (UpdateLayout on the structure change)
            var item = new FragmentItem(new LinkedFragment(plate, document), null, new SourceFragment(column, null, null), null, null);
            item.GetPlate().SetAttachMode(AnchorPlateKeys.AttachMode.ToSource);
            item.GetPlate().Create();
            Call(command, "UpdateMirror", item, document, true);
            Call(command, "UpdateAnchor", item, document);
            Call(command, "UpdateItem", item);
            var fragment = item.GetPlate().GetFragment();
            var layout = new AnchorLayout(document);
            item.SetLayout(layout);
            layout.SetInsertPoint(((Node3D)fragment.Reference.FindByName(FragmentItem.InsertNodeName)).Geometry.Point);
            layout.SetOriginLcs(fragment.Reference.FindByName(FragmentItem.OriginLcsName) as LCS);
            layout.SetPlateOperation(fragment);
            layout.SetPlateGeometry(plate.GetGeometry());
            layout.SetSettings(settings);
            layout.SetThickness(plate.GetThickness().Value);
            layout.Build(true);

            // Apply: the layouts committed (CommitLayouts) and the undo group closed
            ((List<FragmentItem>)command.GetType().GetField("_newItems", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(command)).Add(item);
            Call(command, "CommitLayouts");
            document.EndChanges(true);

            // the plate: its part fixed by its LCS on a copy of the column's foot LCS, its sizes and material given
            Assert.EndsWith("PlateFileName", fragment.FilePath);
            Assert.Equal(FragmentItem.OriginLcsName, fragment.FragmentLCSName);
            Assert.Equal(new[] { 2.0, 3.0, 0.0 }, new[] { fragment.TargetLCS.Geometry.Origin.X, fragment.TargetLCS.Geometry.Origin.Y, fragment.TargetLCS.Geometry.Origin.Z });
            Assert.Equal(new[] { 300.0, 250.0, 20.0 }, new[] { Value(fragment, "Width1"), Value(fragment, "Width2"), Value(fragment, "Materialstaerke") });
            Assert.Equal("S355", fragment.GetVariableValue("Material", false).TextValue);

            // its anchor: the anchor's part fixed to the plate's connector, which gives its diameter; plate and anchor name each other
            var anchor = (Fragment3D)document.GetObjectById((ObjectId)(ulong)fragment.GetAttributes().GetRealAttribute(AnchorPlateKeys.AnchorFragmentAttribute));
            Assert.EndsWith("AnchorFileName", anchor.FilePath);
            Assert.Equal(AnchorPlateKeys.AnchorLcsName, anchor.TargetLCS.Name);
            Assert.True(anchor.GetVariableValue("Diameter", false).IsValueFromConnector);
            Assert.Equal((double)(ulong)fragment.ObjectId, anchor.GetAttributes().GetRealAttribute(AnchorPlateKeys.AnchorOwnerAttribute));

            // its holes: the layout's part at the plate's origin with the hole pattern, the thickness and the bolt's length
            // from 041's window; the plate names it
            var holes = layout.GetFragment();
            Assert.Equal(holes.ObjectId.ToString(), fragment.GetAttributes().GetTextAttribute(AnchorLayout.LayoutIdAttribute));
            Assert.Equal(FragmentItem.OriginLcsName, holes.TargetLCS.Name);
            Assert.Equal(new[] { 2.0, 2, 200, 180, 26, 20, 400 },
                new[] { "CountHolesH", "CountHolesV", "DistancesH0", "DistancesV0", "Diameter", "thickness", "Length" }.Select(name => Value(holes, name)));
            Assert.False(document.IsChanging());
            Assert.Contains(holes, document.GetObjects());
        }

        [Fact]
        public void TheLcsKeyMovesPlatesOnAColumnToItsOtherLcsAndLeavesPlatesPlacedAtAPoint()
        {
            Library();
            var document = Document3D();
            Assert.Throws<TypeLoadException>(() => new CommandedPlugin(new Plugins.PluginFactoryEntry()).Send(document, CommandCodes.Code35));
            var command = Started();
            var items = (List<FragmentItem>)command.GetType().GetField("_newItems", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(command);

            // a plate placed at a point (no source), then one on a column whose part has its foot LCS and a second one 5 above
            var atPoint = new LinkedFragment(new AnchorPlateData(), document);
            atPoint.SetLcs(new PointsLCS(document) { PointToOrigin = new ModelPoint3D(7, 0, 0) });
            atPoint.SetAttachMode(AnchorPlateKeys.AttachMode.ToPoint);
            atPoint.Create();
            items.Add(new FragmentItem(atPoint, atPoint.GetData(), null, null, null));
            // the manipulator made with the first plate (AttachManipulator adds its panel to the WPF form, which does not run here)
            command.GetType().GetField("_manipulator", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(command, new TransformManipulator(atPoint));
            string path = Path.Combine(Path.GetTempPath(), "column" + Guid.NewGuid().ToString("N") + ".grb");
            var part = Part(path);
            new PointsLCS(part) { Name = "Primary", PointToOrigin = new ModelPoint3D(2, 3, 0) };
            new PointsLCS(part) { Name = "Secondary", PointToOrigin = new ModelPoint3D(2, 3, 5) };
            var onColumn = new FragmentItem(new LinkedFragment(new AnchorPlateData(), document), null, new SourceFragment(new Fragment3D(path, document), null, null), null, null);
            onColumn.GetPlate().SetAttachMode(AnchorPlateKeys.AttachMode.ToSource);
            Call(command, "UpdateItem", onColumn);
            items.Add(onColumn);
            Assert.Equal(0, onColumn.GetPlate().GetFragment().TargetLCS.Geometry.Origin.Z);

            // the LCS key (76): the plate on the column goes to its second LCS, the one at a point stays
            command.OnKeyPressed(new KeyEventArgs { Code = (KeyCode)76, State = KeyEventArgs.KeyState.KeyUp });

            Assert.Equal(5, onColumn.GetPlate().GetFragment().TargetLCS.Geometry.Origin.Z);
            Assert.Equal(7, atPoint.GetFragment().TargetLCS.Geometry.Origin.X);
            document.CancelChanges();
        }

        [Fact]
        public void FromTheContextMenuTheCommandEditsThePickedPlateWithItsHolesOrSetsAPlateOnTheFittingHole()
        {
            Library();
            var document = Document3D();
            // a plate made before: 20 thick, marked as a plate, its hole layout committed (its bolt 400 long)
            var data = new AnchorPlateData();
            data.GetMaterialstaerke().Value = 20;
            var plate = new LinkedFragment(data, document);
            plate.Create();
            plate.GetFragment().GetAttributes().SetIntAttribute(AnchorPlateKeys.PlateTypeAttribute, 0);
            var settings = new FragmentSet();
            settings.GetEndings()[0].SetLength(400);
            var layout = new AnchorLayout(document);
            layout.SetPlateOperation(plate.GetFragment());
            layout.SetSettings(settings);
            layout.Build(true);
            layout.Commit(document);

            // picked, it is offered; the command stops at its form, editing the plate as it was made, with its layout
            document.Selection.Select(plate.GetFragment());
            Assert.Equal(CommandCodes.Code36, Menu(document).Menu.Items[0].Key);
            Assert.Throws<TypeLoadException>(() => new CommandedPlugin(new Plugins.PluginFactoryEntry()).Send(document, CommandCodes.Code36));
            var command = Started();
            Assert.Equal(20, command.GetPlacement().GetMaterialstaerke().Value);
            var edited = ((List<FragmentItem>)command.GetType().GetField("_existingItems", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(command)).Single();
            Assert.Same(plate.GetFragment(), edited.GetPlate().GetFragment());
            Assert.Same(layout.GetFragment(), edited.GetLayout().GetFragment());
            Assert.Equal(400, edited.GetLayout().GetSettings().GetEndings()[0].GetLength());
            document.CancelChanges();

            // a hole picked: the command takes it as the source it sets a plate on
            document = Document3D();
            var hole = new Hole(document);
            document.Selection.Select(hole);
            Assert.Equal(CommandCodes.Code37, Menu(document).Menu.Items[0].Key);
            Assert.Throws<TypeLoadException>(() => new CommandedPlugin(new Plugins.PluginFactoryEntry()).Send(document, CommandCodes.Code37));
            var sources = (List<SourceFragment>)Started().GetType().GetField("_sources", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(Started());
            Assert.Same(hole, sources.Single().GetOperation());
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
