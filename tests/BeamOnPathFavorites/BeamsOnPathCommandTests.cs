using System;
using System.Linq;
using App.Commands;
using SteelPlugin.Tests.Start;
using TFlex;
using TFlex.Model;
using TFlex.Model.Model3D;
using TFlex.Model.Model3D.Geometry;
using Xunit;

namespace SteelPlugin.Tests.BeamOnPathFavorites
{
    /// <summary>037's beams on a path: a beam of the chosen profile laid along each picked path.</summary>
    [Collection("AppPaths")]
    public class BeamsOnPathCommandTests : IClassFixture<StartedPlugin>
    {
        private readonly StartedPlugin started;

        public BeamsOnPathCommandTests(StartedPlugin started) => this.started = started;

        private IDocumentHost Host => started.Container.ResolveAll<IDocumentHost>().Single(h => h.GetType().Name == "BeamOnPathPlugin");

        private static Document Document3D()
        {
            var document = Application.NewDocument();
            document.ActiveView = new View3D();
            return document;
        }

        /// <summary>A path through the points (its straight edges with their vertices).</summary>
        private static Path3D Path(Document document, params Point3D[] points)
        {
            var edges = new ModelEdge[points.Length - 1];
            for (int i = 0; i < edges.Length; i++)
            {
                Direction run = points[i + 1] - points[i];
                edges[i] = new ModelEdge
                {
                    Curve = new LineCurve(new Axis(points[i], run.NormalizedVector())),
                    Interval = new BaseInterval(0, run.Length),
                    Vertices = new BaseVertex[] { new ModelVertex { Point = points[i] }, new ModelVertex { Point = points[i + 1] } }
                };
                edges[i].Geometry.Curve = (LineCurve)edges[i].Curve;
            }
            var path = new Path3D(document) { Geometry = new PathGeometry(null) { Contour = new ModelBodies(new ModelBody { Edges = edges }) } };
            path.Path3DSegments = new Path3D.Path3DSegment[edges.Length];
            return path;
        }

        [Fact]
        public void BeamsOnPathRunFromTheStartBehindTheLicence()
        {
            int id = CommandCodes.Code13;
            // in the ribbon's beams group and its menu, and refused unlicensed
            var tab = Application.ActiveMainWindow.RibbonBar.Tabs.Single();
            Assert.Contains(id, tab.Groups.Single(g => g.Caption == ResourceStrings.TooltipText).Buttons);
            Assert.Contains(Host.FindCommands(ResourceStrings.TooltipText), label => label.Index == id);
            Assert.False(started.Plugin.RunCommand(started.Document, id));

            // behind the check, on a document with a selected path: the command starts on it and builds its properties
            // panel, whose insertion-mode selector is a WPF control (WPF does not run here): the start ends there
            var document = Document3D();
            document.Selection.Select(Path(document, new Point3D(0, 0, 0), new Point3D(1, 0, 0)));
            System.Exception stop = Record.Exception(() => new CommandedPlugin(new Plugins.PluginFactoryEntry()).Send(document, id));
            Assert.True(stop is System.TypeLoadException, stop?.ToString());
        }

