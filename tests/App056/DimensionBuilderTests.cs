using System.IO;
using App.Placement;
using Dialogs;
using Fragments;
using TFlex;
using TFlex.Model;
using TFlex.Model.Model3D;
using Xunit;

namespace SteelPlugin.Tests.App056
{
    // DimensionBuilder lays out a plate's hole pattern from what the plate stores and captions its dimensions. The
    // fragment's file is a stand-in document with the variables the short attribute set reads (the hidden names).
    public class DimensionBuilderTests
    {
        // A rectangular plate storing only its hole count and one value for each direction: six holes are a 3 x 2
        // linear grid, the one value stands in every step, and the unset hole diameter falls back to 20.
        [Fact]
        public void ShortAttributeSetOfSixHolesGivesAThreeByTwoGridOfEqualSteps()
        {
            string file = Path.GetFullPath("DimensionBuilderPlate");
            File.WriteAllText(file, string.Empty);
            Document source = Application.OpenDocument(file, new OpenDocumentOptions());
            try
            {
                source.CreateTextVariable("ahL", "ain");
                source.CreateRealVariable("aIo", 6);
                source.CreateRealVariable("aIN", 45);
                source.CreateRealVariable("aIn", 70);
                source.CreateRealVariable("ahU", 1);

                ParameterSet layout = DimensionBuilder.CreateFragmentLayout(new Fragment3D(file, Application.NewDocument()));

                Assert.Equal(App.Placement.Alignment.Rectangle, layout.Mode);
                Assert.Equal(PatternKind.Linear, layout.Section.GetKind());
                Assert.Equal(3.0, layout.Section.GetColumns().Value);
                Assert.Equal(2.0, layout.Section.GetRows().Value);
                Assert.All(layout.Section.GetPrimaryValues(), step => Assert.Equal(45.0, step.Value));
                Assert.All(layout.Section.GetSecondaryValues(), step => Assert.Equal(70.0, step.Value));
                Assert.Equal(20.0, layout.Section.GetInnerSettings().GetThickness().Value);
            }
            finally
            {
                source.Close();
                File.Delete(file);
            }
        }

        // Saved settings of a trapezoid plate with three holes: the displaced three-hole pattern on a 2 x 2 grid, and a
        // caption whose height is the larger of the plate's two heights, then its width and spacing.
        [Fact]
        public void SavedTrapezoidOfThreeHolesIsDisplacedAndCaptionedByItsLargerHeight()
        {
            var saved = new ElementSettings { Subtitle = "aio", Columns = 3, Rows = 1, Width = 80, Height = 40, Depth = 60, Padding = 15 };

            ParameterSet layout = DimensionBuilder.CreateFromSource(saved);
            string text = DimensionBuilder.BuildDimensionText(layout);

            Assert.Equal(PatternKind.DisplacedThreeHoles, layout.Section.GetKind());
            Assert.Equal(2.0, layout.Section.GetColumns().Value);
            Assert.Equal(2.0, layout.Section.GetRows().Value);
            Assert.Equal(DimensionBuilder.GetDimensionPrefix(layout) + "abO60CachedText02980CachedText02915", text);
        }
    }
}
