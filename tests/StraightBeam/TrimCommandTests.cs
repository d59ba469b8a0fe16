using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using App.Commands;
using App.Selection;
using D;
using RalreRio.Commands.Lcs;
using SteelPlugin.Tests.Start;
using TFlex;
using TFlex.Command;
using TFlex.Model;
using TFlex.Model.Model3D;
using TFlex.Model.Model3D.Geometry;
using Xunit;

namespace SteelPlugin.Tests.StraightBeam
{
    /// <summary>
    /// 039's beam trimming from the start (its module marked, its ribbon handler an IDocumentHost): a beam cut by a plane,
    /// and two crossing beams trimmed at their joint (angle part, profile workpiece), each with its option. The commands'
    /// properties windows hold WPF option pages, so each command stops there; past it, the test goes on through the calls
    /// the window's events make. A cut shows in the document as a cut operation of the beam's fragment by a work plane.
    /// </summary>
    [Collection("AppPaths")]
    public class TrimCommandTests : IClassFixture<StartedPlugin>
    {
        private static readonly int CutByPlane = CommandCodes.Code09, AnglePart = CommandCodes.Code10, ProfileWorkpiece = CommandCodes.Code11;
        private readonly StartedPlugin started;

        public TrimCommandTests(StartedPlugin started) => this.started = started;

        private IDocumentHost Host => started.Container.ResolveAll<IDocumentHost>().Single(h => h.GetType().FullName == "FaceDecoration.TrimRibbonHandler");

        private static Document Document3D()
        {
            var document = Application.NewDocument();
            document.ActiveView = new View3D();
            return document;
        }

