using System;
using System.Linq;
using a;
using c;
using j;
using ParameterDialogs;
using RodConnectionCommands;
using RodConnections;
using SteelPlugin.Tests.Start;
using TFlex;
using TFlex.Model;
using TFlex.Model.Model3D;
using TFlex.Model.Model3D.Geometry;
using Xunit;

namespace SteelPlugin.Tests.RodConnections
{
    /// <summary>
    /// 050's connection models: the length a section connection takes along a slanted rod, and the angle and
    /// clearances of two rods meeting, as the models work them out from the rods picked.
    /// </summary>
    [Collection("AppPaths")]
    public class RodConnectionModelTests
    {
        private readonly StartedPlugin started;

        public RodConnectionModelTests(StartedPlugin started) => this.started = started;

        private static RodConnectionGroupedRecord Picked(J.ConnectionEnd end) => new RodConnectionGroupedRecord(end, end.C(), null);

        private static RodProfile Rod(Document document, double x1, double y1, double x2, double y2, double sectionWidth)
        {
            // The section width goes in as the second dimension. The tests below give 90 and read
            // it back projected.
            var item = new CatalogItem(1, Guid.NewGuid(), "rod") { Dimensions = new ItemDimensions(200, sectionWidth, 0, 10, 0, 0, 0, 0, 0) };
            return new RodProfile(new Fragment3D("rod", document), item, new BasePoint3D(x1, y1, 0), new BasePoint3D(x2, y2, 0), null, new ThreadDimensions());
        }

        [Fact]
        public void SectionLength_IsTheLengthLessRadiusAndOffset_ProjectedAlongASlantedRod()
        {
            var calculator = new SectionCalculator();
            calculator.GetGuid().Length = 500;
            calculator.GetGuid().Radius = 40;
            calculator.GetGuid().StartOffset = 10;

            calculator.AdjustLength();
            // 500 less radius 40 less start offset 10 gives 450.
            Assert.Equal(450, calculator.Width(), 9);

            calculator.SetProfileType(Toggle.On);
            calculator.Angle(60);
            calculator.AdjustLength();
            // With the profile on at 60°, the 450 is divided by cos 60° = 0.5, giving 900.
            Assert.Equal(900, calculator.Width(), 9);
        }

        [Fact]
        public void SectionLength_OfAPickedRod_IsItsSectionWidthProjected_AndLeftAtASquareAngle()
        {
            Document document = Application.NewDocument();
            var calculator = new SectionCalculator();
            ((RodViewModelBase)calculator).Records().Add(Picked(Rod(document, 0, 0, 100, 0, 90)));
            calculator.SetProfileType(Toggle.On);

            calculator.Width(7);
            calculator.AdjustForProfile();
            // With no angle set yet, the width typed in (7) is kept rather than replaced by the
            // rod's section width.
            Assert.Equal(7, calculator.Width());

            calculator.Angle(60);
            calculator.AdjustForProfile();
            // At 60° the rod's section width of 90 becomes 90 / cos 60° = 180, replacing the 7.
            Assert.Equal(180, calculator.Width(), 9);
        }

        [Fact]
        public void SectionLength_OfAPickedRod_WithTheProfileOff_IsItsSectionWidthOverTheAnglesSine()
        {
            Document document = Application.NewDocument();
            var calculator = new SectionCalculator();
            ((RodViewModelBase)calculator).Records().Add(Picked(Rod(document, 0, 0, 100, 0, 90)));
            calculator.SetProfileType(Toggle.Off);

            calculator.Width(7);
            calculator.Angle(30);
            calculator.AdjustForProfile();
            // With the profile off the sine is used instead: 90 / sin 30° = 180.
            Assert.Equal(180, calculator.Width(), 9);
        }

        [Fact]
        public void SectionHeightTotal_TakesTheTaperForSixSegments_AndLeavesEightAsItIs()
        {
            var calculator = new SectionCalculator();
            SettingsSnapshot snapshot = calculator.GetGuid();
            snapshot.Margin = 100;
            snapshot.Bevel = 10;
            snapshot.Taper = 5;

            snapshot.Segments = 6;
            calculator.ComputeHeightTotal();
            // Six segments give 130 from margin 100, bevel 10 and taper 5.
            Assert.Equal(130, snapshot.Height, 9);

            snapshot.Segments = 8;
            snapshot.Height = 50;
            calculator.ComputeHeightTotal();
            // Eight segments leave the height at whatever was set, here 50.
            Assert.Equal(50, snapshot.Height, 9);
        }

