using System.Linq;
using TFlex.Dialogs;
using WELBETOR.RalreRio.Plugins.Beams;
using Xunit;

namespace SteelPlugin.Tests.BeamOnPathFavorites
{
    /// <summary>037's profile parameters window: a row a named parameter, its trim set by the row's icons, one alignment for all.</summary>
    public class SelectionWindowTests
    {
        [Fact]
        public void ARowsIconsSetItsParametersTrimAndTheAlignmentIsSetForAll()
        {
            var filter = new ObjectFilter();
            filter.Parameters.Add(new ObjectEventArgs { Id = 0, Name = "h", Alias = "h" });
            filter.Parameters.Add(new ObjectEventArgs { Id = 1, Name = "b", Alias = "b" });
            filter.Parameters.Add(new ObjectEventArgs { Id = 2, Name = "t", Alias = "" });
            var window = new global::BeamOnPathFavorites.SelectionWindow("w");
            window.SetFilter(filter);
            var group = (GroupControl)((ControlsWindowForm)window).Controls.Single();
            var list = ((ProfileListControl)group.Children.Last()).GetControl();

            // a row each parameter with an alias (the one without has none), keyed by its id
            Assert.Equal(2, list.RowCount);
            Assert.Equal(1, list.GetContent(1, 5));

            // the second row's second and third icons: in a row, then continuous trimming of its parameter alone
            list.SelectRow(1);
            list.ClickIcon(2);
            Assert.Equal(SelectionMode.RowTrimming, filter.GetById(1).Mode);
            list.ClickIcon(3);
            Assert.Equal(SelectionMode.ContinuousTrimming, filter.GetById(1).Mode);
            Assert.Equal(SelectionMode.Default, filter.GetById(0).Mode);

            // the alignment chosen (the second button) goes to every parameter
            ((SelectControl)group.Children.First()).SelectedIndex = 1;
            Assert.All(filter.Parameters, p => Assert.Equal(SelectionMode.bZALigning, p.Mode));
        }
    }
}
