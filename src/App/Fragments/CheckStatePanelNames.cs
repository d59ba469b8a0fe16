namespace App.Fragments
{
    /// <summary>
    /// The name of the check-state editor's setters, as the fragments' view options panel calls them
    /// (A with each value it hands on: the post's check mode, its layout kind, the bracket's style).
    /// </summary>
    public static class CheckStatePanelNames
    {
        public static void A(this ParameterDialogs.CheckStatePanel panel, Gui.BendConstants.CheckMode mode) => panel.Mode(mode);

        public static void A(this ParameterDialogs.CheckStatePanel panel, Gui.BendConstants.LayoutKind kind) => panel.ValueSource(kind);

        public static void A(this ParameterDialogs.CheckStatePanel panel, SecondaryModel values) => panel.SecondaryValues(values);
    }
}