        [Fact]
        public void TwoRodsMeeting_GiveTheAngleBetweenThem_AndEachRodsClearanceToTheJoint()
        {
            Document document = Application.NewDocument();
            var model = new RodConnectionModel(new ServiceContainer(started.Container));
            ((RodViewModelBase)model).Records().Add(Picked(Rod(document, 0, 0, 95, 0, 90)));
            ((RodViewModelBase)model).SelectedRecords().Add(Picked(Rod(document, 100, 10, 100, 200, 90)));

            // The first rod runs along X to (95, 0) and the second starts at (100, 10) and runs
            // along Y, so they meet at 90°. Writing PrimaryAngle makes the model work the angles
            // out again: the 1 written is replaced by half of that 90.
            model.PrimaryAngle = 1;

            Assert.Equal(90, model.Angle(), 9);
            Assert.Equal(45, model.PrimaryAngle, 9);
            Assert.Equal(45, model.SecondaryAngle, 9);
            // The clearances are the gaps to the joint: 100 − 95 = 5 along X and 10 − 0 = 10 along
            // Y.
            Assert.Equal(5, model.ClearanceX, 9);
            Assert.Equal(10, model.ClearanceY, 9);
        }
            [Fact]
        public void BoltRows_GiveTheSectionsSizes_AndItsSpacing_CentredOrFromTheEdge()
        {
            var section = new SectionModel();
            // The size list's keys are text, so they are parsed to compare as numbers.
            Assert.Equal(new[] { 60.0, 80, 100, 120, 150 }, section.Width().Keys.Select(double.Parse));

            SettingsData data = section.memberData;
            data.Rank = 6;
            data.Yaw = 40;
            data.Bias = 70;
            data.Roll = 100;
            data.Tilt = 10;
            section.ComputeDimensions();
            Assert.Equal(220, data.Scale);
            Assert.Equal(120, data.Weight);

            ((RodViewModelBase)section).Width(400);
            section.ComputeSpacingA();
            // Centred at width 400 the spacing is 130. After SetAlignment(Hidden), measured from
            // the edge at width 700, it is 50.
            Assert.Equal(130, data.Gain);

            section.SetAlignment(Visibility.Hidden);
            ((RodViewModelBase)section).Width(700);
            section.ComputeSpacingA();
            Assert.Equal(50, data.Gain);
            data.Yaw = 0;
            // ComputeSpacingB refills a Yaw of 0 with 40.
            section.ComputeSpacingB();
            Assert.Equal(40, data.Yaw);
        }

        [Fact]
        public void AChosenFastener_FillsTheSummary_AHoleWithoutSizeTakingTheBoltsDiameter()
        {
            var bolt = new CatalogItem(2, Guid.NewGuid(), "bolt")
            {
                Description = new ItemDescription("M16", "Bolt", "ISO", ElementKind.Bolt),
                Dimensions = new ItemDimensions(60, 24, 0, 10, 0, 0, 0, 0, 16),
            };
            var report = new ReportModel();

            report.SetCurrentItem(new D.ConnectionValue(bolt));

            global::RodConnections.SummaryBuilder summary = report.GetGuid();
            // Both hole diameters take the bolt diameter of 16 from the last dimension, and the
            // thickness 10 comes from the fourth.
            Assert.Equal(16, summary.GetHoleDiameter());
            Assert.Equal(16, summary.GetSecondaryHoleDiameter());
            Assert.Equal(10, summary.GetThickness());
            Assert.Equal(bolt.Guid.ToString(), summary.GetGuid());
            Assert.Equal("M16", summary.GetDesignation());
        }
        [Fact]
        public void AProfileChosenFromTheCatalogue_GivesTheConnectionItsSizes()
        {
            var catalogue = new ServiceContainer(started.Container).A<D.DecorationService>();
            // This needs the catalogue behind the started plug-in's container to hold an IPE 100
            // with nonzero height and flange thickness.
            CatalogItem ipe = catalogue.a(item => item.Description?.Name == "IPE 100");
            Assert.NotNull(ipe);
            Assert.True(ipe.Dimensions.Height > 0 && ipe.Dimensions.FlangeThickness > 0);
            var profile = new ProfileParameters();

            profile.CurrentItem = new D.AngleRodParameters(ipe, null, null, string.Empty);

            RodProfileModel sizes = profile.Parameters;
            Assert.Equal(ipe.Dimensions.FlangeThickness, sizes.Inset);
            Assert.Equal(ipe.Dimensions.Width, sizes.Depth);
            // The profile's height feeds both Tolerance and Span.
            Assert.Equal(ipe.Dimensions.Height, sizes.Tolerance);
            Assert.Equal(ipe.Dimensions.Height, sizes.Span);
            Assert.Equal(ipe.Description.Abbreviation, sizes.Label);
            Assert.Equal(ipe.Guid.ToString(), sizes.Grade);
        }
}
}
