using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Resources;
using a;
using App.Commands;
using J;
using ParameterDialogs;
using RodConnectionCommands;
using RodConnections;
using SteelPlugin.Tests.Start;
using TFlex;
using TFlex.Command;
using TFlex.Model;
using TFlex.Model.Model3D;
using TFlex.Model.Model3D.Geometry;
using Xunit;

namespace SteelPlugin.Tests.RodConnections
{
    /// <summary>
    /// 050's ten rod-connection commands joined to the start: FragmentPlugin, bound by its marked module, puts the parent
    /// button and its ten children in the rod group, enabled in a 3D view; each id runs behind the licence check, makes
    /// the command and model its branch names, and the OK key (1014) ends in RodConnectionBuilder.ApplyConnections.
    /// </summary>
    [Collection("AppPaths")]
    public class RodConnectionCommandsTests
    {
        private static readonly int[] Ids = { M.SharedCommandIds.BZY, M.SharedCommandIds.BZZ, M.SharedCommandIds.BZy, M.SharedCommandIds.BZz, M.SharedCommandIds.BzA, M.SharedCommandIds.BzD, M.SharedCommandIds.Bzd, M.SharedCommandIds.BzB, M.SharedCommandIds.Bza, M.SharedCommandIds.Bzc };

        private readonly StartedPlugin started;

        public RodConnectionCommandsTests(StartedPlugin started) => this.started = started;

        private FragmentPlugin Host => started.Container.ResolveAll<IDocumentHost>().OfType<FragmentPlugin>().Single();

        private static readonly FieldInfo CommandField = typeof(FragmentPlugin).GetField("command", BindingFlags.NonPublic | BindingFlags.Instance);

        private static Document Document3D()
        {
            var document = Application.NewDocument();
            document.ActiveView = new View3D();
            return document;
        }

        [Fact]
        public void TheRodGroupHoldsTheParentButtonAndItsTenCommands_EnabledInA3DView_RefusedUnlicensed()
        {
            var tab = Application.ActiveMainWindow.RibbonBar.Tabs.Single();
            var group = tab.Groups.Single(g => g.Caption == M.RibbonGroupCaptions.C());
            // The parent button, its ten children listed after it.
            Assert.Equal(new[] { M.SharedCommandIds.BZx }.Concat(Ids).OrderBy(id => id), group.Buttons.SkipWhile(id => id != M.SharedCommandIds.BZx).Take(11).OrderBy(id => id));
            foreach (int id in Ids)
                Assert.False(started.Plugin.RunCommand(started.Document, id));
            Assert.Contains(Host.FindCommands(M.RibbonGroupCaptions.C()), label => label.Index == M.SharedCommandIds.BZx);

            var ui = new CommandUI(M.SharedCommandIds.BZx) { Document = Application.NewDocument() };
            Host.BindCommandUI(ui);
            Assert.False(ui.Enabled);
            ui.Document = Document3D();
            Host.BindCommandUI(ui);
            Assert.True(ui.Enabled);
        }

        [Fact]
        public void TheParentButtonRunsNothing()
        {
            // Only the children are in the plug-in's ids: the parent's id returns before a command is made.
            CommandField.SetValue(Host, null);
            new CommandedPlugin(new Plugins.PluginFactoryEntry()).Send(Document3D(), M.SharedCommandIds.BZx);
            Assert.Null(CommandField.GetValue(Host));
        }

        private static RodConnectionGroupedRecord Rod(Document document, string file, double x1, double y1, double x2, double y2)
        {
            var item = new CatalogItem(1, Guid.NewGuid(), "rod") { Dimensions = new ItemDimensions(200, 20, 0, 10, 0, 0, 0, 0, 0) };
            var end = new ConnectionEnd(new Fragment3D(file, document), item, new BasePoint3D(x1, y1, 0), new BasePoint3D(x2, y2, 0), null);
            return new RodConnectionGroupedRecord(end, end.C(), null);
        }

        private static string EmptyFile(string path)
        {
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            File.WriteAllBytes(path, new byte[0]);
            return path;
        }

