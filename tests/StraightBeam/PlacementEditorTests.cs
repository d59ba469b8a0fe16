using System;
using System.IO;
using System.Linq;
using App.Fragments;
using D;
using RalreRio.Commands.Lcs;
using TFlex;
using TFlex.Model;
using TFlex.Model.Model3D;
using TFlex.Model.Model3D.Geometry;
using Xunit;

namespace SteelPlugin.Tests.StraightBeam
{
    /// <summary>
    /// 038's straight beam as its placement editor edits it (the command itself cannot start here: its texts come from a
    /// resource bundle named by an encoded table that is not in the repo). A beam is made as the placement command makes
    /// it at a picked node: a fragment of the profile's file fixed by a coordinate system at the node, X along the active
    /// system's Z.
    /// </summary>
    [Collection(nameof(Services.HostCollection))]
    public class PlacementEditorTests
    {
        /// <summary>
        /// Writes an empty file as the profile's source document, gives it a length variable of
        /// 1000 and runs the test in a new document. The source is closed and the file deleted even
        /// when the test fails.
        /// </summary>
        private static void WithProfile(Action<Document, EditContext> test)
        {
            string file = Path.GetFullPath("straight-beam-profile.grb");
            File.WriteAllText(file, string.Empty);
            Document source = Application.OpenDocument(file, new OpenDocumentOptions());
            try
            {
                source.CreateRealVariable(FeatureHandle.LengthVariable, 1000);
                var profile = new Status.SteelSection(1, Guid.NewGuid(), file);
                test(Application.NewDocument(), new EditContext(profile, "S235", null, null));
            }
            finally
            {
                source.Close();
                File.Delete(file);
            }
        }

        /// <summary>
        /// Builds a beam as the placement command does. A node is placed at the point and a
        /// coordinate system set there with X along Z, then the feature is built from that system.
        /// </summary>
        private static FeatureHandle BeamAt(Document document, EditContext section, BasePoint3D point)
        {
            var node = new Node3D(document);
            node.Geometry.Point = point;
            var lcs = new PointsLCS(document) { PointToOrigin = node.Geometry.Point, DirectionToAxisX = new ModelDirection(0, 0, 1) };
            lcs.Transformations.SourceCSType = TransformationLCSType.TransformTargetToSource;
            lcs.Transformations.AddBaseTransfGroup();
            lcs.Regenerate(false);
            return new FeatureBuilderFactory().Create(new PlacementParameters(section, document, lcs)).Build();
        }

        private static double Length(FeatureHandle beam) => beam.l().GetVariableValue(FeatureHandle.LengthVariable, false).RealValue.Value;

        [Fact]
        public void TheEndPicked_TurnsTheBeamToIt_AndBindsItsLengthToTheDistance() => WithProfile((document, section) =>
        {
            FeatureHandle beam = BeamAt(document, section, new BasePoint3D(0, 0, 0));
            var editor = new PlacementEditor(beam, document, section);
            editor.Activate();

            var end = new Node3D(document);
            // The end at (0.3, 0.4, 0) lies 0.5 from the origin. The beam's X axis must become
            // (0.6, 0.8, 0), the unit vector toward it.
            end.Geometry.Point = new BasePoint3D(0.3, 0.4, 0);
            editor.SetBasePoint(end.Geometry.Point);

            LCSGeometry axes = beam.GetLcs().Geometry;
            Assert.Equal(0.6, axes.DirectionX.X, 9);
            Assert.Equal(0.8, axes.DirectionX.Y, 9);
            Assert.Equal(0.0, axes.DirectionX.Z, 9);
            // 0.5 model units are 500 in the document's units
            Assert.Equal(500, Length(beam), 6);
            Assert.Equal(500, ParameterValues.GetValue(editor.GetCurrentParameter()), 6);
            // The measured point is the very point object passed in, not a copy.
            Assert.Same(end.Geometry.Point, editor.GetMeasuredPoint());
        });

        [Fact]
        public void TurningAboutTheAxis_KeepsTheAxis_AndTurnsTheSectionAQuarter() => WithProfile((document, section) =>
        {
            FeatureHandle beam = BeamAt(document, section, new BasePoint3D(1, 0, 0));
            var editor = new PlacementEditor(beam, document, section);
            editor.Activate();
            // Ends at 1 and 3 on X give an axis along +X and a length of 2 model units, which is
            // 2000 in the document.
            editor.SetBasePoint(new BasePoint3D(3, 0, 0));
            LCSGeometry before = beam.GetLcs().Geometry;
            var y = new Direction(before.DirectionY);

            editor.RotateAboutX();

            LCSGeometry after = beam.GetLcs().Geometry;
            Assert.Equal(1, after.DirectionX.X, 9);
            // After a quarter turn the old Y axis lies along the new Z, up to sign. The new Y must
            // be perpendicular to it and the new Z parallel to it.
            Assert.Equal(0, new Direction(after.DirectionY) * y, 9);
            Assert.Equal(1, Math.Abs(new Direction(after.DirectionZ) * y), 9);
            // The length stays 2000, so turning about the axis does not move the end.
            Assert.Equal(2000, Length(beam), 6);
        });

        [Fact]
        public void ALengthGiven_IsBoundToTheBeam_AndATiedBeamFollowsIt() => WithProfile((document, section) =>
        {
            FeatureHandle first = BeamAt(document, section, new BasePoint3D(0, 0, 0));
            FeatureHandle second = BeamAt(document, section, new BasePoint3D(1, 0, 0));
            var editor = new PlacementEditor(first, document, section);
            editor.Activate();
            var tied = new PlacementEditor(second, document, section);
            // The tied editor hides its length input and follows the first editor, and chaining is
            // on when the length is applied.
            tied.SetShowLength(false);
            tied.AttachTo(editor);
            tied.Activate();
            editor.ApplyChaining(true);
            var length = new Variable(document, "L", 750.0);

            editor.ApplyParameter(length);

            Assert.Equal(750, Length(first), 6);
            // The given variable itself becomes the beam's length, not just its value.
            Assert.Same(length, first.GetLength().Variable);
            // the tied beam's length is an expression of the first one's length variable
            Assert.Equal("L", second.GetLength().Variable.Expression);
            Assert.Equal(750, Length(second), 6);
        });

        [Fact]
        public void ABeamWithoutACoordinateSystem_IsRefused() => WithProfile((document, section) =>
        {
            var fragment = new Fragment3D(section.GetProfile().FilePath, document);
            var beam = new FeatureHandle(fragment, null, section, null);

            // A fragment with no coordinate system cannot be edited, and the constructor throws
            // EditorException.
            Assert.Throws<EditorException>(() => new PlacementEditor(beam, document, section));
        });
    }
}