        /// <summary>The command sent behind the licence check: it stops at its properties window (WPF); the command as the plug-in's state stack holds it.</summary>
        private CommandState SendToItsWindow(Document document, int id, string window)
        {
            var stop = Assert.Throws<TypeLoadException>(() => new CommandedPlugin(new Plugins.PluginFactoryEntry()).Send(document, id));
            Assert.Contains(window, stop.TypeName);
            var plugin = (MainPlugin)typeof(ApplicationModule).GetProperty("MainPlugin", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(Host);
            var states = (Stack<object>)typeof(MainPlugin).GetField("stateStack", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(plugin);
            return (CommandState)states.Peek();
        }

        private static object Field(object owner, string name) => owner.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(owner);

        /// <summary>An event handler of the command, as its window's event calls it.</summary>
        private static void Raise(CommandState command, string handler) =>
            command.GetType().GetMethod(handler, BindingFlags.Instance | BindingFlags.NonPublic, null, new[] { typeof(object), typeof(EventArgs) }, null).Invoke(command, new object[] { null, EventArgs.Empty });

        /// <summary>The command's option turned on, as its window's mode switch sets it.</summary>
        private static void Option(CommandState command, string option)
        {
            object settings = Field(command, "settings");
            settings.GetType().GetProperty(option).SetValue(settings, true);
        }

        /// <summary>A straight beam between two points, built as 038's placement command builds it (its length in mm).</summary>
        private Fragment3D Beam(Document document, Status.SteelSection profile, BasePoint3D start, BasePoint3D end)
        {
            var lcs = new PointsLCS(document) { PointToOrigin = start, PointToAxisX = end };
            lcs.Regenerate(false);
            FeatureHandle beam = started.Container.Resolve<IFeatureBuilderFactory>().Create(new PlacementParameters(new EditContext(profile, null, null, null), document, lcs)).Build();
            beam.BindParameter(new Parameter(start.Distance(end) * 1000));
            return beam.l();
        }

        /// <summary>A beam as a pick reads it (038's beam read back through the catalogue).</summary>
        private f.Rod Picked(Fragment3D beam) => FeatureFactory.FromOperation(beam, started.Container.Resolve<Profiles.IRecordRepository>(), null);

        /// <summary>The planes the beam's fragment is cut by in the document (its cut operations, each on the one before).</summary>
        private static List<BasePlane> Cuts(Document document, Fragment3D beam)
        {
            var planes = new List<BasePlane>();
            Operation top = beam;
            CutOperation cut;
            while ((cut = document.GetObjects().OfType<CutOperation>().SingleOrDefault(c => c.Operation == top)) != null)
            {
                Assert.True(cut.Orientation);
                planes.Add(cut.Workplane.Geometry.Plane);
                top = cut;
            }
            return planes;
        }

        private static void AssertPlane(BasePlane plane, (double, double, double) origin, (double, double, double) normal)
        {
            Assert.Equal(origin, (Math.Round(plane.Origin.X, 9), Math.Round(plane.Origin.Y, 9), Math.Round(plane.Origin.Z, 9)));
            Assert.Equal(normal, (Math.Round(plane.Normal.X, 9), Math.Round(plane.Normal.Y, 9), Math.Round(plane.Normal.Z, 9)));
        }

        /// <summary>
        /// Two beams crossing at (1, 0, 0): the first along X from the origin, 1200 long; the second along (0.6, 0.8, 0),
        /// starting 200 before the joint, 1200 long.
        /// </summary>
        private (Fragment3D, Fragment3D) CrossingBeams(Document document, Status.SteelSection profile) =>
            (Beam(document, profile, new BasePoint3D(0, 0, 0), new BasePoint3D(1.2, 0, 0)),
             Beam(document, profile, new BasePoint3D(0.88, -0.16, 0), new BasePoint3D(1.6, 0.8, 0)));

        [Fact]
        public void ABeamIsCutByAPickedPlane()
        {
            // the three trim commands stand in the beams group, refused unlicensed
            var tab = Application.ActiveMainWindow.RibbonBar.Tabs.Single();
            Assert.Equal(new[] { CutByPlane, AnglePart, ProfileWorkpiece }, tab.Groups.Single(g => g.Caption == ResourceStrings.TooltipText).Buttons.Where(id => id == CutByPlane || id == AnglePart || id == ProfileWorkpiece));
            Assert.False(started.Plugin.RunCommand(started.Document, CutByPlane));

            using (var profile = new StraightBeamCommandTests.BeamProfile(started))
            {
                // behind the check, a selected beam and a work plane across it at x = 1: the command takes the beam
                var document = Document3D();
                Fragment3D beam = Beam(document, profile.Profile, new BasePoint3D(0, 0, 0), new BasePoint3D(1.2, 0, 0));
                var plane = new Workplane(document) { Geometry = { Plane = new ModelPlane(new BasePoint3D(1, 0, 0), new BaseDirection(-1, 0, 0), new BaseDirection(0, 1, 0)) } };
                document.Selection.Select(beam);
                CommandState command = SendToItsWindow(document, CutByPlane, "TrimPropertiesWindow");
                Assert.Equal("DecorationCommand", command.GetType().Name);
                var items = (IEnumerable<f.Rod>)command.GetType().Assembly.GetType("FaceDecoration.ParameterModel").GetMethod("GetItems").Invoke(Field(command, "selectionList"), null);
                f.Rod item = Assert.Single(items);
                Assert.Same(beam, item.C());

                // past the window: the plane picked into its list, and the recalculation its list's event makes
                var planes = a.CuttingSurfaces.Planes(new ModelObject[] { plane }, document).ToList();
                item.ApplyResult(item.Construct(planes, 0, G.RodEnd.Both), 0);
                document.ApplyChanges();

                // the beam's end is cut at the plane, the part beyond it removed
                AssertPlane(Assert.Single(Cuts(document, beam)), (1, 0, 0), (1, 0, 0));
            }
        }

        [Fact]
        public void TwoCrossingBeamsAreMitred_AndMirroredOnTheOption()
        {
            using (var profile = new StraightBeamCommandTests.BeamProfile(started))
            {
                var document = Document3D();
                (Fragment3D first, Fragment3D second) = CrossingBeams(document, profile.Profile);
                CommandState command = SendToItsWindow(document, AnglePart, "ExtendModeDialog");
                Assert.Equal("PointPairCommand", command.GetType().Name);

                // past the window: the two beams picked, the trim its value change makes: both cut on the mitre plane
                // through the joint, each losing what lies beyond it. From the joint the first keeps its arm along -X, the
                // second its arm along (0.6, 0.8, 0): the mitre halving their angle has the normal X + (0.6, 0.8, 0).
                var trim = (FaceDecoration.PointPairCommand)command;
                trim.SetFirstPoint(Picked(first));
                trim.SetSecondPoint(Picked(second));
                Raise(command, "OnValueChanged");
                double x = 1.6 / Math.Sqrt(3.2), y = 0.8 / Math.Sqrt(3.2);
                BasePlane firstCut = Assert.Single(Cuts(document, first)), secondCut = Assert.Single(Cuts(document, second));
                AssertPlane(firstCut, (1, 0, 0), (Math.Round(x, 9), Math.Round(y, 9), 0));
                AssertPlane(secondCut, (1, 0, 0), (Math.Round(-x, 9), Math.Round(-y, 9), 0));
                // each keeps its far end (the side its cut's normal points to is removed), and the two kept parts stand
                // on opposite sides of the mitre
                var firstKept = new BasePoint3D(0, 0, 0);
                var secondKept = new BasePoint3D(1.6, 0.8, 0);
                Assert.True(Side(firstCut, firstKept) < 0);
                Assert.True(Side(secondCut, secondKept) < 0);
                Assert.True(Side(firstCut, firstKept) * Side(firstCut, secondKept) < 0);

                // the mirrored option, as the window's mode switch sets it: both ends cut on the other plane halving the
                // angle instead (each end keeps one cut), its normal X - (0.6, 0.8, 0)
                Option(command, "Mirrored");
                Raise(command, "OnSettingsChanged");
                x = 0.4 / Math.Sqrt(0.8);
                y = -0.8 / Math.Sqrt(0.8);
                AssertPlane(Assert.Single(Cuts(document, first)), (1, 0, 0), (Math.Round(x, 9), Math.Round(y, 9), 0));
                AssertPlane(Assert.Single(Cuts(document, second)), (1, 0, 0), (Math.Round(x, 9), Math.Round(y, 9), 0));
            }
        }

        /// <summary>Which side of the plane the point stands on: the sign of its distance along the plane's normal.</summary>
        private static double Side(BasePlane plane, BasePoint3D point) =>
            (point.X - plane.Origin.X) * plane.Normal.X + (point.Y - plane.Origin.Y) * plane.Normal.Y + (point.Z - plane.Origin.Z) * plane.Normal.Z;

        [Fact]
        public void TheFirstOfTwoCrossingBeamsButtsTheSecond_AndTheOtherWayOnTheOption()
        {
            using (var profile = new StraightBeamCommandTests.BeamProfile(started))
            {
                var document = Document3D();
                (Fragment3D first, Fragment3D second) = CrossingBeams(document, profile.Profile);
                CommandState command = SendToItsWindow(document, ProfileWorkpiece, "TrimModeDialog");
                Assert.Equal("PointPairDirectionCommand", command.GetType().Name);

                // past the window: the first beam ends against the second (its plane holds the second's axis), the second
                // is cut square across its own axis at the joint
                var trim = (FaceDecoration.PointPairDirectionCommand)command;
                trim.SetFirstPoint(Picked(first));
                trim.SetSecondPoint(Picked(second));
                Raise(command, "OnValueChanged");
                AssertPlane(Assert.Single(Cuts(document, first)), (1, 0, 0), (0.8, -0.6, 0));
                AssertPlane(Assert.Single(Cuts(document, second)), (1, 0, 0), (-0.6, -0.8, 0));

                // reversed, as the window's mode switch sets it: the first is cut square, the second ends against the first
                Option(command, "Reversed");
                Raise(command, "OnSettingsChanged");
                AssertPlane(Assert.Single(Cuts(document, first)), (1, 0, 0), (1, 0, 0));
                AssertPlane(Assert.Single(Cuts(document, second)), (1, 0, 0), (0, -1, 0));
            }
        }
    }
}
