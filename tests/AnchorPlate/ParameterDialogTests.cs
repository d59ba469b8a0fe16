/*
 * Checks that, when the dialog's sixth or seventh numeric input loses focus after its value
 * changes, that input's ChangesApplied fires before the dialog's parameter-changed handlers run.
 */
using System.Collections.Generic;
using AnchorPlate;
using TFlex.Dialogs;
using Xunit;

namespace SteelPlugin.Tests.AnchorPlate
{
    public class ParameterDialogTests
    {
        [Fact]
        public void LeavingTheSixthAndSeventhInputsCommitsTheEditBeforeListenersAreTold()
        {
            var dialog = new ParameterDialog();
            var committedWhenTold = new List<bool>();
            bool committed = false;
            dialog.AddParameterChangedHandler(args => committedWhenTold.Add(committed));

            foreach (NumericInputControl input in new[] { dialog.ValueSix, dialog.ValueSeven })
            {
                // Reset for each input so the recorded flag shows only that input's own commit.
                committed = false;
                input.ChangesApplied += (s, e) => committed = true;
                input.Value = 40;
                input.LoseFocus();
            }

            // Expects exactly two entries: one notification per input, each seeing its commit
            // already done.
            Assert.Equal(new[] { true, true }, committedWhenTold);
        }
    }
}
