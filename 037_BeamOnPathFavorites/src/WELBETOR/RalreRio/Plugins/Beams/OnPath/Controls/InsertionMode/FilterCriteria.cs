namespace WELBETOR.RalreRio.Plugins.Beams.OnPath.Controls.InsertionMode
{
    /// <summary>
    /// How beams are laid on the path (written for the build from its callers): depending on the path, or at
    /// distances along it.
    /// </summary>
    public enum FilterCriteria
    {
        DependOnPath,
        DistancesOnPath
    }
}
