/*
 * Tests the plug-in's external operations on new host documents: the extrusion (type 1001), the
 * bend (1002), the arc bend (1005), the hole pattern (1006) and the handrail (1009), plus how a
 * profile change spreads to them. Every test gets its operation from a provider that the plug-in
 * registered at start. It then sets references or parameters, calls Regenerate, and reads results
 * back as real or text properties named by entries of the string table. Most tests then call
 * HostReload, after which ConstObject is a new object whose data is checked again. Path builds the
 * straight multi-segment paths used by the bend and handrail tests.
 */
using System;
using System.Linq;
using App.Commands;
using SteelPlugin.Tests.Start;
using TFlex;
using TFlex.Model;
using TFlex.Model.Model3D;
using TFlex.Model.Model3D.Geometry;
using Xunit;

namespace SteelPlugin.Tests.Extrusion
{
    /// <summary>
    /// 049's operations from the plug-in's start: its sub-plug-in registers their providers when it starts, each operation
    /// is made by its provider on a stand-in document, built by the host's regeneration, and saved and read back as the
    /// host does on a document save and load (the plug-in makes the object anew for the type id and it reads its data).
    /// </summary>
    [Collection("AppPaths")]
    public class OperationsTests
    {
        /// <summary>
        /// The StartedPlugin instance is shared by every test in the AppPaths collection, so its
        /// Container, Plugin and Document are not fresh for each test.
        /// </summary>
        private readonly StartedPlugin started;

        public OperationsTests(StartedPlugin started) => this.started = started;

        /// <summary>A hidden text of 049's string table (decoded by its own table).</summary>
        private static string Text(string name) => (string)typeof(H.IParameterized).Assembly.GetType("App.Extrusion.Strings.StringTable").GetMethod(name).Invoke(null, null);

        /// <summary>
        /// The cast only works for external operations, and the property must exist under that
        /// name.
        /// </summary>
        private static double Real(ModelObject operation, string name) => ((ExternalOperation)operation).GetRealProperty(name).Value;

        /// <summary>A path of straight edges through the points (model units).</summary>
        private static Path3D Path(Document document, params Point3D[] points)
        {
            // The points are joined in order, so n points give n − 1 edges: two points give one
            // edge, three give two.
            var edges = new ModelEdge[points.Length - 1];
            for (int i = 0; i < edges.Length; i++)
            {
                // The run's length sets the edge's interval and its normalized vector sets the
                // line's direction. For example, (1,0,0) to (1,2,0) gives a direction of (0,1,0)
                // and an interval from 0 to 2.
                Direction run = points[i + 1] - points[i];
                edges[i] = new ModelEdge
                {
                    Curve = new LineCurve(new Axis(points[i], run.NormalizedVector())),
                    Interval = new BaseInterval(0, run.Length),
                    Vertices = new BaseVertex[] { Vertex(points[i]), Vertex(points[i + 1]) }
                };
                // The line is stored on the edge's geometry as well as on the edge, and both end
                // points are added, so the edge's shape can be read through either of them.
                edges[i].Geometry.Curve = (LineCurve)edges[i].Curve;
                edges[i].Points.AddRange(new[] { points[i], points[i + 1] });
            }
            // All the edges go into one body, which becomes the path's contour.
            var body = new ModelBody { Edges = edges };
            return new Path3D(document) { Geometry = new PathGeometry(null) { Contour = new ModelBodies(body) } };
        }

        /// <summary>A vertex at the point (as a model vertex and as the edge's base vertex).</summary>
        private static ModelVertex Vertex(Point3D point)
        {
            // The second assignment, made through the BaseVertex cast, sets the base class's
            // Point, which this initializer may not reach if ModelVertex hides it.
            var vertex = new ModelVertex { Point = point };
            ((BaseVertex)vertex).Point = point;
            return vertex;
        }