        [Theory]
        [InlineData(nameof(M.SharedCommandIds.BZY), nameof(ProfileDualCommand), nameof(SectionCalculator))]
        [InlineData(nameof(M.SharedCommandIds.BZZ), nameof(RodConnectionCommand), nameof(SectionModel))]
        [InlineData(nameof(M.SharedCommandIds.BZy), nameof(RodFaceCommand), nameof(ReportModel))]
        [InlineData(nameof(M.SharedCommandIds.BZz), nameof(ProfileSelectionCommand), nameof(ProfileParameters))]
        [InlineData(nameof(M.SharedCommandIds.BzA), nameof(ProfileOperationCommand), nameof(NotifyingFlag))]
        [InlineData(nameof(M.SharedCommandIds.BzD), nameof(RodJointCommand), nameof(SectionViewModel))]
        [InlineData(nameof(M.SharedCommandIds.Bzd), nameof(RodSketchCommand), nameof(ConnectionViewModel))]
        [InlineData(nameof(M.SharedCommandIds.BzB), nameof(ProfileConnectionPanel), nameof(RodConnectionViewModel))]
        [InlineData(nameof(M.SharedCommandIds.Bza), nameof(SimpleConnectionPanel), nameof(RodViewModel))]
        [InlineData(nameof(M.SharedCommandIds.Bzc), nameof(RodProfileCommand), nameof(RodConnectionModel))]
        public void EachCommandRunsBehindTheLicence_AndItsOkJoinsTheTwoGroupsOfRods(string idName, string commandName, string modelName)
        {
            int id = (int)typeof(M.SharedCommandIds).GetField(idName).GetValue(null);
            Document document = Document3D();

            // The id as the host sends it: the command of its branch starts on the document and builds its properties
            // window, which holds WPF controls (WPF does not run here) or reads its texts from a resource the repo
            // does not have (named by 050's encoded string table): the start ends there, the command made.
            Exception stop = Record.Exception(() => new CommandedPlugin(new Plugins.PluginFactoryEntry()).Send(document, id));
            Assert.True(stop is TypeLoadException || stop is MissingManifestResourceException, stop?.ToString());
            var command = (MarkingCommand)CommandField.GetValue(Host);
            Assert.Equal(commandName, command.GetType().Name);
            var session = (RodViewModelBase)typeof(MarkingCommand).GetField("Session", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(command);
            Assert.Equal(modelName, session.GetType().Name);

            // Two rods picked into each group (the picks the window would add), each group taking several.
            string connectionFile = EmptyFile(g.Logger.A(session.Category()));
            string rodFile = EmptyFile(Path.Combine(Path.GetTempPath(), "rod" + Guid.NewGuid().ToString("N") + ".grb"));
            session.Records().Add(Rod(document, rodFile, 0, 0, 1000, 0));
            session.Records().Add(Rod(document, rodFile, 0, 500, 1000, 500));
            session.SelectedRecords().Add(Rod(document, rodFile, 1000, 0, 1000, 1000));
            session.SelectedRecords().Add(Rod(document, rodFile, 0, 0, 0, 1000));
            session.IsVisible(true);
            session.IsLocked(true);
            var table = session as ConnectionViewModel;
            if (table != null)
            {
                // The part chosen in the table, as its row event hands it on (this command's connection is named by it,
                // its catalogue dimensions give the connection's sizes: the flange thickness its margin, the width its
                // radius).
                var bolt = new CatalogItem(2, Guid.NewGuid(), "bolt")
                {
                    Description = new ItemDescription("M16", "Bolt", "ISO", ElementKind.Bolt),
                    Dimensions = new ItemDimensions(16, 44, 12, 27, 60, 30, 60, 0, 16),
                };
                table.Part(new D.AngleRodParameters(bolt, null, null, string.Empty));
                ApplyConnectionsTests.FragmentFile(connectionFile, ApplyConnectionsTests.Name(66), ApplyConnectionsTests.Name(111));
            }

            command.OnKeyPressed(new KeyEventArgs { Code = (KeyCode)1014 });

            // A connection fragment of the command's kind at each pair: each end of the first group joined to each of
            // the second.
            Fragment3D[] connections = document.GetObjects().OfType<Fragment3D>().Where(f => f.FilePath == connectionFile).ToArray();
            Assert.Equal(4, connections.Length);
            if (table != null)
                foreach (Fragment3D connection in connections)
                {
                    Assert.Equal(27, connection.GetVariableValue(ApplyConnectionsTests.Name(66), false).RealValue.Value);
                    Assert.Equal(44, connection.GetVariableValue(ApplyConnectionsTests.Name(111), false).RealValue.Value);
                }
        }

        [Fact]
        public void ARodOfAnotherProfile_PickedIntoTheFirstGroup_IsRefused()
        {
            Document document = Document3D();
            // The stiffeners' command from the start (its window stops the start: see above), picking rods into its first group.
            Record.Exception(() => new CommandedPlugin(new Plugins.PluginFactoryEntry()).Send(document, M.SharedCommandIds.Bza));
            var command = (MarkingCommand)CommandField.GetValue(Host);
            var session = (RodViewModelBase)typeof(MarkingCommand).GetField("Session", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(command);
            var catalogue = new c.ServiceContainer(started.Container).A<D.DecorationService>();
            CatalogItem[] profiles = catalogue.FindAll(item => item.Description != null).Take(2).ToArray();
            Assert.Equal(2, profiles.Length);

            // The first group holds a rod of the first profile; a rod of the second is picked (its fragment names its
            // profile and has its two end coordinate systems).
            string rodFile = EmptyFile(Path.Combine(Path.GetTempPath(), "rod" + Guid.NewGuid().ToString("N") + ".grb"));
            Document source = Application.OpenDocument(rodFile, new OpenDocumentOptions());
            new LCS(source) { Name = e.LcsNames.rw };
            new LCS(source) { Name = e.LcsNames.rX };
            new Variable(source, true) { Name = e.ParameterNames.Abbreviation, Expression = "\"" + profiles[1].Description.Abbreviation + "\"" };
            new Variable(source, true) { Name = e.ParameterNames.Name, Expression = "\"" + profiles[1].Description.Name + "\"" };
            new Variable(source, true) { Name = e.ParameterNames.Standard, Expression = "\"" + profiles[1].Description.Standard + "\"" };
            var first = new ConnectionEnd(new Fragment3D(rodFile, document), profiles[0], new BasePoint3D(0, 0, 0), new BasePoint3D(1000, 0, 0), null);
            session.Records().Add(new RodConnectionGroupedRecord(first, first.C(), null));
            session.Layout(Stage.Running);
            session.Info(g.CommandAction.Attach);
            var picked = new Fragment3D(rodFile, document);

            Exception error = Record.Exception(() => command.OnKeyPressed(new KeyEventArgs { State = KeyEventArgs.KeyState.KeyUp, SelectedObject = picked, Document = document }));

            // Refused before the window's list is reached (the first group's rods are of one profile): no record, no mark.
            Assert.Null(error);
            Assert.Single(session.Records());
            Assert.Empty((System.Collections.IList)typeof(MarkingCommand).GetField("MarkedObjects", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(command));
        }
    }
}