        [Fact]
        public void ABeamIsLaidAlongAPathOfTheChosenProfile()
        {
            // the command's maker of beams, from the container, on a path of two segments with the catalogue's second profile
            var document = Document3D();
            var path = Path(document, new Point3D(0, 0, 0), new Point3D(1, 0, 0), new Point3D(1, 2, 0));
            var section = new global::BeamOnPathFavorites.ItemData();
            section.SetProfile(started.Profiles[1]);
            var factory = started.Container.Resolve<WELBETOR.RalreRio.Plugins.Beams.Models.Beams.Abstractions.IBeamsOnPathFactory>();
            var settings = new global::BeamOnPathFavorites.BeamOnPathSettings(document, section, path, new Direction(0, 0, 1)) { RotationAngle = new Parameter(0.0) };
            var beam = factory.CreateBeamOnPath(settings).GetBeam();
            // the command applies the document's changes once the beam is made (the host rebuilds its operations)
            document.ApplyChanges(true);

            // the beam is a bend along the path, one trim entry a segment; done (the finish key), a fragment of the
            // profile a segment, standing at its segment's start and running along it (model geometry: metres)
            var bend = document.GetObjects().OfType<ExternalOperation>().Single(o => o.TypeID == 1002);
            Assert.Same(path, ((App.Extrusion.BendOperation)bend.ConstObject).GetPath());
            Assert.Equal(2, beam.TrimTarget.Items.Count);
            beam.Complete();
            var fragments = document.GetObjects().OfType<Fragment3D>().ToList();
            Assert.Equal(2, fragments.Count);
            Assert.All(fragments, f => Assert.Equal(started.Profiles[1].FilePath, f.FilePath));
            Assert.Equal(new[] { 0.0, 1.0 }, fragments.Select(f => Math.Round(f.TargetLCS.Geometry.Origin.X, 9)));
            Assert.All(fragments, f => Assert.Equal(0.0, f.TargetLCS.Geometry.Origin.Y, 9));
            Assert.Equal(1.0, fragments[0].TargetLCS.Geometry.DirectionX.X, 9);
            Assert.Equal(1.0, fragments[1].TargetLCS.Geometry.DirectionX.Y, 9);
        }

        [Fact]
        public void TheContextMenuOffersProfileModelsWhoseReferenceResolvesAndSelectedPathsOnOperations()
        {
            // an object tagged with the id of an object of the document offers beams on profile models; one whose id
            // resolves to nothing offers nothing
            var document = Document3D();
            var target = new Path3D(document);
            var tagged = new Path3D(document);
            tagged.GetAttributes().SetTextAttribute("G", target.ObjectId.ToString());
            document.Selection.Select(tagged);
            var menu = new Menu();
            Host.OnPopupMenuShowing(new TrackingContextPopupMenuEventArgs { Document = document, Menu = menu });
            Assert.Contains(menu.Items, item => item.Key == CommandCodes.Code15);

            var stale = Document3D();
            var dangling = new Path3D(stale);
            dangling.GetAttributes().SetTextAttribute("G", "4000000");
            stale.Selection.Select(dangling);
            var none = new Menu();
            Host.OnPopupMenuShowing(new TrackingContextPopupMenuEventArgs { Document = stale, Menu = none });
            Assert.Empty(none.Items);

            // a right-clicked operation (of the host's operation group) offers beams on the selected paths alone
            var operation = new Path3D(stale) { GroupType = (ObjectType)70 };
            var onOperation = new Menu();
            Host.OnPopupMenuShowing(new TrackingContextPopupMenuEventArgs { Document = stale, Object = operation, Menu = onOperation });
            Assert.Equal(new[] { CommandCodes.Code14 }, onOperation.Items.Select(item => item.Key));
        }
    
        [Fact]
        public void ThePresetIsReadBackAsItWasSaved()
        {
            // a preset of the catalogue's second profile, taken by the command's state and saved back from it
            var saved = new WELBETOR.RalreRio.Plugins.Beams.OnPath.Controls.Favorites.BeamOnPathFavoriteItemPayload
            {
                BeamProfileGuid = started.Profiles[1].Guid, Material = "S355",
                GlobalTrimType = WELBETOR.RalreRio.Plugins.Beams.SelectionMode.WithCutting,
                FixPoint = WELBETOR.RalreRio.Plugins.Beams.SelectionMode.LowerRight_RIGHT,
                RotationDegree = new AppBootstrap.ModelParameter(30.0),
            };
            var state = new global::BeamOnPathFavorites.PayloadState(started.Container.Resolve<Profiles.IRecordRepository>());
            state.LoadPayload(saved);
            var read = new WELBETOR.RalreRio.Plugins.Beams.OnPath.Controls.Favorites.BeamOnPathFavoriteItemPayload();
            read.Update(state);

            Assert.Equal(started.Profiles[1].Guid, state.SectionData.Profile.Guid);
            Assert.Equal(Newtonsoft.Json.JsonConvert.SerializeObject(saved), Newtonsoft.Json.JsonConvert.SerializeObject(read));
        }
    }
}