        [Fact]
        public void TheStartListsTheOperationsAndRegistersTheirProviders()
        {
            Assert.Contains(started.Container.ResolveAll<IDocumentHost>(), h => h is App.Extrusion.ModelPlugin);
            // Enumerable.Range(1002, 9) gives the ids 1002 to 1010. Each of them is a registered
            // command, and each returns false when run on the shared document.
            foreach (int id in Enumerable.Range(1002, 9))
            {
                Assert.True(started.Plugin.Commands.ContainsKey(id));
                Assert.False(started.Plugin.RunCommand(started.Document, id));
            }
            // These providers are null until the plug-in's start registers them, so a later test
            // that uses them depends on this start.
            Assert.NotNull(G.FragmentHelper.OperationProvider);
            Assert.NotNull(G.FragmentHelper.FragmentProvider);
            Assert.NotNull(G.FragmentHelper.ShapeProvider);
            Assert.NotNull(J.SketchProviderRegistry.Provider);
            Assert.NotNull(App.Extrusion.AssemblyProviderRegistry.Provider);
        }

        [Fact]
        public void AnExtrusionIsBuiltFromItsProfileAndKeepsItsReferencesOverASaveAndLoad()
        {
            var document = Application.NewDocument();
            Profile profile = ProfileExtrusionTests.Rectangle(document);
            var provider = (D.IOperationProvider2<H.IParameterized>)G.FragmentHelper.OperationProvider;
            // The extrusion is made from a rectangle profile; the operation behind the proxy has
            // type 1001.
            var extrusion = provider.CreateOperation(G.FragmentHelper.CreateProfileSource(profile), document);
            ExternalOperation operation = ((ProxyOperation)extrusion).Operation;
            Assert.Equal(1001, operation.TypeID);
            var slots = (H.IReferenceSlot<G.ReferenceKind>)extrusion;
            slots.SetObjectReference(profile, G.ReferenceKind.Profile);
            // A thickness of 12 in document units becomes a 0.012 extent along Z in model units,
            // which is the factor of 1000 the bend tests also show.
            slots.SetObjectReference(new Variable(document, "thickness", 12.0), G.ReferenceKind.Thickness);
            operation.Regenerate(true);
            Assert.Equal(0.012, ProfileExtrusionTests.Extent(((ProxyOperation)operation.ConstObject).Solids.Single(), new Direction(0, 0, 1)), 9);

            // HostReload makes a new object for the type id and reads the saved data into it.
            // Getting the same 0.012 after a second regeneration shows that both references
            // survived the reload.
            Assert.True(operation.HostReload(started.Plugin));
            Assert.NotSame(extrusion, operation.ConstObject);
            operation.Regenerate(true);
            Assert.Equal(0.012, ProfileExtrusionTests.Extent(((ProxyOperation)operation.ConstObject).Solids.Single(), new Direction(0, 0, 1)), 9);
        }

        [Fact]
        public void ABendFollowsItsPathPlacesItsFragmentsAndKeepsItsDataOverASaveAndLoad()
        {
            var document = Application.NewDocument();
            // The bend's data comes from the first profile of the catalogue that the shared
            // container's ModelContext holds.
            var data = i.InitialBendData.FromFirstProfile(started.Container.Resolve<D.ModelContext>());
            App.Extrusion.FragmentObject bend = G.FragmentHelper.FragmentProvider.CreateOperationObject(document, data);
            var operation = (ExternalOperation)((App.Extrusion.BendOperation)bend).GetOperation();
            Assert.Equal(1002, operation.TypeID);
            // The path has two segments, of length 1 and 2 in model units. They are reported as
            // 1000 and 2000 under property names built from a table entry plus the segment's
            // index.
            bend.SetPath(Path(document, new Point3D(0, 0, 0), new Point3D(1, 0, 0), new Point3D(1, 2, 0)));
            bend.SetDirection(new Direction(0, 0, 1));
            operation.Regenerate(true);

            // each segment's length in document units, the catalogue's first profile as the bend's
            Assert.Equal(1000, Real(operation, Text("Text12") + "0"), 6);
            Assert.Equal(2000, Real(operation, Text("Text12") + "1"), 6);
            Assert.Equal("IPE", operation.GetTextProperty(e.AttributeCodes.ProfileName));
            Assert.Equal("IPE 100", operation.GetTextProperty(e.AttributeCodes.ProfileDescription));

            // a fragment a segment, placed at its start
            bend.Generate(App.Extrusion.JoinMode.Miter);
            // Generate places one fragment per segment, so this two-segment path gives two
            // fragments.
            Fragment3D[] fragments = bend.GetFragments().Cast<Fragment3D>().ToArray();
            Assert.Equal(2, fragments.Length);
            // The origins are rounded to 9 places before comparing, which absorbs floating-point
            // noise: 0 and 1 are where the two segments start.
            Assert.Equal(new[] { 0.0, 1.0 }, fragments.Select(f => Math.Round(f.TargetLCS.Geometry.Origin.X, 9)));
            // Each fragment records the operation's id as text under SourceIdKey, which ties it
            // back to its bend.
            Assert.All(fragments, f => Assert.Equal(operation.ObjectId.ToString(), f.GetAttributes().GetTextAttribute(App.Extrusion.FragmentKeys.SourceIdKey)));

            // After the reload, a new object holds the second segment's length, the profile and
            // the direction (0,0,1) read from the saved data.
            Assert.True(operation.HostReload(started.Plugin));
            var reloaded = (App.Extrusion.BendOperation)operation.ConstObject;
            Assert.NotSame(bend, reloaded);
            Assert.Equal(2000, Real(operation, Text("Text12") + "1"), 6);
            Assert.Equal("IPE 100", reloaded.GetData().GetProfile().Description.Name);
            Assert.Equal(0, reloaded.GetDirection().X, 9);
            Assert.Equal(1, reloaded.GetDirection().Z, 9);
        }

