using System;
using System.IO;
using System.Linq;
using a;
using c;
using J;
using ParameterDialogs;
using RodConnectionCommands;
using RodConnections;
using SteelPlugin.Tests.Start;
using TFlex;
using TFlex.Model;
using TFlex.Model.Model3D;
using TFlex.Model.Model3D.Geometry;
using Xunit;

namespace SteelPlugin.Tests.RodConnections
{
    /// <summary>
    /// 050's builder as the plug-in creates it (its running plug-in, its services, the document): ApplyConnections joins
    /// the ends of the first group of rods to those of the second, a connection fragment at each pair, with the values
    /// of the command's model written into its variables.
    /// </summary>
    [Collection("AppPaths")]
    public class ApplyConnectionsTests
    {
        private readonly StartedPlugin started;

        public ApplyConnectionsTests(StartedPlugin started) => this.started = started;

        /// <summary>A variable name the builder writes: the plug-in's own string (a hidden one, read as the builder reads it).</summary>
        internal static string Name(int number) =>
            (string)typeof(RodConnectionBuilder).Assembly.GetType("App.Strings.StringTable").GetMethod("GetString" + number).Invoke(null, null);

        /// <summary>A fragment file with these variables (the builder's fragment of a kind, or a rod).</summary>
        internal static string FragmentFile(string path, params string[] variables)
        {
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            File.WriteAllBytes(path, new byte[0]);
            Document source = Application.OpenDocument(path, new OpenDocumentOptions());
            foreach (string variable in variables)
                if (source.GetVariables().All(v => v.Name != variable))
                    new Variable(source, variable, "0");
            return path;
        }

        /// <summary>A rod's fragment file with its length variables and its end coordinate systems (the builder's names).</summary>
        private static string RodFile()
        {
            string path = FragmentFile(Path.Combine(Path.GetTempPath(), "rod" + Guid.NewGuid().ToString("N") + ".grb"), "sj", "sK");
            Document source = Application.OpenDocument(path, new OpenDocumentOptions());
            foreach (string name in new[] { e.LcsNames.rw, e.LcsNames.rX, e.LcsNames.rx, e.LcsNames.rY })
                new LCS(source) { Name = name };
            return path;
        }

        private static RodConnectionGroupedRecord Rod(Document document, string file, double x1, double y1, double x2, double y2, BasePoint3D picked = null)
        {
            var item = new CatalogItem(1, Guid.NewGuid(), "rod") { Dimensions = new ItemDimensions(200, 20, 0, 10, 0, 0, 0, 0, 0) };
            var end = new ConnectionEnd(new Fragment3D(file, document), item, new BasePoint3D(x1, y1, 0), new BasePoint3D(x2, y2, 0), picked);
            return new RodConnectionGroupedRecord(end, end.C(), null);
        }

