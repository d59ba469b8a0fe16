/*
 * Passing true turns many-values mode on; passing false turns it off unless the control's
 * ManyValuesText equals GetPrimaryText(), in which case it stays on.
 */
using App.Commands;
using TFlex.Dialogs;

namespace App.Controls
{
    public static class ManyValuesInput
    {
        public static void SetManyValuesMode(this NumericInputControl numericInputControl, bool isManyValues)
        {
            if (isManyValues)
                numericInputControl.IsManyValues = isManyValues;
            else
                if (numericInputControl.ManyValuesText == App.Commands.Captions.ResourceStrings.GetPrimaryText())
                numericInputControl.IsManyValues = true;
            else
                numericInputControl.IsManyValues = false;
        }
    }
}