        [Fact]
        public void ABendWithoutAPathBuildsNothingAndIsSavedAndLoadedBeforeItsFragmentsArePlaced()
        {
            var document = Application.NewDocument();
            App.Extrusion.FragmentObject bend = G.FragmentHelper.FragmentProvider.CreateOperationObject(document, i.InitialBendData.FromFirstProfile(started.Container.Resolve<D.ModelContext>()));
            var operation = (ExternalOperation)((App.Extrusion.BendOperation)bend).GetOperation();
            bend.SetDirection(new Direction(0, 0, 1));
            // Before any path is set, HostMakeGeometry returns false and builds nothing.
            Assert.False(((ProxyOperation)operation.ConstObject).HostMakeGeometry());

            // a path of one edge 1.5 long, regenerated, saved and read back with no fragment placed yet
            bend.SetPath(Path(document, new Point3D(0, 0, 0), new Point3D(1.5, 0, 0)));
            operation.Regenerate(true);
            Assert.True(operation.HostReload(started.Plugin));
            // The single edge, 1.5 long, is read back as 1500, even though no fragments were
            // placed before the save.
            Assert.Equal(1500, Real(operation, Text("Text12") + "0"), 6);
        }

        [Fact]
        public void ABendsJointsAreCutByTheirJoinAndASegmentOfNoLengthIsRefused()
        {
            var document = Application.NewDocument();
            App.Extrusion.FragmentObject bend = G.FragmentHelper.FragmentProvider.CreateOperationObject(document, i.InitialBendData.FromFirstProfile(started.Container.Resolve<D.ModelContext>()));
            var operation = (ExternalOperation)((App.Extrusion.BendOperation)bend).GetOperation();
            // The path turns by a right angle: first along X, then along Y.
            bend.SetPath(Path(document, new Point3D(0, 0, 0), new Point3D(1, 0, 0), new Point3D(1, 1, 0)));
            bend.SetDirection(new Direction(0, 0, 1));
            operation.Regenerate(true);
            bend.Generate(App.Extrusion.JoinMode.Miter);

            // cut only when the bend is set to (its reversed flag): a mitred right angle in the plane of the section's side
            // axis (its X axis is the bend's direction, up) turns both ends' cuts by 45 degrees towards the side: the end's
            // twist of the first segment, the start's of the second (the flag marks no change: a full regeneration)
            ((App.Extrusion.BendOperation)bend).SetReversed(true);
            // Regenerate is called with false, so this path runs without a full rebuild. Abs is
            // taken because only the size of the cut angle is checked, not its sign.
            operation.Regenerate(false);
            Assert.Equal(45, Math.Abs(Real(operation, Text("Codes") + "0")), 6);
            Assert.Equal(45, Math.Abs(Real(operation, Text("Text28") + "1")), 6);
            Assert.Equal(0, Real(operation, Text("Text27") + "1"), 6);
            ((App.Extrusion.BendOperation)bend).SetReversed(false);
            operation.Regenerate(false);
            // Clearing the reversed flag brings the first segment's end cut back to 0.
            Assert.Equal(0, Real(operation, Text("Codes") + "0"), 9);

            // a segment of no length (within 1e-5) is refused with a warning
            bend.SetPath(Path(document, new Point3D(0, 0, 0), new Point3D(1, 0, 0), new Point3D(1, 0, 0.000001)));
            operation.Regenerate(true);
            Assert.Contains(document.Diagnostics, m => m.Type == DiagnosticsMessageType.Warning && m.Text == Text("Text34"));
        }

