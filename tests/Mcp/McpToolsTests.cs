using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using SteelPlugin.Tests.Start;
using TFlex;
using TFlex.Model;
using TFlex.Model.Model3D;
using TFlex.Model.Model3D.Geometry;
using WELBETOR.MCP.Core;
using Xunit;

namespace SteelPlugin.Tests.Mcp
{
    /// <summary>
    /// 020's MCP tools as an MCP client calls them: the started plug-in registered them with 003's core (its marked
    /// module binds the registrar as a host and the tools), the client's tool list is the core's merge, and each tool
    /// is invoked by name with its arguments (the names and keys are hidden strings: their accessors' names).
    /// </summary>
    [Collection("AppPaths")]
    public class McpToolsTests
    {
        private readonly StartedPlugin started;

        public McpToolsTests(StartedPlugin started) => this.started = started;

        /// <summary>
        /// The client's tool list. The start registered the tools; a test of the exit (which disposes the hosts, and so
        /// unregisters them) may have run before in this process: the registrar then starts again, as a new session's
        /// start would.
        /// </summary>
        private Dictionary<string, IMcpTool> Tools()
        {
            var tools = McpContributions.MergeBuiltInsWithContributions(new Dictionary<string, IMcpTool>());
            if (tools.Count == 0)
            {
                started.Container.ResolveAll<App.Commands.IDocumentHost>().OfType<McpIntegration.McpContributionRegistrar>().Single().Start();
                tools = McpContributions.MergeBuiltInsWithContributions(new Dictionary<string, IMcpTool>());
            }
            return tools;
        }

        private Dictionary<string, object> Call(string tool, Dictionary<string, object> arguments) => Tools()[tool].Invoke(arguments);

        private Status.SteelSection Ipe => started.Profiles.Single(p => p.Description.Type == Status.StatusCode.Code1);

        /// <summary>A 3D document made active, with the profile's fragment file open as a document with a length variable.</summary>
        private void WithDocument(Action<Document, Document> test)
        {
            string file = Path.GetFullPath(Path.GetFileName(Ipe.FilePath));
            bool made = !File.Exists(file);
            if (made)
                File.WriteAllText(file, string.Empty);
            Document source = Application.OpenDocument(file, new OpenDocumentOptions());
            try
            {
                source.CreateRealVariable("LengthProperty", 0);
                Document document = Application.NewDocument();
                document.ActiveView = new View3D();
                Application.ActiveDocument = document;
                test(source, document);
            }
            finally
            {
                source.Close();
                if (made)
                    File.Delete(file);
            }
        }

        [Fact]
        public void TheStartRegistersTheThreeTools()
        {
            // the registrar is one of the start's hosts; its start registers the tools with the core
            Assert.Single(started.Container.ResolveAll<App.Commands.IDocumentHost>().OfType<McpIntegration.McpContributionRegistrar>());
            var tools = Tools();
            Assert.Contains("GetString92", tools.Keys);
            Assert.Contains("GetString70", tools.Keys);
            Assert.Contains("GetString13", tools.Keys);
        }

        [Fact]
        public void TheStatusToolIsListedAndAnswersWithItsFixedReplyWhateverTheArguments()
        {
            var answer = Call("GetString1", new Dictionary<string, object> { ["GetString94"] = "IPE 100" });
            Assert.Equal("GetString10", answer["GetString9"]);
            Assert.Equal("GetString12", answer["GetString11"]);
        }

        [Fact]
        public void SearchByDesignationAndStandardReturnsTheCatalogueProfileWithItsSectionValues()
        {
            var ipe = Ipe;
            var answer = Call("GetString92", new Dictionary<string, object> { ["GetString94"] = "  " + ipe.Description.Abbreviation.ToLowerInvariant(), ["GetString96"] = ipe.Description.Standard });

            Assert.Equal(true, answer["GetString103"]);
            Assert.Equal(false, answer["GetString107"]);
            var profile = ((List<Dictionary<string, object>>)answer["GetString108"]).Single();
            Assert.Equal(ipe.Guid.ToString(), profile["GetString113"]);
            var values = (Dictionary<string, object>)profile["GetString124"];
            // IPE 100: its section from h, b, web, flange and root radius (10.32 cm²), 8.1 kg a metre of steel
            Assert.Equal(1032.3, (double)values["GetString123"], 1);
            Assert.Equal(8.10, (double)values["GetString116"], 2);
            Assert.Equal(100.0, values["GetString121"]);

            // a designation of another standard finds nothing
            var none = Call("GetString92", new Dictionary<string, object> { ["GetString94"] = ipe.Description.Abbreviation, ["GetString96"] = "no standard" });
            Assert.Equal(false, none["GetString103"]);
        }

        [Fact]
        public void SearchRefusesABlankDesignationBeforeSearching()
        {
            var answer = Call("GetString92", new Dictionary<string, object> { ["GetString94"] = "   " });
            Assert.Equal(false, answer["GetString103"]);
            Assert.Equal("GetString101", answer["GetString69"]);
        }

