/*
 * Checks LayoutSettings three ways: a Write/Read round trip through one MemoryStream, equality and
 * hashing of a Clone, and the two spacing inputs of a ParameterPanel built over the settings. Each
 * test builds its own settings, so no state is shared between them.
 */
using System.Collections.Generic;
using System.IO;
using Dialogs;
using Dimensioning;
using TFlex.Model;
using Xunit;

namespace SteelPlugin.Tests.App056
{
    // A pattern's layout settings (with its nested parameter set) kept in binary form.
    public class LayoutSettingsTests
    {
        [Fact]
        public void BinaryFormReadsBackEqualIncludingNestedSet()
        {
            var saved = new LayoutSettings();
            saved.SetKind(PatternKind.Circular);
            saved.SetPrimaryValues(new List<Parameter> { new Parameter(40.0), new Parameter(55.5) });
            saved.SetColumns(new Parameter(4));
            saved.SetSecondAlignment(Dimensioning.Alignment.AlignRight);
            saved.GetInnerSettings().SetDepth(new Parameter(12.0));
            saved.SetSpacingY(new Parameter(75.0));

            var stream = new MemoryStream();
            saved.Write(stream);
            // Writing leaves the stream positioned after the last byte, so without rewinding, Read
            // would start past everything written.
            stream.Position = 0;
            var read = new LayoutSettings();
            read.Read(stream);

            Assert.True(read == saved);
            Assert.Equal(2, read.GetPrimaryValues().Count);
            Assert.Equal(12.0, read.GetInnerSettings().GetDepth().Value);
            // Position equal to Length shows Read consumed exactly the bytes Write produced,
            // nested set included: no more and no fewer.
            Assert.Equal(stream.Length, stream.Position);
        }

        [Fact]
        public void AnEqualCloneFindsItsSourceInAHashSet()
        {
            var settings = new LayoutSettings();
            settings.SetColumns(new Parameter(4));
            settings.GetInnerSettings().SetDepth(new Parameter(12.0));
            var set = new HashSet<LayoutSettings> { settings };

            // HashSet lookup uses GetHashCode and then Equals, so the clone is found only when
            // both agree with the source, inner depth included.
            Assert.Contains(settings.Clone(), set);
        }

        [Fact]
        public void ThePanelsTwoSpacingInputsEachSetTheirOwnSpacing()
        {
            // the panel's spacing input of the Y column and the one of the X column, typed one after the other
            var settings = new LayoutSettings();
            var panel = new App.Dialogs.ParameterPanel(settings);
            panel.SpacingYInput.Value = 25.0;
            panel.SecondSpacingYInput.Value = 40.0;

            Assert.Equal(25.0, settings.GetSpacingY().Value);
            Assert.Equal(40.0, settings.GetSpacingX().Value);
        }
    }
}
