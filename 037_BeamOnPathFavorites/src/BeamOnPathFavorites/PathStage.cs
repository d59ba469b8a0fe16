namespace BeamOnPathFavorites
{
    /// <summary>The stage the beams-on-path command starts in (written for the build from its caller): picking a path.</summary>
    internal enum PathStage
    {
        SelectPath,
    }
}
