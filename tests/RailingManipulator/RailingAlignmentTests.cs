using System;
using System.IO;
using AnchorPlate;
using App.Fragments;
using TFlex;
using TFlex.Model.Model3D;
using TFlex.Model.Model3D.Geometry;
using Xunit;

namespace SteelPlugin.Tests.RailingManipulator
{
    // The rules the manipulator's steps rest on (App/Fragments' ManipulatorCommand itself is not in the build yet).
    [Collection("AppPaths")]
    public class RailingAlignmentTests
    {
        // Aligning the posts to an anchor: the distance along the anchor from its origin to the posts' line (through the
        // first point, along the base direction), its tilt, and the side of that line the reference point lies on, seen
        // from above; an anchor along the line gives nothing.
        [Fact]
        public void AnchorGivesDistanceTiltAndSideOfThePostsLine()
        {
            var document = Application.NewDocument();
            var first = new Point3D(0, 0, 0);
            var along = new Direction(1, 0, 0);
            var square = DirectionCalculator.Calculate(new Direction(0, 1, 0), new Point3D(0, -100, 0), along, first, new Point3D(5, 20, 0), document);
            Assert.Equal(100.0, square.GetDistance(), 6);
            Assert.Equal(0.0, square.GetAngle(), 6);
            Assert.Equal(SideKind.Left, square.GetSide());
            var tilted = DirectionCalculator.Calculate(new Direction(1, 1, 0), new Point3D(0, -100, 0), along, first, new Point3D(5, -20, 0), document);
            Assert.Equal(100.0 * Math.Sqrt(2.0), tilted.GetDistance(), 6);
            Assert.Equal(45.0, tilted.GetAngle(), 6);
            Assert.Equal(SideKind.Right, tilted.GetSide());
            Assert.Equal(SideKind.None, DirectionCalculator.Calculate(new Direction(0, 1, 0), new Point3D(0, -100, 0), along, first, null, document).GetSide());
            Assert.Null(DirectionCalculator.Calculate(new Direction(-1, 0, 0), new Point3D(0, -100, 0), along, first, new Point3D(5, 20, 0), document));
        }

        // The manipulator's plate step: a picked anchor plate (004's plate type attribute) gives the settings it was made
        // with, read back from its variables, as the railing's plate; a picked part that is no plate gives none.
        [Fact]
        public void PickedAnchorPlateIsReadBackAsTheRailingsPlate()
        {
            var document = Application.NewDocument();
            string path = Path.Combine(Path.GetTempPath(), "plate" + Guid.NewGuid().ToString("N") + ".grb");
            File.WriteAllText(path, string.Empty);
            Application.OpenDocument(path, false).CreateRealVariable("Height", 250.0);
            var plate = new Fragment3D(path, document);
            var other = new Fragment3D(path, document);
            plate.GetAttributes().SetIntAttribute(AnchorPlateKeys.PlateTypeAttribute, 0);

            Gui.DimensionResult result = Gui.AngleHelper.Resolve(plate, false);
            Assert.Same(plate, result.Fragment);
            Assert.Equal(250.0, result.GetDimension().GetHeight().Value);
            Assert.Null(Gui.AngleHelper.Resolve(other, false));
        }
    }
}
