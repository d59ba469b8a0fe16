namespace H
{
    /// <summary>
    /// The railing parameter panel's toggles show the model's check marks: a model item keeps a Windows Forms check state
    /// (App.Fragments.CheckableItem), a dialog toggle the host's; Convert converts either way, state for state (unchecked,
    /// checked, indeterminate).
    /// </summary>
    internal static class CheckStateConverter
    {
        public static System.Windows.Forms.CheckState Convert(TFlex.Dialogs.CheckState state)
        {
            switch (state)
            {
                case TFlex.Dialogs.CheckState.Checked:
                    return System.Windows.Forms.CheckState.Checked;
                case TFlex.Dialogs.CheckState.Indeterminate:
                    return System.Windows.Forms.CheckState.Indeterminate;
                default:
                    return System.Windows.Forms.CheckState.Unchecked;
            }
        }

        public static TFlex.Dialogs.CheckState Convert(System.Windows.Forms.CheckState state)
        {
            switch (state)
            {
                case System.Windows.Forms.CheckState.Checked:
                    return TFlex.Dialogs.CheckState.Checked;
                case System.Windows.Forms.CheckState.Indeterminate:
                    return TFlex.Dialogs.CheckState.Indeterminate;
                default:
                    return TFlex.Dialogs.CheckState.Unchecked;
            }
        }
    }
}