        [Fact]
        public void EachEndOfTheFirstGroup_IsJoinedToEachOfTheSecond_WithTheModelsValues()
        {
            Document document = Application.NewDocument();
            var model = new ConnectionViewModel();
            string connectionFile = FragmentFile(g.Logger.A(model.Category()), Name(66), Name(69), Name(111));
            string rodFile = RodFile();
            // The part chosen from the table, as its row event hands it on: its catalogue dimensions become the
            // connection's sizes (height the spacing, width the radius, flange thickness the margin, flange radius the inset ...).
            var bolt = new CatalogItem(2, Guid.NewGuid(), "bolt")
            {
                Description = new ItemDescription("M20", "Bolt", "ISO", ElementKind.Bolt),
                Dimensions = new ItemDimensions(20, 48, 15, 32, 70, 35, 65, 0, 20),
            };
            model.Part(new D.AngleRodParameters(bolt, null, null, string.Empty));
            var rods = (RodViewModelBase)model;
            rods.Records().Add(Rod(document, rodFile, 0, 0, 1000, 0));
            // The second rod picked near its end: its connections sit at that end.
            rods.Records().Add(Rod(document, rodFile, 0, 500, 1000, 500, new BasePoint3D(900, 500, 0)));
            rods.SelectedRecords().Add(Rod(document, rodFile, 1000, 0, 1000, 1000));
            rods.SelectedRecords().Add(Rod(document, rodFile, 0, 0, 0, 1000));
            rods.IsLocked(true);

            var builder = new RodConnectionBuilder((App.Commands.MainPlugin)started.Plugin, new ServiceContainer(started.Container), document);
            builder.ApplyConnections(model, "C1");

            Fragment3D[] connections = document.GetObjects().OfType<Fragment3D>().Where(f => f.FilePath == connectionFile).ToArray();
            Assert.Equal(4, connections.Length);
            foreach (Fragment3D connection in connections)
            {
                Assert.Equal(32, connection.GetVariableValue(Name(66), false).RealValue.Value);
                Assert.Equal(35, connection.GetVariableValue(Name(69), false).RealValue.Value);
                Assert.Equal(48, connection.GetVariableValue(Name(111), false).RealValue.Value);
            }
            // Each linked to its rod of the first group: at the start (no point picked) or at the picked end.
            string[] links = connections.Select(c => ((ReferenceLCS)c.TargetLCS).Name + rods.Records().FindIndex(r => r.STORED_POSITION.l() == ((ReferenceLCS)c.TargetLCS).Fragment)).ToArray();
            Assert.Equal(new[] { e.LcsNames.rw + 0, e.LcsNames.rw + 0, e.LcsNames.rX + 1, e.LcsNames.rX + 1 }, links);
            // All in the one document change the builder opens (the command ends it): cancelled, none stays.
            Assert.True(document.IsChanging());
            document.CancelChanges();
            Assert.DoesNotContain(document.GetObjects(), o => o is Fragment3D f && f.FilePath == connectionFile);
        }
        [Fact]
        public void ARodConnectionsLinkToItsSecondRod_HandsBackThatRod()
        {
            Document document = Application.NewDocument();
            var model = new RodConnectionModel(new ServiceContainer(started.Container));
            RodConnectionGroupedRecord second = Rod(document, RodFile(), 1000, 0, 1000, 1000);
            ModelObject rod = second.STORED_POSITION_model_object;

            var builder = new RodConnectionBuilder((App.Commands.MainPlugin)started.Plugin, new ServiceContainer(started.Container), document);
            ModelObject result = builder.BuildConnection(model.Category(), null, second.STORED_POSITION, null, rod, null, null, model, "R1", false, false, false, true, 0);

            Assert.NotNull(rod);
            Assert.Same(rod, result);
        }

            [Fact]
        public void AProfileConnection_WritesTheProfilesSizesAndRules_AndWithoutTheGroupFlag_JoinsOnlyTheFirstEnd()
        {
            Document document = Application.NewDocument();
            var model = new ProfileParameters();
            var angle = new CatalogItem(3, Guid.NewGuid(), "angle") { Dimensions = new ItemDimensions(80, 60, 0, 8, 0, 0, 0, 0, 0), Description = new ItemDescription("L80x60x8", "Angle", "GOST", ElementKind.UnequalAngle) };
            model.CurrentItem = new D.AngleRodParameters(angle, null, null, string.Empty);
            string connectionFile = FragmentFile(g.Logger.A(model.Category()), Name(68), Name(111), Name(187), Name(188), Name(183));
            string rodFile = FragmentFile(Path.Combine(Path.GetTempPath(), "rod" + Guid.NewGuid().ToString("N") + ".grb"), "sj", "sK");
            var rods = (RodViewModelBase)model;
            rods.Records().Add(Rod(document, rodFile, 0, 0, 1000, 0));
            rods.Records().Add(Rod(document, rodFile, 0, 500, 1000, 500));
            rods.SelectedRecords().Add(Rod(document, rodFile, 1000, 0, 1000, 1000));
            // Without the flag only the first end of the first group is joined (to the first of the second).
            rods.IsVisible(false);

            var builder = new RodConnectionBuilder((App.Commands.MainPlugin)started.Plugin, new ServiceContainer(started.Container), document);
            builder.ApplyConnections(model, "P1");

            Fragment3D connection = Assert.Single(document.GetObjects().OfType<Fragment3D>().Where(f => f.FilePath == connectionFile));
            Assert.Equal(8, connection.GetVariableValue(Name(68), false).RealValue.Value);
            Assert.Equal(60, connection.GetVariableValue(Name(111), false).RealValue.Value);
            // Both sides (the load mode's default), one part a side (the mode's default), the first plate made.
            Assert.Equal(2, connection.GetVariableValue(Name(187), false).RealValue.Value);
            Assert.Equal(0, connection.GetVariableValue(Name(188), false).RealValue.Value);
            Assert.Equal(1, connection.GetVariableValue(Name(183), false).RealValue.Value);
        }
    }
}
