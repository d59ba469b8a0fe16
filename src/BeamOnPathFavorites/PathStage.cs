namespace BeamOnPathFavorites
{
    /// <summary>The stage the beams-on-path command starts in: picking a path.</summary>
    internal enum PathStage
    {
        SelectPath,
    }
}
