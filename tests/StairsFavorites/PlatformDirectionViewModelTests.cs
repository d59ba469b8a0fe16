using System.Collections.Generic;
using L;
using WELBETOR.RalreRio.Plugins.Stairs.Controls.Tabs.Platforms;
using Xunit;

namespace SteelPlugin.Tests.StairsFavorites
{
    public class PlatformDirectionViewModelTests
    {
        [Fact]
        public void TheCommandChangesTheDirectionOnceAndIgnoresTheSameSideAndOtherTags()
        {
            var viewModel = new PlatformDirectionViewModel();
            var raised = new List<ItemName>();
            viewModel.DirectionChanged += (sender, direction) => raised.Add(direction);

            // A plain string "Right" is refused, and only the view model's own direction tag is
            // accepted.
            Assert.False(viewModel.ChangeDirectionCommand.CanExecute("Right"));
            viewModel.ChangeDirectionCommand.Execute(viewModel.RightDirectionTag);
            // Executing the same side a second time must neither raise DirectionChanged again nor
            // change the selection.
            viewModel.ChangeDirectionCommand.Execute(viewModel.RightDirectionTag);

            Assert.Equal(ItemName.Right, viewModel.SelectedDirection);
            Assert.Equal(ItemName.Right, Assert.Single(raised));
        }
    }
}
