namespace Fragments.Export
{
    /// <summary>
    /// The view of the projection builder's export settings (SettingsData.GetDisplayMode), of another version than
    /// App.Placement.ProjectionKind, whose members nothing here reads. The report header and the XML attribute are
    /// written only for the two views; the zero value (also what an unreadable setting gives) writes neither.
    /// Written from its callers: SettingsData's default aGj, J.N's Orthographic/Isometric, ProjectionBuilder.4's
    /// Primary/Secondary, which name the same two views.
    /// </summary>
    public enum ProjectionKind : int
    {
        aGj = 0,
        Orthographic = 1,
        Isometric = 2,
        Primary = Orthographic,
        Secondary = Isometric,
    }
}
