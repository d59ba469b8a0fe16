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
        // A fragment of a stand-in file whose document has the given variables (text values are strings).
        private static void WithPlate(System.Action<Fragment3D> test, params (string Name, object Value)[] variables)
        {
            string file = Path.GetFullPath("DimensionBuilderPlate");
            File.WriteAllText(file, string.Empty);
            Document source = Application.OpenDocument(file, new OpenDocumentOptions());
            try
            {
                foreach (var (name, value) in variables)
                {
                    if (value is string text)
                        source.CreateTextVariable(name, text);
                    else
                        source.CreateRealVariable(name, System.Convert.ToDouble(value));
                }
                test(new Fragment3D(file, Application.NewDocument()));
            }
            finally
            {
                source.Close();
                File.Delete(file);
            }
        }

        // A rectangular plate storing only its hole count and one value for each direction (the short set FragmentOperation
        // reads for a plate found by its attributes): six holes are a 3 x 2 linear grid, the one value stands in every
        // step, and the unset hole diameter falls back to 20.
        [Fact]
        public void ShortAttributeSetOfSixHolesGivesAThreeByTwoGridOfEqualSteps() => WithPlate(fragment =>
        {
            ParameterSet layout = DimensionBuilder.CreateFragmentLayout(fragment);

            Assert.Equal(App.Placement.Alignment.Rectangle, layout.Mode);
            Assert.Equal(PatternKind.Linear, layout.Section.GetKind());
            Assert.Equal(3.0, layout.Section.GetColumns().Value);
            Assert.Equal(2.0, layout.Section.GetRows().Value);
            Assert.All(layout.Section.GetPrimaryValues(), step => Assert.Equal(45.0, step.Value));
            Assert.All(layout.Section.GetSecondaryValues(), step => Assert.Equal(70.0, step.Value));
            Assert.Equal(20.0, layout.Section.GetInnerSettings().GetThickness().Value);
        }, ("ahL", "ain"), ("aIo", 6), ("aIN", 45), ("aIn", 70), ("ahU", 1));

        // A trapezoid plate storing a hole count of 3 in the short set: the displaced three-hole pattern on its 2 x 2 grid,
        // as the extended set and saved settings give it.
        [Fact]
        public void ShortAttributeSetOfThreeHolesOnATrapezoidGivesTheDisplacedTwoByTwoGrid() => WithPlate(fragment =>
        {
            ParameterSet layout = DimensionBuilder.CreateFragmentLayout(fragment);

            Assert.Equal(PatternKind.DisplacedThreeHoles, layout.Section.GetKind());
            Assert.Equal(2.0, layout.Section.GetColumns().Value);
            Assert.Equal(2.0, layout.Section.GetRows().Value);
        }, ("ahL", "aio"), ("aIo", 3), ("ahU", 1));

        // A plate made by the plug-in stores its grid and pattern key (the extended set FragmentOperation reads for its own
        // marked plates): the displaced key on one column of two rows is the displaced two-hole pattern, its steps are
        // read one by one, and a side flag of 1 keeps the pattern on.
        [Fact]
        public void ExtendedAttributeSetTellsTheDisplacedTwoHolePatternByItsGrid() => WithPlate(fragment =>
        {
            ParameterSet layout = DimensionBuilder.CreateFragmentLayoutExtended(fragment);

            Assert.Equal(PatternKind.DisplacedTwoHoles, layout.Section.GetKind());
            Assert.Equal(1.0, layout.Section.GetColumns().Value);
            Assert.Equal(2.0, layout.Section.GetRows().Value);
            Assert.Equal(new[] { 50.0, 65.0 }, new[] { layout.Section.GetPrimaryValues()[0].Value, layout.Section.GetPrimaryValues()[1].Value });
            Assert.Equal(global::Dialogs.SideKind.Forward, layout.Section.GetInnerSettings().GetMode());
        }, ("aFs", "afW"), ("aFT", 1), ("aFt", 2), ("aiB", 50), ("aib", 65), ("aiI", 1));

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