        [Fact]
        public void AProfilePlacedAtALcsIsItsFragmentFixedThereWithItsLength() => WithDocument((source, document) =>
        {
            var lcs = new PointsLCS(document) { PointToOrigin = new Point3D(10, 20, 30) };
            lcs.Regenerate(false);

            var answer = Call("GetString70", new Dictionary<string, object> { ["GetString18"] = Ipe.Guid.ToString(), ["GetString73"] = lcs.ObjectId.ToString(), ["GetString75"] = 2500 });

            Assert.Equal(true, answer["GetString37"]);
            var fragment = (Fragment3D)document.GetObjectById(ObjectId.Parse((string)answer["GetString38"]));
            Assert.Same(lcs, fragment.TargetLCS);
            Assert.Equal(Ipe.FilePath, fragment.FilePath);
            Assert.Equal(2500, fragment.GetVariableValue("LengthProperty", false).RealValue.Value);
            Assert.False(document.IsChanging());
        });

        [Fact]
        public void APlacingAtALcsWithALengthOfZeroIsRefusedAndCreatesNothing() => WithDocument((source, document) =>
        {
            var lcs = new PointsLCS(document);
            int count = document.GetObjects().Count;

            var answer = Call("GetString70", new Dictionary<string, object> { ["GetString18"] = Ipe.Guid.ToString(), ["GetString73"] = lcs.ObjectId.ToString(), ["GetString75"] = 0 });

            Assert.Equal(false, answer["GetString37"]);
            Assert.Equal("GetString88", answer["GetString69"]);
            Assert.Equal(count, document.GetObjects().Count);
        });

        [Fact]
        public void APlacingAtALcsInsideTheCallersChangeLeavesThatChangeOpenWithItsObjects() => WithDocument((source, document) =>
        {
            document.BeginChanges("caller");
            var lcs = new PointsLCS(document);

            // refused (a length of 0) and then done: the caller's LCS stays and its change stays open
            var refused = Call("GetString70", new Dictionary<string, object> { ["GetString18"] = Ipe.Guid.ToString(), ["GetString73"] = lcs.ObjectId.ToString(), ["GetString75"] = 0 });
            Assert.Equal(false, refused["GetString37"]);
            Assert.True(document.IsChanging());
            Assert.Contains(lcs, document.GetObjects());
            var answer = Call("GetString70", new Dictionary<string, object> { ["GetString18"] = Ipe.Guid.ToString(), ["GetString73"] = lcs.ObjectId.ToString(), ["GetString75"] = 2500 });
            Assert.Equal(true, answer["GetString37"]);
            Assert.True(document.IsChanging());

            // the caller ends it: one undo step holding both
            document.EndChanges();
            Assert.Equal(new[] { "caller" }, document.UndoSteps);
            Assert.Contains(lcs, document.GetObjects());
            Assert.Same(lcs, ((Fragment3D)document.GetObjectById(ObjectId.Parse((string)answer["GetString38"]))).TargetLCS);
        });

        private static Path3D StraightPath(Document document)
        {
            var path = new Path3D(document);
            path.Geometry.Contour = new ModelBodies(new ModelBody { Edges = new[] { new ModelEdge { Curve = new LineCurve(new Axis(new Point3D(0, 0, 0), new Direction(1, 0, 0))), Interval = new BaseInterval(0, 1) } } });
            return path;
        }

        [Fact]
        public void AProfilePlacedAlongAPathRunsFromTheDistanceToThePathsFarEnd() => WithDocument((source, document) =>
        {
            var path = StraightPath(document);

            var answer = Call("GetString13", new Dictionary<string, object> { ["GetString18"] = Ipe.Guid.ToString(), ["GetString21"] = path.ObjectId.ToString(), ["GetString25"] = "200" });
            Assert.Equal(true, answer["GetString37"]);
            var fragment = (Fragment3D)document.GetObjectById(ObjectId.Parse((string)answer["GetString38"]));
            // 200 mm along the 1 m path: the fragment stands at 0.2 m and runs the 800 mm to the path's end
            Assert.Equal(0.2, fragment.TargetLCS.Geometry.Origin.X, 9);
            Assert.Equal(1, fragment.TargetLCS.Geometry.DirectionX.X, 6);
            Assert.Equal(800, fragment.GetVariableValue("LengthProperty", false).RealValue.Value, 6);

            // from the path's end: 200 back from its end, towards its start
            answer = Call("GetString13", new Dictionary<string, object> { ["GetString18"] = Ipe.Guid.ToString(), ["GetString21"] = path.ObjectId.ToString(), ["GetString25"] = 200.0, ["GetString28"] = "GetString55" });
            fragment = (Fragment3D)document.GetObjectById(ObjectId.Parse((string)answer["GetString38"]));
            Assert.Equal(0.8, fragment.TargetLCS.Geometry.Origin.X, 9);
            Assert.Equal(-1, fragment.TargetLCS.Geometry.DirectionX.X, 6);
        });

        [Fact]
        public void APathPlacingWithAnUnknownModeOrAnObjectThatIsNoPathIsRefused() => WithDocument((source, document) =>
        {
            var path = StraightPath(document);
            var answer = Call("GetString13", new Dictionary<string, object> { ["GetString18"] = Ipe.Guid.ToString(), ["GetString21"] = path.ObjectId.ToString(), ["GetString28"] = "sideways" });
            Assert.Equal(false, answer["GetString37"]);
            Assert.Equal("GetString58", answer["GetString69"]);

            var lcs = new PointsLCS(document);
            answer = Call("GetString13", new Dictionary<string, object> { ["GetString18"] = Ipe.Guid.ToString(), ["GetString21"] = lcs.ObjectId.ToString() });
            Assert.Equal(false, answer["GetString37"]);
            Assert.Equal("GetString41", answer["GetString69"]);
            Assert.Empty(document.GetObjects().OfType<Fragment3D>());
        });
    }
}
