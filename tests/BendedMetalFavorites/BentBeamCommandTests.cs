using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using App.Commands;
using AppBootstrap;
using WELBETOR.RalreRio.Favorites.Domain;
using WELBETOR.RalreRio.Plugins.Beams.Bended.Controls.Favorites;
using SteelPlugin.Tests.Start;
using TFlex;
using TFlex.Command;
using TFlex.Model;
using TFlex.Model.Model3D;
using Xunit;

namespace SteelPlugin.Tests.BendedMetalFavorites
{
    /// <summary>036's bent beam: placed by points as an arc bend of the chosen profile.</summary>
    [Collection("AppPaths")]
    public class BentBeamCommandTests : IClassFixture<StartedPlugin>
    {
        private readonly StartedPlugin started;

        public BentBeamCommandTests(StartedPlugin started) => this.started = started;

        private static readonly int Id = CommandCodes.Code22;

        /// <summary>The command the host sent, running in the document (the plug-in's state stack holds it).</summary>
        private CommandState Send(Document document)
        {
            new CommandedPlugin(new Plugins.PluginFactoryEntry()).Send(document, Id);
            var host = started.Container.ResolveAll<IDocumentHost>().Single(h => h.GetType().Name == "RibbonPlugin");
            var plugin = (MainPlugin)host.GetType().GetProperty("MainPlugin", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(host);
            var states = (Stack<object>)typeof(MainPlugin).GetField("stateStack", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(plugin);
            return states.OfType<CommandState>().First();
        }

        private static Document Document3D()
        {
            var document = Application.NewDocument();
            document.ActiveView = new View3D();
            return document;
        }

        private static Node3D Node(Document document, double x, double y, double z)
        {
            var node = new CoordinateNode3D(document) { X = new Parameter(x), Y = new Parameter(y), Z = new Parameter(z) };
            node.Regenerate(true);
            return node;
        }

        /// <summary>A key pressed in the document's view (with the object under the cursor, as the host hands it).</summary>
        private static void Press(CommandState state, Document document, KeyCode code, ModelObject picked = null) =>
            state.OnKeyPressed(new KeyEventArgs { Code = code, State = KeyEventArgs.KeyState.KeyUp, SelectedObject = picked, Document = document });

        [Fact]
        public void BentBeamIsPlacedByThreePointsFromTheStartBehindTheLicence()
        {
            // in the ribbon's beams group, and refused unlicensed
            var tab = Application.ActiveMainWindow.RibbonBar.Tabs.Single();
            Assert.Contains(Id, tab.Groups.Single(g => g.Caption == ResourceStrings.TooltipText).Buttons);
            Assert.False(started.Plugin.RunCommand(started.Document, Id));

            // the preset chosen in the favourites (the catalogue's first profile)
            var store = FavoriteRepositoryFactory.CreateRepository<BendedMetalFavoriteItemPayload>(started.Container, (string)typeof(global::BendedMetalFavorites.BendFavoriteLoader).Assembly.GetType("Resources.StringTable").GetMethod("Resource7").Invoke(null, null));
            foreach (var left in store.GetAll().Where(f => f.Name == "bent").ToList())
                store.MoveUp(left);
            store.Add(new FavoriteItem<BendedMetalFavoriteItemPayload>("bent", new BendedMetalFavoriteItemPayload { BeamProfileGuid = started.Profiles[0].Guid, Material = "S235" }) { IsLastValues = true });

            // behind the check: three points picked (the start, the end, a point the arc passes)
            var document = Document3D();
            var state = Send(document);
            Press(state, document, KeyCode.None, Node(document, 0, 0, 0));
            Press(state, document, KeyCode.None, Node(document, 1, 0, 0));
            Press(state, document, KeyCode.None, Node(document, 0.5, 0.5, 0));

            // the bent beam: an arc bend by three points on a coordinate system at the start, X to the end, with the
            // beam's fragment of the catalogue's profile on it
            var bend = document.GetObjects().OfType<ExternalOperation>().Single(o => o.TypeID == 1005);
            var arc = (App.Extrusion.ArcBendOperation)bend.ConstObject;
            Assert.Equal(G.BendMode.ThreePoints, arc.GetBendMode());
            var lcs = arc.GetReferenceLcs();
            Assert.Equal(0, lcs.Geometry.Origin.X, 9);
            Assert.Equal(1, lcs.Geometry.DirectionX.X, 9);
            var fragment = document.GetObjects().OfType<Fragment3D>().Single();
            Assert.Equal(started.Profiles[0].FilePath, fragment.FilePath);

            // Enter keeps it and starts a new placement
            Press(state, document, KeyCode.ENTER);
            Assert.Single(document.GetObjects().OfType<ExternalOperation>(), o => o.TypeID == 1005);
            Press(state, document, KeyCode.ESCAPE);
        }

        [Fact]
        public void ThreePointsOnOneLineAreRefused()
        {
            var document = Document3D();
            var state = Send(document);
            Press(state, document, KeyCode.None, Node(document, 0, 0, 0));
            Press(state, document, KeyCode.None, Node(document, 1, 0, 0));
            Press(state, document, KeyCode.None, Node(document, 2, 0, 0));
            Assert.Empty(document.GetObjects().OfType<ExternalOperation>());
            Assert.Contains(document.Diagnostics, m => m.Type == DiagnosticsMessageType.Error && m.Text == "b");
            Press(state, document, KeyCode.ESCAPE);
        }
    }
}
