namespace WELBETOR.RalreRio.Plugins.Beams.OnPath.Controls.InsertionMode
{
    /// <summary>
    /// How beams are laid on the path: depending on the path, or at
    /// distances along it.
    /// </summary>
    public enum FilterCriteria
    {
        DependOnPath,
        DistancesOnPath,
        // the command's names: beams on picked paths (the paths list), on a path through picked points (the points list)
        ByPath = DependOnPath,
        ByPoints = DistancesOnPath
    }
}
