using System.Linq;
using App.Dialogs;
using TFlex.Dialogs;
using Xunit;

namespace SteelPlugin.Tests.App056
{
    public class ObjectInfoDialogTests
    {
        /// <summary>After the dialog is reset, checking the toggle shown in its window folds the details shown under it.</summary>
        [Fact]
        public void After_a_reset_the_shown_toggle_still_folds_the_shown_details()
        {
            var dialog = new ObjectInfoDialog(true);
            dialog.ShowObject(null);

            var shown = (GridControl)dialog.Window.Controls.Single();
            var toggle = (ToggleControl)shown.GetControl(0, 0);
            toggle.CheckState = CheckState.Checked;

            Assert.False(shown.GetControl(1, 0).IsVisible);
        }
    }
}
