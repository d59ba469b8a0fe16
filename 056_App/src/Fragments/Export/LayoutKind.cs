namespace Fragments.Export
{
    /// <summary>
    /// The sheet layout of the projection builder's export settings (SettingsData.GetLayoutType), of another version
    /// than App.Placement.LayoutKind, whose members nothing here reads. The report header and the XML attribute are
    /// written only for the two layouts; the zero value (also what an unreadable setting gives) writes neither.
    /// Written from its callers: SettingsData's default aGh, J.N's Horizontal/Vertical, ProjectionBuilder.4's
    /// Standard/Alternative, which name the same two layouts.
    /// </summary>
    public enum LayoutKind : int
    {
        aGh = 0,
        Horizontal = 1,
        Vertical = 2,
        Standard = Horizontal,
        Alternative = Vertical,
    }
}
