namespace Fragments.Export
{
    /// <summary>
    /// The mode of the projection builder's export settings (SettingsData.GetUnitSystem), of another version than
    /// App.Placement.ProjectionMode, whose members nothing here reads. In the detailed (remote) mode the report and
    /// the XML carry the program version, host and account; the zero value (the default, also what an unreadable
    /// setting gives) leaves them out. Written from its callers: SettingsData's default afz, J.N's Detailed,
    /// ProjectionBuilder.4's Remote, which name the same mode.
    /// </summary>
    public enum ProjectionMode : int
    {
        afz = 0,
        Detailed = 1,
        Remote = Detailed,
    }
}
