using System.IO;
using App.Geometry;
using App.Parameters;
using SteelPlugin.Tests.Start;
using TFlex;
using TFlex.Model;
using TFlex.Model.Model3D;
using Xunit;

namespace SteelPlugin.Tests.Services
{
    /// <summary>
    /// A fragment placed at an LCS by the placer the started plug-in's container gives for IFaceEvaluator; the
    /// placer builds it through 029's FragmentHandle, which writes the definition's parameters into the fragment's
    /// variables. The fragment's file is a stand-in document with the variables (the part's hidden names).
    /// </summary>
    [Collection("AppPaths")]
    public class FragmentPlacerTests
    {
        private readonly StartedPlugin started;

        public FragmentPlacerTests(StartedPlugin started) => this.started = started;

        private static void WithSource(System.Action<Document> test) => WithSource((source, document) => test(document));

        private static void WithSource(System.Action<Document, Document> test)
        {
            // The file is created empty, opened as the fragment's source and deleted afterwards.
            // The fragments built at connectors are given the same name.
            string file = Path.GetFullPath("BlBw");
            File.WriteAllText(file, string.Empty);
            Document source = Application.OpenDocument(file, new OpenDocumentOptions());
            try
            {
                // The placer writes the definition's Width into d and its Tag into D.
                source.CreateRealVariable("d", 0);
                source.CreateTextVariable("D", string.Empty);
                test(source, Application.NewDocument());
            }
            finally
            {
                // The document opened from this file is closed before the file is deleted. Both
                // steps sit in finally, so a failing test still leaves no file behind.
                source.Close();
                File.Delete(file);
            }
        }

        [Fact]
        public void Evaluate_PlacesTheFragmentAtTheLcsAndWritesItsVariables() => WithSource(document =>
        {
            var lcs = new PointsLCS(document);
            var definition = new FragmentDefinition { Parameters = new ParameterSet { Width = new Parameter(40), Tag = "T1" } };

            PlacementResult result = started.Container.Resolve<IFaceEvaluator>().Evaluate(new LcsPlacementContext(document, definition, lcs));

            Fragment3D fragment = result.Placement.Fragment.Fragment;
            Assert.Same(document, fragment.Document);
            Assert.Same(lcs, fragment.TargetLCS);
            Assert.Equal(40, fragment.GetVariableValue("d", false).RealValue.Value);
            Assert.Equal("T1", fragment.GetVariableValue("D", false).TextValue);
            // Without a Primary role no linked copy is made and the source is not kept.
            Assert.Null(result.Placement.LinkedFragment);
            Assert.False(result.Flags.KeepSource);
        });

        [Fact]
        public void Evaluate_PrimaryGetsALinkedSecondaryCopy_AndKeepsItsOwnRole() => WithSource(document =>
        {
            var lcs = new PointsLCS(document);
            var definition = new FragmentDefinition { Role = FragmentRole.Primary, Parameters = new ParameterSet { Width = new Parameter(25) } };

            PlacementResult result = started.Container.Resolve<IFaceEvaluator>().Evaluate(new LcsPlacementContext(document, definition, lcs));

            Fragment3D primary = result.Placement.Fragment.Fragment;
            Fragment3D secondary = result.Placement.LinkedFragment.Fragment;
            Assert.NotSame(primary, secondary);
            // Each fragment's attribute holds the other's object id, stored as a real through
            // uint.
            Assert.Equal((double)(uint)secondary.ObjectId, primary.GetAttributes().GetRealAttribute(GlobalIds.SecondaryFragmentIdAttribute));
            Assert.Equal((double)(uint)primary.ObjectId, secondary.GetAttributes().GetRealAttribute(GlobalIds.PrimaryFragmentIdAttribute));
            Assert.Equal(25, secondary.GetVariableValue("d", false).RealValue.Value);
            Assert.Equal(FragmentRole.Secondary, result.Placement.LinkedFragment.Definition.Role);
            // The copy's definition takes the Secondary role, while the caller's definition keeps
            // Primary.
            Assert.Equal(FragmentRole.Primary, definition.Role);
        });

        [Fact]
        public void Evaluate_WithATarget_BindsThePlacementAtTheFragmentsCentreNode() => WithSource((source, document) =>
        {
            // Created only so the source holds an LCS under the top LCS name; the object itself is
            // not kept.
            new LCS(source) { Name = g.ModelContext.TopLcsId };
            // the centre node 700 mm along X: its point, in metres, is the anchor
            var node = new CoordinateNode3D(source) { Name = g.ModelContext.CenterNodeId, X = new Parameter(700) };
            node.Regenerate(true);
            var definition = new FragmentDefinition { IsPlacementEnabled = true };
            var context = new LcsPlacementContext(document, definition, new PointsLCS(document)) { TargetReference = new FragmentSelection.SelectionSet() };

            g.ModelContext placed = started.Container.Resolve<IFaceEvaluator>().Evaluate(context).Placement;

            Fragment3D fragment = placed.Fragment.Fragment;
            Assert.True(placed.Placement.IsApplied);
            Assert.True(placed.Result);
            // 700 mm along X is 0.7 m.
            Assert.Equal(0.7, placed.Placement.AnchorPoint.X, 9);
            Assert.Equal(new TFlex.Model.ModelObject[] { fragment }, placed.ResultObjects);
            // The fragment records the placement's object id in an attribute, as a real through
            // uint.
            Assert.Equal((double)(uint)placed.Placement.ObjectId, fragment.GetAttributes().GetRealAttribute(PlacementOperation.AttributeName));
        });

        [Fact]
        public void Evaluate_AtAConnectorWithoutTheReferenceLcs_Throws() => WithSource(document =>
        {
            var connector = new ConnectorInfo(new Fragment3D("BlBw", document));
            var context = new ConnectorPlacementContext(document, new FragmentDefinition(), connector) { ReferenceName = "none" };

            // The source has no LCS named "none", so placing at the connector throws.
            Assert.Throws<System.ArgumentException>(() => started.Container.Resolve<IFaceEvaluator>().Evaluate(context));
        });

        [Fact]
        public void Evaluate_AtAConnector_PlacesOnItsReferenceLcsTurned_AndKeepsBothLinks() => WithSource((source, document) =>
        {
            new LCS(source) { Name = "R" };
            var connector = new ConnectorInfo(new Fragment3D("BlBw", document));
            var context = new ConnectorPlacementContext(document, new FragmentDefinition(), connector) { ReferenceName = "R" };

            PlacementResult result = started.Container.Resolve<IFaceEvaluator>().Evaluate(context);

            Fragment3D fragment = result.Placement.Fragment.Fragment;
            Assert.Equal("R", fragment.GetAttributes().GetTextAttribute(GlobalIds.ReferenceNameAttribute));
            // The fragment's target LCS is turned by 270 in its first rotation.
            Assert.Equal(270, fragment.TargetLCS.Transformations.GetBaseTransfGroupAt(0).Rotations[0].Value.Value);
            Assert.True(result.Flags.KeepSource);
            // At a connector both the source and the target links are kept.
            Assert.True(result.Flags.KeepTarget);
        });
    }
}