        [Fact]
        public void AFragmentCountsAsABendOnlyWhenItsSourceIsABend()
        {
            var document = Application.NewDocument();
            App.Extrusion.IFragmentProvider provider = G.FragmentHelper.FragmentProvider;
            var bend = (ExternalOperation)((App.Extrusion.BendOperation)provider.CreateOperationObject(document, i.InitialBendData.FromFirstProfile(started.Container.Resolve<D.ModelContext>()))).GetOperation();
            var pattern = (ExternalOperation)App.Extrusion.AssemblyProviderRegistry.Provider.CreateVolatileObject(document).GetOperationObject();
            // Both fragments carry an attribute named by the same table entry, holding an
            // operation's id; "part.grb" never has to exist for this check.
            var ofBend = new Fragment3D("part.grb", document);
            ofBend.GetAttributes().SetTextAttribute(Text("Text41"), bend.ObjectId.ToString());
            var ofPattern = new Fragment3D("part.grb", document);
            ofPattern.GetAttributes().SetTextAttribute(Text("Text41"), pattern.ObjectId.ToString());

            // The provider recognises a fragment only when the id it holds belongs to a bend. A
            // fragment holding the hole pattern's id gives false, and FindConstObject returns null
            // for it.
            Assert.True(provider.IsExternalOperation(ofBend));
            Assert.NotNull(provider.FindConstObject(ofBend));
            Assert.False(provider.IsExternalOperation(ofPattern));
            Assert.Null(provider.FindConstObject(ofPattern));
        }

        [Fact]
        public void AnArcBendLaysItsArcByCentreAndRadiusAndKeepsItOverASaveAndLoad()
        {
            var document = Application.NewDocument();
            var arc = (App.Extrusion.ArcBendOperation)G.FragmentHelper.ShapeProvider.CreateVolatileObject(document);
            var operation = (ExternalOperation)arc.GetOperation();
            Assert.Equal(1005, operation.TypeID);
            // The shape provider's object has type 1005 and reports the Arc kind.
            Assert.Equal(G.OperationStatus.Arc, arc.GetOperationKind());
            // the profile it bends: the catalogue's first, placed by its centre
            var settings = j.LcsBuilder.GetCurrent().S();
            // The catalogue's first profile and "S235" are set on the object that the current
            // LcsBuilder chain returns, and that object is then handed to the arc.
            settings.SetProfile(started.Container.Resolve<D.ModelContext>().GetProfiles()[0], "S235");
            arc.SetLcsBuilder(settings);
            arc.SetReferenceDirection(new Direction(1, 0, 0));
            // With a centre at the origin, a radius of 500 and a sweep of 90, the properties read
            // 500 and 90, and the other sweep property reads 0.
            arc.ConfigureCenterRadius(new BasePoint3D(0, 0, 0), 500, 90);
            operation.Regenerate(true);

            Assert.Equal(500, Real(operation, Text("Text42")), 9);
            Assert.Equal(90, Real(operation, Text("Text43")), 9);
            Assert.Equal(0, Real(operation, Text("Text44")), 9);

            // reversed: the sweep goes to the other sweep property
            arc.SetReversedParameter(new Parameter(1));
            operation.Regenerate(true);
            // When the reversed parameter is 1, the 90 moves to the other sweep property and the
            // first one reads 0.
            Assert.Equal(0, Real(operation, Text("Text43")), 9);
            Assert.Equal(90, Real(operation, Text("Text44")), 9);

            // arcs from its start along its circle (centre 0.5 below it, in the plane square to its direction) to end planes:
            // to the plane 0.25 up, 30 degrees forward and 210 backward, the shorter either way; of it and the plane
            // through the circle's middle (60 degrees forward), the shorter
            arc.SetReversedParameter(new Parameter(0));
            operation.Regenerate(true);
            // With radius 500, or 0.5 in model units, the circle's centre is at (0, −0.5, 0).
            // Because sin 30° = 0.5, the point 30° forward is at z = 0.25, on this plane. Going
            // backward, the circle reaches z = 0.25 again at 210°.
            var up = new Plane(new Point3D(0, 0, 0.25), new Direction(0, 0, 1), new Direction(1, 0, 0));
            // Because cos 60° = 0.5, the point 60° forward is at y = −0.5 + 0.25 = −0.25, which is
            // on this plane.
            var middle = new Plane(new Point3D(0, -0.25, 0), new Direction(0, 1, 0), new Direction(1, 0, 0));
            Assert.Equal(30, B.AngleConverter.a(arc.CreateArcFromPlane(up, G.ArcKind.Forward, 0).GetSweep()), 6);
            Assert.Equal(210, B.AngleConverter.a(arc.CreateArcFromPlane(up, G.ArcKind.Backward, 0).GetSweep()), 6);
            // With Any, the shorter arc to the plane is chosen, and that is the 30° forward arc.
            Assert.Equal(G.ArcKind.Forward, arc.CreateArcFromPlane(up, G.ArcKind.Any, 0).GetKind());
            Assert.Equal(60, B.AngleConverter.a(arc.CreateArcFromPlane(middle, G.ArcKind.Forward, 0).GetSweep()), 6);
            // Going forward, the upper plane is reached after 30° and the middle one after 60°, so
            // the same upper plane object is returned as the end plane.
            Assert.Same(up, arc.CreateArcsFromPlanes(new BasePlane[] { middle, up }, 0, G.ArcKind.Forward).GetEndPlane());

            // The reversed parameter was set back to 0 before saving, which is why it reads 0
            // after the reload, together with the CenterRadius mode, 500 and 90.
            Assert.True(operation.HostReload(started.Plugin));
            var reloaded = (App.Extrusion.ArcBendOperation)operation.ConstObject;
            Assert.NotSame(arc, reloaded);
            Assert.Equal(G.BendMode.CenterRadius, reloaded.GetBendMode());
            Assert.Equal(500, reloaded.GetRadiusParameter().Value, 9);
            Assert.Equal(90, reloaded.GetSweepParameter().Value, 9);
            Assert.Equal(0, reloaded.GetReversedParameter().Value, 9);
        }

