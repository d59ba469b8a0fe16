using TFlex.Dialogs;

namespace k
{
    /// <summary>Puts a plain input of the grating preset in or out of its many-values mode (024's ManyValuesInput, as its fields' b does).</summary>
    public static class ControlVisibility
    {
        public static void A(NumericInputControl input, bool manyValues) => App.Controls.ManyValuesInput.SetManyValuesMode(input, manyValues);
    }
}
