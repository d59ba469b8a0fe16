namespace ParameterDialogs
{
    /// <summary>
    /// The presenters' name of the check-state panel's flag: a(flag) = ShowPrimaryRow(flag) (its second
    /// setter of one bool, after RootGridVisible, in declaration order; the flag the panel's constructor takes as
    /// showPrimary, as the presenter's SetFlag applies it before refreshing the check states).
    /// </summary>
    internal static class PresenterNames
    {
        public static void a(this CheckStatePanel panel, bool flag) => panel.ShowPrimaryRow(flag);
    }
}