        [Fact]
        public void AnArcBendWithoutARadiusDirectionIsSavedAndLoaded()
        {
            var document = Application.NewDocument();
            var arc = (App.Extrusion.ArcBendOperation)G.FragmentHelper.ShapeProvider.CreateVolatileObject(document);
            var operation = (ExternalOperation)arc.GetOperation();
            var settings = j.LcsBuilder.GetCurrent().S();
            settings.SetProfile(started.Container.Resolve<D.ModelContext>().GetProfiles()[0], "S235");
            arc.SetLcsBuilder(settings);
            // No reference direction is set here, unlike the arc test above; the radius of 300 and
            // the sweep of 45 still survive the reload.
            arc.ConfigureCenterRadius(new BasePoint3D(0, 0, 0), 300, 45);
            operation.Regenerate(true);

            Assert.True(operation.HostReload(started.Plugin));
            var reloaded = (App.Extrusion.ArcBendOperation)operation.ConstObject;
            Assert.Equal(300, reloaded.GetRadiusParameter().Value, 9);
            Assert.Equal(45, reloaded.GetSweepParameter().Value, 9);
        }

        [Fact]
        public void AnArcBendsOffsetSetToAValueAfterAVariableKeepsTheValue()
        {
            var document = Application.NewDocument();
            var arc = (App.Extrusion.ArcBendOperation)G.FragmentHelper.ShapeProvider.CreateVolatileObject(document);
            var operation = (ExternalOperation)arc.GetOperation();
            var settings = j.LcsBuilder.GetCurrent().S();
            settings.SetProfile(started.Container.Resolve<D.ModelContext>().GetProfiles()[0], "S235");
            arc.SetLcsBuilder(settings);
            arc.SetReferenceDirection(new Direction(1, 0, 0));
            arc.ConfigureCenterRadius(new BasePoint3D(0, 0, 0), 500, 90);
            // At first the offset comes from a variable holding 15.
            arc.SetOffsetParameter(new Parameter(new Variable(document, "offset", 15.0)));
            operation.Regenerate(true);
            Assert.Equal(15, arc.GetOffsetParameter().Value, 9);

            // A plain value set after the variable replaces it, so 5 is read after regeneration.
            arc.SetOffsetParameter(new Parameter(5));
            operation.Regenerate(true);
            Assert.Equal(5, arc.GetOffsetParameter().Value, 9);
        }

        [Fact]
        public void AHolePatternTakesItsSettingsAndIsPlacedOnItsTarget()
        {
            var document = Application.NewDocument();
            App.Extrusion.AssemblyObject pattern = App.Extrusion.AssemblyProviderRegistry.Provider.CreateVolatileObject(document);
            var operation = (ExternalOperation)pattern.GetOperationObject();
            Assert.Equal(1006, operation.TypeID);
            // A rectangular pattern of 3 by 2 holes, with a column spacing of 80 and horizontal
            // distances of 40 and 80, is handed to ApplyHoleSettings in one step. The properties
            // read back below include 3, 80 and 2 from these settings.
            var settings = new App.Extrusion.HolePatternSettings { PatternType = App.Extrusion.PatternType.Rectangular, HorizontalCount = 3, VerticalCount = 2 };
            settings.Layout.ColumnCount = 3;
            settings.Layout.RowCount = 2;
            settings.Layout.ColumnSpacing = 80;
            settings.HorizontalDistances.AddRange(new Parameter[] { 40, 80 });
            pattern.ApplyHoleSettings(settings);
            Assert.Equal(3, Real(operation, Text("Text73")), 9);
            Assert.Equal(80, Real(operation, Text("Text75")), 9);
            Assert.Equal(2, Real(operation, Text("Text84")), 9);
            Assert.Equal(80, Real(operation, Text("Text86") + "2"), 9);
            Assert.Equal(Text("Text96"), operation.GetTextProperty(Text("Text95")));

            // on a plate placed by a coordinate system: the pattern's fragment stands on it, tied both ways
            var lcs = new LCS(document);
            var plate = new Fragment3D("plate.grb", document);
            // The plate is fixed to the coordinate system through its "base" LCS, and the pattern
            // later finds that coordinate system through the plate.
            plate.FixByFragmentLCS("base", lcs);
            var holePattern = (App.Extrusion.HolePatternOperation)pattern;
            holePattern.SetTargetOperation(plate);
            // The connector is an M16 bolt with a diameter of 16 and one hole of 18.
            var bolt = new App.Extrusion.AssemblyObjectBuilder("M16", App.Extrusion.ConnectorKind.Bolt, 16);
            bolt.AddHole(new App.Extrusion.HoleSpec("M16", 18, 0, 0, 0));
            pattern.SetHoleSpec(bolt);
            // UpdatePattern creates the pattern's fragment. The id of that fragment is saved as a
            // text attribute on the operation and is parsed back to find it.
            pattern.UpdatePattern(false);
            Assert.Same(lcs, holePattern.GetPatternLcs());
            ObjectId fragmentId = ObjectId.Parse(operation.GetAttributes().GetTextAttribute(App.Extrusion.AttributeKeys.FragmentId));
            var fragment = (Fragment3D)document.GetObjectById(fragmentId);
            // The fragment stands on the plate's coordinate system. It records the operation as
            // its owner, and the plate records the operation as its pattern, so each side can find
            // the other.
            Assert.Same(lcs, fragment.TargetLCS);
            Assert.Equal(operation.ObjectId.ToString(), fragment.GetAttributes().GetTextAttribute(App.Extrusion.AttributeKeys.OwnerId));
            Assert.Equal(operation.ObjectId.ToString(), plate.GetAttributes().GetTextAttribute(App.Extrusion.AttributeKeys.PatternOperationId));

            Assert.True(operation.HostReload(started.Plugin));
            // After the reload, the object made anew for type 1006 is again a
            // HolePatternOperation.
            Assert.IsType<App.Extrusion.HolePatternOperation>(operation.ConstObject);
        }

        [Fact]
        public void AHolePatternReadBackFindsItsCoordinateSystemOnItsTarget()
        {
            var document = Application.NewDocument();
            App.Extrusion.AssemblyObject pattern = App.Extrusion.AssemblyProviderRegistry.Provider.CreateVolatileObject(document);
            var operation = (ExternalOperation)pattern.GetOperationObject();
            var lcs = new LCS(document);
            var plate = new Fragment3D("plate.grb", document);
            // No settings are applied and no pattern is updated here: only the target is set
            // before the save.
            plate.FixByFragmentLCS("base", lcs);
            ((App.Extrusion.HolePatternOperation)pattern).SetTargetOperation(plate);

            Assert.True(operation.HostReload(started.Plugin));
            // The reloaded pattern finds the same coordinate system again from its target alone.
            Assert.Same(lcs, ((App.Extrusion.HolePatternOperation)operation.ConstObject).GetPatternLcs());
        }

        [Fact]
        public void AHandrailReadBackIsRebuiltOverItsSourcePath()
        {
            var document = Application.NewDocument();
            J.IHandrailHost handrail = J.SketchProviderRegistry.Provider.CreateVolatileObject(document);
            var operation = (ExternalOperation)handrail.GetOperation();
            Path3D path = Path(document, new Point3D(0, 0, 0), new Point3D(2, 0, 0));
            handrail.SetSourcePath(path);
            handrail.SetHeightParameter(new Parameter(900));
            // The handrail is built with a height of 900 over a path 2 long before it is saved.
            handrail.RebuildHandrail();

            Assert.True(operation.HostReload(started.Plugin));
            operation.Regenerate(true);
            // After the reload and regeneration, the handrail holds the same path object it was
            // given before saving, not a copy.
            Assert.Same(path, ((App.Extrusion.HandrailOperation)operation.ConstObject).GetSourcePath());
        }

        [Fact]
        public void AHandrailRunsOverItsSegmentAtItsHeightAndKeepsItsObjectsOverASaveAndLoad()
        {
            var document = Application.NewDocument();
            J.IHandrailHost handrail = J.SketchProviderRegistry.Provider.CreateVolatileObject(document);
            var operation = (ExternalOperation)handrail.GetOperation();
            Assert.Equal(1009, operation.TypeID);
            // The only segment rises 1 over a run of 3, and index 0 selects it.
            handrail.SetSourcePath(Path(document, new Point3D(0, 0, 0), new Point3D(3, 0, 1)));
            handrail.SetSegmentIndex(0);
            handrail.SetHeightParameter(new Parameter(900));
            handrail.RebuildHandrail();

            // the rail's path from the segment's start to its end, 900 (0.9 m) above it
            Path3D rail = handrail.GetSplinePath();
            var points = ((PolylineSplinePath3D)rail).Points.Cast<ModelPoint3D>().ToArray();
            Assert.Equal(0.0, points.First().X, 9);
            Assert.Equal(3.0, points.Last().X, 9);
            // A height of 900 is 0.9 in model units, so the rail starts at z 0.9 and ends at 1 +
            // 0.9 = 1.9.
            Assert.Equal(0.9, points.First().Z, 9);
            Assert.Equal(1.9, points.Last().Z, 9);

            Assert.True(operation.HostReload(started.Plugin));
            var reloaded = (App.Extrusion.HandrailOperation)operation.ConstObject;
            Assert.Equal(900, reloaded.GetHeightParameter().Value, 9);
            // The rebuilt handrail still lists the same rail path among the objects it collects.
            Assert.Contains(rail, reloaded.CollectObjects());
        }

        [Fact]
        public void AChangedProfileMarksItsExtrusionsForRebuildAndLeavesOtherOperations()
        {
            var document = Application.NewDocument();
            var profile = new Fragment3D("profile.grb", document);
            var provider = (D.IOperationProvider2<H.IParameterized>)G.FragmentHelper.OperationProvider;
            // The extrusion is created from a rectangle profile, and its Profile reference is then
            // pointed at the fragment below.
            var extrusion = ((ProxyOperation)provider.CreateOperation(G.FragmentHelper.CreateProfileSource(ProfileExtrusionTests.Rectangle(document)), document)).Operation;
            ((H.IReferenceSlot<G.ReferenceKind>)extrusion.ConstObject).SetObjectReference(profile, G.ReferenceKind.Profile);
            var handrail = (ExternalOperation)J.SketchProviderRegistry.Provider.CreateVolatileObject(document).GetOperation();
            // The handrail refers to the same fragment, so both operations depend on one object.
            handrail.SetReference(3, profile);

            // Reporting the fragment as changed marks the extrusion that takes it as its profile
            // for rebuilding. The handrail's reference to the same fragment does not mark it.
            started.Plugin.ObjectChanged(new ObjectEventArgs(profile));

            Assert.True(extrusion.IsMarkedChanged);
            Assert.False(handrail.IsMarkedChanged);
        }
    }
}
